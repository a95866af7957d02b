/*
 * Implements the script function guirichtextbox, which reads or writes properties of a Windows
 * Forms RichTextBox held by a script GUI object and answers a few position queries on its text.
 * Call first requires at least two params. It then requires the first param to resolve to an
 * object whose GUI type is RichTextbox, and lowercases the second param to choose a property. For
 * the property cases, two params mean a read whose value goes into rs.Sv, and three mean a write
 * that sets the control property and returns true. The three query cases need exactly three
 * params. Wrong counts, unknown names and non-RichTextBox values raise script exceptions through
 * mystack.ThrowException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using bsn.GoldParser.Parser;
using Sputnik;
using System.Drawing;

namespace Sputnik
{
    /// <summary>
    /// Script-facing function object; its behaviour lives in Call, which dispatches on the
    /// lowercased property name passed as the second param.
    /// </summary>
    public class cfGUIRichTextBox : COREFunction
    {
        public override String Name { get { return "guirichtextbox"; } }

        /// <summary>
        /// Params[0] is the target GUI object and Params[1] the property or query name. The
        /// optional Params[2] is the value to write or the character index to query. Results are
        /// written into rs.Sv, not returned.
        /// </summary>
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            // Both the object and the property name are needed before any dispatch; with fewer, an
            // ErrSyntax exception is raised and rs.Sv is not set.
            if (Params.Count < 2)
            {
                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires at least 2 params");
                return;
            }

            SV o = Params[0].GetSv(paramStack);
            OV ov = o.GetObject();
            // The checks are joined with && so GetGuiObject is only reached for GUI objects; any
            // mismatch falls to the final else, which reports that no RichTextBox was found.
            if (o.DataType() == SvType.OBJECT && ov.IsGuiObject() && ov.GetGuiObject().Type() == GuiObjectType.RichTextbox)
            {
                GuiObject Sgo = ov.GetGuiObject();
                // Lowercasing makes property names case-insensitive, so "WordWrap" and "wordwrap"
                // select the same case.
                String type = ((String)Params[1].GetSv(paramStack)).ToLower();

                switch (type)
                {
                    case ("scrollbars"):
                        {
                            // MyObj is cast without an is check, relying on the GuiObjectType test
                            // above; each case repeats this cast.
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        // The enum is returned as its underlying integer; for
                                        // example RichTextBoxScrollBars.Both reads back as 3, the
                                        // same number as Both in the nested
                                        // RichTextBoxScrollBarsConstants enum.
                                        rs.Sv.SetValueInt64((Int32)rtb.ScrollBars);
                                        return;
                                    }
                                case (3):
                                    {
                                        Int32 prop = (Int32)Params[2].GetSv(paramStack);
                                        // The script integer is cast straight to the enum, so
                                        // scripts pass the numbers listed in
                                        // RichTextBoxScrollBarsConstants, e.g. 2 for a vertical
                                        // bar only or 19 (3 | 0x10) for both bars forced.
                                        rtb.ScrollBars = (RichTextBoxScrollBars)prop;
                                        // Each setter in this file reports success as boolean
                                        // true.
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                // Fewer than two params was rejected at the top, so this branch is
                                // reached only with four or more.
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    case ("wordwrap"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        // WordWrap is returned as a script boolean.
                                        rs.Sv.SetValueBool(rtb.WordWrap);
                                        return;
                                    }
                                case (3):
                                    {
                                        Boolean prop = (Boolean)Params[2].GetSv(paramStack);
                                        rtb.WordWrap = prop;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    // The script name tabstop maps to AcceptsTab, not Control.TabStop: true lets
                    // the Tab key insert a tab character into the text instead of moving focus to
                    // the next control.
                    case ("tabstop"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        rs.Sv.SetValueBool(rtb.AcceptsTab);
                                        return;
                                    }
                                case (3):
                                    {
                                        Boolean prop = (Boolean)Params[2].GetSv(paramStack);
                                        rtb.AcceptsTab = prop;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    case ("selectionstart"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        // SelectionStart is a zero-based character offset, widened
                                        // from Int32 into the script's 64-bit integer.
                                        rs.Sv.SetValueInt64(rtb.SelectionStart);
                                        return;
                                    }
                                case (3):
                                    {
                                        // The value is narrowed to Int32 before assignment;
                                        // together with selectionlength this selects a range of
                                        // characters.
                                        Int32 prop = (Int32)Params[2].GetSv(paramStack);
                                        rtb.SelectionStart = prop;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    case ("selectionlength"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        // SelectionLength is zero when nothing is selected and
                                        // only the caret is placed.
                                        rs.Sv.SetValueInt64(rtb.SelectionLength);
                                        return;
                                    }
                                case (3):
                                    {
                                        Int32 prop = (Int32)Params[2].GetSv(paramStack);
                                        rtb.SelectionLength = prop;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    case ("selectedtext"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        rs.Sv.SetValueString(rtb.SelectedText);
                                        return;
                                    }
                                case (3):
                                    {
                                        String prop = (String)Params[2].GetSv(paramStack);
                                        // Writing SelectedText replaces the current selection, or
                                        // inserts at the caret when the selection is empty, so it
                                        // pairs with selectionstart and selectionlength to edit a
                                        // range.
                                        rtb.SelectedText = prop;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    case ("text"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        rs.Sv.SetValueString(rtb.Text);
                                        return;
                                    }
                                case (3):
                                    {
                                        String prop = (String)Params[2].GetSv(paramStack);
                                        // Setting Text replaces the whole content as plain text.
                                        rtb.Text = prop;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    case ("rtf"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            switch (Params.Count)
                            {
                                case (2):
                                    {
                                        // Rtf reads the whole content as RTF markup, including
                                        // formatting that the text property drops.
                                        rs.Sv.SetValueString(rtb.Rtf);
                                        return;
                                    }
                                case (3):
                                    {
                                        String prop = (String)Params[2].GetSv(paramStack);
                                        // Setting Rtf replaces the whole content with the
                                        // formatted document that the markup describes.
                                        rtb.Rtf = prop;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                default:
                                    {
                                        mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 or 3 params");
                                        return;
                                    }
                            }
                        }
                    // Unlike the property cases, the three queries need exactly three params and
                    // end with break instead of return; that still ends Call, because nothing
                    // follows the switch.
                    case ("getlinefromcharindex"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            if (Params.Count == 3)
                            {
                                Int32 index = (Int32)Params[2].GetSv(paramStack);
                                // GetLineFromCharIndex returns a zero-based line number counted
                                // over the displayed lines, so word wrap can put a character on a
                                // later line than its count of newlines would suggest.
                                rs.Sv.SetValueInt64(rtb.GetLineFromCharIndex(index));
                            }
                            else
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                return;
                            }
                            break;
                        }
                    case ("getlinetextfromcharindex"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            if (Params.Count == 3)
                            {
                                Int32 index = (Int32)Params[2].GetSv(paramStack);
                                // The index is clamped to 0..Text.Length so Substring never
                                // throws; for example, index -5 gives an empty prefix, and index
                                // 999 on a 20-character text takes the whole text.
                                String before = rtb.Text.Substring(0, Math.Max(0, Math.Min(index, rtb.Text.Length)));
                                // The number of pieces in the prefix split on '\n', minus one, is
                                // the zero-based line of the index. For the text "ab\ncd" and
                                // index 4, the prefix "ab\nc" splits into 2 pieces, so piece 1 of
                                // the full split, "cd", is returned. Only newline characters count
                                // here, not wrapped lines, and any '\r' before a newline stays at
                                // the end of the returned piece.
                                rs.Sv.SetValueStringRef(rtb.Text.Split('\n')[before.Split('\n').Length - 1]);
                            }
                            else
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                return;
                            }
                            break;
                        }
                    case ("getpositionfromcharindex"):
                        {
                            RichTextBox rtb = (RichTextBox)Sgo.MyObj;
                            if (Params.Count == 3)
                            {
                                Int32 index = (Int32)Params[2].GetSv(paramStack);
                                // GetPositionFromCharIndex gives the character's location in the
                                // control's client coordinates.
                                Point pos = rtb.GetPositionFromCharIndex(index);
                                // SetValueArray turns rs.Sv into an array before GetArray fetches
                                // it, so the pushes produce [x, y] with X at index 0 and Y at
                                // index 1.
                                rs.Sv.SetValueArray();
                                AV arr = rs.Sv.GetArray();
                                arr.Push(new SV(pos.X));
                                arr.Push(new SV(pos.Y));
                            }
                            else
                            {
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                return;
                            }
                            break;
                        }
                    default:
                        {
                            // Unknown names raise ErrPropertyNotFound, whereas bad param counts
                            // raise ErrSyntax.
                            mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() could not get prop '" + type + "'");
                            return;
                        }
                }
            }
            else
            {
                // Reached when the first param is not an object, not a GUI object, or a GUI object
                // of another type.
                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound, Name + "() No GUI Object (Or GUI RichTextBox) found on variable");
            }
        }

        /// <summary>
        /// Lists the integers that the scrollbars case takes and returns, with the same values as
        /// RichTextBoxScrollBars. Bit 0x10 marks the forced variants, so ForcedBoth is 3 | 0x10 =
        /// 19.
        /// </summary>
        public enum RichTextBoxScrollBarsConstants : int
        {
            None = 0,
            Horizontal = 1,
            Vertical = 2,
            Both = 3,
            ForcedHorizontal = 1 | 0x10,
            ForcedVertical = 2 | 0x10,
            ForcedBoth = 3 | 0x10,
        }
    }
}
