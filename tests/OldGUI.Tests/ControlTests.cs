/*
 * Exercises the Sputnik script engine's GUI commands from xUnit, with one control family per test.
 * Each test compiles and runs script source in a Script, then checks s.Error, reads script
 * variables through the indexer and reaches the live WinForms objects through Get<T>. Later calls
 * to Run on the same Script see the variables and controls that the first run created. That lets a
 * test change control state from C# and then query it from script. The error tests share the
 * AllControls setup and pass AssertErrors alternating script text and expected error text, while
 * tests that open modal dialogs wrap Run in ClickOnNextDialog.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sputnik;
using Xunit;

namespace OldGUI.Tests
{
    public class ControlTests
    {
        [Fact]
        public void RichTextBoxSetsTextSelectionAndLines()
        {
            // The text has three lines. "line one" fills indexes 0 to 7 and its newline is 8, so
            // "line two" starts at 9 and "line three" starts at 18; every later index in this
            // script relies on that layout. The rtf value is captured after the edit, so restoring
            // it after the text is set to 'gone' must bring back the edited text.
            using (var s = new Script(@"
                $win = guicreate('window', 'Rich');
                $rtb = guicreate('richtextbox', $win, ""line one\nline two\nline three"", 8, 8, 200, 100);
                guirichtextbox($rtb, 'scrollbars', @rtbscroll_forcedvertical);
                $bars = guirichtextbox($rtb, 'scrollbars');
                guirichtextbox($rtb, 'wordwrap', false);
                guirichtextbox($rtb, 'tabstop', true);
                guirichtextbox($rtb, 'selectionstart', 9);
                guirichtextbox($rtb, 'selectionlength', 4);
                $sel = guirichtextbox($rtb, 'selectedtext');
                guirichtextbox($rtb, 'selectedtext', 'LINE');
                $line = guirichtextbox($rtb, 'getlinefromcharindex', 20);
                $lineText = guirichtextbox($rtb, 'getlinetextfromcharindex', 20);
                $pos = guirichtextbox($rtb, 'getpositionfromcharindex', 9);
                $rtf = guirichtextbox($rtb, 'rtf');
                guirichtextbox($rtb, 'text', 'gone');
                guirichtextbox($rtb, 'rtf', $rtf);
                $text = guirichtextbox($rtb, 'text');"))
            {
                Assert.Null(s.Error);
                RichTextBox rtb = s.Get<RichTextBox>("rtb");
                Assert.Equal(RichTextBoxScrollBars.ForcedVertical, rtb.ScrollBars);
                // Reading scrollbars back gives the raw enum number. ForcedVertical is Vertical
                // (2) plus 16, hence 18.
                Assert.Equal(18, s["bars"].ToInt64());
                // The tabstop subcommand is checked through AcceptsTab, the property that lets Tab
                // be typed into the text.
                Assert.False(rtb.WordWrap);
                Assert.True(rtb.AcceptsTab);
                // Start 9 with length 4 covers "line" at the start of the second line, which the
                // script then replaced with "LINE".
                Assert.Equal("line", (string)s["sel"]);
                // Index 20 lies inside "line three", which starts at 18. Line numbers count from
                // zero, so the result is 2.
                Assert.Equal(2, s["line"].ToInt64());
                Assert.Equal("line three", (string)s["lineText"]);
                // The position comes back as an array whose hash part holds two entries. Only the
                // count is checked, not the keys.
                Assert.Equal(2, s["pos"].GetArray().GetHash().Count);
                // Reading rtf yields RTF markup that starts with the rtf header group, not the
                // plain text.
                Assert.StartsWith("{\\rtf", (string)s["rtf"]);
                // Mono's RTF reader ends the text with a paragraph mark
                Assert.Equal("line one\nLINE two\nline three", rtb.Text.TrimEnd('\n'));
                // The script's text must match the control exactly, including any trailing
                // paragraph mark that the RTF load left.
                Assert.Equal(rtb.Text, (string)s["text"]);

                // An empty control still answers a line-text query at index 0, with an empty
                // string rather than an error.
                s.Run("guirichtextbox($rtb, 'text', ''); $emptyLine = guirichtextbox($rtb, 'getlinetextfromcharindex', 0);");
                Assert.Null(s.Error);
                Assert.Equal("", (string)s["emptyLine"]);
            }
        }

        [Fact]
        public void ListBoxAddsItemsAndSelects()
        {
            // Traced step by step, the list becomes [a, b, c] and then d, e and f are appended. x
            // goes in at 1, y at 99 is refused and leaves the list alone, and p and q go in at 0
            // in their given order. x is then deleted by value and p by index 0, which leaves q,
            // a, b, c, d, e, f.
            using (var s = new Script(@"
                $win = guicreate('window', 'List');
                $lb = guicreate('listbox', $win);
                guilistbox($lb, 'setitems', array('a', 'b', 'c'));
                guilistbox($lb, 'additem', 'd');
                guilistbox($lb, 'additems', array('e', 'f'));
                guilistbox($lb, 'insertitem', 'x', 1);
                $outside = guilistbox($lb, 'insertitem', 'y', 99);
                guilistbox($lb, 'insertitems', array('p', 'q'), 0);
                guilistbox($lb, 'delitem', 'x');
                guilistbox($lb, 'delitemat', 0);
                $items = guilistbox($lb, 'getitems');
                $exists = guilistbox($lb, 'itemexists', 'C');
                $existsLc = guilistbox($lb, 'itemexistslc', 'C');
                guilistbox($lb, 'selectedindex', 2);
                $index = guilistbox($lb, 'selectedindex');
                $item = guilistbox($lb, 'selecteditem');
                guilistbox($lb, 'selecteditem', 'e');
                $text = guilistbox($lb, 'selectedtext');
                $badIndex = guilistbox($lb, 'selectedindex', 77);
                guilistbox($lb, 'selectionmode', 'multisimple');
                $mode = guilistbox($lb, 'selectionmode');"))
            {
                Assert.Null(s.Error);
                ListBox lb = s.Get<ListBox>("lb");
                Assert.Equal(new[] { "q", "a", "b", "c", "d", "e", "f" }, lb.Items.Cast<string>());
                // getitems returns an array, which converts to this bracketed, comma-separated
                // string.
                Assert.Equal("[q, a, b, c, d, e, f]", (string)s["items"]);
                Assert.False(s["outside"].ToBool());
                // itemexists compares case-sensitively, so 'C' misses 'c', while the lc variant
                // finds it.
                Assert.False(s["exists"].ToBool());
                Assert.True(s["existsLc"].ToBool());
                // Index 2 in [q, a, b, ...] is b.
                Assert.Equal(2, s["index"].ToInt64());
                Assert.Equal("b", (string)s["item"]);
                Assert.Equal("e", (string)s["text"]);
                // Setting an out-of-range index returns -1 and does not raise a script error,
                // since s.Error stayed null for the whole script.
                Assert.Equal(-1, s["badIndex"].ToInt64());
                Assert.Equal(SelectionMode.MultiSimple, lb.SelectionMode);
                // selectionmode reads back as the enum's number, and MultiSimple is 2.
                Assert.Equal(2, s["mode"].ToInt64());

                // After clearselected there is no selection, so selectedindex reads -1. clear then
                // empties the items.
                s.Run("guilistbox($lb, 'clearselected'); $cleared = guilistbox($lb, 'selectedindex'); guilistbox($lb, 'clear');");
                Assert.Equal(-1, s["cleared"].ToInt64());
                Assert.Empty(lb.Items);
            }
        }

        [Fact]
        public void ComboBoxAddsItemsSelectsAndDropsDown()
        {
            // This is the same sequence as the list box test without the out-of-range insert, so
            // it ends at q, a, b, c, d, e, f. The selection subcommands then work on the edit text
            // of the selected item.
            using (var s = new Script(@"
                $win = guicreate('window', 'Combo');
                $cb = guicreate('combobox', $win);
                guicombobox($cb, 'setitems', array('a', 'b', 'c'));
                guicombobox($cb, 'additem', 'd');
                guicombobox($cb, 'additems', array('e', 'f'));
                guicombobox($cb, 'insertitem', 'x', 1);
                guicombobox($cb, 'insertitems', array('p', 'q'), 0);
                guicombobox($cb, 'delitem', 'x');
                guicombobox($cb, 'delitemat', 0);
                $missing = guicombobox($cb, 'delitemat', 50);
                $items = guicombobox($cb, 'getitems');
                guicombobox($cb, 'selectedindex', 2);
                $item = guicombobox($cb, 'selecteditem');
                guicombobox($cb, 'selecteditem', 'e');
                $index = guicombobox($cb, 'selectedindex');
                guicombobox($cb, 'selectionstart', 0);
                guicombobox($cb, 'selectionlength', 1);
                $text = guicombobox($cb, 'selectedtext');
                guicombobox($cb, 'dropdownheight', 150);
                guicombobox($cb, 'dropdownwidth', 300);
                guicombobox($cb, 'dropdownstyle', 'dropdownlist');
                $style = guicombobox($cb, 'dropdownstyle');"))
            {
                Assert.Null(s.Error);
                ComboBox cb = s.Get<ComboBox>("cb");
                Assert.Equal(new[] { "q", "a", "b", "c", "d", "e", "f" }, cb.Items.Cast<string>());
                Assert.Equal("[q, a, b, c, d, e, f]", (string)s["items"]);
                // delitemat past the end returns false instead of raising an error.
                Assert.False(s["missing"].ToBool());
                Assert.Equal("b", (string)s["item"]);
                // After selecting by value, e sits at index 5 in [q, a, b, c, d, e, f].
                Assert.Equal(5, s["index"].ToInt64());
                // Selecting 'e' puts it in the edit text, so start 0 with length 1 covers exactly
                // "e".
                Assert.Equal("e", (string)s["text"]);
                Assert.Equal(150, cb.DropDownHeight);
                Assert.Equal(300, cb.DropDownWidth);
                Assert.Equal(ComboBoxStyle.DropDownList, cb.DropDownStyle);
                // Unlike guilistbox's selectionmode, dropdownstyle reads back as the enum name,
                // not a number.
                Assert.Equal("DropDownList", (string)s["style"]);

                s.Run("guicombobox($cb, 'clearselected'); $cleared = guicombobox($cb, 'selectedindex'); guicombobox($cb, 'clear');");
                Assert.Equal(-1, s["cleared"].ToInt64());
                Assert.Empty(cb.Items);
            }
        }

        [Fact]
        public void DataGridAddsColumnsRowsAndCells()
        {
            // setvalue and getvalue take the column first and then the row. After 'id' is inserted
            // the columns are id, name, age, town and the rows are cy, ann, bob, so setvalue 1, 2
            // writes bob's name and getvalue 3, 2 reads bob's town, leeds. setvalue 1, 3 points
            // past the last row and returns false. A second addcolumn of 'town' is refused with
            // false.
            using (var s = new Script(@"
                $win = guicreate('window', 'Grid');
                $dg = guicreate('datagrid', $win);
                $none = guidatagrid($dg, 'rows');
                guidatagrid($dg, 'setcolumns', array('name', 'age'));
                guidatagrid($dg, 'addcolumn', 'town');
                $twice = guidatagrid($dg, 'addcolumn', 'town');
                guidatagrid($dg, 'insertcolumn', 0, 'id');
                guidatagrid($dg, 'addrow', array('1', 'ann', '30', 'york'));
                guidatagrid($dg, 'addrow', array('2', 'bob', '40', 'leeds'));
                guidatagrid($dg, 'insertrow', 0, array('0', 'cy', '20', 'hull'));
                guidatagrid($dg, 'setvalue', 1, 2, 'BOB');
                $past = guidatagrid($dg, 'setvalue', 1, 3, 'no');
                $cell = guidatagrid($dg, 'getvalue', 3, 2);
                $columns = guidatagrid($dg, 'getcolumns');
                $rows = guidatagrid($dg, 'rows');
                guidatagrid($dg, 'delrow', 0);
                guidatagrid($dg, 'delcolumn', 'age');
                guidatagrid($dg, 'delcolumnat', 0);
                guidatagrid($dg, 'selectionmode', 1);"))
            {
                Assert.Null(s.Error);
                DataGridView dg = s.Get<DataGridView>("dg");
                Assert.False(s["twice"].ToBool());
                Assert.False(s["past"].ToBool());
                Assert.Equal("leeds", (string)s["cell"]);
                Assert.Equal("[id, name, age, town]", (string)s["columns"]);
                // rows is read before any column exists and gives 0.
                Assert.Equal(0, s["none"].ToInt64());
                Assert.Equal(3, s["rows"].ToInt64());
                // delrow 0 drops cy, delcolumn removes age by name and delcolumnat 0 removes id.
                // That leaves name and town, with ann at row 0 and bob at row 1.
                Assert.Equal(new[] { "name", "town" }, dg.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
                Assert.Equal("ann", dg.Rows[0].Cells[0].Value);
                Assert.Equal("BOB", dg.Rows[1].Cells[0].Value);
                // selectionmode 1 maps to FullRowSelect, so selecting row 1 below selects both of
                // its cells.
                Assert.Equal(DataGridViewSelectionMode.FullRowSelect, dg.SelectionMode);

                // Selection is set from C# between runs. ClearSelection runs first so that only
                // row 1 ends up selected.
                dg.ClearSelection();
                dg.Rows[1].Selected = true;
                s.Run("$cells = guidatagrid($dg, 'getselectedcells'); $sel = guidatagrid($dg, 'getselectedrows'); guidatagrid($dg, 'clear'); $cleared = guidatagrid($dg, 'rows');");
                // Each selected cell comes back as a pair in the same column-then-row order as
                // setvalue, so row 1 gives [0, 1] and [1, 1].
                Assert.Equal("[[0, 1], [1, 1]]", (string)s["cells"]);
                Assert.Equal("[1]", (string)s["sel"]);
                // clear removes the columns as well as the rows.
                Assert.Empty(dg.Columns);
                Assert.Equal(0, s["cleared"].ToInt64());
            }
        }

        [Fact]
        public void TabSheetOrdersAndDeletesPages()
        {
            // Each page gets both a Name and a text, so the test can tell ordering by text
            // (ordertotext, tabtexts) apart from ordering by name (orderto, tabnames).
            using (var s = new Script(@"
                $win = guicreate('window', 'Tabs');
                $ts = guicreate('tabsheet', $win);
                $p1 = guicreate('tabpage', $ts, 'One');
                $p2 = guicreate('tabpage', $ts, 'Two');
                $p3 = guicreate('tabpage', $ts, 'Three');
                guisetprop($p1, 'Name', 'p1');
                guisetprop($p2, 'Name', 'p2');
                guisetprop($p3, 'Name', 'p3');
                guitabsheet($ts, 'ordertotext', array('Three', 'One', 'Two'));
                $texts = guitabsheet($ts, 'tabtexts');
                guitabsheet($ts, 'orderto', array('p2', 'p3', 'p1'));
                $names = guitabsheet($ts, 'tabnames');
                guitabsheet($ts, 'selectedindex', 1);
                $selected = guitabsheet($ts, 'selectedtext');
                guitabsheet($ts, 'delpage', 0);
                guitabsheet($ts, 'delpage', 'p1');"))
            {
                Assert.Null(s.Error);
                Assert.Equal("[Three, One, Two]", (string)s["texts"]);
                Assert.Equal("[p2, p3, p1]", (string)s["names"]);
                // After orderto the order is p2, p3, p1, so index 1 is p3, whose text is Three.
                Assert.Equal("Three", (string)s["selected"]);
                TabControl ts = s.Get<TabControl>("ts");
                // delpage accepts either an index or a name. Index 0 removes p2 and 'p1' removes
                // p1, which leaves only p3.
                Assert.Equal(new[] { s.Get<TabPage>("p3") }, ts.TabPages.Cast<TabPage>());

                s.Run("guitabsheet($ts, 'clear');");
                Assert.Empty(ts.TabPages);
            }
        }

        [Fact]
        public void TimerTickRunsLinkCode()
        {
            // The tick code stops the timer through $me right after setting $ticks, which the
            // Enabled check later confirms. The interval of 500 given at creation is replaced by
            // 20 before start.
            using (var s = new Script(@"
                $win = guicreate('window', 'Timer');
                $t = guicreate('timer', $win, 500);
                $ticks = 0;
                guilink($t, 'tick', '$ticks = 1; guitimer($me, ""stop"");');
                guitimer($t, 'setinterval', 20);
                $interval = guitimer($t, 'getinterval');
                guitimer($t, 'start');
                $running = guitimer($t, 'status');"))
            {
                Assert.Null(s.Error);
                Assert.Equal(20, s["interval"].ToInt64());
                Assert.True(s["running"].ToBool());
                // A WinForms Timer ticks through the message loop, so the test pumps messages with
                // DoEvents until the tick code has run or five seconds have passed.
                Stopwatch watch = Stopwatch.StartNew();
                while (s["ticks"].ToInt64() == 0 && watch.ElapsedMilliseconds < 5000)
                    Application.DoEvents();
                // The loop stops at the first nonzero value. Enabled being false shows that the
                // tick code stopped the timer.
                Assert.Equal(1, s["ticks"].ToInt64());
                Assert.False(s.Get<Timer>("t").Enabled);
            }
        }

        [Fact]
        public void CheckBoxAndRadioButtonHoldState()
        {
            // Both radio buttons have $win as parent, so checking R2 unchecks R1 while AutoCheck
            // is still on. autocheck is turned off on R1 only afterwards.
            using (var s = new Script(@"
                $win = guicreate('window', 'Checks');
                $c1 = guicreate('checkbox', $win, 'A');
                $c2 = guicreate('checkbox', $win, 'B');
                guicheckbox($c1, 'checked', true);
                guicheckbox($c2, 'checkstate', @cboxIndeterminate);
                $state = guicheckbox($c2, 'checkstate');
                guicheckbox($c2, 'autocheck', false);
                $r1 = guicreate('radiobutton', $win, 'R1');
                $r2 = guicreate('radiobutton', $win, 'R2');
                guiradiobutton($r1, 'checked', true);
                guiradiobutton($r2, 'checked', true);
                $first = guiradiobutton($r1, 'checked');
                guiradiobutton($r1, 'autocheck', false);"))
            {
                Assert.Null(s.Error);
                Assert.True(s.Get<CheckBox>("c1").Checked);
                Assert.Equal(CheckState.Indeterminate, s.Get<CheckBox>("c2").CheckState);
                // checkstate reads back as the enum number, and Indeterminate is 2.
                Assert.Equal(2, s["state"].ToInt64());
                Assert.False(s.Get<CheckBox>("c2").AutoCheck);
                Assert.False(s["first"].ToBool());
                Assert.True(s.Get<RadioButton>("r2").Checked);
                Assert.False(s.Get<RadioButton>("r1").AutoCheck);
            }
        }

        [Fact]
        public void HotkeyBoxShowsPressedKey()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Hotkey');
                $hk = guicreate('hotkeybox', $win, 8, 8);"))
            {
                // OnKeyDown is protected on Control, so reflection feeds key presses without
                // needing a focused window. Invoking the base MethodInfo still dispatches to the
                // control's override.
                HotkeyControl hk = s.Get<HotkeyControl>("hk");
                MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                keyDown.Invoke(hk, new object[] { new KeyEventArgs(Keys.Control | Keys.K) });
                s.Run("$key = guihotkeybox($hk, 'hotkey'); $mods = guihotkeybox($hk, 'hotkeymodifiers');");
                // The text joins key and modifier, but the script gets them separately, as Keys.K
                // and Keys.Control.
                Assert.Equal("Ctrl + K", hk.Text);
                Assert.Equal((long)Keys.K, s["key"].ToInt64());
                Assert.Equal((long)Keys.Control, s["mods"].ToInt64());

                // With clearondelete at its default, Backspace clears the hotkey and the text
                // shows None.
                keyDown.Invoke(hk, new object[] { new KeyEventArgs(Keys.Back) });
                Assert.Equal("None", hk.Text);

                // 65 is Keys.A and 262144 is Keys.Alt, so setting them from script shows "Alt +
                // A". With clearondelete off, Backspace becomes the hotkey itself.
                s.Run("guihotkeybox($hk, 'clearondelete', false); guihotkeybox($hk, 'hotkey', 65); guihotkeybox($hk, 'hotkeymodifiers', 262144);");
                Assert.Equal("Alt + A", hk.Text);
                keyDown.Invoke(hk, new object[] { new KeyEventArgs(Keys.Back) });
                Assert.Equal("Back", hk.Text);
                s.Run("guihotkeybox($hk, 'clear');");
                Assert.Equal("None", hk.Text);
            }
        }

        [Fact]
        public void PictureBoxLoadsImageAndProgressBarTakesStyle()
        {
            // load accepts a bitmap object or another picture box. Assert.Same below shows that
            // both boxes end up holding the same Image instance.
            using (var s = new Script(@"
                $win = guicreate('window', 'Pictures');
                $pb = guicreate('picturebox', $win, 8, 8);
                $pb2 = guicreate('picturebox', $win, 8, 8);
                $bmp = bitmapcreate(4, 3);
                $loaded = guipicturebox($pb, 'load', $bmp);
                guipicturebox($pb2, 'load', $pb);
                $pr = guicreate('progressbar', $win, 8, 8);
                $marquee = guiprogressbar($pr, 'style', 'marquee');
                $wavy = guiprogressbar($pr, 'style', 'wavy');"))
            {
                Assert.Null(s.Error);
                Assert.True(s["loaded"].ToBool());
                Assert.Same(s["bmp"].GetObject().Object(), s.Get<PictureBox>("pb").Image);
                Assert.Same(s.Get<PictureBox>("pb").Image, s.Get<PictureBox>("pb2").Image);
                // Loading also switches the box to StretchImage.
                Assert.Equal(PictureBoxSizeMode.StretchImage, s.Get<PictureBox>("pb").SizeMode);
                Assert.True(s["marquee"].ToBool());
                // An unknown style returns false without setting a script error, and the style
                // stays Marquee.
                Assert.False(s["wavy"].ToBool());
                Assert.Equal(ProgressBarStyle.Marquee, s.Get<ProgressBar>("pr").Style);

                // A real PNG on disk tests the path form of load. The file is deleted once Run
                // returns, and the 5 by 6 size proves that this image, not the shared bitmap, was
                // loaded.
                string file = System.IO.Path.GetTempFileName();
                new Bitmap(5, 6).Save(file, System.Drawing.Imaging.ImageFormat.Png);
                s.Run("guipicturebox($pb, 'clear'); $cleared = guigetprop($pb, 'Image'); guipicturebox($pb2, 'load', '" + file + "');");
                System.IO.File.Delete(file);
                Assert.Null(s.Error);
                // After clear, Image is null, and script sees it as a Null value.
                Assert.Equal(SvType.Null, s["cleared"].DataType());
                Assert.Equal(new Size(5, 6), s.Get<PictureBox>("pb2").Image.Size);
                s.Run("guiprogressbar($pr, 'style', 'continuous');");
                Assert.Equal(ProgressBarStyle.Continuous, s.Get<ProgressBar>("pr").Style);
            }
        }

        [Fact]
        public void BitmapPixelsAreSetReadAndDrawn()
        {
            // 16711680 is 0xFF0000, the same value colour('Red') gives, so the pixel read back
            // equals Color.Red. Pixel 0, 0 is untouched and reads as ARGB 0. guiload runs before
            // pset, and only the three-argument pset result is checked.
            using (var s = new Script(@"
                $win = guicreate('window', 'Pixels');
                $bmp = bitmapcreate(4, 3);
                $set = bitmapsetpixel($bmp, 1, 2, 16711680);
                $red = bitmapgetpixel($bmp, 1, 2);
                $blank = bitmapgetpixel($bmp, 0, 0);
                guiload($win);
                $dot = pset($win, 1, 1);
                pset($win, 2, 2, $bmp);"))
            {
                Assert.Null(s.Error);
                // bitmapcreate takes the width first, then the height.
                Bitmap bmp = (Bitmap)s["bmp"].GetObject().Object();
                Assert.Equal(4, bmp.Width);
                Assert.Equal(3, bmp.Height);
                Assert.True(s["set"].ToBool());
                Assert.Equal(Color.Red.ToArgb(), ((Color)s["red"].GetObject().Object()).ToArgb());
                Assert.Equal(0, ((Color)s["blank"].GetObject().Object()).ToArgb());
                Assert.True(s["dot"].ToBool());
            }
        }

        [Fact]
        public void ColoursFontsAndTheirDialogs()
        {
            // Colour names match regardless of case, as 'navy' shows, and come back as RGB
            // integers. The font's third argument 3 gives bold and italic, matching FontStyle.Bold
            // (1) plus Italic (2).
            using (var s = new Script(@"
                $red = colour('Red');
                $navy = colour('navy');
                $font = guicreate('font', 'DejaVu Sans', 10.5, 3);"))
            {
                Assert.Null(s.Error);
                Assert.Equal(0xFF0000, s["red"].ToInt64());
                Assert.Equal(0x000080, s["navy"].ToInt64());
                GuiObject font = s["font"].GetObject().GetGuiObject();
                Assert.Equal(GuiObjectType.Font, font.Type());
                Assert.Equal(10.5f, ((Font)font.MyObj).Size);
                Assert.True(((Font)font.MyObj).Bold && ((Font)font.MyObj).Italic);

                // OK on an untouched colour dialog returns its current colour as a four-element
                // array, while Cancel returns Null instead.
                using (ClickOnNextDialog("OK"))
                    s.Run("$colour = colourdialog();");
                Assert.Null(s.Error);
                Assert.Equal("[0, 0, 0, 255]", (string)s["colour"]);

                using (ClickOnNextDialog("Cancel"))
                    s.Run("$colour = colourdialog();");
                Assert.Equal(SvType.Null, s["colour"].DataType());

                using (ClickOnNextDialog("OK"))
                    s.Run("$chosen = fontdialog($font);");
                Assert.Null(s.Error);
                // OK returns an array led by the family of the font passed in. Its size is 10
                // rather than the 10.5 given, and four flags follow.
                Assert.Equal("[DejaVu Sans, 10, true, true, false, false]", (string)s["chosen"]);
            }
        }

        /// <summary>
        /// Shared setup for the error tests: one of each control, a small bitmap, and a two-column
        /// grid so that addrow has a column count to check against.
        /// </summary>
        private const string AllControls = @"
            $win = guicreate('window', 'Errors');
            $rtb = guicreate('richtextbox', $win, 'r');
            $lb = guicreate('listbox', $win);
            $cb = guicreate('combobox', $win);
            $dg = guicreate('datagrid', $win);
            $ts = guicreate('tabsheet', $win);
            $t = guicreate('timer', $win, 50);
            $c = guicreate('checkbox', $win, 'c');
            $r = guicreate('radiobutton', $win, 'r');
            $hk = guicreate('hotkeybox', $win, 8, 8);
            $pb = guicreate('picturebox', $win, 8, 8);
            $pr = guicreate('progressbar', $win, 8, 8);
            $bmp = bitmapcreate(2, 2);
            guidatagrid($dg, 'setcolumns', array('a', 'b'));";

        [Fact]
        public void WrongArgumentCountsAreRefused()
        {
            using (var s = new Script(AllControls))
            {
                Assert.Null(s.Error);
                // Messages state the accepted argument counts per subcommand. For example,
                // getlinefromcharindex needs exactly 3, while text takes 2 to read or 3 to write.
                s.AssertErrors(
                    "guirichtextbox($rtb);", "guirichtextbox() requires at least 2 params",
                    "guirichtextbox($rtb, 'text', 1, 2);", "guirichtextbox() [text] requires 2 or 3 params",
                    "guirichtextbox($rtb, 'getlinefromcharindex');", "guirichtextbox() [getlinefromcharindex] requires 3 params",
                    "guilistbox($lb);", "guilistbox() requires at least 2 params",
                    "guilistbox($lb, 'additem');", "guilistbox() [additem] requires 3 params",
                    "guicombobox($cb);", "guicombobox() requires at least 2 params",
                    "guicombobox($cb, 'insertitem', 'x');", "guicombobox() [insertitem] requires 4 params",
                    "guidatagrid($dg);", "guidatagrid() requires at least 2 params",
                    "guidatagrid($dg, 'getvalue', 0);", "guidatagrid() [getvalue] requires 4 params",
                    "guitabsheet($ts);", "guitabsheet() requires at least 2 params",
                    "guitabsheet($ts, 'orderto');", "guitabsheet() [orderto] requires 3 params",
                    "guitimer($t);", "guitimer() requires at least 2 params",
                    "guitimer($t, 'start', 1);", "guitimer() [start] requires 2 params",
                    "guicheckbox($c);", "guicheckbox() requires at least 2 params",
                    "guicheckbox($c, 'checked', 1, 2);", "guicheckbox() [checked] requires 2 or 3 params",
                    "guiradiobutton($r);", "guiradiobutton() requires at least 2 params",
                    "guiradiobutton($r, 'checked', 1, 2);", "guiradiobutton() [checked] requires 2 or 3 params",
                    "guihotkeybox($hk);", "guihotkeybox() requires at least 2 params",
                    "guihotkeybox($hk, 'clear', 1);", "guihotkeybox() [clear] requires 2 params",
                    "guipicturebox($pb);", "guipicturebox() requires at least 2 params",
                    "guipicturebox($pb, 'load');", "guipicturebox() [load] requires 3 params",
                    "guiprogressbar($pr);", "guiprogressbar() requires at least 2 params",
                    "guiprogressbar($pr, 'style');", "guiprogressbar() [style] requires 3 params",
                    "bitmapcreate(1);", "bitmapcreate() requires 2 params",
                    "bitmapgetpixel($bmp, 1);", "bitmapgetpixel() requires 3 params",
                    "bitmapsetpixel($bmp, 1, 1);", "bitmapsetpixel() requires 4 params",
                    "pset($win, 1);", "pset() requires 3 or 4 params",
                    "colour();", "colour() requires 1 param",
                    "colourdialog(1);", "colourdialog() requires 0 params",
                    "fontdialog(1, 2);", "fontdialog() requires 0 or 1 params",
                    "guicreate('font');", "guicreate() [font] requires 2, 3 or 4 params",
                    "guicreate('timer', $win);", "guicreate() [timer] requires 3 params",
                    "guicreate('tabpage', $ts);", "guicreate() requires 3 params");
            }
        }

        [Fact]
        public void ValuesOfTheWrongKindAreRefused()
        {
            using (var s = new Script(AllControls))
            {
                // Each command checks that its first argument holds the matching control type, so
                // passing another control, the window or a plain number fails. Array-taking
                // subcommands refuse a string, and a picture box cannot load a window.
                s.AssertErrors(
                    "guirichtextbox($lb, 'text');", "guirichtextbox() No GUI Object (Or GUI RichTextBox) found on variable",
                    "guilistbox($cb, 'getitems');", "guilistbox() No GUI Object (Or GUI ListBox) found on variable",
                    "guicombobox($lb, 'getitems');", "guicombobox() No GUI Object (Or GUI ComboBox) found on variable",
                    "guidatagrid(1, 'rows');", "guidatagrid() No GUI Object (Or GUI DataGrid) found on variable",
                    "guitabsheet($win, 'tabnames');", "guitabsheet() No GUI Object (Or GUI TabSheet) found on variable",
                    "guitimer($win, 'start');", "guitimer() No GUI Object (Or GUI Timer) found on variable",
                    "guicheckbox($r, 'checked');", "guicheckbox() No GUI Object (Or GUI CheckBox) found on variable",
                    "guiradiobutton($c, 'checked');", "guiradiobutton() No GUI Object (Or GUI RadioButton) found on variable",
                    "guihotkeybox($win, 'clear');", "guihotkeybox() No GUI Object (Or GUI HotkeyControl) found on variable",
                    "guipicturebox($pr, 'clear');", "guipicturebox() No GUI Object (Or GUI PictureBox) found on variable",
                    "guiprogressbar($pb, 'style', 'marquee');", "guiprogressbar() No GUI Object (Or GUI ProgressBar) found on variable",
                    "guicreate('tabpage', 1, 'x');", "No GUI Object found on variable",
                    "pset($bmp, 1, 1);", "pset() No GUI Object found on variable",
                    "fontdialog($win);", "fontdialog() type 'SpkWindow' cannot be used as a font",
                    "fontdialog(1);", "fontdialog() no font object found on variable",
                    "guipicturebox($pb, 'load', $win);", "guipicturebox() failed to use prop 'load'",
                    "guilistbox($lb, 'setitems', 'a');", "guilistbox() [setitems] requires an array",
                    "guicombobox($cb, 'insertitems', 'a', 0);", "guicombobox() [insertitems] requires an array",
                    "guidatagrid($dg, 'addrow', 'x');", "guidatagrid() [addrow] param is invalid it must an array",
                    "guitabsheet($ts, 'orderto', 'x');", "guitabsheet() requires array");

                // bitmapgetpixel and bitmapsetpixel behave differently from the commands above.
                // Given a non-bitmap, they return Null and false without setting s.Error.
                s.Run("$pixel = bitmapgetpixel($win, 0, 0); $set = bitmapsetpixel($win, 0, 0, 1);");
                Assert.Null(s.Error);
                Assert.Equal(SvType.Null, s["pixel"].DataType());
                Assert.False(s["set"].ToBool());
            }
        }

        [Fact]
        public void UnknownSubCommandsAndBadValuesAreRefused()
        {
            using (var s = new Script(AllControls))
            {
                // The expected message is built from the text before '('. For example,
                // "guilistbox($lb" expects "guilistbox() could not get prop 'bogus'".
                foreach (string call in new[] { "guirichtextbox($rtb", "guilistbox($lb", "guicombobox($cb", "guidatagrid($dg", "guitabsheet($ts", "guitimer($t", "guicheckbox($c", "guiradiobutton($r", "guihotkeybox($hk", "guipicturebox($pb", "guiprogressbar($pr" })
                    s.AssertErrors(call + ", 'bogus');", call.Substring(0, call.IndexOf('(')) + "() could not get prop 'bogus'");
                s.AssertErrors(
                    "guicombobox($cb, 'dropdownstyle', 'fancy');", "guicombobox() [dropdownstyle] style 'fancy' is invalid",
                    "guidatagrid($dg, 'addrow', array('1'));", "guidatagrid() [addrow] param is invalid it must an array of same size as the columns",
                    "guidatagrid($dg, 'insertrow', 5, array('1', '2'));", "guidatagrid() [5] insert at location is invalid",
                    "colour('nosuch');", "colour() Colour 'nosuch' does not exist");
                // The refused addrow and insertrow must leave no data rows behind. The grid's
                // placeholder new row, if there is one, is ignored.
                Assert.DoesNotContain(s.Get<DataGridView>("dg").Rows.Cast<DataGridViewRow>(), row => !row.IsNewRow);

                s.Run("guipicturebox($pb, 'load', 'no such file.png');");
                // A missing file fails with the load error followed by an opening parenthesis and
                // more text, so only that prefix is checked.
                Assert.StartsWith("guipicturebox() failed to use prop 'load' (", s.Error);
            }
        }

        // Clicks the button on the next modal dialog that opens; disposing the timer stops it waiting.
        private static Timer ClickOnNextDialog(string button)
        {
            // Descendants searches the whole dialog, not just its top-level controls. First throws
            // if no button has exactly this text.
            return Script.OnNextDialog(dialog => Descendants(dialog).OfType<Button>().First(b => b.Text == button).PerformClick());
        }

        /// <summary>
        /// Yields every control under parent, depth-first, with each child coming before its own
        /// children. parent itself is not yielded.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                    yield return grandChild;
            }
        }
    }
}
