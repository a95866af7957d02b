/*
 * Implements guiunload, the counterpart of guiload: it calls SpkUnload on a Window-typed GUI
 * object and returns true. Other GUI types and non-GUI values set false and raise a script
 * exception. A wrong argument count raises one without setting rs.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sputnik
{
    public class cfGUIUnload : COREFunction
    {
        public override string Name
        {
            get { return "guiunload"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 1)
            {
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
                            ((SpkWindow)guiObj.MyObj).SpkUnload();
                            // True reports only that SpkUnload returned without throwing.
                            rs.Sv.SetValueBool(true);
                            break;
                        default:
                            {
                                rs.Sv.SetValueBool(false);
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
