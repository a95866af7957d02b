/*
 * Script function guibringtofront takes one GUI object and raises its control to the top of its
 * parent's z-order. It returns true when it does so, or false when the wrapped object isn't a
 * Control. A wrong argument count, or a value that isn't a GUI object, sets null and throws a
 * script exception. Alongside it sits a converter that turns common WinForms values into script
 * values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using bsn.GoldParser.Parser;

namespace Sputnik
{
    public class cfGUIBringToFront : COREFunction
    {
        public override string Name { get { return "guibringtofront"; } }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            // Checked before reading Params[0], so a missing argument ends in a script error
            // rather than an index exception.
            if (Params.Count != 1)
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 1 param");
                return;
            }

            SV sv = Params[0].GetSv(paramStack);
            OV mov = sv.GetObject();
            
            if(sv.DataType() == SvType.OBJECT && OvExtender.IsGuiObject(mov))
            {
                GuiObject go = mov.GetGuiObject();

                Object obj = go.MyObj;

                if (obj is Control)
                {
                    Control ctl = obj as Control;
                    ctl.BringToFront();
                    rs.Sv.SetValueBool(true);
                }
                else
                {
                    rs.Sv.SetValueBool(false);
                }
            }
            else
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrWrongVariableType, Name + "() No GUI Object found on variable");
            }
        }

        /// <summary>
        /// Handles the WinForms types that have their own script form and hands every other value
        /// to DotNet.ObjectToSv, returning that call's result. The listed types always return true.
        /// </summary>
        public static Boolean SetSvDataFromObject(SV sv, Object value)
        {
            if (value is Color)
            {
                int color = ColorTranslator.ToOle((Color) value);
                // ToOle gives 0x00BBGGRR, and swapping the low and high bytes yields 0x00RRGGBB,
                // so Color.Red (OLE 0x0000FF) becomes 0xFF0000.
                int rgb = (((color & 0xFF) << 16) | (color & 0xFF00) | ((color & 0xFF0000) >> 16));
                sv.SetValueInt64(rgb);
            }
            else if (value is Point)
            {
                // Points become a two-element array holding X then Y, and sizes below likewise
                // hold Width then Height.
                sv.SetValueArray();
                AV av = sv.GetArray();
                av.Push(new SV((long)((Point) value).X));
                av.Push(new SV((long)((Point) value).Y));
            }
            else if (value is Size)
            {
                sv.SetValueArray();
                AV av = sv.GetArray();
                av.Push(new SV((long)((Size) value).Width));
                av.Push(new SV((long)((Size) value).Height));
            }
            else if (value is Font)
            {
                sv.SetValueObject(new GuiObject(GuiObjectType.Font, value));
            }
            else if (value is CheckState)
            {
                sv.SetValueInt64((int) ((CheckState) value));
            }
            else if (value is AnchorStyles)
            {
                sv.SetValueInt64((int) ((AnchorStyles) value));
            }
            else if (value is Keys)
            {
                sv.SetValueInt64((int) ((Keys) value));
            }
            else return DotNet.ObjectToSv(sv, value);
            return true;
        }
    }
}
