/*
 * Implements the script function guiprogressbar, which, after checking for at least two parameters
 * and a Progressbar GUI object, handles a single command, style, that sets a WinForms
 * ProgressBar's display style by name.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using bsn.GoldParser.Parser;

namespace Sputnik {
    public class cfGUIProgressBar : COREFunction {
        public override string Name {  get { return "guiprogressbar"; } }
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken) {
            if (Params.Count >= 2) {
                SV paramSV = Params[0].GetSv(paramStack);
                OV paramOV = paramSV.GetObject();
                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject() && paramOV.GetGuiObject().Type() == GuiObjectType.Progressbar) {
                    GuiObject GOb = paramOV.GetGuiObject();
                    string prop = ((string)Params[1].GetSv(paramStack)).ToLower();
                    switch (prop) {
                        // Only the three-parameter form is accepted, so reading the style with two
                        // parameters raises ErrNotAllowed.
                        case "style": {
                                switch (Params.Count) {
                                    case 3: {
                                            ProgressBar PBx = (ProgressBar)GOb.MyObj;

                                            // The style name is lowercased, so "Marquee" and
                                            // "marquee" are the same.
                                            string prop2 = ((string)Params[2].GetSv(paramStack)).ToLower();
                                            switch (prop2) {
                                                case "blocks": rs.Sv.SetValueBool(true); PBx.Style = ProgressBarStyle.Blocks; break;
                                                case "continuous": rs.Sv.SetValueBool(true); PBx.Style = ProgressBarStyle.Continuous; break;
                                                case "marquee": rs.Sv.SetValueBool(true); PBx.Style = ProgressBarStyle.Marquee; break;
                                                // An unknown name such as "smooth" returns false and
                                                // leaves the style unchanged, without raising a
                                                // script error.
                                                default: rs.Sv.SetValueBool(false); break;
                                            }
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        default: {
                                mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() could not get prop '" + prop + "'");
                                break;
                            }
                    }
                } else mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() No GUI Object (Or GUI ProgressBar) found on variable");
            } else mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() requires at least 2 params");
        }
    }
}
