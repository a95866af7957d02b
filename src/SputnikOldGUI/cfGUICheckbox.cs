/*
 * Implements the script function guicheckbox, which reads or writes the Checked, AutoCheck or
 * CheckState property of a WinForms CheckBox wrapped in a script GUI object. The property name is
 * matched case-insensitively. With two arguments the current value is returned; with three, the
 * third argument is assigned and true is returned. Any other argument count, an unknown name or a
 * non-checkbox argument raises a script exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using bsn.GoldParser.Parser;
using System.Windows.Forms;

namespace Sputnik
{
	public class cfGUICheckBox : COREFunction
	{
		public enum SpkCheckState { Unchecked, Checked, Indeterminate }

		public override String Name { get { return "guicheckbox"; } }
		public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
		{
			//guicheckbox(ob,"checked",boolvar)
			//guicheckbox(ob,"checkstate",int)
			//guicheckbox(ob,"autocheck",boolvar)
			if (Params.Count < 2) { mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires at least 2 params"); return; }
			SV Var = Params[0].GetSv(paramStack);
			OV Obj = Var.GetObject();

			// The data type test comes first so that only object values are inspected as GUI
			// wrappers.
			if ( (Var.DataType() == SvType.OBJECT) && OvExtender.IsGuiObject( Obj) && OvExtender.GetGuiObject(Obj).Type()==GuiObjectType.Checkbox)
			{
				GuiObject shad = OvExtender.GetGuiObject(Obj);
				String pname = ((String)Params[1].GetSv(paramStack)).ToLower();
				switch (pname)
				{
					case "checked":
						CheckBox cb = (CheckBox)shad.MyObj;
							if (Params.Count == 2) //  get
							{
								rs.Sv.SetValueBool(cb.Checked);
								return;
							}
							if (Params.Count == 3)	// Set
							{
								cb.Checked = Params[2].GetSv(paramStack).ToBool();
								rs.Sv.SetValueBool(true);
								return;
							}
							mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() [" + pname + "] requires 2 or 3 params");
							return;
					case "autocheck":
							CheckBox cb2 = (CheckBox)shad.MyObj;
							if (Params.Count == 2) //  get
							{
								rs.Sv.SetValueBool(cb2.AutoCheck);
								return;
							}
							if (Params.Count == 3)	// Set
							{
								cb2.AutoCheck = Params[2].GetSv(paramStack).ToBool();
								rs.Sv.SetValueBool(true);
								return;
							}
							mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() [" + pname + "] requires 2 or 3 params");
							return;
					case "checkstate":
							CheckBox cb3 = (CheckBox)shad.MyObj;
							if (Params.Count == 2) //  get
							{
								// CheckState is returned as its integer value: 0 unchecked, 1
								// checked, 2 indeterminate.
								rs.Sv.SetValueInt64( (int)cb3.CheckState );
								return;
							}
							if (Params.Count == 3)	// Set
							{
								// The integer is cast straight to CheckState, so 2 sets
								// Indeterminate.
								cb3.CheckState = (CheckState)Params[2].GetSv(paramStack).ToInt64();
								rs.Sv.SetValueBool(true);
								return;
							}
							mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() [" + pname + "] requires 2 or 3 params");
							return;
				}
				// Reached only when the name matched no case, since every case returns.
				mystack.ThrowException(myToken, StackErrors.ErrCallingFunction, Name + "() could not get prop '" + pname + "'"); 
				}
			else
			{
				mystack.ThrowException(myToken, StackErrors.ErrCallingFunction, Name + "() No GUI Object (Or GUI CheckBox) found on variable");
			}
		}
	}
}
