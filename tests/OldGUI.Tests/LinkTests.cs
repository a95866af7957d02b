/*
 * Drives the script functions that attach code to GUI events, window messages and message filters,
 * and that read and write control properties. Each test runs a script through the Script helper,
 * then fires real WinForms events on the objects fetched with Get<T> and reads the script's
 * globals back. For error cases, s.Run is called again after setup. Each Run replaces the stack,
 * so s.Error holds only that last call's message. The tests never run in parallel, because the
 * assembly attribute in Script.cs turns that off.
 */
using System;
using System.Windows.Forms;
using Sputnik;
using Xunit;

namespace OldGUI.Tests
{
    public class LinkTests
    {
        /// <summary>
        /// The link code sees $me as the linked object and $param as guilink's fourth argument. A
        /// click therefore copies 'after' into the label and the button's own text 'Go' into $who.
        /// </summary>
        [Fact]
        public void ClickLinkRunsCodeWithMeAndParam()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Links');
                $label = guicreate('label', $win, 'before');
                $button = guicreate('button', $win, 'Go');
                $linked = guilink($button, 'click', 'guisetprop($label, ""Text"", $param); $who = guigetprop($me, ""Text"");', 'after');
                guiload($win);"))
            {
                Assert.Null(s.Error);
                // guilink returns true when the link is attached.
                Assert.True(s["linked"].ToBool());
                // PerformClick raises Click at once, so the link code has already run when the
                // next assert reads the globals.
                s.Get<Button>("button").PerformClick();
                Assert.Equal("after", s.Get<Label>("label").Text);
                Assert.Equal("Go", (string)s["who"]);
            }
        }

