/*
 * Implements guiload, which calls SpkLoad on a window wrapped in a GUI object and returns true.
 * GUI objects of any other type, and non-GUI values, set false and raise a script exception. A
 * Window-typed object whose wrapped value is not an SpkWindow returns false without an exception.
 * guistatus reads the window's BLoaded flag.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sputnik
{
    public class cfGUILoad : COREFunction
    {
        public override string Name
        {
            get { return "guiload"; }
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
                    GuiObject guiObj = paramSV.GetObject().GetGuiObject();
                    switch (guiObj.Type())
                    {
                        case GuiObjectType.Window:
                            // The as-cast yields null instead of throwing when the object is
                            // tagged Window but wraps something else, which leads to the quiet
                            // false below.
                            SpkWindow window = guiObj.MyObj as SpkWindow;
                            if (window != null)
                            {
                                window.SpkLoad();
                                rs.Sv.SetValueBool(true);
                            }
                            else
                            {
                                rs.Sv.SetValueBool(false);
                            }
                            break;
                        default:
                            {
                                rs.Sv.SetValueBool(false);
                                // Only Window objects can be loaded, so controls and Font objects
                                // end up here.
                                mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI WINDOW found on variable");
                            }
                            break;
                    }
                }
                else
                {
                    rs.Sv.SetValueBool(false);
                    mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI Object found on variable");
                }
            }
        }
    }
}
