/*
 * Implements the script function guihotkeybox, which reads or changes one property of a hotkey box
 * GUI object. Call first requires at least two parameters and a first parameter that holds a GUI
 * object of type HotkeyBox. It then lowercases the second parameter as the property name and
 * dispatches on it. Each property branch dispatches again on the parameter count. Where a branch
 * accepts both forms, two parameters read the value into rs.Sv and three write Params[2] and
 * return true. A wrong count raises ErrNotAllowed, and an unknown name or a non-hotkey object
 * raises ErrBadOperator on mystack.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using bsn.GoldParser.Parser;

namespace Sputnik {
    public class cfGUIHotkeyBox : COREFunction {
        public override string Name {  get { return "guihotkeybox"; } }
        /// <summary>
        /// Params[0] is the target GUI object, Params[1] the property name and Params[2] the
        /// optional new value. The result goes into rs.Sv. Failures go through
        /// mystack.ThrowException with myToken, after which control just falls out of the switches.
        /// </summary>
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken) { 
            if (Params.Count >= 2) {
                SV paramSV = Params[0].GetSv(paramStack);
                OV paramOV = paramSV.GetObject();
                // All three conditions must hold before any property is touched. Every branch
                // below casts GOb.MyObj straight to HotkeyControl, so it relies on a HotkeyBox GUI
                // object holding that control.
                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject() && paramOV.GetGuiObject().Type() == GuiObjectType.HotkeyBox) {
                    GuiObject GOb = paramOV.GetGuiObject();
                    // Lowercasing makes property names case-insensitive, so "Hotkey", "HOTKEY" and
                    // "hotkey" all select the same branch.
                    string prop = ((string)Params[1].GetSv(paramStack)).ToLower();
                    switch (prop) {
                        case "clear": {
                                HotkeyControl HBx = (HotkeyControl)GOb.MyObj;
                                // clear takes no value, so only the bare two-parameter form is
                                // accepted; passing a third argument is an error rather than being
                                // ignored.
                                switch (Params.Count) {
                                    case 2: {
                                            HBx.Clear();
                                            rs.Sv.SetValueBool(true);
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "hotkey": {
                                HotkeyControl HBx = (HotkeyControl)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            // The Keys enum is widened to a 64-bit integer for the
                                            // script. The setter below casts such an integer back
                                            // to Keys, so a value read here can be written back
                                            // unchanged.
                                            rs.Sv.SetValueInt64((long)HBx.Hotkey);
                                            return;
                                        }
                                    case 3: {
                                            // ToInt64(false) converts the script value to an
                                            // integer. The cast to Keys accepts any number without
                                            // range checking, because a C# enum cast never
                                            // validates.
                                            HBx.Hotkey = (Keys)Params[2].GetSv(paramStack).ToInt64(false);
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
                        case "hotkeymodifiers": {
                                HotkeyControl HBx = (HotkeyControl)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            // Modifiers use the same integer form of Keys as the
                                            // hotkey property, so the two values are read and
                                            // written independently.
                                            rs.Sv.SetValueInt64((long)HBx.HotkeyModifiers);
                                            return;
                                        }
                                    case 3: {
                                            HBx.HotkeyModifiers = (Keys)Params[2].GetSv(paramStack).ToInt64(false);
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
                        case "multiline": {
                                HotkeyControl HBx = (HotkeyControl)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            rs.Sv.SetValueBool(HBx.Multiline);
                                            return;
                                        }
                                    case 3: {
                                            // ToBool(false) converts any script value to a
                                            // boolean, so non-boolean arguments are accepted and
                                            // coerced.
                                            HBx.Multiline = Params[2].GetSv(paramStack).ToBool(false);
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
                        case "resethotkey": {
                                HotkeyControl HBx = (HotkeyControl)GOb.MyObj;
                                // resethotkey, like clear, accepts only the two-parameter form and
                                // calls the control's ResetHotkey.
                                switch (Params.Count) {
                                    case 2: {
                                            HBx.ResetHotkey();
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "clearondelete": {
                                HotkeyControl HBx = (HotkeyControl)GOb.MyObj;
                                switch (Params.Count) {
                                    case 2: {
                                            // The script name clearondelete maps onto the
                                            // control's AllowClear property, for both reading and
                                            // writing.
                                            rs.Sv.SetValueBool(HBx.AllowClear);
                                            return;
                                        }
                                    case 3: {
                                            HBx.AllowClear = Params[2].GetSv(paramStack).ToBool(false);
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
                                // Reached for any property name not matched above, after
                                // lowercasing; the message echoes the lowercased name.
                                mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() could not get prop '" + prop + "'");
                                break;
                            }
                    }
                } else mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() No GUI Object (Or GUI HotkeyControl) found on variable");
            } else mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() requires at least 2 params");
        }
    }
}
