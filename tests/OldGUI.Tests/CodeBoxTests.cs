/*
 * xUnit tests that drive a FastColoredTextBox through the script function guicodebox. Each test
 * builds a Script from the Box lines, which create a 400x300 window holding one code box in $cb,
 * and adds its own statements; it then checks script variables by name (s["..."]) and the control
 * itself (Get<T>). Run executes more code against the same variables, so later steps see the state
 * that earlier ones left. Modal and file dialogs are answered by timers armed before the Run that
 * opens them. Key, mouse and character input goes in through protected Control methods called by
 * reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using Sputnik;
using Xunit;

namespace OldGUI.Tests
{
    public class CodeBoxTests
    {
        /// <summary>
        /// Every test's script begins with these lines, so $win and $cb are always defined; each
        /// test appends its own statements after guiload.
        /// </summary>
        private const string Box = @"
            $win = guicreate('window', 'Code', 400, 300);
            $cb = guicreate('codebox', $win, '', 8, 8, 360, 240);
            guiload($win);";

        [Fact]
        public void TextAndSelection()
        {
            using (var s = new Script(Box + @"
                $set = guicodebox($cb, 'text', ""first line\n  second (a) line\nthird"");
                $text = guicodebox($cb, 'text');
                $line1 = guicodebox($cb, 'getline', 1);
                $lines = guicodebox($cb, 'getlines');
                $len = guicodebox($cb, 'getlinelength', 2);
                $lenOut = guicodebox($cb, 'getlinelength', 9);
                $pos = guicodebox($cb, 'placetoposition', 2, 1);
                $pos0 = guicodebox($cb, 'placetoposition', 3);
                guicodebox($cb, 'selectionstart', $pos);
                guicodebox($cb, 'insert', 'X');
                $afterIns = guicodebox($cb, 'selectionstart');
                guicodebox($cb, 'insertjump', 'Y');
                guicodebox($cb, 'selectionstart', 5);
                guicodebox($cb, 'selectionend', 20);
                $selStart = guicodebox($cb, 'selectionstart');
                $selEnd = guicodebox($cb, 'selectionend');
                $startLine = guicodebox($cb, 'selectionstartline');
                $endLine = guicodebox($cb, 'selectionendline');
                $range = guicodebox($cb, 'selection');
                guicodebox($cb, 'selection', null);
                $clearedEnd = guicodebox($cb, 'selectionend');
                $restored = guicodebox($cb, 'selection', $range);
                $restoredEnd = guicodebox($cb, 'selectionend');
                $notRange = guicodebox($cb, 'selection', 'x');
                guicodebox($cb, 'selectall');
                $allEnd = guicodebox($cb, 'selectionend');"))
            {
                Assert.Null(s.Error);
                var tb = s.Get<FastColoredTextBox>("cb");
                Assert.True(s["set"].ToBool());
                Assert.Equal("first line\n  second (a) line\nthird", (string)s["text"]);
                Assert.Equal("  second (a) line", (string)s["line1"]);
                // getlines gives an array keyed by line number as a string, so "2" holds the last
                // line.
                Assert.Equal("third", (string)s["lines"].GetArray().Get("2"));
                Assert.Equal(5, s["len"].ToInt64());
                Assert.Equal(SvType.Null, s["lenOut"].DataType());
                Assert.Equal(13, s["pos"].ToInt64());
                Assert.Equal(3, s["pos0"].ToInt64());
                Assert.Equal(14, s["afterIns"].ToInt64());
                Assert.Equal("  XYsecond (a) line", tb.Lines[1]);
                Assert.Equal(5, s["selStart"].ToInt64());
                Assert.Equal(20, s["selEnd"].ToInt64());
                Assert.Equal(0, s["startLine"].ToInt64());
                Assert.Equal(1, s["endLine"].ToInt64());
                // Setting the selection to null collapses it and the end reads 0. Restoring the
                // saved $range brings back 20, while a string that is not a range gives false.
                Assert.Equal(0, s["clearedEnd"].ToInt64());
                Assert.True(s["restored"].ToBool());
                Assert.Equal(20, s["restoredEnd"].ToInt64());
                Assert.False(s["notRange"].ToBool());
                Assert.Equal(tb.Text.Length, s["allEnd"].ToInt64());

                s.Run("guicodebox($cb, 'selectionstart', 0); guicodebox($cb, 'selectionend', 5); guicodebox($cb, 'selectionreadonly'); guicodebox($cb, 'selectionstart', 2);");
                Assert.Null(s.Error);
                Type('z', tb);
                Assert.Equal("first line", tb.Lines[0]);
                // After selectionwriteable on the same range, the same keystroke goes in at index
                // 2: "fi" + "z" + "rst line".
                s.Run("guicodebox($cb, 'selectionstart', 0); guicodebox($cb, 'selectionend', 5); guicodebox($cb, 'selectionwriteable'); guicodebox($cb, 'selectionstart', 2);");
                Type('z', tb);
                Assert.Equal("fizrst line", tb.Lines[0]);
            }
        }

        [Fact]
        public void SearchAndNavigation()
        {
            string text = string.Join("\\n", Enumerable.Range(0, 60).Select(i => "line " + i + (i == 7 ? " call(x, (y))" : "") + (i % 20 == 3 ? " marked" : "")));
            // $top is the selection read before any scrolling; it is made visible again further
            // down.
            using (var s = new Script(Box + @"
                guicodebox($cb, 'text', """ + text + @""");
                $top = guicodebox($cb, 'selection');
                $found = guicodebox($cb, 'findlines', m/MARKED$/i);
                $first = guicodebox($cb, 'findline', m/line \d marked/);
                guicodebox($cb, 'focus');
                guicodebox($cb, 'gotoline', 55);
                $at55 = guicodebox($cb, 'selectionstart');"))
            {
                Assert.Null(s.Error);
                var tb = s.Get<FastColoredTextBox>("cb");
                // findlines returns an array keyed 0, 1, 2 whose values are the matching line
                // numbers. The case-insensitive pattern, anchored at the line end, hits 3, 23 and
                // 43.
                Assert.Equal("0=3, 1=23, 2=43", string.Join(", ", s["found"].GetArray().GetHash().Select(p => p.Key + "=" + p.Value.ToInt64())));
                Assert.Equal(3, s["first"].ToInt64());
                Assert.True(tb.Focused);
                Assert.Equal(tb.PlaceToPosition(new Place(0, 55)), s["at55"].ToInt64());
                Assert.True(tb.GetCharIndexFromPosition(new System.Drawing.Point(2, 2)) > 0);
                // In "call(x, (y))" the inner '(' is at y - 1 and the outer ')' at y + 2. The
                // asserts expect goleftbracket to leave the caret at y - 1 and gorightbracket to
                // leave it at y + 3, just past the outer ')'.
                int y = tb.Text.IndexOf("y))");
                s.Run("guicodebox($cb, 'selectionstart', " + y + "); guicodebox($cb, 'goleftbracket', '(', ')'); $left = guicodebox($cb, 'selectionstart');");
                s.Run("guicodebox($cb, 'gorightbracket', '(', ')'); $right = guicodebox($cb, 'selectionstart');");
                Assert.Null(s.Error);
                Assert.Equal(y - 1, s["left"].ToInt64());
                Assert.Equal(y + 3, s["right"].ToInt64());

                // Making $top visible scrolls back so (2, 2) maps to index 0 again. The number 1
                // is not a range, so dorangevisible gives false.
                s.Run("$shown = guicodebox($cb, 'dorangevisible', $top); $notShown = guicodebox($cb, 'dorangevisible', 1); $caret = guicodebox($cb, 'docaretvisible'); $sel = guicodebox($cb, 'doselectionvisible');");
                Assert.True(s["shown"].ToBool() && s["caret"].ToBool() && s["sel"].ToBool());
                Assert.False(s["notShown"].ToBool());
                Assert.Equal(0, tb.GetCharIndexFromPosition(new System.Drawing.Point(2, 2)));

                // showfind and showreplace leave their forms open with the given text in the
                // tbFind box. Clicking Find next then selects "marked" in the code box.
                s.Run("guicodebox($cb, 'showfind', 'marked'); guicodebox($cb, 'showreplace', 'call');");
                Assert.Null(s.Error);
                Form find = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Find");
                Form replace = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Find and replace");
                Assert.True(find.Visible && replace.Visible);
                Assert.Equal("marked", find.Controls["tbFind"].Text);
                Assert.Equal("call", replace.Controls["tbFind"].Text);
                ((Button)find.Controls["btFindNext"]).PerformClick();
                Assert.Equal("marked", tb.SelectedText);
            }
        }

        [Fact]
        public void EditingCommands()
        {
            using (var s = new Script(Box + @"
                guicodebox($cb, 'text', ""alpha\n  Beta\ngamma"");
                guicodebox($cb, 'selectionstart', 0);
                guicodebox($cb, 'selectionend', 10);
                $commented = guicodebox($cb, 'comment');
                $t1 = guicodebox($cb, 'text');
                guicodebox($cb, 'uncomment');
                $t2 = guicodebox($cb, 'text');
                guicodebox($cb, 'uppercase');
                $t3 = guicodebox($cb, 'text');
                guicodebox($cb, 'lowercase');
                $t4 = guicodebox($cb, 'text');
                guicodebox($cb, 'incindent');
                $t5 = guicodebox($cb, 'text');
                guicodebox($cb, 'decindent');
                guicodebox($cb, 'decindent');
                $t6 = guicodebox($cb, 'text');
                guicodebox($cb, 'selectionstart', 2);
                guicodebox($cb, 'clonelines');
                $t7 = guicodebox($cb, 'text');
                guicodebox($cb, 'undo');
                $t8 = guicodebox($cb, 'text');
                guicodebox($cb, 'redo');
                $t9 = guicodebox($cb, 'text');
                guicodebox($cb, 'selectionstart', 2);
                guicodebox($cb, 'clonelinescomment');
                $t10 = guicodebox($cb, 'text');
                guicodebox($cb, 'undo');
                $t11 = guicodebox($cb, 'text');
                guicodebox($cb, 'selectionstart', guicodebox($cb, 'placetoposition', 0, 2));
                guicodebox($cb, 'selectionend', guicodebox($cb, 'placetoposition', 4, 2));
                guicodebox($cb, 'cut');
                guicodebox($cb, 'selectionstart', 99);
                guicodebox($cb, 'paste');
                guicodebox($cb, 'selectionstart', 0);
                guicodebox($cb, 'selectionend', 5);
                guicodebox($cb, 'copy');
                guicodebox($cb, 'selectionstart', guicodebox($cb, 'placetoposition', 0, 2));
                guicodebox($cb, 'paste');
                $t12 = guicodebox($cb, 'text');
                guicodebox($cb, 'text', ""if {\nx"");
                guicodebox($cb, 'selectionstart', 7);
                guicodebox($cb, 'autoindent');
                $t13 = guicodebox($cb, 'text');"))
            {
                Assert.Null(s.Error);
                Assert.True(s["commented"].ToBool());
                Assert.Equal("#alpha\n#  Beta\ngamma", (string)s["t1"]);
                Assert.Equal("alpha\n  Beta\ngamma", (string)s["t2"]);
                Assert.Equal("ALPHA\n  BETA\ngamma", (string)s["t3"]);
                Assert.Equal("alpha\n  beta\ngamma", (string)s["t4"]);
                Assert.Equal("    alpha\n      beta\ngamma", (string)s["t5"]);
                // incindent added four spaces to each line. Two decindents remove them and also
                // the two spaces "beta" had of its own.
                Assert.Equal("alpha\nbeta\ngamma", (string)s["t6"]);
                Assert.Equal("alpha\nalpha\nbeta\ngamma", (string)s["t7"]);
                Assert.Equal("alpha\nbeta\ngamma", (string)s["t8"]);
                Assert.Equal("alpha\nalpha\nbeta\ngamma", (string)s["t9"]);
                // clonelinescomment adds one more "alpha", and the first of the three is
                // commented. One undo takes the whole change back, matching t9.
                Assert.Equal("#alpha\nalpha\nalpha\nbeta\ngamma", (string)s["t10"]);
                Assert.Equal("alpha\nalpha\nbeta\ngamma", (string)s["t11"]);
                Assert.Equal("alpha\nalpha\nalpha\ngammabeta", (string)s["t12"]);
                // Position 7 is past the end of the six-character "if {\nx"; the result shows 'x'
                // indented by four spaces under the '{' line.
                Assert.Equal("if {\n    x", (string)s["t13"]);
            }
        }

        // A bracket search skips the lines a fold hides
        [Fact]
        public void Folding()
        {
            using (var s = new Script(Box + @"
                guicodebox($cb, 'text', ""a {\n  b;\n}\nc"");
                $collapsed = guicodebox($cb, 'collapseall', '{');
                guicodebox($cb, 'selectionstart', 3);
                guicodebox($cb, 'gorightbracket', '{', '}');
                $folded = guicodebox($cb, 'selectionstart');
                $expanded = guicodebox($cb, 'expandall', '{');
                guicodebox($cb, 'gorightbracket', '{', '}');
                $unfolded = guicodebox($cb, 'selectionstart');
                guicodebox($cb, 'selectionstart', 4);
                guicodebox($cb, 'selectionend', 10);
                $block = guicodebox($cb, 'collapseselectedblock');
                $caret = guicodebox($cb, 'selectionstart');
                guicodebox($cb, 'selectionstart', 12);
                guicodebox($cb, 'goleftbracket', '{', '}');
                $left = guicodebox($cb, 'selectionstart');"))
            {
                Assert.Null(s.Error);
                Assert.True(s["collapsed"].ToBool() && s["expanded"].ToBool() && s["block"].ToBool());
                // While folded, the search from 3 moves nowhere and the caret stays at 3.
                // Unfolded, it stops at 10, just after the '}' at 9.
                Assert.Equal(3, s["folded"].ToInt64());
                Assert.Equal(10, s["unfolded"].ToInt64());
                // Collapsing the selected block 4..10 leaves the caret at the block start, 4.
                Assert.Equal(4, s["caret"].ToInt64());
                Assert.Equal(2, s["left"].ToInt64());
            }
        }

        [Fact]
        public void SpkLanguageAutocompleteTooltipsAndLook()
        {
            using (var s = new Script(Box + @"
                $spk = guicodebox($cb, 'lang', @langspk);
                $again = guicodebox($cb, 'lang', @langspk);
                $lang = guicodebox($cb, 'lang');
                guicodebox($cb, 'highlightingrangetype', @hrtvisiblerange);
                $hrt = guicodebox($cb, 'highlightingrangetype');
                guicodebox($cb, 'currentlinecolor', colour('Red'));
                $red = guicodebox($cb, 'currentlinecolor');
                guicodebox($cb, 'currentlinecolor', 'none');
                guicodebox($cb, 'caretvisible', false);
                $caret = guicodebox($cb, 'caretvisible');
                $inv = guicodebox($cb, 'invalidate');"))
            {
                Assert.Null(s.Error);
                var tb = s.Get<FastColoredTextBox>("cb");
                Assert.True(s["spk"].ToBool());
                // Setting the language the box already has gives false, where the first call gave
                // true.
                Assert.False(s["again"].ToBool());
                // @langspk reads back as 7; @langcsharp, set at the end, reads back as 1.
                Assert.Equal(7, s["lang"].ToInt64());
                Assert.Equal(HighlightingRangeType.VisibleRange, tb.HighlightingRangeType);
                Assert.Equal(1, s["hrt"].ToInt64());
                // currentlinecolor hands back a Color object. It is compared by ARGB value because
                // Color equality also compares how the color was named.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((System.Drawing.Color)s["red"].GetObject().Object()).ToArgb());
                // After 'none' the control holds this ARGB color instead of red.
                Assert.Equal(System.Drawing.Color.FromArgb(100, 210, 210, 255), tb.CurrentLineColor);
                Assert.False(tb.CaretVisible);
                Assert.False(s["caret"].ToBool());
                Assert.True(s["inv"].ToBool());

                tb.Text = "";
                tb.InsertText("$x = GUICr");
                // The protected OnKeyUp, called by reflection after the text is inserted, acts as
                // a key release. It opens the popup for the word being typed, "GUICr".
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new KeyEventArgs(Keys.R) });
                AutocompleteListView popup = tb.FindForm().Controls.OfType<AutocompleteListView>().Single();
                Assert.True(popup.Visible);
                Assert.Equal(3, popup.ImageList.Images.Count);
                AutocompleteItem item = popup.Items.Cast<AutocompleteItem>().Single(i => i.Text == "GUICreate");
                popup.SelectedItem = item;
                // Enter on the selected item replaces "GUICr" with "GUICreate" and hides the
                // popup.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal("$x = GUICreate", tb.Text);
                Assert.False(popup.Visible);

                tb.Text = "$w = GUICreate(\"Window\", \"T\");";
                ToolTipNeededEventArgs tip = null;
                tb.ToolTipNeeded += (sender, e) => tip = e;
                // "$w = " is five characters, so index 7 falls inside "GUICreate". The 1 and 3
                // pixel offsets put the pointer inside that character's cell.
                System.Drawing.Point at = tb.GetPositionFromCharIndex(7);
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new MouseEventArgs(MouseButtons.None, 0, at.X + 1, at.Y + 3, 0) });
                // tip stays null unless ToolTipNeeded fires, so these asserts also show that the
                // mouse move raised it.
                Assert.Equal("GUICreate", tip.HoveredWord);
                Assert.Equal("GUICreate", tip.ToolTipTitle);
                Assert.Equal("GUICreate ( \"Window\", <Text>, <Width>, <Height>, <Left>, <Top>, <Style> ) -- Create a GUI window", tip.ToolTipText);

                // showhotkeys opens a modal dialog, so the closing timer is armed before Run. OK
                // makes it return true and Cancel makes it return false.
                using (CloseNextDialog(DialogResult.OK))
                    s.Run("$hotkeys = guicodebox($cb, 'showhotkeys');");
                Assert.True(s["hotkeys"].ToBool());
                using (CloseNextDialog(DialogResult.Cancel))
                    s.Run("$hotkeys = guicodebox($cb, 'showhotkeys');");
                Assert.False(s["hotkeys"].ToBool());

                s.Run("$other = guicodebox($cb, 'lang', @langcsharp); $lang = guicodebox($cb, 'lang');");
                Assert.True(s["other"].ToBool());
                Assert.Equal(1, s["lang"].ToInt64());
            }
        }

        [Fact]
        public void ExportAndPrint()
        {
            // A fresh folder under the temp path; finally removes it even when an assert fails.
            string dir = Path.Combine(Path.GetTempPath(), "codebox-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var s = new Script(Box + @"guicodebox($cb, 'text', ""if (a < b)\n  c & d;"");"))
                {
                    // File type 0 wraps the HTML in <pre>. Type 1 writes line breaks as <br> and
                    // leading spaces as &nbsp;, as the asserts below check.
                    using (SaveNextFile(Path.Combine(dir, "pre.html"), 0))
                        s.Run("$pre = guicodebox($cb, 'exporthtml');");
                    using (SaveNextFile(Path.Combine(dir, "br.html"), 1))
                        s.Run("$br = guicodebox($cb, 'exporthtml');");
                    using (SaveNextFile(Path.Combine(dir, "code.rtf"), 0))
                        s.Run("$rtf = guicodebox($cb, 'exportrtf');");
                    // Cancelling the save dialog makes exporthtml return false.
                    using (CloseNextDialog(DialogResult.Cancel))
                        s.Run("$cancelled = guicodebox($cb, 'exporthtml');");
                    // print returns true and leaves a preview form open, which is closed after the
                    // check.
                    s.Run("$printed = guicodebox($cb, 'print');");
                    Assert.Null(s.Error);
                    Assert.True(s["pre"].ToBool() && s["br"].ToBool() && s["rtf"].ToBool() && s["printed"].ToBool());
                    Assert.False(s["cancelled"].ToBool());
                    string pre = File.ReadAllText(Path.Combine(dir, "pre.html"));
                    Assert.StartsWith("<pre>", pre);
                    Assert.Contains("if (a &lt; b)\n  c &amp; d;", pre);
                    Assert.Contains("if (a &lt; b)<br>\n&nbsp;&nbsp;c &amp; d;", File.ReadAllText(Path.Combine(dir, "br.html")));
                    // The RTF is loaded into a RichTextBox to compare plain text, with trailing
                    // newlines trimmed first.
                    using (var rtb = new RichTextBox() { Rtf = File.ReadAllText(Path.Combine(dir, "code.rtf")) })
                        Assert.Equal("if (a < b)\n  c & d;", rtb.Text.TrimEnd('\n'));
                    Form preview = Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("Print preview", StringComparison.OrdinalIgnoreCase));
                    Assert.True(preview.Visible);
                    preview.Close();
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ErrorsAreReported()
        {
            using (var s = new Script(Box + "$button = guicreate('button', $win, 'b');"))
            {
                // Each code string is followed by the message expected from it. $button is a GUI
                // object but not a code box, so it fails the same way as the number 1.
                string[] codeAndError =
                {
                    "guicodebox($button, 'text');", "guicodebox() No GUI Object (Or GUI CodeBox) found on variable",
                    "guicodebox(1, 'text');", "guicodebox() No GUI Object (Or GUI CodeBox) found on variable",
                    "guicodebox($cb, 'findlines', 'x');", "guicodebox() [findlines] requires a regex",
                    "guicodebox($cb, 'findline', 'x');", "guicodebox() [findline] requires a regex",
                    "guicodebox($cb);", "guicodebox() requires at least 2 params",
                    "guicodebox($cb, 'text', 'a', 'b');", "guicodebox() [text] requires 2 or 3 params",
                    "guicodebox($cb, 'selectionstartline', 1);", "guicodebox() [selectionstartline] requires 2 params",
                    "guicodebox($cb, 'getline');", "guicodebox() [getline] requires 3 params",
                    "guicodebox($cb, 'findlines');", "guicodebox() [findlines] requires 3 params",
                    "guicodebox($cb, 'placetoposition');", "guicodebox() [placetoposition] requires 3 or 4 params",
                    "guicodebox($cb, 'goleftbracket', '(');", "guicodebox() [goleftbracket] requires 4 params",
                    "guicodebox($cb, 'bogus');", "guicodebox() could not get prop 'bogus'",
                };
                s.AssertErrors(codeAndError);
            }
        }

        // Saves the next file dialog that opens as path with the file type at typeIndex
        private static Timer SaveNextFile(string path, int typeIndex)
        {
            return Script.OnNextDialog(dialog =>
            {
                // The file-type box is the drop-down list that has items, and the file name goes
                // into the editable combo box. Both are set before Save is clicked.
                ComboBox[] boxes = dialog.Controls.OfType<ComboBox>().ToArray();
                boxes.First(b => b.Items.Count > 0 && b.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = typeIndex;
                boxes.First(b => b.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            });
        }

        // Closes the next modal dialog that opens with result; disposing the timer stops it waiting
        private static Timer CloseNextDialog(DialogResult result)
        {
            return Script.OnNextDialog(dialog => dialog.DialogResult = result);
        }

        // Types c into the box as a key press does (WM_CHAR)
        private static void Type(char c, Control box)
        {
            // Reading box.Handle creates the window handle if it is not there yet. WndProc is
            // protected, so it is invoked by reflection. DoEvents then processes messages the edit
            // queued, before the caller asserts.
            Message m = Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { m });
            Application.DoEvents();
        }
    }
}
