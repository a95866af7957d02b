/*
 * Implements guimdiparent, which makes the second window the MDI parent of the first. Both
 * arguments are evaluated before any check, and each must be a GUI object of Window type. Each
 * failure sets false and raises a script exception saying whether a GUI object or a window was
 * missing. On success, the WinForms MdiParent property is assigned and true is returned.
 */
using bsn.GoldParser.Parser;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sputnik
{
    public class cfGUIMDIParent : COREFunction
    {
        public override string Name
        {
            get { return "guimdiparent"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 2)
            {
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrWrongNumOfParams, Name + "() requires 2 params");
            }
            else
            {
                SV paramSV = Params[0].GetSv(paramStack);
                // Read up front, so both arguments are evaluated even when the first one is
                // rejected.
                SV obj1SV = Params[1].GetSv(paramStack);

                if (paramSV.DataType() == SvType.OBJECT && paramSV.GetObject().IsGuiObject())
                {
                    GuiObject guiObj = paramSV.GetObject().GetGuiObject();
                    switch (guiObj.Type())
                    {
                        case GuiObjectType.Window:
                            // This cast, and the one below, throws InvalidCastException if a
                            // Window-typed object wraps something other than an SpkWindow, unlike
                            // the as-cast used by guiload.
                            SpkWindow window = (SpkWindow)guiObj.MyObj;
                            if (obj1SV.DataType() == SvType.OBJECT && obj1SV.GetObject().IsGuiObject())
                            {
                                GuiObject guiObj1 = obj1SV.GetObject().GetGuiObject();
                                switch (guiObj1.Type())
                                {
                                    case GuiObjectType.Window:
                                        SpkWindow parentWindow = (SpkWindow)guiObj1.MyObj;

                                        // WinForms requires the parent form to be an MDI container
                                        // and throws ArgumentException otherwise, so the parent
                                        // window must already be set up that way before this call.
                                        window.MdiParent = parentWindow;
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
                                // Reached when the second argument is not a GUI object; the
                                // message does not say which argument failed.
                                mystack.ThrowException(myToken, StackErrors.ErrGuiOperation, Name + "() No GUI Object found on variable");
                            }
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
