/*
 * Exposes a script-callable function that reads and changes the state of a FastColoredTextBox code
 * editor held inside a GUI object. Call checks that the first argument is a CodeBox GUI object,
 * lowercases the second argument to choose a property or action, and then branches on the total
 * argument count: in most cases two arguments read a value, three write one, and any other count
 * raises a bad-params exception. Results go back to the script through rs.Sv as integers, strings,
 * bools, arrays or wrapped objects. An image list is built on the first call and reused by every
 * autocomplete menu this instance builds, and two private helpers move the selection to a matching
 * bracket with a bounded search.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using FastColoredTextBoxNS;
using bsn.GoldParser.Parser;

namespace Sputnik {
	  /// <summary>
	  /// Script function that dispatches property gets, property sets and editor actions on a
	  /// CodeBox GUI object; it keeps one piece of state, the lazily built image list.
	  /// </summary>
	  public class cfGUICodeBox : COREFunction {
        /// <summary>
        /// Upper bound on the number of single-character steps either bracket search takes before
        /// it gives up, so a search through a large text with no match stays bounded.
        /// </summary>
        private const int MaxBracketSearchIterations = 2000;

        /// <summary>
        /// Name used in every error message below, so scripts see messages such as "guicodebox()
        /// requires at least 2 params".
        /// </summary>
        public override string Name {
            get { return "guicodebox"; }
        }

        /// <summary>
        /// Built once on the first Call and then reused, so every autocomplete menu created by the
        /// "lang" branch shares the same images instead of loading them again.
        /// </summary>
        private System.Windows.Forms.ImageList _imageList1;

        /// <summary>
        /// Params[0] is the GUI object and Params[1] the property or action name; any further
        /// params are that branch's arguments. Every branch returns on its own, so control only
        /// reaches the end of the method when the name matched no case.
        /// </summary>
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken) {
            // Lazy set-up: the resource lookup and image stream are read only when the list is
            // still null, so later calls skip this block.
            if (_imageList1 == null) {
                // Images are read from the resources attached to Tester.AutocompleteSample2, not
                // from this class's own resources.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tester.AutocompleteSample2));
                this._imageList1 = new System.Windows.Forms.ImageList() {
                    ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream"))), //get from resources
                    TransparentColor = System.Drawing.Color.Transparent
                };
                // Gives key names to the images at indexes 0, 1 and 2 of the loaded stream; the
                // stream has to hold at least that many images for these calls to succeed.
                this._imageList1.Images.SetKeyName(0, "script_16x16.png");
                this._imageList1.Images.SetKeyName(1, "app_16x16.png");
                this._imageList1.Images.SetKeyName(2, "1302166543_virtualbox.png");
            }

            // Every property needs the object and the name, so fewer than two params is rejected
            // before either is read.
            if (Params.Count < 2) {
                mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                    Name + "() requires at least 2 params");
                return;
            }

            // GetObject is called before the type check, but the check below tests DataType first
            // and short-circuits, so ov is only used once the value is known to be an object.
            SV sv = Params[0].GetSv(paramStack);
            OV ov = sv.GetObject();
            // All three conditions must hold: the value is an object, that object wraps a GUI
            // object, and the GUI object is a CodeBox; failing any one raises the same
            // property-not-found exception.
            if (sv.DataType() != SvType.OBJECT || !ov.IsGuiObject() || ov.GetGuiObject().Type() != GuiObjectType.CodeBox) {
                mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound,
                    Name + "() No GUI Object (Or GUI CodeBox) found on variable");
                return;
            }
            GuiObject guiObj = ov.GetGuiObject();

            // Lowercasing makes property names case-insensitive, so "Text", "TEXT" and "text" all
            // reach the same case.
            string name = ((string)Params[1].GetSv(paramStack)).ToLower();
            switch (name) {
                // With two params, returns the current language as its enum integer; with three,
                // switches the language and reports whether it actually changed.
                case "lang":
                    switch (Params.Count) {
                        //Returns the language
                        case 2:
                            var textbox = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueInt64((long)textbox.Language);
                            return;
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            // The script passes the language as an integer, which is cast straight
                            // to the library's Language enum.
                            int lang = (int)Params[2].GetSv(paramStack);
                            var eLang = (FastColoredTextBoxNS.Language)lang;
                            // Styles are cleared and a gray marker style with alpha 40 is added on
                            // every set call, even when the language stays the same, so existing
                            // highlighting is wiped before the re-highlight at the end of this
                            // branch.
                            tb.ClearStylesBuffer();
                            tb.Range.ClearStyle(StyleIndex.All);
                            var selectedBrush = new FastColoredTextBoxNS.MarkerStyle(new SolidBrush(Color.FromArgb(40, Color.Gray)));
                            tb.AddStyle(selectedBrush);

                            // Only an actual change swaps the tooltip handler and builds an
                            // autocomplete menu; setting the same language again returns false but
                            // still re-highlights.
                            if (tb.Language != eLang) {
                                tb.Language = eLang;
                                // The handler is removed first so that switching to SPK more than
                                // once never leaves two subscriptions, and switching away from SPK
                                // leaves none.
                                tb.ToolTipNeeded -= SpkAutoComplete.OnToolTipNeeded;
                                if (tb.Language == FastColoredTextBoxNS.Language.SPK) {
                                    tb.ToolTipNeeded += SpkAutoComplete.OnToolTipNeeded;
                                    // Tooltips for SPK are triggered only over words made of
                                    // letters and underscores.
                                    tb.HoverWordRegex = @"[a-zA-Z_]";
                                    // The menu is built around this editor and shares the cached
                                    // image list; its search pattern also counts dots, colons and
                                    // comparison characters as part of a word, and Tab may accept
                                    // a suggestion.
                                    SpkAutoComplete.BuildAutocompleteMenu(new FastColoredTextBoxNS.AutocompleteMenu(tb) {
                                        Items = { ImageList = this._imageList1 },
                                        SearchPattern = @"[\w\.:=!<>]",
                                        AllowTabKey = true
                                    });
                                }
                                rs.Sv.SetValueBool(true);
                            } else {
                                rs.Sv.SetValueBool(false);
                            }
                            // Highlighting is rerun over the whole text so the cleared styles come
                            // back in the current language.
                            tb.OnSyntaxHighlight(new TextChangedEventArgs(tb.Range));
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Reads or sets whether the caret is shown; the set form converts the third param
                // with ToBool and always returns true.
                case "caretvisible":
                    switch (Params.Count) {
                        //Is visible?
                        case 2:
                            var textbox = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueBool(textbox.CaretVisible);
                            return;
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.CaretVisible = Params[2].GetSv(paramStack).ToBool(false);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Plain get and set of the whole editor text; the value to set is converted to a
                // string by the SV string cast.
                case "text":
                    switch (Params.Count) {
                        case 2://GET
                            var textbox = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueStringRef(textbox.Text);
                            return;
                        case 3://SET
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Text = (string)Params[2].GetSv(paramStack);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // SelectionStart and SelectionEnd work in absolute character offsets over the
                // whole text, while the "...line" variants below return line indexes.
                case "selectionstart":
                    switch (Params.Count) {
                        case 2://GET
                            var textbox = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueInt64(textbox.SelectionStart);
                            return;
                        case 3://SET
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.SelectionStart = (int)Params[2].GetSv(paramStack);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Read-only: returns the line index of the selection start; any third param gives
                // a bad-params exception.
                case "selectionstartline":
                    switch (Params.Count) {
                        case 2://GET
                            var textbox = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueInt64(textbox.Selection.Start.iLine);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Same pattern as selectionstart, but for the end offset of the selection.
                case "selectionend":
                    switch (Params.Count) {
                        case 2://GET
                            var textbox = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueInt64(textbox.SelectionEnd);
                            return;
                        case 3://SET
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.SelectionEnd = (int)Params[2].GetSv(paramStack);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Read-only line index of the selection end, the counterpart of
                // selectionstartline.
                case "selectionendline":
                    switch (Params.Count) {
                        case 2://GET
                            var textbox = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueInt64(textbox.Selection.End.iLine);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // The getter hands the script a clone of the current selection Range; that object
                // can be passed back to the setter or to "dorangevisible".
                case "selection":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueObject(tb.Selection.Clone());
                            return;
                        case 3:
                            var tb2 = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            SV semiNull = Params[2].GetSv(paramStack);
                            // Dispatches on the third param's type: null clears the selection, a
                            // Range object replaces it, and every other value leaves the selection
                            // alone and returns false.
                            switch (semiNull.DataType()) {
                                case SvType.Null:
                                    // Start and length zero put a collapsed caret at the beginning
                                    // of the text; this path then falls through to return false,
                                    // not true.
                                    tb2.SelectionStart = 0;
                                    tb2.SelectionLength = 0;
                                    break;
                                case SvType.OBJECT:
                                    OV rangeOv = semiNull.GetObject();
                                    // An object that is not a Range breaks out and reaches the
                                    // false result below.
                                    if (rangeOv.Object() is Range) {
                                        tb2.Selection = rangeOv.Object() as Range;
                                        rs.Sv.SetValueBool(true);
                                        return;
                                    }
                                    break;
                            }
                            rs.Sv.SetValueBool(false);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Returns an array of the indexes of every line that matches the regex passed as
                // the third param.
                case "findlines":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            // The check is on the parameter node itself, not on its evaluated
                            // value, so only a regex written directly into the call passes; a
                            // string holding a pattern is rejected.
                            if (!(Params[2] is RegexVariable)) {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                    Name + "() [" + name + "] requires a regex");
                                return;
                            }
                            RegexVariable rexx = Params[2] as RegexVariable;
                            // Recompile runs before CurrentRex is read, so the pattern used is the
                            // one current at this call.
                            rexx.Recompile(mystack);
                            List<int> lineIndices = tb.FindLines(rexx.CurrentRex, rexx.RegexObj.Options);
                            // The List<int> of line indexes is converted to a script value by the
                            // generic .NET conversion helper.
                            DotNet.ObjectToSv(rs.Sv, lineIndices);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Single-result form of findlines; the same regex-node check and recompile apply,
                // and the one int from FindLine is returned.
                case "findline":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            if (!(Params[2] is RegexVariable)) {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                    Name + "() [" + name + "] requires a regex");
                                return;
                            }
                            RegexVariable rexx = Params[2] as RegexVariable;
                            rexx.Recompile(mystack);
                            int line = tb.FindLine(rexx.CurrentRex, rexx.RegexObj.Options);
                            DotNet.ObjectToSv(rs.Sv, line);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Opens the find dialog; with three params the third is passed as its starting
                // text. Always returns true.
                case "showfind":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.ShowFindDialog();
                            rs.Sv.SetValueBool(true);
                            return;
                        case 3:
                            var tb2 = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb2.ShowFindDialog((string)Params[2].GetSv(paramStack));
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Same as showfind but opens the replace dialog.
                case "showreplace":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.ShowReplaceDialog();
                            rs.Sv.SetValueBool(true);
                            return;
                        case 3:
                            var tb2 = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb2.ShowReplaceDialog((string)Params[2].GetSv(paramStack));
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Opens a modal editor for the keyboard mapping, seeded with the current mapping.
                case "showhotkeys":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            var form = new FastColoredTextBoxNS.HotkeysEditorForm(tb.HotkeysMapping);
                            // The edited mapping is applied only when the dialog closes with OK;
                            // in any other case the old mapping stays and false is returned.
                            if (form.ShowDialog() == DialogResult.OK) {
                                tb.HotkeysMapping = form.GetHotkeys();
                                rs.Sv.SetValueBool(true);
                            } else {
                                rs.Sv.SetValueBool(false);
                            }
                            // The form is disposed on both paths, after its result has been read.
                            form.Dispose();
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Marks the current selection range read-only; "selectionwriteable" below clears
                // the same flag.
                case "selectionreadonly":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Selection.ReadOnly = true;
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "selectionwriteable":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Selection.ReadOnly = false;
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Collapses the lines spanned by the selection, from the line of its start to the
                // line of its end.
                case "collapseselectedblock":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.CollapseBlock(tb.Selection.Start.iLine, tb.Selection.End.iLine);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // The third param is compared by exact string equality against each line's folding
                // start marker, so only blocks that open with that marker are collapsed.
                case "collapseall":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            string collapseType = Params[2].GetSv(paramStack).ToString(false);
                            for (int i = 0; i < tb.LinesCount; i++)
                                if (tb[i].FoldingStartMarker == collapseType) {
                                    tb.CollapseFoldingBlock(i);
                                    rs.Sv.SetValueBool(true);
                                }
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Mirror of collapseall: expands every block whose start marker equals the third
                // param, setting true only when at least one matches.
                case "expandall":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            string expandType = Params[2].GetSv(paramStack).ToString(false);
                            for (int i = 0; i < tb.LinesCount; i++)
                                if (tb[i].FoldingStartMarker == expandType) {
                                    tb.ExpandFoldedBlock(i);
                                    rs.Sv.SetValueBool(true);
                                }
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Increase, decrease and auto indent all act on the editor's current selection and
                // take no extra params.
                case "incindent":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.IncreaseIndent();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "decindent":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.DecreaseIndent();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "autoindent":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.DoAutoIndent();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // The third and fourth params are cast to chars as the opening and closing
                // brackets; GoLeftBracket moves the selection start, and rs.Sv is not set by this
                // branch.
                case "goleftbracket":
                    switch (Params.Count) {
                        case 4:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            GoLeftBracket(tb, (char)Params[2].GetSv(paramStack), (char)Params[3].GetSv(paramStack));
                            return;//Isn't updated... always returns null
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 4 params");
                            return;
                    }
                // Counterpart of goleftbracket that searches to the right of the caret; rs.Sv is
                // likewise not set.
                case "gorightbracket":
                    switch (Params.Count) {
                        case 4:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            GoRightBracket(tb, (char)Params[2].GetSv(paramStack), (char)Params[3].GetSv(paramStack));
                            return;//Isn't updated... always returns null
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 4 params");
                            return;
                    }
                // Asks the user for a target path and writes the editor's RTF text there;
                // cancelling returns false and writes nothing.
                case "exportrtf":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            SaveFileDialog dlg = new SaveFileDialog() {
                                Filter = "RTF|*.rtf"
                            };
                            if (dlg.ShowDialog() == DialogResult.OK) {
                                string rtfText = tb.Rtf;
                                File.WriteAllText(dlg.FileName, rtfText);
                                rs.Sv.SetValueBool(true);
                            } else {
                                rs.Sv.SetValueBool(false);
                            }
                            dlg.Dispose();
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "exporthtml":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            // Both filter entries use the .html extension; the chosen entry, not
                            // the file name, picks the export format.
                            SaveFileDialog dlg = new SaveFileDialog() {
                                Filter = "HTML with <PRE> tag|*.html|HTML without <PRE> tag|*.html"
                            };
                            if (dlg.ShowDialog() == DialogResult.OK) {
                                string htmlText = "";
                                // FilterIndex counts from 1, so 1 is the first entry, which uses
                                // the editor's own Html output.
                                if (dlg.FilterIndex == 1)
                                    htmlText = tb.Html;
                                if (dlg.FilterIndex == 2) {
                                    // The second entry uses a separately configured exporter, with
                                    // line breaks written as br tags and style tags turned on.
                                    FastColoredTextBoxNS.ExportToHTML exporter = new FastColoredTextBoxNS.ExportToHTML();
                                    exporter.UseBr = true;
                                    exporter.UseNbsp = false;
                                    exporter.UseForwardNbsp = true;
                                    exporter.UseStyleTag = true;
                                    htmlText = exporter.GetHtml(tb);
                                }
                                // The file is written only after the user confirmed the dialog;
                                // the dialog is disposed on both paths below.
                                File.WriteAllText(dlg.FileName, htmlText);
                                rs.Sv.SetValueBool(true);
                            } else {
                                rs.Sv.SetValueBool(false);
                            }
                            dlg.Dispose();
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Prints with a preview dialog shown first; the result is true once Print returns.
                case "print":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            FastColoredTextBoxNS.PrintDialogSettings settings = new FastColoredTextBoxNS.PrintDialogSettings() {
                                ShowPrintPreviewDialog = true
                            };
                            tb.Print(settings);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Cut, copy, paste, select all, undo and redo each forward to the editor's own
                // command and return true.
                case "cut":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Cut();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "copy":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Copy();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "paste":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Paste();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "selectall":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Selection.SelectAll();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "undo":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Undo();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "redo":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Redo();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Uses "#" as the line comment prefix for the selected lines; "uncomment" removes
                // the same prefix.
                case "comment":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.InsertLinePrefix("#");
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "uncomment":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.RemoveLinePrefix("#");
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "clonelines":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            // Expanding first makes the copy hold whole lines rather than only the
                            // selected characters.
                            tb.Selection.Expand();
                            string newPart = Environment.NewLine + tb.Selection.Text;
                            // Collapsing the selection to its end keeps InsertText from replacing
                            // the original lines.
                            tb.Selection.Start = tb.Selection.End;
                            tb.InsertText(newPart);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Like clonelines, but the originals get a "#" prefix while the inserted copy does
                // not.
                case "clonelinescomment":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            // The auto-undo bracket groups the prefix insert and the text insert
                            // so one undo reverts both.
                            tb.BeginAutoUndo();
                            tb.Selection.Expand();
                            // The text is captured before InsertLinePrefix runs, which is why the
                            // copy comes out without the comment prefix.
                            string newPart2 = Environment.NewLine + tb.Selection.Text;
                            tb.InsertLinePrefix("#");
                            tb.Selection.Start = tb.Selection.End;
                            tb.InsertText(newPart2);
                            tb.EndAutoUndo();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Gives keyboard focus to the editor control.
                case "focus":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Focus();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Converts a place to an absolute character offset. With three params the script
                // value goes in as the first Place argument with zero as the second; with four,
                // the two values are passed in that same order.
                case "placetoposition":
                    switch (Params.Count) {
                        case 3: {
                                var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                                rs.Sv.SetValueInt64(tb.PlaceToPosition(new Place((int)Params[2].GetSv(paramStack), 0)));
                                return;
                            }
                        case 4: {
                                var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                                rs.Sv.SetValueInt64(
                                    tb.PlaceToPosition(new Place((int)Params[2].GetSv(paramStack),
                                        (int)Params[3].GetSv(paramStack))));
                                return;
                            }
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 or 4 params");
                            return;
                    }
                // Lower- and uppercase act on the editor's current selection and return true.
                case "lowercase":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.LowerCase();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "uppercase":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.UpperCase();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Builds a Place with zero as its first argument and the script's number as its
                // second, turns it into an offset, puts a collapsed caret there and scrolls it
                // into view; rs.Sv is not set by this branch.
                case "gotoline":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            int position = tb.PlaceToPosition(new Place(0, (int)Params[2].GetSv(paramStack)));
                            tb.SelectionStart = position;
                            tb.SelectionLength = 0;
                            tb.DoCaretVisible();
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Returns the text of the line whose index is the third param, passing true as
                // GetLineText's second argument.
                case "getline":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            SV line2 = Params[2].GetSv(paramStack);
                            rs.Sv.SetValueStringRef(tb.GetLineText((int)line2, true));
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                case "getlinelength":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            // Unlike getline, this branch checks the index itself and returns null
                            // when it is out of range rather than calling into the editor.
                            SV line = Params[2].GetSv(paramStack);

                            // The lines collection is read once, and that same list is used for
                            // both the bounds test and the lookup.
                            var lines = tb.Lines;

                            // Valid indexes run from 0 to Count - 1; for a three-line text, index
                            // 3 or -1 returns null.
                            if (((int)line) >= 0 && ((int)line) < lines.Count) {
                                rs.Sv.SetValueInt64(lines[(int)line].Length);
                                return;
                            }
                            rs.Sv.SetValueNull();
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Returns every line as a new script array, one string element per line, in line
                // order.
                case "getlines":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            // rs.Sv is turned into an array first so GetArray returns the array
                            // that the loop fills.
                            rs.Sv.SetValueArray();
                            AV rArray = rs.Sv.GetArray();
                            foreach (string line in tb.Lines) {
                                rArray.Push(new SV(line));
                            }
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Inserts text at the caret; insertjump differs only by passing true as the second
                // argument of InsertText.
                case "insert":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.InsertText((string)Params[2].GetSv(paramStack));
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                case "insertjump":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.InsertText((string)Params[2].GetSv(paramStack), true);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Scrolls so the caret is visible; doselectionvisible does the same for the whole
                // selection.
                case "docaretvisible":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.DoCaretVisible();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                case "doselectionvisible":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.DoSelectionVisible();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Scrolls a Range into view; a value that is not an object, or an object that is
                // not a Range, returns false instead of raising an exception.
                case "dorangevisible":
                    switch (Params.Count) {
                        case 3:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            SV tmp = Params[2].GetSv(paramStack);
                            if (tmp.DataType() != SvType.OBJECT) {
                                rs.Sv.SetValueBool(false);
                                return;
                            }
                            OV rangeOv = tmp.GetObject();
                            if (!(rangeOv.Object() is FastColoredTextBoxNS.Range)) {
                                rs.Sv.SetValueBool(false);
                                return;
                            }
                            tb.DoRangeVisible(rangeOv.Object() as FastColoredTextBoxNS.Range);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 3 params");
                            return;
                    }
                // Forces the control to repaint.
                case "invalidate":
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            tb.Invalidate();
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 params");
                            return;
                    }
                // Gets the highlighting range mode as its enum integer, or sets it from an
                // integer.
                case "highlightingrangetype":
                    //Highlights sections of text while editing
                    switch (Params.Count) {
                        case 2:
                            var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            rs.Sv.SetValueInt64((int)tb.HighlightingRangeType);
                            return;
                        case 3:
                            var tb2 = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                            SV semiNull = Params[2].GetSv(paramStack);
                            // The script integer is converted with ToInt32 and cast straight to
                            // the enum.
                            tb2.HighlightingRangeType = (HighlightingRangeType)semiNull.ToInt32(false);
                            rs.Sv.SetValueBool(true);
                            return;
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
                // Gets the current-line color as a converted .NET Color, or sets it from a script
                // value.
                case "currentlinecolor":
                    switch (Params.Count) {
                        case 2: {
                                var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                                DotNet.ObjectToSv(rs.Sv, tb.CurrentLineColor);
                                return;
                            }
                        case 3: {
                                var tb = (FastColoredTextBoxNS.FastColoredTextBox)guiObj.MyObj;
                                SV tmp = Params[2].GetSv(paramStack);

                                bool forceDefault = false;
                                // When the converter signals through forceDefault that no Color
                                // could be made, the color with alpha 100 and RGB 210, 210, 255 is
                                // used in its place.
                                object colorObj = DotNet.SvToObject(typeof(Color), tmp, ref forceDefault);
                                if (forceDefault)
                                    colorObj = Color.FromArgb(100, 210, 210, 255);

                                tb.CurrentLineColor = (Color)colorObj;
                                rs.Sv.SetValueBool(true);
                                return;
                            }
                        default:
                            mystack.ThrowException(myToken, StackErrors.ErrBadParams,
                                Name + "() [" + name + "] requires 2 or 3 params");
                            return;
                    }
            }
            // Reached only when the lowercased name matched no case, because every case returns.
            mystack.ThrowException(myToken, StackErrors.ErrPropertyNotFound,
                Name + "() could not get prop '" + name + "'");
            return;
        }

        /// <summary>
        /// Scans left from the selection, counting bracket depth, until it finds the unmatched
        /// opening bracket that encloses the caret. Example: for "(a(b)c" with the caret after c,
        /// the scan sees ')' to reach -1, the inner '(' to reach 0, and the outer '(' to reach 1,
        /// where it stops.
        /// </summary>
        private void GoLeftBracket(FastColoredTextBox tb, char leftBracket, char rightBracket) {
            //makes search
            Range r = tb.Selection.Clone();
            // Depth counter: +1 for each opening bracket, -1 for each closing one; reaching 1
            // means an opening bracket with no partner between it and the caret.
            int counter = 0;
            int maxIterations = MaxBracketSearchIterations;
            // The step happens before the test, so the character just after the caret is never
            // counted.
            while (r.GoLeftThroughFolded()) {
                if (r.CharAfterStart == leftBracket) counter++;
                if (r.CharAfterStart == rightBracket) counter--;
                if (counter == 1) {
                    // Only the selection start moves; the working range r is a clone, so stepping
                    // it does not disturb the editor until a match is found.
                    tb.Selection.Start = r.Start;
                    tb.DoSelectionVisible();
                    break;
                }
                // After MaxBracketSearchIterations steps without a match the loop stops and the
                // selection is left unchanged.
                maxIterations--;
                if (maxIterations <= 0) break;
            }
            tb.Invalidate();
        }

        /// <summary>
        /// Scans right for the unmatched closing bracket that encloses the caret. Example: for
        /// "a(b))" with the caret before a, the depth goes 0, 1, 1, 0 and then -1 at the last ')',
        /// where the search stops.
        /// </summary>
        private void GoRightBracket(FastColoredTextBox tb, char leftBracket, char rightBracket) {
            //makes search
            Range r = tb.Selection.Clone();
            int counter = 0;
            int maxIterations = MaxBracketSearchIterations;
            // The do-while tests the character at the starting position before taking the first
            // step, unlike the left search.
            do {
                if (r.CharAfterStart == leftBracket) counter++;
                if (r.CharAfterStart == rightBracket) counter--;
                // -1 means a closing bracket whose opening partner lies before the search start.
                if (counter == -1) {
                    tb.Selection.Start = r.Start;
                    // After the start is placed on the bracket, the extra step to the right puts
                    // the caret just past it.
                    tb.Selection.GoRightThroughFolded();
                    tb.DoSelectionVisible();
                    break;
                }
                // Both the step budget and the end of the text end the search; either way the
                // control is repainted.
                maxIterations--;
            } while (maxIterations > 0 && r.GoRightThroughFolded());
            tb.Invalidate();
        }
    }
}
