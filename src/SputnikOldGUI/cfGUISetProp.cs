/*
 * Implements guisetprop(object, prop, value), which assigns one public instance property of the
 * .NET control wrapped in a script GUI object by reflection. Call finds the property by name,
 * requires it to be writable, and hands the conversion to SetObjectDataFromSv. That method maps
 * the script value onto the property's type, with dedicated handling for several WinForms and
 * drawing types and a general fallback for the rest. A false result from the converter becomes a
 * script exception naming the property type.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

//	guisetProp( object, prop, value )

namespace Sputnik
{
	public class cfGUISetProp : COREFunction
	{
		public override String Name { get { return "guisetprop"; } }
		public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
		{
			if (Params.Count != 3) { mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires 3 params"); return; }
			SV Var = Params[0].GetSv(paramStack);
			OV Obj = Var.GetObject();
			// The result defaults to false and becomes true only after a completed assignment.
			rs.Sv.SetValueBool(false);

			if ((Var.DataType() == SvType.OBJECT) && OvExtender.IsGuiObject(Obj))
			{
				GuiObject shad = OvExtender.GetGuiObject(Obj);
				object dotnet = shad.MyObj;
				string pname = (string)Params[1].GetSv(paramStack);
				SV Value = Params[2].GetSv(paramStack);
				// No IgnoreCase flag is given, so the script must use the exact .NET name, such as
				// BackColor.
				PropertyInfo prop = dotnet.GetType().GetProperty(pname, BindingFlags.Public | BindingFlags.Instance);
				if (prop != null && prop.CanWrite)
				{
					if (SetObjectDataFromSv(prop, dotnet, Value) == false)
					{
						mystack.ThrowException(myToken, StackErrors.ErrCallingFunction, Name + "() prop '" + pname +
							"' type '" + prop.PropertyType + "' is not supported by Sputnik yet"); return;
					}
					rs.Sv.SetValueBool(true);
					return;
				}
				else
				{
					mystack.ThrowException(myToken, StackErrors.ErrCallingFunction, Name + "() could not get prop '" + pname + "'"); return;
				}
			}
			else
			{
				mystack.ThrowException(myToken, StackErrors.ErrCallingFunction, Name + "() No GUI Object found on variable");
			}
		}

		/// <summary>
		/// Returns false for an unrecognised cursor name, for a rejected font value, or when
		/// DotNet.SetPropertyFromSv returns false for other types. The remaining branches reach the
		/// final return true.
		/// </summary>
		public static bool SetObjectDataFromSv( PropertyInfo prop, object a, SV value )
		{
			// if the PropType matches then we can just use it
			if (value.DataType() == SvType.OBJECT && value.GetObject().Object().GetType().Name == prop.PropertyType.Name)
			{
				prop.SetValue(a, value.GetObject().Object(), null);
				return true;
			}

			// convert primitive types to enums, points and sizes
			if (prop.PropertyType == typeof(Cursor))
			{
				// Names follow the Cursors members case-insensitively, except that Hand is spelled
				// handcursor.
				switch (((String)value).ToLower())
				{
					case "appstarting": prop.SetValue(a, Cursors.AppStarting, null); break;
					case "arrow": prop.SetValue(a, Cursors.Arrow, null); break;
					case "cross": prop.SetValue(a, Cursors.Cross, null); break;
					case "handcursor": prop.SetValue(a, Cursors.Hand, null); break;
					case "help": prop.SetValue(a, Cursors.Help, null); break;
					case "ibeam": prop.SetValue(a, Cursors.IBeam, null); break;
					case "no": prop.SetValue(a, Cursors.No, null); break;
					case "none":
					case "default":
					case "": prop.SetValue(a, Cursors.Default, null); break;
					case "sizeall": prop.SetValue(a, Cursors.SizeAll, null); break;
					case "sizenesw": prop.SetValue(a, Cursors.SizeNESW, null); break;
					case "sizens": prop.SetValue(a, Cursors.SizeNS, null); break;
					case "sizenwse": prop.SetValue(a, Cursors.SizeNWSE, null); break;
					case "sizewe": prop.SetValue(a, Cursors.SizeWE, null); break;
					case "uparrow": prop.SetValue(a, Cursors.UpArrow, null); break;
					case "waitcursor": prop.SetValue(a, Cursors.WaitCursor, null); break;
					default: return false;
				}
			}
			else if (prop.PropertyType == typeof(Font))
			{
				// The word default assigns null; otherwise the value must wrap a GUI object of
				// Font type.
				if (((String)value).ToLower() == "default") prop.SetValue(a, null, null);
				else if (value.DataType() == SvType.OBJECT && OvExtender.IsGuiObject(value.GetObject()))
				{
					GuiObject shad = OvExtender.GetGuiObject(value.GetObject());
					if (shad.Type() == GuiObjectType.Font) prop.SetValue(a, shad.MyObj, null);
					else return false;
				}
				else return false;
			}
			else if (prop.PropertyType == typeof(ContextMenu))
			{
				if (value.DataType() == SvType.OBJECT && OvExtender.IsGuiObject(value.GetObject()))
				{
					GuiObject shad = OvExtender.GetGuiObject(value.GetObject());
					if (shad.Type() == GuiObjectType.ContextMenu) prop.SetValue(a, shad.MyObj, null);
				}
			}
			else if (prop.PropertyType == typeof(MainMenu))
			{
				if (value.DataType() == SvType.OBJECT && OvExtender.IsGuiObject(value.GetObject()))
				{
					GuiObject shad = OvExtender.GetGuiObject(value.GetObject());
					if (shad.Type() == GuiObjectType.Menu) prop.SetValue(a, shad.MyObj, null);
				}
			}
			else if (prop.PropertyType == typeof(Color))
			{
				if (((String)value).ToLower() == "default") prop.SetValue(a, new Color(), null);
				else
				{
					// Script colours are 0xRRGGBB, while FromOle expects red in the low byte, so
					// the red and blue bytes are swapped. For example, 0xFF0000 becomes 0x0000FF,
					// which FromOle reads as pure red. The top byte is dropped.
					int oldc = (int)value;
					int newc = ((oldc & 0xff) << 16) | (oldc & 0xff00) | ((oldc & 0xff0000) >> 16);
					prop.SetValue(a, ColorTranslator.FromOle(newc), null);
				}
			}
			else if (prop.PropertyType == typeof(CheckState))
			{
				// Values outside 0 to 2 leave the property unchanged.
				if ((int)value >= 0 && (int)value <= (int)CheckState.Indeterminate) prop.SetValue(a, (CheckState)(int)value, null);
			}
			else if (prop.PropertyType == typeof(System.Windows.Forms.Keys))
			{
				prop.SetValue(a, (System.Windows.Forms.Keys)(int)value, null);
			}
			else if (prop.PropertyType == typeof(AnchorStyles))
			{
				// The integer supplies the flag bits, so Top|Left is given as 1+4=5.
				prop.SetValue(a, (AnchorStyles)(int)value, null);
			}

			else if (prop.PropertyType == typeof(Point))
			{
				// An array gives X at key "0" and Y at key "1". A missing key or a non-array value
				// leaves that coordinate 0, so [10] yields (10, 0).
				Point newSize = new Point(0, 0);
				if (value.DataType() == SvType.ARRAY)
				{
					AV Array = value.GetArray();
					SV size = Array.Get("0");
					if (size != null) newSize.X = (int)size;
					size = Array.Get("1");
					if (size != null) newSize.Y = (int)size;
				}
				prop.SetValue(a, newSize, null);
			}
			else if (prop.PropertyType == typeof(Size))
			{
				// Same layout as Point: [width, height], with missing entries left at 0.
				Size newSize = new Size();
				if (value.DataType() == SvType.ARRAY)
				{
					AV Array = value.GetArray();
					SV size = Array.Get("0");
					if (size != null) newSize.Width = (int)size;
					size = Array.Get("1");
					if (size != null) newSize.Height = (int)size;
				}
				prop.SetValue(a, newSize, null);
			}
			else return DotNet.SetPropertyFromSv(prop, a, value);
			return true;
		}
	}
}
