/*
 * Implements guiredraw, which calls Refresh on a GUI object whose wrapped value is a WinForms
 * Control and then returns true. GUI objects that are not Controls fall through to the same false
 * result and exception as non-GUI values.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;

namespace Sputnik
{
    public class cfGUIRedraw : COREFunction
    {
        public static long GuiLinkCalls = 0;

        public override string Name
        {
            get { return "guiredraw"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 1)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 1 param");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack); 
                
                if (paramSV.DataType() == SvType.OBJECT && paramSV.GetObject().IsGuiObject())
                {
                    GuiObject thisObject = paramSV.GetObject().GetGuiObject();
                    var thisObj = thisObject.MyObj;

                    if (thisObj is System.Windows.Forms.Control)
                    {
                        System.Windows.Forms.Control cntrl = (thisObj as System.Windows.Forms.Control);
                        // Refresh invalidates the control and its children and repaints them at
                        // once, instead of waiting for the next paint message.
                        cntrl.Refresh();
                        rs.Sv.SetValueBool(true);
                        return;
                    }
                }
                // Shared exit for both a non-GUI value and a GUI object that is not a Control.
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI Object found on variable");
            }
        }
    }
}
