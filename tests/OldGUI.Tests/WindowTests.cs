/*
 * Exercises the script's guicreate for windows, MDI windows, containers, controls and menus, along
 * with the functions that load, unload, arrange and query them. Each test builds its objects in
 * the Script constructor and checks the resulting WinForms objects through Get<T>. Error cases
 * follow, each run by a further s.Run, because s.Error reflects only the most recent run.
 * Disposing the Script disposes every window object left in the globals.
 */
using System.Linq;
using System.Windows.Forms;
using Sputnik;
using Xunit;

namespace OldGUI.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// An 'mdiwindow' becomes an MDI container, and guimdiparent makes the child's MdiParent
        /// that container. The window arguments after the title are read as width, height, left and
        /// top, so the fifth one, 10, becomes Left.
        /// </summary>
        [Fact]
        public void MdiChildIsParentedToMdiWindow()
        {
            using (var s = new Script(@"
                $mdi = guicreate('mdiwindow', 'Main', 400, 300);
                $child = guicreate('window', 'Child', 200, 100, 10, 20);
                $ok = guimdiparent($child, $mdi);"))
            {
                Assert.Null(s.Error);
                Assert.True(s["ok"].ToBool());
                Assert.True(s.Get<Form>("mdi").IsMdiContainer);
                Assert.Same(s.Get<Form>("mdi"), s.Get<Form>("child").MdiParent);
                Assert.Equal("Child", s.Get<Form>("child").Text);
                Assert.Equal(10, s.Get<Form>("child").Left);

                // $ok now holds the boolean result, not a GUI object, so guimdiparent rejects it.
                s.Run("guimdiparent($child, $ok);");
                Assert.Equal("guimdiparent() No GUI Object found on variable", s.Error);
            }
        }

        /// <summary>
        /// A control's parent comes from guicreate's second argument: a groupbox and a tab page
        /// hold their own children, and everything else created on $win sits directly on the form.
        /// </summary>
        [Fact]
        public void ControlsArePutOnWindowGroupboxAndTabPage()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Controls', 640, 480);
                $group = guicreate('groupbox', $win, 'Group', 8, 8, 300, 200);
                $inGroup = guicreate('button', $group, 'In group');
                $sheet = guicreate('tabsheet', $win, 320, 8, 300, 200);
                $page = guicreate('tabpage', $sheet, 'Page');
                $onPage = guicreate('textboxex', $page, 'one');
                $label = guicreate('label', $win, 'Label');
                $text = guicreate('textbox', $win, 'Text');
                $check = guicreate('checkbox', $win, 'Check');
                $radio = guicreate('radiobutton', $win, 'Radio');
                $combo = guicreate('combobox', $win);
                $list = guicreate('listbox', $win);
                $rich = guicreate('richtextbox', $win, 'Rich');
                $code = guicreate('codebox', $win, 'Code');
                $hotkey = guicreate('hotkeybox', $win, 8, 8);
                $picture = guicreate('picturebox', $win, 8, 8);
                $progress = guicreate('progressbar', $win, 8, 8);
                $grid = guicreate('datagrid', $win);
                $status = guicreate('statusbar', $win);"))
            {
                Assert.Null(s.Error);
                Assert.Contains(s.Get<Control>("inGroup"), s.Get<GroupBox>("group").Controls.Cast<Control>());
                Assert.Contains(s.Get<Control>("onPage"), s.Get<TabPage>("page").Controls.Cast<Control>());
                // A 'textboxex' is created as a multiline TextBox.
                Assert.True(s.Get<TextBox>("onPage").Multiline);
                // The page created on the tabsheet becomes its first tab page.
                Assert.Same(s.Get<TabPage>("page"), s.Get<TabControl>("sheet").TabPages[0]);
                Form win = s.Get<Form>("win");
                foreach (string name in new[] { "group", "sheet", "label", "text", "check", "radio", "combo", "list", "rich", "code", "hotkey", "picture", "progress", "grid", "status" })
                    Assert.Same(win, s.Get<Control>(name).Parent);
                Assert.Equal("Code", s.Get<Control>("code").Text);

                // Each run tests one rule. A label cannot hold children, and a tabpage needs a
                // tabsheet parent. The type name must be known, and a button needs at least a
                // parent and text. The tabpage message lacks the guicreate() prefix the others
                // carry.
                s.Run("guicreate('button', $label, 'x');");
                Assert.Equal("guicreate() GUI Object cannot contain other objects", s.Error);
                s.Run("guicreate('tabpage', $win, 'x');");
                Assert.Equal("GUI Object on variable is not a TabSheet", s.Error);
                s.Run("guicreate('slider', $win);");
                Assert.Equal("guicreate() GUI Object type 'slider' is invalid", s.Error);
                s.Run("guicreate('button', $win);");
                Assert.Equal("guicreate() [button] requires 3, 4, 5, 6 or 7 params", s.Error);
            }
        }

        /// <summary>
        /// A 'menu' and a 'contextmenu' are attached to the window by setting its Menu and
        /// ContextMenu properties. Menu items nest under a menu or under another item, and only
        /// 'Open' has a link.
        /// </summary>
        [Fact]
        public void MenuItemClickRunsItsLink()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Menus');
                $menu = guicreate('menu', $win);
                $file = guicreate('menuitem', $menu, 'File');
                $open = guicreate('menuitem', $file, 'Open');
                $context = guicreate('contextmenu', $win);
                $copy = guicreate('menuitem', $context, 'Copy');
                guisetprop($win, 'Menu', $menu);
                guisetprop($win, 'ContextMenu', $context);
                guilink($open, 'click', '$opened = guigetprop($me, ""Text"");');"))
            {
                Assert.Null(s.Error);
                Assert.Same(s.Get<MainMenu>("menu"), s.Get<Form>("win").Menu);
                Assert.Same(s.Get<ContextMenu>("context"), s.Get<Form>("win").ContextMenu);
                Assert.Same(s.Get<MenuItem>("open"), s.Get<MenuItem>("file").MenuItems[0]);
                Assert.Equal("Copy", s.Get<ContextMenu>("context").MenuItems[0].Text);

                // Clicking the nested item runs its link with $me set to that item, so $opened
                // gets 'Open'.
                s.Get<MenuItem>("open").PerformClick();
                Assert.Equal("Open", (string)s["opened"]);
            }
        }

        /// <summary>
        /// guistatus is false before guiload, true after it, and false again after guiunload, which
        /// also hides the form. Closing the form from .NET also makes guistatus false. Here no
        /// formclosing link cancels the close.
        /// </summary>
        [Fact]
        public void LoadUnloadAndStatus()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Status');
                $before = guistatus($win);
                guiload($win);
                $loaded = guistatus($win);
                guiunload($win);
                $unloaded = guistatus($win);"))
            {
                Assert.False(s["before"].ToBool());
                Assert.True(s["loaded"].ToBool());
                Assert.False(s["unloaded"].ToBool());
                Assert.False(s.Get<Form>("win").Visible);

                s.Run("guiload($win);");
                Assert.True(s.Get<Form>("win").Visible);
                s.Get<Form>("win").Close();
                s.Run("$closed = guistatus($win);");
                Assert.False(s["closed"].ToBool());

                s.Run("guiload(1);");
                Assert.Equal("guiload() No GUI Object found on variable", s.Error);
                // guiunload needs a window, so a button created on it is rejected.
                s.Run("$b = guicreate('button', $win, 'b'); guiunload($b);");
                Assert.Equal("guiunload() No GUI WINDOW found on variable", s.Error);
            }
        }

        /// <summary>
        /// guiwindow sets or reads window settings by name. A border style number maps straight
        /// onto FormBorderStyle, so 3 is FixedDialog and 0 is None. The reading form returns the
        /// number, 3.
        /// </summary>
        [Fact]
        public void WindowSettings()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Settings');
                $ok = guicreate('button', $win, 'OK');
                $cancel = guicreate('button', $win, 'Cancel');
                guiwindow($win, 'acceptbutton', $ok);
                guiwindow($win, 'cancelbutton', $cancel);
                guiwindow($win, 'borderstyle', 3);
                $border = guiwindow($win, 'borderstyle');
                guiload($win);
                guiwindow($win, 'activate');
                guiwindow($win, 'focus');
                $icon = guiwindow($win, 'seticon', 'no such file.ico');"))
            {
                Assert.Null(s.Error);
                Form win = s.Get<Form>("win");
                Assert.Same(s.Get<Button>("ok"), win.AcceptButton);
                Assert.Same(s.Get<Button>("cancel"), win.CancelButton);
                Assert.Equal(FormBorderStyle.FixedDialog, win.FormBorderStyle);
                Assert.Equal(3, s["border"].ToInt64());
                // Loading an icon from a missing file returns false instead of raising an error,
                // because s.Error was null above.
                Assert.False(s["icon"].ToBool());

                s.Run("guiwindow($win, 'borderstyle', 0);");
                Assert.Equal(FormBorderStyle.None, win.FormBorderStyle);
                // acceptbutton needs a button, and activate needs a window. A setting name
                // guiwindow does not know, such as 'opacity', is reported as a property it could
                // not get.
                s.Run("guiwindow($win, 'acceptbutton', $win);");
                Assert.Equal("guiwindow() No GUI Object (Or GUI Button) found on variable", s.Error);
                s.Run("guiwindow($ok, 'activate');");
                Assert.Equal("guiwindow() No GUI Object (Or GUI Window) found on variable", s.Error);
                s.Run("guiwindow($win, 'opacity');");
                Assert.Equal("guiwindow() could not get prop 'opacity'", s.Error);
            }
        }

        /// <summary>
        /// guisendtoback moves 'first' to the last child index, count - 1, and guibringtofront
        /// moves 'second' to index 0. A menu is not a Control. guibringtofront on it returns false
        /// without an error, but guiredraw on it is an error.
        /// </summary>
        [Fact]
        public void ZOrderAndRedraw()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Z');
                $first = guicreate('button', $win, 'First');
                $second = guicreate('button', $win, 'Second');
                $menu = guicreate('menu', $win);
                $back = guisendtoback($first);
                $front = guibringtofront($second);
                $redraw = guiredraw($win);
                $notControl = guibringtofront($menu);"))
            {
                Assert.Null(s.Error);
                Control.ControlCollection controls = s.Get<Form>("win").Controls;
                Assert.Equal(0, controls.GetChildIndex(s.Get<Button>("second")));
                Assert.Equal(controls.Count - 1, controls.GetChildIndex(s.Get<Button>("first")));
                Assert.True(s["back"].ToBool());
                Assert.True(s["front"].ToBool());
                Assert.True(s["redraw"].ToBool());
                Assert.False(s["notControl"].ToBool());

                s.Run("guisendtoback('x');");
                Assert.Equal("guisendtoback() No GUI Object found on variable", s.Error);
                s.Run("guiredraw($menu);");
                Assert.Equal("guiredraw() No GUI Object found on variable", s.Error);
            }
        }

        /// <summary>
        /// The caret functions check their argument count, whether the value is a GUI object and
        /// whether its type can take a caret. A MainMenu cannot.
        /// </summary>
        [Fact]
        public void CaretFunctionsCheckTheirArguments()
        {
            using (var s = new Script(@"$win = guicreate('window', 'Caret'); $menu = guicreate('menu', $win);"))
            {
                s.Run("guishowcaret();");
                Assert.Equal("guishowcaret() requires 1 param", s.Error);
                s.Run("guihidecaret(1);");
                Assert.Equal("guihidecaret() No GUI Object found on variable", s.Error);
                s.Run("guishowcaret($menu);");
                Assert.Equal("guishowcaret() control type 'MainMenu' is not compatible", s.Error);
            }
        }

        [Fact]
        public void VariableTypeQueries()
        {
            using (var s = new Script(@"
                $win = guicreate('window', 'Types');
                $code = guicreate('codebox', $win, '');
                $font = guicreate('font', 'Arial', 10);
                $isObject = isvarguiobject($code);
                $isCodebox = isvarguiobject($code, 'CodeBox');
                $isWindow = isvarguiobject($code, 'window');
                $isString = isvarguiobject('window');
                $codeType = getvarguiobjtype($code);
                $fontType = getvarguiobjtype($font);
                $windowType = getvarguiobjtype($win);
                $notObject = getvarguiobjtype(5);
                $typeCodebox = @typecodebox;
                $typeFont = @typefont;
                $typeWindow = @typewindow;"))
            {
                Assert.Null(s.Error);
                Assert.True(s["isObject"].ToBool());
                Assert.True(s["isCodebox"].ToBool());
                Assert.False(s["isWindow"].ToBool());
                Assert.False(s["isString"].ToBool());
                Assert.Equal(s["typeCodebox"].ToInt64(), s["codeType"].ToInt64());
                Assert.Equal(s["typeFont"].ToInt64(), s["fontType"].ToInt64());
                Assert.Equal(s["typeWindow"].ToInt64(), s["windowType"].ToInt64());
                Assert.Equal(-1, s["notObject"].ToInt64());
            }
        }
    }
}
