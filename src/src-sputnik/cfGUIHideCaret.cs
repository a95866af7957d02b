/*
 * Implements the script function guihidecaret. It takes one GUI object, checks that the wrapped
 * value is a WinForms Control, and passes that control's window handle to the Win32 HideCaret
 * call. A wrong argument count, a non-GUI value or a non-Control object each raises a script
 * exception, and no path writes a value into rs.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sputnik
{
    public class cfGUIHideCaret : COREFunction
    {
        public override string Name
        {
            get { return "guihidecaret"; }
        }

        [DllImport("user32.dll")]
        public static extern bool HideCaret(IntPtr hWnd);

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 1)
            {
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 1 param");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack);

                OV objV = paramSV.GetObject();

                if (paramSV.DataType() == SvType.OBJECT && objV.IsGuiObject())
                {
                    GuiObject guiObj = objV.GetGuiObject();
                    object thisObj = guiObj.MyObj;

                    if (thisObj is System.Windows.Forms.Control)
                    {
                        // The bool returned by HideCaret is discarded, so a failed hide is not
                        // reported to the script.
                        cfGUIHideCaret.HideCaret((thisObj as System.Windows.Forms.Control).Handle);
                    }
                    else
                    {
                        mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() control type '" + thisObj.GetType().Name + "' is not compatible");
                    }
                }
                else
                {
                    mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI Object found on variable");
                }
            }
        }

    }
}
