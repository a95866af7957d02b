/*
 * Wraps one WinForms element (a window, control, menu, menu item or timer) together with its child
 * wrappers and the script code bound to its events. AddObject records children in MyObjects and,
 * for container kinds, attaches each child's native control or menu item to this element's native
 * collection. CreateLink subscribes one of the private Link* handlers to a native event and stores
 * a Link through SetLinkCode. When that event fires, the handler calls DoLink, which sets event
 * data as script locals on the link's own STACK, runs the stored code and may use its return value
 * to cancel or suppress the event. Dispose tears all of this down recursively, and every public
 * method runs under one per-object lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Sputnik;

namespace Sputnik
{
    /// <summary>
    /// ISputnikDisposable is used in Dispose through IsDisposed and Dispose, and this class
    /// supplies both with the same members it uses for IDisposable.
    /// </summary>
    public class GuiObject : ISputnikDisposable, IDisposable
    {
        /// <summary>
        /// Kind of element wrapped, fixed at construction. It picks the branches taken in Dispose,
        /// AddObject, CanContainObjects, IsLinkValid and CreateLink, but it is never checked
        /// against the runtime type of MyObj, so an 'as' cast on MyObj yields null when the two
        /// disagree.
        /// </summary>
        private readonly GuiObjectType _vType;
        /// <summary>
        /// Private monitor taken by every public method and by DoLink. C# locks are re-entrant for
        /// the owning thread, so CreateLink can call SetLinkCode, and DoesLinkExist(string) can
        /// call its enum overload, while already holding it.
        /// </summary>
        private readonly object _myLock = new object();
        /// <summary>
        /// Set true at the start of Dispose, before anything is released, so a repeated Dispose
        /// returns at once and DoLink stops running link code for this object.
        /// </summary>
        public bool IsDisposed { get; set; }
        /// <summary>
        /// The wrapped native object, such as an SpkWindow, Control, MainMenu, ContextMenu,
        /// MenuItem or Timer; Dispose releases it and sets it to null.
        /// </summary>
        public object MyObj = null;
        public object MyObjExtra = null;
        /// <summary>
        /// Containing wrapper, read by Dispose to detach this object from the parent's MyObjects;
        /// AddObject does not assign it.
        /// </summary>
        public GuiObject MyParent = null;
        /// <summary>
        /// Child wrappers added through AddObject; Dispose disposes each one and then sets the list
        /// itself to null.
        /// </summary>
        public List<GuiObject> MyObjects = null;
        /// <summary>
        /// Bound script code, holding at most one Link per event kind; SetLinkCode replaces any
        /// existing entry for the same key.
        /// </summary>
        public Dictionary<GuiLinkType, Link> LinkCodes = null;

        /// <summary>
        /// Both collections start empty and the parent is unset; the element is not placed in any
        /// native container until a container's AddObject is called with this wrapper.
        /// </summary>
        public GuiObject(GuiObjectType type, object obj)
        {
            _vType = type;
            MyObj = obj;
            IsDisposed = false;
            MyParent = null;
            MyObjects = new List<GuiObject>();
            LinkCodes = new Dictionary<GuiLinkType, Link>();
        }

        /// <summary>
        /// Releases the wrapped object, detaches from the parent, disposes all children depth
        /// first, and then releases each link's values and stack. The whole sequence runs while
        /// holding this object's lock, and each child's Dispose takes the child's own lock while
        /// the parent's lock is still held.
        /// </summary>
        public void Dispose()
        {
            lock (_myLock)
            {
                // IsDisposed is both checked and set inside the lock, so when two threads call
                // Dispose, only the first does the work.
                if (IsDisposed)
                    return;

                // Setting the flag first matters for children: when a child's Dispose checks
                // MyParent, it sees the parent already disposed and skips removing itself from
                // MyObjects. The foreach further down is iterating that list at that moment and
                // would fail if it were modified.
                IsDisposed = true;

                // Windows are released through SpkDispose rather than the generic path. If a
                // Window's MyObj is not an SpkWindow, the cast yields null, MyObj stays set and is
                // handled by the interface checks below.
                if (_vType == GuiObjectType.Window)
                {
                    SpkWindow sw = (MyObj as SpkWindow);
                    if (sw != null)
                    {
                        sw.SpkDispose();
                        sw = null;
                        MyObj = null;
                    }
                }
                else if (MyObj is Control)
                {
                    (MyObj as Control).Dispose();
                    MyObj = null;
                }

                // MyObj is still set here only for objects that are neither a Window's SpkWindow
                // nor a Control, such as a menu, a menu item, a Timer, or a Window wrapper whose
                // MyObj is some other type.
                if (MyObj != null)
                {
                    // An ISputnikDisposable object is disposed through that interface only if it
                    // is not already disposed. MyObj is nulled either way, so the IDisposable
                    // branch below is skipped and the object is not disposed a second time.
                    if (MyObj is ISputnikDisposable)
                    {
                        ISputnikDisposable spkObj = MyObj as ISputnikDisposable;
                        if (!spkObj.IsDisposed)
                            spkObj.Dispose();
                        MyObj = null;
                    }

                    // Other IDisposable objects, such as a Timer or a menu component, are disposed
                    // here. Any exception is swallowed so the rest of the teardown still runs, and
                    // MyObj is cleared on the next line either way.
                    if (MyObj is IDisposable)
                    {
                        try
                        {
                            (MyObj as IDisposable).Dispose();
                            MyObj = null;
                        }
                        catch { }
                    }
                }

                MyObj = null;

                // Detaching from the parent is tried only when the parent is alive and of a
                // container kind. During a parent's own Dispose, the parent already has IsDisposed
                // set, so this block is skipped for every child it disposes.
                if (MyParent != null && !MyParent.IsDisposed && MyParent.CanContainObjects())
                {
                    if (MyParent.MyObjects.Contains(this))
                        MyParent.MyObjects.Remove(this);

                    Control ctrl1 = MyObj as Control;
                    if (ctrl1 != null && MyParent.MyObj != null && MyParent.MyObj is Control)
                    {
                        Control ctrl2 = MyParent.MyObj as Control;
                        if (ctrl2.Controls.Contains(ctrl1))
                            ctrl2.Controls.Remove(ctrl1);
                    }
                }

                // Children are disposed depth first while this object's lock is held. Example: a
                // Window holding a Groupbox that holds a Textbox releases the window's SpkWindow
                // first, then the GroupBox, then the TextBox, each with its own links.
                foreach (GuiObject obj in MyObjects)
                    obj.Dispose();

                // From here on MyObjects is null. Only the IsDisposed check at the top keeps a
                // later Dispose from reaching it, and AddObject must not be called on a disposed
                // object.
                MyObjects.Clear();
                MyObjects = null;

                // Handlers added by CreateLink remain subscribed to the native events. Marking
                // each Link disposed, together with IsDisposed, is what makes DoLink return early
                // if such an event still arrives.
                foreach (var aLink in LinkCodes.Values)
                {
                    aLink.Disposed = true;

                    // Ownership of the SV given to SetLinkCode as linkThis passes to the link: it
                    // is disposed here together with the link.
                    if (aLink.ParamSv != null)
                    {
                        aLink.ParamSv.DisposeWithReinit();
                        aLink.ParamSv.Dispose();
                        aLink.ParamSv = null;
                    }

                    // The result holder created by SetLinkCode is released the same way as the
                    // parameter value, and then the holder itself is dropped.
                    if (aLink.MyRs != null)
                    {
                        aLink.MyRs.Sv.DisposeWithReinit();
                        aLink.MyRs.Sv.Dispose();
                        aLink.MyRs.Sv = null;
                        aLink.MyRs = null;
                    }

                    if (aLink.Decls != null)
                    {
                        aLink.Decls.Clear();
                        aLink.Decls = null;
                    }

                    // Each Link owns the STACK that SetLinkCode created for it, so disposing it
                    // here does not dispose the caller's stack that was passed to SetLinkCode.
                    if (aLink.MyStack != null)
                    {
                        aLink.MyStack.Dispose();
                        aLink.MyStack = null;
                    }
                }
            }
        }

        /// <summary>
        /// Records newObj as a child and attaches its native object to this element's native
        /// collection. Only the six container kinds handle the call; for any other kind the switch
        /// matches nothing, and newObj is neither recorded nor attached. Within a container kind,
        /// the child is always recorded in MyObjects, but the native attach happens only when both
        /// casts succeed. Example: a MenuItem wrapper added to a Groupbox is recorded, yet nothing
        /// is added to the GroupBox's Controls, because a MenuItem is not a Control. The newObj's
        /// MyParent is left as it was.
        /// </summary>
        public void AddObject(GuiObject newObj)
        {
            lock (_myLock)
            {
                switch (_vType)
                {
                    case GuiObjectType.Groupbox:
                        {
                            // 'as' yields null on a type mismatch instead of throwing, so a
                            // Groupbox wrapper whose MyObj is not a GroupBox still records the
                            // child and skips only the native attach.
                            GroupBox gb = MyObj as GroupBox;
                            MyObjects.Add(newObj);

                            Control ctrl = (newObj.MyObj as Control);
                            if (ctrl != null && gb != null)
                                gb.Controls.Add(ctrl);
                        }
                        break;
                    case GuiObjectType.Tabpage:
                        {
                            TabPage tp = MyObj as TabPage;
                            MyObjects.Add(newObj);

                            Control ctrl = newObj.MyObj as Control;
                            if (ctrl != null && tp != null)
                                tp.Controls.Add(ctrl);
                        }
                        break;
                    // SpkWindow exposes a Controls collection, so a window attaches child controls
                    // the same way as the GroupBox and TabPage branches.
                    case GuiObjectType.Window:
                        {
                            SpkWindow sw = MyObj as SpkWindow;
                            MyObjects.Add(newObj);

                            Control ctrl = newObj.MyObj as Control;
                            if (ctrl != null && sw != null)
                                sw.Controls.Add(ctrl);
                        }
                        break;
                    // Menu containers take MenuItem objects rather than Controls, so these
                    // branches cast the child to MenuItem and add it to the native MenuItems
                    // collection; under a MenuItem parent this nests it as a submenu.
                    case GuiObjectType.Menu:
                        {
                            MainMenu mm = MyObj as MainMenu;
                            MyObjects.Add(newObj);

                            MenuItem mi = newObj.MyObj as MenuItem;
                            if (mi != null && mm != null)
                                mm.MenuItems.Add(mi);
                        }
                        break;
                    case GuiObjectType.ContextMenu:
                        {
                            ContextMenu cm = MyObj as ContextMenu;
                            MyObjects.Add(newObj);

                            MenuItem mi = newObj.MyObj as MenuItem;
                            if (mi != null && cm != null)
                                cm.MenuItems.Add(mi);
                        }
                        break;
                    case GuiObjectType.MenuItem:
                        {
                            MenuItem mim = MyObj as MenuItem;
                            MyObjects.Add(newObj);

                            MenuItem mim2 = newObj.MyObj as MenuItem;
                            if (mim2 != null && mim != null)
                                mim.MenuItems.Add(mim2);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Lists the same six kinds that AddObject handles, and Dispose uses it to decide whether a
        /// parent has a MyObjects list to detach from. Listbox is named explicitly but returns
        /// false like every other kind.
        /// </summary>
        public bool CanContainObjects()
        {
            lock (_myLock)
            {
                switch (_vType)
                {
                    case GuiObjectType.Window:
                    case GuiObjectType.Tabpage:
                    case GuiObjectType.Groupbox:
                    case GuiObjectType.MenuItem:
                    case GuiObjectType.Menu:
                    case GuiObjectType.ContextMenu:
                        return true;
                    case GuiObjectType.Listbox:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Builds a Link holding the code to run, the optional parameter value, a fresh result
        /// holder and a new STACK, and stores it under linkType. The STACK is constructed from the
        /// caller stack's MySputnik and MyInterp, and DoLink sets every variable on this separate
        /// instance. mystack must not be null, since its members are read here. This method neither
        /// subscribes nor unsubscribes any native event; CreateLink does that before calling it.
        /// </summary>
        public void SetLinkCode(GuiLinkType linkType, List<Computable> linkCode, SV linkThis, STACK mystack)
        {
            lock (_myLock)
            {
                // The result holder starts with flag NONE, zero breaks and a new SV. DoLink resets
                // these same fields before each run, so one holder is reused for every firing of
                // the link.
                var l = new Link()
                {
                    Disposed = false,
                    Decls = linkCode,
                    ParamSv = linkThis,
                    MyRs = new ReturnStruct()
                    {
                        Flag = ReturnFlag.NONE,
                        Breaks = 0,
                        MyThread = string.Empty,
                        Sv = new SV(),
                    },
                    MyStack = new STACK(mystack.MySputnik, mystack.MyInterp, true)
                };

                // Either branch leaves exactly one Link for linkType; a Link that is replaced is
                // not disposed here.
                if (LinkCodes.ContainsKey(linkType))
                    LinkCodes[linkType] = l;
                else
                    LinkCodes.Add(linkType, l);
            }
        }

        /// <summary>
        /// Matches the name against each GuiLinkType value in the loop's range by lower-casing the
        /// enum name, comparing it with linkType as given, and deferring to the enum overload on a
        /// match. linkType itself is not lower-cased, so "click" can match GuiLinkType.Click while
        /// "Click" gives false. A name with no match also gives false.
        /// </summary>
        public bool DoesLinkExist(string linkType)
        {
            lock (_myLock)
            {
                for (int i = 0; i < 37; i++)
                    if (((GuiLinkType)i).ToString().ToLower() == linkType)
                        return DoesLinkExist((GuiLinkType)i);

                return false;
            }
        }

        /// <summary>
        /// True once SetLinkCode has stored a Link for the kind. A Link later marked disposed still
        /// counts, since Dispose does not clear LinkCodes.
        /// </summary>
        public bool DoesLinkExist(GuiLinkType linkType)
        {
            lock (_myLock)
            {
                return LinkCodes.ContainsKey(linkType);
            }
        }

        /// <summary>
        /// Reports whether an event name fits this object's kind, without subscribing anything.
        /// Names are compared exactly, so they must already be lower case. Events specific to one
        /// object kind depend on _vType, while the generic input, focus and paint events depend on
        /// whether MyObj is actually a Control. Unknown names and kind mismatches fall through to
        /// false; for example, "tick" on a Textbox. These kind rules are written out separately
        /// from those in CreateLink, so a change to one list needs the same change in the other.
        /// </summary>
        public bool IsLinkValid(string linkType)
        {
            lock (_myLock)
            {
                switch (linkType)
                {                    
                    case "shown":
                    case "load":
                    case "activated":
                    case "deactivate":
                    case "formclosed":
                    case "formclosing":
                        {
                            if (_vType == GuiObjectType.Window)
                                return true;
                        }
                        break;

                    case "textchanged":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.Textbox:
                                case GuiObjectType.ComboBox:
                                case GuiObjectType.HotkeyBox:
                                    return true;
                                default:
                                    break;
                            }
                        }
                        break;

                    case "selectionchanged":
                        {
                            if (_vType == GuiObjectType.RichTextbox || _vType == GuiObjectType.CodeBox)
                                return true;
                        }
                        break;

                    case "selectedindexchanged":
                    case "selectedvaluechanged":
                        {
                            if (_vType == GuiObjectType.ComboBox || _vType == GuiObjectType.Listbox)
                                return true;
                        }
                        break;

                    case "tick":
                        {
                            if (_vType == GuiObjectType.Timer)
                                return true;
                        }
                        break;

                    case "cellbeginedit":
                    case "cellendedit":
                    case "deletingrow":
                    case "deletedrow":
                        {
                            if (_vType == GuiObjectType.Datagrid)
                                return true;
                        }
                        break;

                    case "checkedchanged":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.Checkbox:
                                case GuiObjectType.RadioButton:
                                    return true;
                                default:
                                    break;
                            }
                        }
                        break;

                    case "checkstatechanged":
                        {
                            if (_vType == GuiObjectType.Checkbox)
                                return true;
                        }
                        break;                    
                    case "doubleclick":
                    case "resize":
                    case "paint":
                    case "click":
                    case "mouseup":
                    case "mousedown":
                    case "mousemove":
                    case "mouseclick":
                    case "mousewheel":
                    case "mouseleave":
                    case "mouseenter":
                    case "mousehover":
                    case "mousedoubleclick":
                    case "keyup":
                    case "keydown":
                    case "keypress":
                    case "gotfocus":
                    case "lostfocus":
                    case "enter":
                    case "leave":
                        // MenuItem is a Component, not a Control, so the second clause is what
                        // lets "click" pass for menu items; every other name in this group
                        // requires MyObj to be a Control.
                        return MyObj is Control || (_vType == GuiObjectType.MenuItem && linkType == "click");
                    default:
                        break;
                }

                return false;
            }
        }

        /// <summary>
        /// Subscribes the matching private handler to the native event, then stores the code
        /// through SetLinkCode under the corresponding GuiLinkType, and returns true once both are
        /// done. It returns false for unknown names and for kind-checked cases whose kind does not
        /// match.
        /// </summary>
        public bool CreateLink(string linkType, List<Computable> linkCode, SV linkThis, STACK mystack)
        {
            lock (_myLock)
            {
                switch (linkType)
                {
                    case "shown":
                        {
                            if (_vType == GuiObjectType.Window)
                            {
                                (MyObj as SpkWindow).Shown += new EventHandler(LinkShown);
                                SetLinkCode(GuiLinkType.Shown, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "load":
                        {
                            if (_vType == GuiObjectType.Window)
                            {
                                (MyObj as SpkWindow).Load += new EventHandler(LinkLoad);
                                SetLinkCode(GuiLinkType.Load, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "activated":
                        {
                            if (_vType == GuiObjectType.Window)
                            {
                                (MyObj as SpkWindow).Activated += new EventHandler(LinkActivated);
                                SetLinkCode(GuiLinkType.Activated, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "deactivate":
                        {
                            if (_vType == GuiObjectType.Window)
                            {
                                (MyObj as SpkWindow).Deactivate += new EventHandler(LinkDeactivate);
                                SetLinkCode(GuiLinkType.Deactivate, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "formclosed":
                        {
                            if (_vType == GuiObjectType.Window)
                            {
                                (MyObj as SpkWindow).FormClosed += new FormClosedEventHandler(LinkFormClosed);
                                SetLinkCode(GuiLinkType.FormClosed, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "formclosing":
                        {
                            if (_vType == GuiObjectType.Window)
                            {
                                (MyObj as SpkWindow).FormClosing += new FormClosingEventHandler(LinkFormClosing);
                                SetLinkCode(GuiLinkType.FormClosing, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "textchanged":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.Textbox:
                                    {
                                        (MyObj as TextBox).TextChanged += new EventHandler(LinkTextChanged);
                                        SetLinkCode(GuiLinkType.TextChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                case GuiObjectType.HotkeyBox:
                                    {
                                        (MyObj as HotkeyControl).TextChanged += new EventHandler(LinkTextChanged);
                                        SetLinkCode(GuiLinkType.TextChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                case GuiObjectType.ComboBox:
                                    {
                                        (MyObj as ComboBox).TextChanged += new EventHandler(LinkTextChanged);
                                        SetLinkCode(GuiLinkType.TextChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                default: break;
                            }
                        }
                        break;
                    case "selectionchanged":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.RichTextbox:
                                    {
                                        (MyObj as RichTextBox).SelectionChanged += new EventHandler(LinkSelectionChanged);
                                        SetLinkCode(GuiLinkType.SelectionChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                case GuiObjectType.CodeBox:
                                    {
                                        (MyObj as FastColoredTextBoxNS.FastColoredTextBox).SelectionChanged += new EventHandler(LinkSelectionChanged);
                                        SetLinkCode(GuiLinkType.SelectionChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                default: break;
                            }
                        }
                        break;
                    case "selectedindexchanged":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.ComboBox:
                                    {
                                        (MyObj as ComboBox).SelectedIndexChanged += new EventHandler(LinkSelectedIndexChanged);
                                        SetLinkCode(GuiLinkType.SelectedIndexChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                case GuiObjectType.Listbox:
                                    {
                                        (MyObj as ListBox).SelectedIndexChanged += new EventHandler(LinkSelectedIndexChanged);
                                        SetLinkCode(GuiLinkType.SelectedIndexChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                default: break;
                            }
                        }
                        break;
                    case "selectedvaluechanged":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.ComboBox:
                                    {
                                        (MyObj as ComboBox).SelectedValueChanged += new EventHandler(LinkSelectedValueChanged);
                                        SetLinkCode(GuiLinkType.SelectedValueChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                case GuiObjectType.Listbox:
                                    {
                                        (MyObj as ListBox).SelectedValueChanged += new EventHandler(LinkSelectedValueChanged);
                                        SetLinkCode(GuiLinkType.SelectedValueChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                default: break;
                            }
                        }
                        break;
                    case "tick":
                        {
                            if (_vType == GuiObjectType.Timer)
                            {
                                (MyObj as Timer).Tick += new EventHandler(LinkTick);
                                SetLinkCode(GuiLinkType.Tick, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    // Both row events are DataGridView's user-initiated deletion events,
                    // UserDeletingRow and UserDeletedRow. Only the deleting stage carries Cancel,
                    // so only it can be stopped through the return value.
                    case "deletingrow":
                        {
                            if (_vType == GuiObjectType.Datagrid)
                            {
                                (MyObj as DataGridView).UserDeletingRow += new DataGridViewRowCancelEventHandler(LinkDeletingRow);
                                SetLinkCode(GuiLinkType.DeletingRow, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "deletedrow":
                        {
                            if (_vType == GuiObjectType.Datagrid)
                            {
                                (MyObj as DataGridView).UserDeletedRow += new DataGridViewRowEventHandler(LinkDeletedRow);
                                SetLinkCode(GuiLinkType.DeletedRow, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    // CellBeginEdit passes a cancellable args object, so DoLink can stop the edit
                    // from starting; CellEndEdit only reports the column and row.
                    case "cellbeginedit":
                        {
                            if (_vType == GuiObjectType.Datagrid)
                            {
                                (MyObj as DataGridView).CellBeginEdit += new DataGridViewCellCancelEventHandler(LinkCellBeginEdit);
                                SetLinkCode(GuiLinkType.CellBeginEdit, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "checkedchanged":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.Checkbox:
                                    {
                                        (MyObj as CheckBox).CheckedChanged += new EventHandler(LinkCheckedChanged);
                                        SetLinkCode(GuiLinkType.CheckedChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                case GuiObjectType.RadioButton:
                                    {
                                        (MyObj as RadioButton).CheckedChanged += new EventHandler(LinkCheckedChanged);
                                        SetLinkCode(GuiLinkType.CheckedChanged, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                default: break;
                            }
                        }
                        break;
                    case "checkstatechanged":
                        {
                            if (_vType == GuiObjectType.Checkbox)
                            {
                                (MyObj as CheckBox).CheckStateChanged += new EventHandler(LinkCheckStateChanged);
                                SetLinkCode(GuiLinkType.CheckStateChanged, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    case "cellendedit":
                        {
                            if (_vType == GuiObjectType.Datagrid)
                            {
                                (MyObj as DataGridView).CellEndEdit += new DataGridViewCellEventHandler(LinkCellEndEdit);
                                SetLinkCode(GuiLinkType.CellEndEdit, linkCode, linkThis, mystack);
                                return true;
                            }
                        }
                        break;
                    // This case and the following ones through "leave" cast MyObj to Control with
                    // no kind check; for these names, IsLinkValid requires MyObj to be a Control.
                    case "resize":
                        {
                            (MyObj as Control).Resize += new EventHandler(LinkResize);
                            SetLinkCode(GuiLinkType.Resize, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "paint":
                        {
                            (MyObj as Control).Paint += new PaintEventHandler(LinkPaint);
                            SetLinkCode(GuiLinkType.Paint, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "keyup":
                        {
                            (MyObj as Control).KeyUp += new KeyEventHandler(LinkKeyUp);
                            SetLinkCode(GuiLinkType.KeyUp, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "keydown":
                        {
                            (MyObj as Control).KeyDown += new KeyEventHandler(LinkKeyDown);
                            SetLinkCode(GuiLinkType.KeyDown, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "keypress":
                        {
                            (MyObj as Control).KeyPress += new KeyPressEventHandler(LinkKeyPress);
                            SetLinkCode(GuiLinkType.KeyPress, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "mouseclick":
                        {
                            (MyObj as Control).MouseClick += new MouseEventHandler(LinkMouseClick);
                            SetLinkCode(GuiLinkType.MouseClick, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "mousedoubleclick":
                        {
                            (MyObj as Control).MouseDoubleClick += new MouseEventHandler(LinkMouseDoubleClick);
                            SetLinkCode(GuiLinkType.MouseDoubleClick, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "mouseup":
                        {
                            (MyObj as Control).MouseUp += new MouseEventHandler(LinkMouseUp);
                            SetLinkCode(GuiLinkType.MouseUp, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    // MouseWheel is a MouseEventHandler event, so DoLink receives MouseEventArgs
                    // whose Delta is non-zero, positive for forward rotation, for example 120 for
                    // one notch.
                    case "mousewheel":
                        {
                            (MyObj as Control).MouseWheel += new MouseEventHandler(LinkMouseWheel);
                            SetLinkCode(GuiLinkType.MouseWheel, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    // MouseLeave, MouseEnter and MouseHover are plain EventHandler events; they
                    // reach DoLink with EventArgs rather than MouseEventArgs, so no position array
                    // is built for them.
                    case "mouseleave":
                        {
                            (MyObj as Control).MouseLeave += new EventHandler(LinkMouseLeave);
                            SetLinkCode(GuiLinkType.MouseLeave, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "mouseenter":
                        {
                            (MyObj as Control).MouseEnter += new EventHandler(LinkMouseEnter);
                            SetLinkCode(GuiLinkType.MouseEnter, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "mousehover":
                        {
                            (MyObj as Control).MouseHover += new EventHandler(LinkMouseHover);
                            SetLinkCode(GuiLinkType.MouseHover, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "mousedown":
                        {
                            (MyObj as Control).MouseDown += new MouseEventHandler(LinkMouseDown);
                            SetLinkCode(GuiLinkType.MouseDown, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "mousemove":
                        {
                            (MyObj as Control).MouseMove += new MouseEventHandler(LinkMouseMove);
                            SetLinkCode(GuiLinkType.MouseMove, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    // GotFocus and LostFocus follow the control's own window focus, while Enter
                    // and Leave below follow which control is active within its form.
                    case "gotfocus":
                        {
                            (MyObj as Control).GotFocus += new EventHandler(LinkGotFocus);
                            SetLinkCode(GuiLinkType.GotFocus, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "lostfocus":
                        {
                            (MyObj as Control).LostFocus += new EventHandler(LinkLostFocus);
                            SetLinkCode(GuiLinkType.LostFocus, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;                        
                    case "enter":
                        {
                            (MyObj as Control).Enter += new EventHandler(LinkEnter);
                            SetLinkCode(GuiLinkType.Enter, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    case "leave":
                        {
                            (MyObj as Control).Leave += new EventHandler(LinkLeave);
                            SetLinkCode(GuiLinkType.Leave, linkCode, linkThis, mystack);
                            return true;
                        }
                        break;
                    // "click" has three paths: SpkWindow and MenuItem each have their own Click
                    // event, and every other kind is tried as a Control. If MyObj is not a
                    // Control, for example a Timer, the cast yields null and the subscription
                    // throws NullReferenceException, which the catch turns into false with no link
                    // stored.
                    case "click":
                        {
                            switch (_vType)
                            {
                                case GuiObjectType.Window:
                                    {
                                        (MyObj as SpkWindow).Click += new EventHandler(LinkClick);
                                        SetLinkCode(GuiLinkType.Click, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                case GuiObjectType.MenuItem:
                                    {
                                        (MyObj as MenuItem).Click += new EventHandler(LinkClick);
                                        SetLinkCode(GuiLinkType.Click, linkCode, linkThis, mystack);
                                        return true;
                                    }
                                default:
                                    {
                                        try
                                        {
                                            (MyObj as Control).Click += new EventHandler(LinkClick);
                                            SetLinkCode(GuiLinkType.Click, linkCode, linkThis, mystack);
                                            return true;
                                        }
                                        catch
                                        {
                                            return false;
                                        }
                                    }
                            }
                        }
                        break;
                    // "doubleclick" follows the same pattern as "click" but has no MenuItem
                    // branch, so a menu item wrapper ends in the catch and returns false.
                    case "doubleclick":
                        {
                            if (_vType == GuiObjectType.Window)
                            {
                                (MyObj as SpkWindow).DoubleClick += new EventHandler(LinkDoubleClick);
                                SetLinkCode(GuiLinkType.DoubleClick, linkCode, linkThis, mystack);
                                return true;
                            }
                            else
                            {
                                try
                                {
                                    (MyObj as Control).DoubleClick += new EventHandler(LinkDoubleClick);
                                    SetLinkCode(GuiLinkType.DoubleClick, linkCode, linkThis, mystack);
                                    return true;
                                }
                                catch
                                {
                                    return false;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }

                // Reached by unknown names and by kind-checked cases whose kind did not match.
                return false;
            }
        }

        #region Links

        /// <summary>
        /// Every handler in this region takes EventArgs, which C# delegate variance lets CreateLink
        /// wrap in more specific handler types such as KeyEventHandler, MouseEventHandler or
        /// FormClosingEventHandler. Each handler only names its GuiLinkType, and DoLink casts e
        /// back to the concrete args type it needs.
        /// </summary>
        void LinkResize(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Resize);
        }

        void LinkPaint(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Paint);
        }

        void LinkActivated(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Activated);
        }

        void LinkDeactivate(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Deactivate);
        }

        void LinkShown(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Shown);
        }

        void LinkLoad(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Load);
        }

        void LinkFormClosing(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.FormClosing);
        }

        void LinkFormClosed(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.FormClosed);
        }

        void LinkTextChanged(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.TextChanged);
        }

        void LinkSelectionChanged(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.SelectionChanged);
        }

        void LinkSelectedIndexChanged(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.SelectedIndexChanged);
        }

        void LinkSelectedValueChanged(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.SelectedValueChanged);
        }

        void LinkTick(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Tick);
        }

        /// <summary>
        /// At run time the key handlers receive KeyEventArgs or KeyPressEventArgs; DoLink both
        /// reads key data from them and writes SuppressKeyPress or Handled back after the link code
        /// runs.
        /// </summary>
        void LinkKeyUp(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.KeyUp);
        }
 
        void LinkKeyDown(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.KeyDown);
        }
        
        void LinkKeyPress(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.KeyPress);
        }

        void LinkClick(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Click);
        }

        void LinkDoubleClick(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.DoubleClick);
        }

        void LinkMouseClick(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseClick);
        }

        void LinkMouseDoubleClick(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseDoubleClick);
        }

        void LinkMouseUp(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseUp);
        }

        void LinkMouseWheel(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseWheel);
        }

        void LinkMouseEnter(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseEnter);
        }

        void LinkMouseLeave(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseLeave);
        }

        void LinkMouseHover(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseHover);
        }

        void LinkMouseDown(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseDown);
        }

        void LinkMouseMove(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.MouseMove);
        }

        void LinkCellBeginEdit(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.CellBeginEdit);
        }

        void LinkCheckedChanged(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.CheckedChanged);
        }

        void LinkCheckStateChanged(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.CheckStateChanged);
        }

        void LinkCellEndEdit(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.CellEndEdit);
        }

        void LinkDeletedRow(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.DeletedRow);
        }

        /// <summary>
        /// Raised before the row is removed, so DoLink can still cancel the deletion based on the
        /// value the link code returns.
        /// </summary>
        void LinkDeletingRow(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.DeletingRow);
        }

        void LinkGotFocus(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.GotFocus);
        }

        void LinkLostFocus(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.LostFocus);
        }
        void LinkEnter(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Enter);
        }

        void LinkLeave(object sender, EventArgs e)
        {
            DoLink(sender, e, GuiLinkType.Leave);
        }

        #endregion        

        /// <summary>
        /// Runs the Link stored for code in response to a native event. It returns early if this
        /// object is disposed, has no Link for code, or that Link is marked disposed. Otherwise it
        /// sets locals on the link's STACK: arg with event data for the kinds that carry any,
        /// mkeys, param when a value was given, and me. It then resets the result holder, executes
        /// the stored code and applies the result to cancellable events. A firing on another thread
        /// waits for the lock, while one raised on the same thread from inside the link code
        /// re-enters it and runs nested, sharing the same STACK and result holder.
        /// </summary>
        private void DoLink(object sender, EventArgs e, GuiLinkType code)
        {
            lock (_myLock)
            {
                if (IsDisposed)
                    return;

                if (!LinkCodes.ContainsKey(code))
                    return;

                Link a = LinkCodes[code];
                if (a.Disposed)
                    return;

                switch (code)
                {
                    // Key up and key down set arg to an eight-element array: key name, KeyCode,
                    // KeyData, KeyValue, Modifiers, then Alt, Shift and Control as 1 or 0.
                    // Example: pressing Ctrl+A gives ["A", 65, 131137, 65, 131072, 0, 0, 1], since
                    // KeyData adds the Control flag 131072 to the key code 65.
                    case GuiLinkType.KeyUp:
                    case GuiLinkType.KeyDown:
                        {
                            var kea = (e as KeyEventArgs);
                            if (kea != null)
                            {
                                SV val = new SV();
                                val.SetValueArray();
                                AV av = val.GetArray();

                                // The array is cleared before pushing, so the pushed values occupy
                                // index 0 onward; every array built below follows the same
                                // pattern.
                                av.Clear(false);
                                av.Push(new SV(kea.KeyCode.ToString()));
                                av.Push(new SV((long)kea.KeyCode));
                                av.Push(new SV((long)kea.KeyData));
                                av.Push(new SV((long)kea.KeyValue));
                                av.Push(new SV((long)kea.Modifiers));
                                av.Push(new SV(kea.Alt ? 1L : 0L));
                                av.Push(new SV(kea.Shift ? 1L : 0L));
                                av.Push(new SV(kea.Control ? 1L : 0L));
                                VariableTable.SetSv(VarScope.LOCAL, "arg", val, OperatorType.Let, a.MyStack);
                            }
                        }
                        break;

                    case GuiLinkType.KeyPress:
                        {
                            var kpe = (e as KeyPressEventArgs);
                            if (kpe != null)
                            {
                                // KeyPress sets arg to a one-character string instead of an array,
                                // for example "a" for a lower-case a. The invariant culture keeps
                                // the conversion independent of the user's locale.
                                VariableTable.SetSv(VarScope.LOCAL, "arg", new SV(kpe.KeyChar.ToString(CultureInfo.InvariantCulture)), OperatorType.Let, a.MyStack);
                            }
                        }
                        break;

                    // Selection index changes set arg to [SelectedIndex, SelectedItem cast to
                    // string]; with nothing selected, the index is -1. The item is cast to string
                    // rather than converted.
                    case GuiLinkType.SelectedIndexChanged:
                        {
                            SV val = new SV();
                            val.SetValueArray();
                            AV av = val.GetArray();

                            av.Clear(false);

                            // sender is the native control that raised the event; if it is neither
                            // a ComboBox nor a ListBox, arg is an empty array.
                            if (sender is ComboBox)
                            {
                                av.Push(new SV((long)((sender as ComboBox).SelectedIndex)));
                                av.Push(new SV((string)(sender as ComboBox).SelectedItem));
                            }
                            else if (sender is ListBox)
                            {
                                av.Push(new SV((long)((sender as ListBox).SelectedIndex)));
                                av.Push(new SV((string)(sender as ListBox).SelectedItem));
                            }

                            VariableTable.SetSv(VarScope.LOCAL, "arg", val, OperatorType.Let, a.MyStack);
                        }
                        break;

                    // Mouse events set arg to [X, Y, Clicks, Button, Delta], with X and Y in the
                    // control's client coordinates. Example: a single left click at (10, 20) gives
                    // [10, 20, 1, 1048576, 0], where 1048576 is MouseButtons.Left. For Leave,
                    // Enter and Hover the cast fails, and arg is not assigned on that firing.
                    case GuiLinkType.MouseUp:
                    case GuiLinkType.MouseDown:
                    case GuiLinkType.MouseMove:
                    case GuiLinkType.MouseClick:
                    case GuiLinkType.MouseDoubleClick:
                    case GuiLinkType.MouseWheel:
                    case GuiLinkType.MouseLeave:
                    case GuiLinkType.MouseEnter:
                    case GuiLinkType.MouseHover:
                        {
                            MouseEventArgs mea = (e as MouseEventArgs);
                            if (mea != null)
                            {
                                SV val = new SV();
                                val.SetValueArray();
                                AV av = val.GetArray();

                                av.Clear(false);

                                av.Push(new SV((long)mea.X));
                                av.Push(new SV((long)mea.Y));
                                av.Push(new SV((long)mea.Clicks));
                                av.Push(new SV((long)mea.Button));
                                av.Push(new SV((long)mea.Delta));

                                VariableTable.SetSv(VarScope.LOCAL, "arg", val, OperatorType.Let, a.MyStack);
                            }
                        }
                        break;

                    // Row deletion sets arg to the deleted row's Index only.
                    case GuiLinkType.DeletingRow:
                        {
                            var dgvc = (e as DataGridViewRowCancelEventArgs);
                            if (dgvc != null)
                            {
                                VariableTable.SetSv(VarScope.LOCAL, "arg", new SV((long)dgvc.Row.Index), OperatorType.Let, a.MyStack);
                            }
                        }
                        break;

                    // Both cell events set arg to [ColumnIndex, RowIndex]; only CellBeginEdit can
                    // also be cancelled after the code runs.
                    case GuiLinkType.CellBeginEdit:
                        {
                            var dgvc = (e as DataGridViewCellCancelEventArgs);
                            if (dgvc != null)
                            {
                                SV val = new SV();
                                val.SetValueArray();
                                AV av = val.GetArray();

                                av.Clear(false);
                                av.Push(new SV((long)dgvc.ColumnIndex));
                                av.Push(new SV((long)dgvc.RowIndex));
                                VariableTable.SetSv(VarScope.LOCAL, "arg", val, OperatorType.Let, a.MyStack);
                            }
                        }
                        break;

                    case GuiLinkType.CellEndEdit:
                        {
                            var dgvc = (e as DataGridViewCellEventArgs);
                            if (dgvc != null)
                            {
                                SV val = new SV();
                                val.SetValueArray();
                                AV av = val.GetArray();

                                av.Clear(false);
                                av.Push(new SV((long)dgvc.ColumnIndex));
                                av.Push(new SV((long)dgvc.RowIndex));                                
                                VariableTable.SetSv(VarScope.LOCAL, "arg", val, OperatorType.Let, a.MyStack);
                            }
                        }
                        break;

                    // Click, double click and every kind not listed set no arg, so their code sees
                    // only mkeys, param and me.
                    case GuiLinkType.Click:
                    case GuiLinkType.DoubleClick:
                        break;
                    default:
                        break;
                }

                // mkeys is the modifier state at the moment the handler runs, read from
                // Control.ModifierKeys rather than from the event args, so it is set for every
                // event kind; for example, 65536 while only Shift is held.
                VariableTable.SetSv(VarScope.LOCAL, "mkeys", new SV((int)Control.ModifierKeys), OperatorType.Let, a.MyStack);

                // param is set only when SetLinkCode was given a non-null linkThis, and the SV
                // stored in the link is passed on every firing.
                if (a.ParamSv != null)
                    VariableTable.SetSv(VarScope.LOCAL, "param", a.ParamSv, OperatorType.Let, a.MyStack);

                // me wraps this GuiObject in an OV so the link code can reach the object whose
                // event fired.
                VariableTable.SetSv(VarScope.LOCAL, "me", new SV(new OV(this)), OperatorType.Let, a.MyStack);

                try
                {
                    // The shared result holder and the stack's exception state are reset before
                    // each run, so a return value, break count, flag or exception left over from a
                    // previous firing does not carry over.
                    a.MyRs.Sv.SetValueNull();
                    a.MyRs.Breaks = 0;
                    a.MyRs.Flag = ReturnFlag.NONE;
                    a.MyStack.ResetException();
                    // ExecuteDecls runs the stored statements with MyRs as the result holder; the
                    // value left in MyRs.Sv is what the switch below reads.
                    a.MyStack.ExecuteDecls(a.MyRs, a.Decls);

                    // For cancellable events, a returned value above zero means "stop": cancel the
                    // row deletion, cancel the cell edit, keep the form open, suppress the key
                    // press, or mark the KeyPress handled. Zero or negative values leave the event
                    // unchanged; for example, returning 1 from a formclosing link keeps the window
                    // open.
                    switch (code)
                    {
                        case GuiLinkType.DeletingRow:
                            {
                                var dgvc = (e as DataGridViewRowCancelEventArgs);
                                if (dgvc != null)
                                {
                                    // The explicit conversion reads the returned SV as an int. If
                                    // it throws, the empty catch below absorbs the exception and
                                    // the event is left unchanged.
                                    int v = (int)a.MyRs.Sv;
                                    if (v > 0)
                                    {
                                        dgvc.Cancel = true;
                                    }
                                }
                            }
                            break;

                        case GuiLinkType.CellBeginEdit:
                            {
                                var dgvc = (e as DataGridViewCellCancelEventArgs);
                                if (dgvc != null)
                                {
                                    int v = (int)a.MyRs.Sv;
                                    if (v > 0)
                                    {
                                        dgvc.Cancel = true;
                                    }
                                }
                            }
                            break;

                        case GuiLinkType.FormClosing:
                            {
                                var fce = (e as FormClosingEventArgs);
                                if (fce != null)
                                {
                                    int v = (int)a.MyRs.Sv;
                                    if (v > 0)
                                    {
                                        fce.Cancel = true;
                                    }
                                }
                            }
                            break;

                        case GuiLinkType.KeyUp:
                        case GuiLinkType.KeyDown:
                            {
                                var kea = (e as KeyEventArgs);
                                if (kea != null)
                                {
                                    int v = (int)a.MyRs.Sv;
                                    if (v > 0)
                                    {
                                        // In WinForms, setting SuppressKeyPress also sets Handled
                                        // and stops the matching KeyPress event, so returning 1
                                        // from a keydown link blocks the typed character.
                                        kea.SuppressKeyPress = true;
                                    }
                                }
                            }
                            break;

                        case GuiLinkType.KeyPress:
                            {
                                var kpe = (e as KeyPressEventArgs);
                                if (kpe != null)
                                {
                                    int v = (int)a.MyRs.Sv;
                                    if (v > 0)
                                    {
                                        kpe.Handled = true;
                                    }
                                }
                            }
                            break;

                        case GuiLinkType.CellEndEdit:
                            break;
                    }
                }
                catch { }

                // If the link code causes this object to be disposed on the same thread, Dispose
                // re-enters the lock and sets MyStack to null; this check stops the exception
                // handling below from reading it.
                if (a.MyStack == null)
                    return;

                // Script-level errors are reported through the stack's exception flag rather than
                // thrown. The message gets a prefix naming the link, such as "{LINK Tick] " before
                // the original text, is passed to SputnikException.Exception, and the flag is then
                // cleared so the next firing starts fresh.
                if (a.MyStack.ExceptionTriggered)
                {
                    a.MyStack.ExceptionMsg = "{LINK " + code.ToString() + "] " + a.MyStack.ExceptionMsg;
                    SputnikException.Exception(a.MyStack);
                    a.MyStack.ResetException();
                }
            }
        }

        /// <summary>
        /// Returns the kind given to the constructor, which never changes afterwards.
        /// </summary>
        public GuiObjectType Type()
        {
            lock (_myLock)
            {
                return _vType;
            }
        }
    }
}