        /// <summary>
        /// A formclosing link whose code returns 1 cancels the close. The window stays visible, and
        /// guistatus still reports it as open.
        /// </summary>
        [Fact]
        public void FormClosingLinkReturningOneKeepsWindowOpen()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Closing');
                guilink($win, 'formclosing', 'return 1;');
                guiload($win);"))
            {
                s.Get<Form>("win").Close();
                // Pumps any pending messages so the close has been fully handled before visibility
                // is checked.
                Application.DoEvents();
                Assert.True(s.Get<Form>("win").Visible);
                s.Run("$open = guistatus($win);");
                Assert.True(s["open"].ToBool());
            }
        }

        /// <summary>
        /// Links for two different events on one window are kept side by side, and neither replaces
        /// the other.
        /// </summary>
        [Fact]
        public void DifferentEventsOnOneObjectBothRun()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Two', 300, 200);
                guilink($win, 'shown', '$shown = true;');
                guilink($win, 'resize', '$resized = true;');
                guiload($win);"))
            {
                Assert.Null(s.Error);
                // The width has to change for Resize to fire, and 350 differs from the 300 passed
                // at creation. The shown flag was set while guiload showed the window.
                s.Get<Form>("win").Width = 350;
                Application.DoEvents();
                Assert.True(s["shown"].ToBool());
                Assert.True(s["resized"].ToBool());
            }
        }

        /// <summary>
        /// The second link for the same event is refused and the first one stays in place. The
        /// error message names the object type ('Button'), not the event.
        /// </summary>
        [Fact]
        public void SameEventLinkedTwiceIsRefused()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Twice');
                $button = guicreate('button', $win, 'Go');
                guilink($button, 'click', '$by = ""first"";');
                guiload($win);"))
            {
                s.Run("guilink($button, 'click', '$by = \"second\";');");
                Assert.Equal("guilink() Link type 'Button' already exists on this object", s.Error);
                s.Get<Button>("button").PerformClick();
                Assert.Equal("first", (string)s["by"]);
            }
        }

        /// <summary>
        /// guilinkvalid accepts 'SelectedValueChanged' in mixed case while guilink is given it in
        /// lower case. The window is never loaded, because setting SelectedIndex raises the event
        /// at once anyway.
        /// </summary>
        [Fact]
        public void SelectedValueChangedLinkRunsOnListBoxSelection()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Value');
                $list = guicreate('listbox', $win);
                $valid = guilinkvalid($list, 'SelectedValueChanged');
                guilink($list, 'selectedvaluechanged', '$changed = true;');"))
            {
                Assert.Null(s.Error);
                Assert.True(s["valid"].ToBool());
                ListBox list = s.Get<ListBox>("list");
                list.Items.Add("a");
                list.Items.Add("b");
                // Moving the selection from none to index 1 changes the selected value, which runs
                // the link.
                list.SelectedIndex = 1;
                Assert.True(s["changed"].ToBool());
            }
        }

        /// <summary>
        /// guilinkvalid returns false for an event the object type lacks and for a value that is
        /// not a GUI object. guilink reports each of these cases as an error.
        /// </summary>
        [Fact]
        public void LinkErrors()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Errors');
                $button = guicreate('button', $win, 'Go');
                $timer = guicreate('timer', $win, 50);
                $tickValid = guilinkvalid($button, 'tick');
                $resizeValid = guilinkvalid($timer, 'resize');
                $notObject = guilinkvalid(1, 'click');"))
            {
                Assert.False(s["tickValid"].ToBool());
                Assert.False(s["resizeValid"].ToBool());
                Assert.False(s["notObject"].ToBool());
                s.Run("guilink($button, 'tick', '$x = 1;');");
                Assert.Equal("guilink() Link 'tick' is invalid on object type 'Button'", s.Error);
                s.Run("guilink($timer, 'resize', '$x = 1;');");
                Assert.Equal("guilink() Link 'resize' is invalid on object type 'Timer'", s.Error);
                // The link source is parsed when guilink is called, so a syntax error surfaces
                // here rather than on a later click.
                s.Run("guilink($button, 'click', '$x = ;');");
                Assert.Equal("guilink() Failed to parse source in link type 'Button'", s.Error);
                s.Run("guilink('x', 'click', '$x = 1;');");
                Assert.Equal("guilink() No GUI Object found on variable", s.Error);
                // Only two arguments are given, so the arity check rejects the call before any
                // lookup.
                s.Run("guilink($button, 'click');");
                Assert.Equal("guilink() requires 3 or 4 params", s.Error);
            }
        }

        /// <summary>
        /// guiwndproc code runs for messages sent to the window, with $hwnd, $msg and $param set.
        /// Loading the window delivers at least one message before the constructor returns, so the
        /// globals already hold the form's handle, a nonzero message id and 'P'.
        /// </summary>
        [Fact]
        public void WndProcCodeSeesTheMessage()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'WndProc');
                guiwndproc($win, '$hwnd2 = $hwnd; $msg2 = $msg; $param2 = $param;', 'P');
                guiload($win);"))
            {
                Assert.Null(s.Error);
                Assert.Equal(s.Get<Form>("win").Handle.ToInt64(), s["hwnd2"].ToInt64());
                Assert.NotEqual(0, s["msg2"].ToInt64());
                Assert.Equal("P", (string)s["param2"]);

                // guiwndproc accepts only windows, so a button is rejected.
                s.Run("$button = guicreate('button', $win, 'b'); guiwndproc($button, '$x = 1;');");
                Assert.Equal("guiwndproc() No GUI WINDOW found on variable", s.Error);
            }
        }

        /// <summary>
        /// A message filter set on a control runs for that control's messages. The filter code sees
        /// the control's handle as $hwnd.
        /// </summary>
        [Fact]
        public void MessageFilterCodeSeesTheControlsMessages()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Filter');
                $button = guicreate('button', $win, 'Go');
                guiload($win);
                guimsgfilter($button, '$filtered = $hwnd; $fparam = $param;', 'Q');"))
            {
                Assert.Null(s.Error);
                // Invalidate queues a paint message for the button. The loop pumps messages up to
                // 100 times with 10 ms sleeps, about one second in all, and stops as soon as the
                // filter has stored $filtered.
                s.Get<Button>("button").Invalidate();
                for (int i = 0; i < 100 && !s.Spk.Globals.ContainsKey("filtered"); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.Equal(s.Get<Button>("button").Handle.ToInt64(), s["filtered"].ToInt64());
                Assert.Equal("Q", (string)s["fparam"]);
            }
        }

        /// <summary>
        /// Property values convert both ways. An array(50, 20) sets Size and reads back as the
        /// string "[50, 20]". The integer 255 sets a BackColor whose blue byte is 255 and reads
        /// back as 255.
        /// </summary>
        [Fact]
        public void PropertiesRoundTrip()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Props');
                $button = guicreate('button', $win, 'B');
                guisetprop($button, 'Text', 'New');
                $text = guigetprop($button, 'Text');
                guisetprop($button, 'Size', array(50, 20));
                $size = guigetprop($button, 'Size');
                guisetprop($button, 'BackColor', 255);
                $colour = guigetprop($button, 'BackColor');
                guisetprop($button, 'Enabled', false);
                $props = guigetproplist($button, 'Text');
                $dg = guicreate('datagrid', $win);
                $gridProps = guigetproplist($dg, '', 0);"))
            {
                Assert.Null(s.Error);
                Button button = s.Get<Button>("button");
                Assert.Equal("New", (string)s["text"]);
                Assert.Equal(new System.Drawing.Size(50, 20), button.Size);
                Assert.Equal("[50, 20]", (string)s["size"]);
                Assert.Equal(255, button.BackColor.B);
                Assert.Equal(255, s["colour"].ToInt64());
                Assert.False(button.Enabled);
                // With a name filter of 'Text', the first entry of guigetproplist describes Text
                // as its name, type name and two true flags.
                Assert.Equal("[Text, String, true, true]", (string)s["props"].GetArray().Get("0"));
                // An empty filter with 0 lists the datagrid's properties, one of which is
                // ColumnCount.
                Assert.Contains("[ColumnCount, Int32, true, true]", (string)s["gridProps"]);

                // An unknown property name is reported by name for both reading and writing.
                s.Run("guigetprop($button, 'NoSuchProp');");
                Assert.Equal("guigetprop() could not get prop 'NoSuchProp'", s.Error);
                s.Run("guisetprop($button, 'NoSuchProp', 1);");
                Assert.Equal("guisetprop() could not get prop 'NoSuchProp'", s.Error);
                s.Run("guisetprop(1, 'Text', 'x');");
                Assert.Equal("guisetprop() No GUI Object found on variable", s.Error);
                s.Run("guigetproplist('x');");
                Assert.Equal("guigetproplist() No GUI Object found on variable", s.Error);
            }
        }
    }
}
