/*
 * Implements the script function guicreate. Its first argument names a kind of Windows Forms
 * object, and the function builds that object, wraps it in a GuiObject and returns the wrapper
 * through rs.Sv. Windows, MDI windows and fonts stand alone. A tab page must be given a Tabsheet
 * parent. Every other control needs a parent GuiObject that is not disposed and whose
 * CanContainObjects is true, and each new child is linked to that parent through MyParent and
 * AddObject. Once at least one argument is present, the result is preset to false, so every error
 * raised afterwards through mystack.ThrowException leaves false as the script-visible result. Type
 * names the outer switch does not know fall through to a final invalid-type error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using bsn.GoldParser.Parser;
using System.Windows.Forms;
using System.Drawing;
using FastColoredTextBoxNS;

namespace Sputnik
{
    /// <summary>
    /// Script-callable core function that builds GUI objects. All of its behaviour is in Call,
    /// which picks a branch from the lower-cased first argument and checks the argument count for
    /// that branch.
    /// </summary>
    public class cfGUICreate : COREFunction
    {
        /// <summary>
        /// Script-visible name of the function. It is also put at the front of most error messages
        /// built in Call.
        /// </summary>
        public override string Name { get { return "guicreate"; } }
        /// <summary>
        /// Params holds the script arguments, including the type name at index 0, and each one is
        /// read with GetSv(paramStack). The result goes into rs.Sv as either a GuiObject or false,
        /// and errors are reported through mystack against myToken. Every branch returns as soon as
        /// it has thrown an error, so no code after a ThrowException call runs in that branch.
        /// </summary>
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            // With no arguments at all there is no type name to switch on. This check runs before
            // rs is touched, so on this path the result keeps whatever value it had on entry.
            if (Params.Count < 1) { mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires at least 1 param"); return; }

            // Presetting false here lets every later failure path return without setting a result,
            // and leaves false in place for the inner default case, which raises no error.
            rs.Sv.SetValueBool(false);
            // Lower-casing makes the type name case-insensitive, so "Window", "WINDOW" and
            // "window" all reach the same branch.
            string type = ((string)Params[0].GetSv(paramStack)).ToLower();

            switch (type)
            {
                // Top-level form: arguments after the type are text, width, height, left, top and
                // a border style, and all but the text are optional.
                case "window":
                    {
                        // Params.Count counts the type name too, so the accepted totals 2 to 7
                        // match the "1 to 6 params" in the message. For example,
                        // guicreate("window", "Main") has a count of 2 and gets every default.
                        if (Params.Count != 2 && Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                        {
                            // Repeats the false preset from the top of Call before throwing, so
                            // this path returns false even without that earlier line.
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 1, 2, 3, 4, 5 or 6 params");
                            return;
                        }

                        // The caption is the only required argument after the type, which the
                        // minimum count of 2 guarantees at index 1.
                        string text = (string)Params[1].GetSv(paramStack);
                        // The default client size is 640 by 480 when width or height is omitted,
                        // and the same width and height are used for the centering step below.
                        int width = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 640);
                        int height = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 480);
                        // -1 acts as "not supplied" for left and top, so a window can never be
                        // placed at exactly -1 through these arguments. That value keeps the
                        // centered position instead.
                        int left = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : -1);
                        int top = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : -1);
                        // The border is taken as the integer value of FormBorderStyle: None 0,
                        // FixedSingle 1, Fixed3D 2, FixedDialog 3, Sizable 4, FixedToolWindow 5
                        // and SizableToolWindow 6. Sizable is used when the argument is omitted.
                        int border = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : (int)FormBorderStyle.Sizable);

                        // window!
                        var guish = new SpkWindow() { Name = "", Text = text, Width = width, Height = height, StartPosition = FormStartPosition.Manual };
                        // The window has no name, takes the caption and size from the arguments,
                        // and uses StartPosition Manual so that the Location computed below is
                        // honoured when the form is shown. The switch maps the border integer to a
                        // style, and every fixed style also turns off the maximize box.
                        // SizableToolWindow (6) has no case here, so it and any unknown value such
                        // as 9 end up Sizable.
                        switch (border)
                        {
                            case (int)FormBorderStyle.None: guish.FormBorderStyle = FormBorderStyle.None; break;
                            case (int)FormBorderStyle.FixedSingle: guish.FormBorderStyle = FormBorderStyle.FixedSingle; guish.MaximizeBox = false; break;
                            case (int)FormBorderStyle.Fixed3D: guish.FormBorderStyle = FormBorderStyle.Fixed3D; guish.MaximizeBox = false; break;
                            case (int)FormBorderStyle.FixedDialog: guish.FormBorderStyle = FormBorderStyle.FixedDialog; guish.MaximizeBox = false; break;
                            case (int)FormBorderStyle.Sizable: guish.FormBorderStyle = FormBorderStyle.Sizable; break;
                            case (int)FormBorderStyle.FixedToolWindow: guish.FormBorderStyle = FormBorderStyle.FixedToolWindow; guish.MaximizeBox = false; break;
                            default: guish.FormBorderStyle = FormBorderStyle.Sizable; break;
                        }
                        // Centering uses the full bounds of the primary screen, not its working
                        // area. A window is therefore centered on that screen even on a
                        // multi-monitor setup, and the taskbar is ignored.
                        int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                        int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                        // These are the spare pixels on each axis, and half of them becomes the
                        // offset. With a 1920x1080 screen and a 640x480 window, x = 1280 and y =
                        // 600, so the window is placed at (640, 300). A window larger than the
                        // screen gets a negative offset.
                        int x = screenWidth - width;
                        int y = screenHeight - height;
                        guish.Location = new Point(x / 2, y / 2); // center
                        // Left and top override the centered position one at a time. With left =
                        // 100 and top omitted on the screen above, the window ends up at (100,
                        // 300).
                        if (left != -1) guish.Left = left;
                        if (top != -1) guish.Top = top;

                        // The form is wrapped without a parent, so it can later be passed as the
                        // parent argument when creating child controls.
                        var gui = new GuiObject(GuiObjectType.Window, guish);
                        rs.Sv.SetValueObject(gui);
                        return;
                    }
                // MDI container form. It takes the same arguments and defaults as "window" but
                // handles the border style differently.
                case "mdiwindow":
                    {
                        // The count rule matches the plain window branch: totals of 2 to 7,
                        // including the type name.
                        if (Params.Count != 2 && Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                        {
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 1, 2, 3, 4, 5 or 6 params");
                            return;
                        }

                        // Argument positions and defaults are the same as for "window": a 640x480
                        // size, -1 to mean "not supplied" for left and top, and Sizable as the
                        // border.
                        string text = (string)Params[1].GetSv(paramStack);
                        int width = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 640);
                        int height = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 480);
                        int left = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : -1);
                        int top = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : -1);
                        int border = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : (int)FormBorderStyle.Sizable);

                        // window!
                        var guish = new SpkWindow();
                        // SpkSetAsMdi is called on the new window before its name, text, size,
                        // position mode and border are set, so any of those values it might set
                        // are replaced by the ones below.
                        guish.SpkSetAsMdi();
                        guish.Name = "";
                        guish.Text = text;
                        guish.Width = width;
                        guish.Height = height;
                        // Manual start position makes the centered Location below take effect, as
                        // it does for the plain window.
                        guish.StartPosition = FormStartPosition.Manual;
                        // Unlike the plain window, this mapping leaves MaximizeBox unchanged for
                        // the fixed styles and accepts SizableToolWindow (6). Values outside 0 to
                        // 6 fall back to Sizable.
                        switch (border)
                        {
                            case (int)FormBorderStyle.None: guish.FormBorderStyle = FormBorderStyle.None; break;
                            case (int)FormBorderStyle.FixedSingle: guish.FormBorderStyle = FormBorderStyle.FixedSingle; break;
                            case (int)FormBorderStyle.Fixed3D: guish.FormBorderStyle = FormBorderStyle.Fixed3D; break;
                            case (int)FormBorderStyle.FixedDialog: guish.FormBorderStyle = FormBorderStyle.FixedDialog; break;
                            case (int)FormBorderStyle.Sizable: guish.FormBorderStyle = FormBorderStyle.Sizable; break;
                            case (int)FormBorderStyle.FixedToolWindow: guish.FormBorderStyle = FormBorderStyle.FixedToolWindow; break;
                            case (int)FormBorderStyle.SizableToolWindow: guish.FormBorderStyle = FormBorderStyle.SizableToolWindow; break;
                            default: guish.FormBorderStyle = FormBorderStyle.Sizable; break;
                        }
                        // Same centering as the plain window: half of the screen size minus the
                        // window size on each axis, then optional overrides for left and top.
                        int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                        int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                        int x = screenWidth - width;
                        int y = screenHeight - height;
                        guish.Location = new Point(x / 2, y / 2); // center
                        if (left != -1) guish.Left = left;
                        if (top != -1) guish.Top = top;

                        // The MDI form gets the same GuiObjectType.Window tag as a plain window,
                        // so the tag alone does not tell the two apart.
                        var gui = new GuiObject(GuiObjectType.Window, guish);
                        rs.Sv.SetValueObject(gui);
                        return;
                    }
                // Tab page: arguments are the parent tab control's GuiObject and a title, and both
                // are required.
                case "tabpage":
                    {
                        // The count here includes the type name, so the three values are the type,
                        // the parent and the title. The message's "3 params" counts the type as
                        // well, unlike the window messages.
                        if (Params.Count != 3)
                        {
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires 3 params");
                            return;
                        }

                        // The parent argument must be an object value that holds a GuiObject.
                        // Anything else, such as a number or a string, takes the else branch at
                        // the end of this case.
                        SV parentGui = Params[1].GetSv(paramStack);
                        if (parentGui.DataType() == SvType.OBJECT && parentGui.GetObject().IsGuiObject())
                        {
                            GuiObject parentGuio = parentGui.GetObject().GetGuiObject();
                            // Both the GuiObject tag and the wrapped control must fit. A wrapper
                            // tagged Tabsheet but holding something other than a TabControl is
                            // rejected, and that is what lets the cast to TabControl further down
                            // succeed. This branch checks the parent's type and does not use
                            // CanContainObjects.
                            if (parentGuio.Type() != GuiObjectType.Tabsheet || !(parentGuio.MyObj is TabControl))
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrBadCast, "GUI Object on variable is not a TabSheet");
                                return;
                            }

                            // make sure hasn't been disposed
                            if (parentGuio.IsDisposed)
                            {
                                // The type check comes before this disposal check, so a disposed
                                // parent that is not a tabsheet reports the type error rather than
                                // this one.
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrBadCast, "GUI Object on variable is disposed");
                                return;
                            }

                            if (Params.Count != 3)
                            {
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                return;
                            }

                            // get params
                            string title = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");

                            // The count is exactly 3 here, so the title always comes from
                            // Params[2], and the empty-string fallback above is not reached.
                            TabPage tab = new TabPage() { Text = title };
                            // MyParent is set on the new wrapper before the wrapper is registered
                            // with its parent.
                            GuiObject gui = new GuiObject(GuiObjectType.Tabpage, tab) { MyParent = parentGuio };

                            // The page is added to the TabControl's own TabPages collection
                            // directly, and is also registered with the parent GuiObject through
                            // AddObject.
                            TabControl tabsheet = ((TabControl)parentGuio.MyObj);
                            tabsheet.TabPages.Add(tab);
                            parentGuio.AddObject(gui);
                            rs.Sv.SetValueObject(gui);
                            return;
                        }
                        else
                        {
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrBadCast, "No GUI Object found on variable");
                            return;
                        }
                    }
                // Font: arguments are the family name, a size and a style. No parent is involved,
                // and the wrapper is returned without MyParent.
                case "font":
                    {
                        // Totals of 2 to 4 include the type name, so the family name is required
                        // and the size and style are optional.
                        if (Params.Count != 2 && Params.Count != 3 && Params.Count != 4)
                        {
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2, 3 or 4 params");
                            return;
                        }

                        string font = (string)Params[1].GetSv(paramStack);
                        // Size is converted with ToFloat rather than a cast, so its value goes
                        // through SV's own numeric conversion. It defaults to 12 points when
                        // omitted.
                        float size = (Params.Count > 2 ? Params[2].GetSv(paramStack).ToFloat(false) : 12f);
                        // The style is read as an integer and cast to the FontStyle flags enum, so
                        // values combine: Bold 1, Italic 2, Underline 4 and Strikeout 8. For
                        // example, 3 gives bold italic and 0 is Regular.
                        FontStyle fs = (Params.Count > 3 ? (FontStyle)Params[3].GetSv(paramStack).ToInt64(false) : FontStyle.Regular);
                        // The Font is created at once from the family, size and style, and the
                        // wrapper holds this instance.
                        Font f = new Font(font, size, fs);

                        GuiObject gui = new GuiObject(GuiObjectType.Font, f);
                        rs.Sv.SetValueObject(gui);
                        return;
                    }
                // Every type in this group is a child control or component that needs a parent
                // GuiObject as argument 1. After the shared parent checks, the inner switch
                // repeats the same labels to build each kind.
                case "tabsheet":
                case "textbox":
                case "textboxex":
                case "button":
                case "label":
                case "checkbox":
                case "radiobutton":
                case "groupbox":
                case "datagrid":
                case "timer":
                case "richtextbox":
                case "combobox":
                case "listbox":
                case "progressbar":
                case "picturebox":
                case "menuitem":
                case "menu":
                case "contextmenu":
                case "statusbar":
                case "codebox":
                case "hotkeybox":
                    {
                        // This shared minimum only makes sure a parent argument exists. Each inner
                        // case then applies its own stricter count. The result is already false
                        // from the preset at the top of Call.
                        if (Params.Count < 2)
                        { mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() requires at least 2 params"); return; }

                        // As in the tab page branch, the parent must be an object value that holds
                        // a GuiObject, or the final else reports that no GUI object was found.
                        SV parentGui = Params[1].GetSv(paramStack);
                        if (parentGui.DataType() == SvType.OBJECT && parentGui.GetObject().IsGuiObject())
                        {
                            GuiObject parentGuio = parentGui.GetObject().GetGuiObject();
                            // check if disposed
                            if (parentGuio.IsDisposed)
                            {
                                // A disposed parent is rejected before the container check, so no
                                // control is ever attached to a disposed wrapper through this
                                // function.
                                mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() GUI Object on variable is disposed");
                                return;
                            }

                            // Only parents that report they can hold children get new controls. A
                            // parent such as a font wrapper would fail here and take the else
                            // branch.
                            if (parentGuio.CanContainObjects())
                            {
                                // Each case below checks its own argument count, reads its
                                // optional values with fixed defaults, builds the control, links
                                // it with MyParent, registers it with AddObject on the parent and
                                // returns the new wrapper.
                                switch (type)
                                {
                                    // Code editor: arguments after the parent are text, left, top,
                                    // width and height, with defaults of 8, 8, 110 and 25 for the
                                    // layout values.
                                    case "codebox":
                                        #region codebox
                                        {
                                            // The minimum total is 3, so the text is in practice
                                            // required for this control even though an
                                            // empty-string fallback is written for it.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // Uses the FastColoredTextBox control from the
                                            // imported FastColoredTextBoxNS namespace with
                                            // AutoIndent turned on. It is tagged CodeBox below.
                                            FastColoredTextBox gobj = new FastColoredTextBox()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height,
                                                AutoIndent = true
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.CodeBox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Hotkey capture control: arguments after the parent are left,
                                    // top, width and height, with no text argument.
                                    case "hotkeybox":
                                        #region hotkeybox
                                        {
                                            // The minimum total is 4, so left and top must be
                                            // given. Only width and height can fall back to their
                                            // defaults of 110 and 25.
                                            if (Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            int left = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 25);

                                            // HotkeyControl gets only its position and size here.
                                            // It is tagged HotkeyBox below.
                                            HotkeyControl gobj = new HotkeyControl() { Left = left, Top = top, Width = width, Height = height };

                                            GuiObject gui = new GuiObject(GuiObjectType.HotkeyBox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Status bar: takes only the parent, with no position or size
                                    // arguments.
                                    case "statusbar":
                                        #region statusbar
                                        {
                                            // Exactly two values are accepted here, the type name
                                            // and the parent, and any extra value is an error.
                                            if (Params.Count != 2)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 params");
                                                return;
                                            }

                                            // Created with no properties set. Its placement
                                            // depends on the control and on what AddObject does
                                            // with it.
                                            StatusBar gobj = new StatusBar();

                                            GuiObject gui = new GuiObject(GuiObjectType.StatusBar, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Context menu: takes only the parent, and its items are added
                                    // later as "menuitem" children of the returned wrapper.
                                    case "contextmenu":
                                        #region contextmenu
                                        {
                                            if (Params.Count != 2)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 params");
                                                return;
                                            }

                                            // The ContextMenu is created empty.
                                            ContextMenu gobj = new ContextMenu();

                                            GuiObject gui = new GuiObject(GuiObjectType.ContextMenu, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Main menu: takes only the parent and starts without items.
                                    case "menu":
                                        #region menu
                                        {
                                            if (Params.Count != 2)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2 params");
                                                return;
                                            }

                                            // The MainMenu is created empty and is tagged Menu
                                            // below.
                                            MainMenu gobj = new MainMenu();

                                            GuiObject gui = new GuiObject(GuiObjectType.Menu, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Menu item: the parent argument is expected to be a menu,
                                    // context menu or menu item wrapper that reports
                                    // CanContainObjects, and the third argument is the caption.
                                    case "menuitem":
                                        #region menuitem
                                        {
                                            // The caption is mandatory, so exactly three values
                                            // are needed: type, parent and caption.
                                            if (Params.Count != 3)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                                return;
                                            }

                                            // The caption is passed to the MenuItem constructor,
                                            // and no other property is set.
                                            string text = (string)Params[2].GetSv(paramStack);
                                            MenuItem gobj = new MenuItem(text);

                                            GuiObject gui = new GuiObject(GuiObjectType.MenuItem, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Picture box: uses the same layout-only rule as hotkeybox.
                                    // Left and top are required, and width and height default to
                                    // 110 by 25.
                                    case "picturebox":
                                        #region picturebox
                                        {
                                            // Totals of 4 to 7 include the type name and the
                                            // parent.
                                            if (Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            int left = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 25);

                                            // The box is created with no image, and only its
                                            // bounds are set.
                                            PictureBox gobj = new PictureBox()
                                            {
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Picturebox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Progress bar: uses the same layout-only argument rule and
                                    // defaults as picturebox.
                                    case "progressbar":
                                        #region progressbar
                                        {
                                            // Totals of 4 to 7 include the type name and the
                                            // parent, so left and top must always be given.
                                            if (Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            int left = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 25);

                                            // Only the bounds are set here. The range and value
                                            // keep the ProgressBar defaults.
                                            ProgressBar gobj = new ProgressBar()
                                            {
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Progressbar, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Timer: a component with no position. Its single extra
                                    // argument is the tick interval.
                                    case "timer":
                                        #region timer
                                        {
                                            // The interval is mandatory, so exactly three values
                                            // are needed: type, parent and interval.
                                            if (Params.Count != 3)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3 params");
                                                return;
                                            }

                                            // get params
                                            int interval = (int)Params[2].GetSv(paramStack);

                                            // With only System.Windows.Forms imported, Timer here
                                            // is the Windows Forms timer. Its Interval is in
                                            // milliseconds and must be positive, and it is created
                                            // disabled. For example, 500 means two ticks a second
                                            // once it has been started.
                                            Timer gobj = new Timer() { Interval = interval };

                                            GuiObject gui = new GuiObject(GuiObjectType.Timer, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Rich text box: arguments after the parent are text, left,
                                    // top, width and height, with defaults of 8, 8, 110 and 25 for
                                    // the layout values.
                                    case "richtextbox":
                                        #region richtextbox
                                        {
                                            // Totals of 3 to 7 mean the text is always present, so
                                            // the empty fallback is never used.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // Created with the given text and bounds, and tagged
                                            // RichTextbox below.
                                            RichTextBox gobj = new RichTextBox()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.RichTextbox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Single-line text box: arguments after the parent are text,
                                    // left, top, width and height, with the same defaults as
                                    // richtextbox.
                                    case "textbox":
                                        #region textbox
                                        {
                                            // Totals of 3 to 7 include the type name and the
                                            // parent, so the text is required.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // The fully qualified name makes clear that this is
                                            // the Windows Forms TextBox.
                                            System.Windows.Forms.TextBox gobj = new System.Windows.Forms.TextBox()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Textbox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Multi-line text box: takes the same arguments as "textbox"
                                    // and differs only in the properties set below.
                                    case "textboxex":
                                        #region textboxex
                                        {
                                            // Same counts as textbox: the text is required, and
                                            // the four layout values are optional.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // Multiline is set together with ScrollBars.Both. The
                                            // wrapper is still tagged Textbox, so it shares the
                                            // plain text box's type tag.
                                            System.Windows.Forms.TextBox gobj = new System.Windows.Forms.TextBox()
                                            {
                                                Multiline = true,
                                                ScrollBars = ScrollBars.Both,
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Textbox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Push button: arguments after the parent are caption, left,
                                    // top, width and height. When all four layout values are
                                    // omitted it sits at (8, 8) with a size of 110 by 25.
                                    case "button":
                                        #region button
                                        {
                                            // The caption is required, because the minimum total
                                            // is 3.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // Only the caption and bounds are set. Click handling
                                            // is not attached in this function.
                                            Button gobj = new Button()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Button, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Label: arguments after the parent are text, left, top, width
                                    // and height, with the shared defaults of 8, 8, 110 and 25.
                                    case "label":
                                        #region label
                                        {
                                            // Totals of 3 to 7 include the type name and the
                                            // parent.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // The size is fixed from the arguments or defaults,
                                            // because AutoSize is not set here.
                                            System.Windows.Forms.Label gobj = new System.Windows.Forms.Label()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Label, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Check box: arguments after the parent are caption, left,
                                    // top, width and height, with the shared defaults.
                                    case "checkbox":
                                        #region checkbox
                                        {
                                            // The caption is required, and the layout values are
                                            // optional.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // Created unchecked with the caption and bounds, and
                                            // tagged Checkbox below.
                                            System.Windows.Forms.CheckBox gobj = new System.Windows.Forms.CheckBox()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Checkbox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Radio button: takes the same arguments and defaults as
                                    // checkbox.
                                    case "radiobutton":
                                        #region radio
                                        {
                                            // Totals of 3 to 7 include the type name and the
                                            // parent.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            // Radio buttons that share the same parent container
                                            // act as one group in Windows Forms, so the parent
                                            // passed here decides the grouping.
                                            System.Windows.Forms.RadioButton gobj = new System.Windows.Forms.RadioButton()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.RadioButton, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Combo box: no text argument. Left, top, width and height
                                    // default to 8, 8, 220 and 220.
                                    case "combobox":
                                        #region combobox
                                        {
                                            // Totals of 2 to 6 mean every layout value is
                                            // optional, so guicreate("combobox", parent) is
                                            // enough.
                                            if (Params.Count != 2 && Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2, 3, 4, 5 or 6 params");
                                                return;
                                            }

                                            // get params
                                            int left = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 220);
                                            int height = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 220);

                                            // The list of items starts empty, and only the bounds
                                            // are set.
                                            System.Windows.Forms.ComboBox gobj = new System.Windows.Forms.ComboBox()
                                            {
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.ComboBox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // List box: takes the same layout-only arguments and 220 by
                                    // 220 default size as combobox.
                                    case "listbox":
                                        #region listbox
                                        {
                                            // Totals of 2 to 6 include the type name and the
                                            // parent.
                                            if (Params.Count != 2 && Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2, 3, 4, 5 or 6 params");
                                                return;
                                            }

                                            // get params
                                            int left = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 220);
                                            int height = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 220);

                                            // The list box starts with no items.
                                            System.Windows.Forms.ListBox gobj = new System.Windows.Forms.ListBox()
                                            {
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Listbox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Tab control: takes layout-only arguments with a 220 by 220
                                    // default. The wrapper it returns is the parent required by
                                    // the "tabpage" branch.
                                    case "tabsheet":
                                        #region tabsheet
                                        {
                                            // Totals of 2 to 6 include the type name and the
                                            // parent.
                                            if (Params.Count != 2 && Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2, 3, 4, 5 or 6 params");
                                                return;
                                            }

                                            // get params
                                            int left = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 220);
                                            int height = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 220);

                                            TabControl gobj = new TabControl()
                                            {
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };
                                            // The Tabsheet tag, together with the TabControl held
                                            // in MyObj, is exactly what the tabpage branch checks
                                            // for.
                                            GuiObject gui = new GuiObject(GuiObjectType.Tabsheet, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Group box: arguments after the parent are caption, left,
                                    // top, width and height, with the smaller 110 by 25 default
                                    // size used by the text controls.
                                    case "groupbox":
                                        #region groupbox
                                        {
                                            // The caption is required, because the minimum total
                                            // is 3.
                                            if (Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6 && Params.Count != 7)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 3, 4, 5, 6 or 7 params");
                                                return;
                                            }

                                            // get params
                                            string text = (Params.Count > 2 ? (string)Params[2].GetSv(paramStack) : "");
                                            int left = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 110);
                                            int height = (Params.Count > 6 ? (int)Params[6].GetSv(paramStack) : 25);

                                            System.Windows.Forms.GroupBox gobj = new System.Windows.Forms.GroupBox()
                                            {
                                                Name = "",
                                                Text = text,
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            // The wrapper is tagged Groupbox.
                                            GuiObject gui = new GuiObject(GuiObjectType.Groupbox, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Data grid: takes layout-only arguments with a 220 by 220
                                    // default and uses a DataGridView control.
                                    case "datagrid":
                                        #region datagrid
                                        {
                                            // Totals of 2 to 6 include the type name and the
                                            // parent.
                                            if (Params.Count != 2 && Params.Count != 3 && Params.Count != 4 && Params.Count != 5 && Params.Count != 6)
                                            {
                                                rs.Sv.SetValueBool(false);
                                                mystack.ThrowException(myToken, StackErrors.ErrSyntax, Name + "() [" + type + "] requires 2, 3, 4, 5 or 6 params");
                                                return;
                                            }

                                            // get params
                                            int left = (Params.Count > 2 ? (int)Params[2].GetSv(paramStack) : 8);
                                            int top = (Params.Count > 3 ? (int)Params[3].GetSv(paramStack) : 8);
                                            int width = (Params.Count > 4 ? (int)Params[4].GetSv(paramStack) : 220);
                                            int height = (Params.Count > 5 ? (int)Params[5].GetSv(paramStack) : 220);

                                            // The grid has no name, no columns and no data source
                                            // when it is returned.
                                            System.Windows.Forms.DataGridView gobj = new System.Windows.Forms.DataGridView()
                                            {
                                                Name = "",
                                                Left = left,
                                                Top = top,
                                                Width = width,
                                                Height = height
                                            };

                                            GuiObject gui = new GuiObject(GuiObjectType.Datagrid, gobj) { MyParent = parentGuio };
                                            parentGuio.AddObject(gui);
                                            rs.Sv.SetValueObject(gui);
                                            return;
                                        }
                                        #endregion
                                    // Reached only by a type that is listed in the outer case
                                    // group but has no case here. It returns the preset false
                                    // without raising an error.
                                    default:
                                        return;
                                }
                            }
                            else
                            {
                                // The parent exists and is live but refuses children, so it is
                                // reported as a bad cast.
                                rs.Sv.SetValueBool(false);
                                mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() GUI Object cannot contain other objects");
                                return;
                            }
                        }
                        else
                        {
                            // Argument 1 was not an object holding a GuiObject. This is the same
                            // failure the tab page branch reports, but here the message carries
                            // the function name as a prefix.
                            rs.Sv.SetValueBool(false);
                            mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() No GUI Object found on variable");
                            return;
                        }
                    }
            }

            // Every known type returns inside the switch, so only names the outer switch does not
            // match reach this point, such as "slider". The result is set to false again before
            // the error.
            rs.Sv.SetValueBool(false);
            mystack.ThrowException(myToken, StackErrors.ErrBadCast, Name + "() GUI Object type '" + type + "' is invalid");
            return;
        }
    }
}
