/*
 * Implements the script function guiradiobutton, which reads or sets the Checked and AutoCheck
 * properties of a WinForms RadioButton wrapped in a GUI object. Call checks for at least two
 * parameters and a RadioButton GUI object, then lowercases Params[1] and dispatches on it. Each
 * property returns its boolean value when given two parameters, or sets it from Params[2] and
 * returns true when given three. Other counts raise ErrNotAllowed; unknown names or a
 * non-radio-button object raise ErrBadOperator.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using bsn.GoldParser.Parser;

namespace Sputnik {
    public class cfGUIRadioButton : COREFunction {
        public override string Name {  get { return "guiradiobutton"; } }
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken) {
            if (Params.Count >= 2) {
                SV paramSV = Params[0].GetSv(paramStack);
                OV paramOV = paramSV.GetObject();
                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject() && paramOV.GetGuiObject().Type() == GuiObjectType.RadioButton) {
                    GuiObject GOb = paramOV.GetGuiObject();
                    string prop = ((string)Params[1].GetSv(paramStack)).ToLower();
                    switch (prop) { 
                        case "checked": {
                                // The cast relies on the RadioButton type check above; the same
                                // holds for the autocheck branch.
                                RadioButton RBx = (RadioButton)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            rs.Sv.SetValueBool(RBx.Checked);
                                            return;
                                        }
                                    case 3: {
                                            // ToBool(false) coerces any script value to a boolean.
                                            // When AutoCheck is on, WinForms unchecks the other
                                            // auto-check radio buttons in the same container as
                                            // this one becomes checked.
                                            RBx.Checked = Params[2].GetSv(paramStack).ToBool(false);
                                            rs.Sv.SetValueBool(true);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 or 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "autocheck": {
                                RadioButton RBx = (RadioButton)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            rs.Sv.SetValueBool(RBx.AutoCheck);
                                            return;
                                        }
                                    case 3: {
                                            // Turning AutoCheck off stops the button toggling
                                            // itself on click; Checked then changes only through
                                            // code such as the branch above.
                                            RBx.AutoCheck = Params[2].GetSv(paramStack).ToBool(false);
                                            rs.Sv.SetValueBool(true);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 or 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        default: {
                                // Reached for any lowercased name other than checked or autocheck;
                                // the message echoes that name.
                                mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() could not get prop '" + prop + "'");
                                break;
                            }
                    }
                } else mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() No GUI Object (Or GUI RadioButton) found on variable");
            } else mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() requires at least 2 params");
        }
    }
}
