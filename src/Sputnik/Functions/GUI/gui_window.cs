/*
 * Implements the script function guiwindow, which changes settings of an SpkWindow form held by a
 * script GUI object of type Window: its accept and cancel buttons, activation, focus, icon and
 * border style. Call checks the param count and object type, then dispatches on the lowercased
 * second param. Several error paths set rs.Sv to false before raising the script exception, so
 * false is the result that goes with those errors.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using Sputnik;
using System.Windows.Forms;
using System.Drawing;

namespace Sputnik
{
    /// <summary>
    /// Script-facing function object; its behaviour lives in Call.
    /// </summary>
    public class cfGUIWindow : COREFunction
    {
        public override String Name { get { return "guiwindow"; } }
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count < 2)
            {
                // The result is set to false before raising, so the syntax error comes with a
                // false result.
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires at least 2 params");
                return;
            }

            SV o = Params[0].GetSv(paramStack);
            OV ov = o.GetObject();
            // MyObj is cast to SpkWindow in each case on the strength of this GuiObjectType test.
            if (o.DataType() == SvType.OBJECT && ov.IsGuiObject() && ov.GetGuiObject().Type() == GuiObjectType.Window)
            {
                GuiObject Sgo = ov.GetGuiObject();
                String what = ((String)Params[1].GetSv(paramStack)).ToLower();

                switch (what)
                {
                    // With two params, AcceptButton is cleared, so Enter no longer clicks a
                    // button. With three, the given button becomes the one Enter clicks.
                    case ("acceptbutton"):
                        {
                            if (Params.Count != 2 && Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 or 3 params");
                                return;
                            }
                            SpkWindow wnd = (SpkWindow)Sgo.MyObj;
                            if (Params.Count == 2)
                            {
                                wnd.AcceptButton = null;
                                rs.Sv.SetValueBool(true);
                                return;
                            }
                            SV o2 = Params[2].GetSv(paramStack);
                            // Both the GUI type tag and the runtime type of MyObj are checked
                            // before the cast, so a mismatched tag leads to the error branch
                            // instead of an InvalidCastException.
                            if (o2.DataType() == SvType.OBJECT &&
                                o2.GetObject().IsGuiObject() &&
                                o2.GetObject().GetGuiObject().Type() == GuiObjectType.Button &&
                                ((o2.GetObject().GetGuiObject().MyObj) is Button))
                            {
                                wnd.AcceptButton = ((Button)(o2.GetObject().GetGuiObject().MyObj));
                                rs.Sv.SetValueBool(true);
                            }
                            else
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() No GUI Object (Or GUI Button) found on variable");
                            }
                            break;
                        }
                    // Same as acceptbutton, but it sets CancelButton, the button that the Esc key
                    // clicks; two params clear it.
                    case ("cancelbutton"):
                        {
                            if (Params.Count != 2 && Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 or 3 params");
                                return;
                            }
                            SpkWindow wnd = (SpkWindow)Sgo.MyObj;
                            if (Params.Count == 2)
                            {
                                wnd.CancelButton = null;
                                rs.Sv.SetValueBool(true);
                                return;
                            }
                            SV o2 = Params[2].GetSv(paramStack);
                            if (o2.DataType() == SvType.OBJECT &&
                                o2.GetObject().IsGuiObject() &&
                                o2.GetObject().GetGuiObject().Type() == GuiObjectType.Button &&
                                ((o2.GetObject().GetGuiObject().MyObj) is Button))
                            {
                                wnd.CancelButton = ((Button)(o2.GetObject().GetGuiObject().MyObj));
                                rs.Sv.SetValueBool(true);
                            }
                            else
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() No GUI Object (Or GUI Button) found on variable");
                            }
                            break;
                        }
                    // Activate brings the form to the front and gives it focus; this case sets
                    // nothing on rs.Sv.
                    case ("activate"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 params");
                                return;
                            }
                            SpkWindow wnd = (SpkWindow)Sgo.MyObj;
                            wnd.Activate();
                            break;
                        }
                    case ("focus"):
                        {
                            if (Params.Count != 2)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 params");
                                return;
                            }
                            // Focus asks the form itself to take input focus; like activate, it
                            // leaves rs.Sv unset.
                            SpkWindow wnd = (SpkWindow)Sgo.MyObj;
                            wnd.Focus();
                            break;
                        }
                    // Only a string path is used: Icon.ExtractAssociatedIcon loads the icon
                    // associated with that file, such as an executable's own icon. An object value
                    // is ignored and yields false.
                    case ("seticon"):
                        {
                            if (Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 3 params");
                                return;
                            }
                            SpkWindow wnd = (SpkWindow)Sgo.MyObj;
                            SV ico = Params[2].GetSv(paramStack);

                            try
                            {
                                if (ico.DataType() != SvType.OBJECT)
                                {
                                    // A missing file or invalid path throws here, and the catch
                                    // below turns that into false.
                                    wnd.Icon = Icon.ExtractAssociatedIcon((String)ico);
                                }
                                // The result is true only when the non-object branch ran without
                                // throwing.
                                rs.Sv.SetValueBool(ico.DataType() != SvType.OBJECT);
                            }
                            catch
                            {
                                rs.Sv.SetValueBool(false);
                            }
                            break;
                        }
                    // Two params read FormBorderStyle as its WinForms enum integer; three params
                    // set it from a script code.
                    case ("borderstyle"):
                        {
                            if (Params.Count != 2 && Params.Count != 3)
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + what + "] requires 2 or 3 params");
                                return;
                            }
                            SpkWindow wnd = (SpkWindow)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case 2:
                                    {
                                        rs.Sv.SetValueInt64((Int32)wnd.FormBorderStyle);
                                        break;
                                    }
                                case 3:
                                    {
                                        // The value is range-checked as Int64 before it is
                                        // narrowed, so a huge value cannot wrap into the range
                                        // 1..5.
                                        Int64 style = Params[2].GetSv(paramStack).ToInt64(false);
                                        // Codes 1 to 5 map to the FormBorderStyle members with the
                                        // same numbers, FixedSingle through FixedToolWindow. Any
                                        // other value, including 0 and 6 (the number
                                        // SizableToolWindow reads back as), sets None.
                                        if (style <= 5 && style >= 1)
                                        {
                                            // Subtracting 1 turns codes 1..5 into case labels
                                            // 0..4; for example, 4 becomes case 3, which is
                                            // Sizable.
                                            switch ((Int32)(style - 1))
                                            {
                                                case 0:
                                                    wnd.FormBorderStyle = FormBorderStyle.FixedSingle;
                                                    break;
                                                case 1:
                                                    wnd.FormBorderStyle = FormBorderStyle.Fixed3D;
                                                    break;
                                                case 2:
                                                    wnd.FormBorderStyle = FormBorderStyle.FixedDialog;
                                                    break;
                                                case 3:
                                                    wnd.FormBorderStyle = FormBorderStyle.Sizable;
                                                    break;
                                                case 4:
                                                    wnd.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                                                    break;

                                            }
                                        }
                                        else
                                            wnd.FormBorderStyle = FormBorderStyle.None;
                                        // The set path reports true even when the code fell back
                                        // to None.
                                        rs.Sv.SetValueBool(true);
                                        break;
                                    }
                            }
                            break;
                        }
                    default:
                        {
                            // Unknown names set false and raise ErrPropertyNotFound.
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() could not get prop '" + what + "'");
                            return;
                        }
                }
            }
            else
            {
                // Reached when the first param is not a GUI object of type Window.
                rs.Sv.SetValueBool(false);
                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() No GUI Object (Or GUI Window) found on variable");
            }
        }
    }
}
