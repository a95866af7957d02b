// Stand-in for FastColoredTextBoxNS.AutocompleteMenu and its items (outside code): a ListBox over the box's window lists the matching items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    /// <summary>
    /// The library's CompareResult also has VisibleAndSelected, which marks the item to select. In
    /// this stub, Update always selects the first listed item.
    /// </summary>
    public enum CompareResult
    {
        Hidden,
        Visible
    }

    /// <summary>
    /// Empty in this stub. The library's SelectedEventArgs carries the chosen item and the box.
    /// </summary>
    public class SelectedEventArgs : EventArgs
    {
    }

    // Watches the box: a key typed (KeyUp) lists the items that match the fragment at the caret; while listed,
    // TextChanged and SelectionChanged keep the list in step, Up/Down move in it, Enter (and Tab where AllowTabKey)
    // puts the chosen item in place of the fragment, Escape or a click in the box closes it.
    // The listed items are Items.Items (Items is the ListBox shown); it is hidden and empty when closed.
    public class AutocompleteMenu
    {
        /// <summary>
        /// Fixed in this stub. In the library, MinFragmentLength is a settable property of the
        /// menu, 2 by default.
        /// </summary>
        private const int MinFragmentLength = 2;
        private const int MaxShownRows = 10;

        private readonly FastColoredTextBox tb;
        private readonly AutocompleteListView items;
        private readonly ToolTip toolTip = new ToolTip();
        private bool shown;
        private bool selecting;

        public AutocompleteMenu(FastColoredTextBox tb)
        {
            this.tb = tb;
            items = new AutocompleteListView();
            SearchPattern = @"[\w\.]";
            Fragment = new Range(tb, Place.Empty, Place.Empty);

            tb.KeyDown += TbKeyDown;
            tb.KeyUp += TbKeyUp;
            tb.TextChanged += (sender, e) => Update(false);
            tb.SelectionChanged += (sender, e) => Update(false);
            tb.MouseDown += (sender, e) => Close();
            tb.Disposed += (sender, e) =>
            {
                toolTip.Dispose();
                items.Dispose();
            };
            items.DoubleClick += (sender, e) => SelectCurrent();
            items.SelectedIndexChanged += (sender, e) => ShowItemToolTip();
        }

        public AutocompleteListView Items
        {
            get { return items; }
        }

        // Which chars make up the fragment around the caret
        public string SearchPattern { get; set; }

        public bool AllowTabKey { get; set; }

        // The text around the caret the items are compared with (and that a chosen item replaces)
        public Range Fragment { get; private set; }

        private void TbKeyDown(object sender, KeyEventArgs e)
        {
            if (!shown)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Down:
                    MoveSelection(1);
                    break;
                case Keys.Up:
                    MoveSelection(-1);
                    break;
                case Keys.PageDown:
                    MoveSelection(MaxShownRows);
                    break;
                case Keys.PageUp:
                    MoveSelection(-MaxShownRows);
                    break;
                case Keys.Enter:
                    SelectCurrent();
                    break;
                case Keys.Tab:
                    if (!AllowTabKey)
                    {
                        return;
                    }
                    SelectCurrent();
                    break;
                case Keys.Escape:
                    Close();
                    break;
                default:
                    return;
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        private void TbKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control || e.Alt)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.Enter:
                case Keys.Tab:
                case Keys.Escape:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                    return;
                case Keys.Back:
                case Keys.Delete:
                    Update(false);
                    return;
            }
            Update(true);
        }

        // Lists the items that match the fragment at the caret (opening the list only when open is true)
        private void Update(bool open)
        {
            if (selecting || (!shown && !open))
            {
                return;
            }
            if (tb.SelectionLength > 0)
            {
                Close();
                return;
            }
            Range fragment = tb.Selection.GetFragment(SearchPattern);
            string text = fragment.Text;
            if (text.Length < MinFragmentLength || tb.SelectionStart == tb.PlaceToPos(fragment.Start))
            {
                Close();
                return;
            }
            Fragment = fragment;
            List<AutocompleteItem> visible = new List<AutocompleteItem>();
            foreach (AutocompleteItem item in items.SourceItems)
            {
                item.Parent = this;
                if (item.Compare(text) == CompareResult.Visible)
                {
                    visible.Add(item);
                }
            }
            if (visible.Count == 0)
            {
                Close();
                return;
            }
            items.BeginUpdate();
            items.Items.Clear();
            items.Items.AddRange(visible.ToArray());
            items.EndUpdate();
            items.SelectedIndex = 0;
            shown = true;
            PlaceList();
        }

        private void PlaceList()
        {
            items.Height = Math.Min(items.Items.Count, MaxShownRows) * items.ItemHeight + 4;
            Control host = tb.FindForm();
            if (host == null)
            {
                host = tb.Parent;
            }
            if (host != null && tb.IsHandleCreated)
            {
                if (items.Parent != host)
                {
                    host.Controls.Add(items);
                }
                Point caret = tb.GetPositionFromCharIndex(tb.PlaceToPos(Fragment.Start));
                caret.Y += tb.Font.Height + 2;
                items.Location = host.PointToClient(tb.PointToScreen(caret));
                items.BringToFront();
            }
            items.Visible = true;
        }

        private void Close()
        {
            if (!shown)
            {
                return;
            }
            shown = false;
            items.Visible = false;
            items.Items.Clear();
            if (items.IsHandleCreated)
            {
                toolTip.Hide(items);
            }
        }

        private void MoveSelection(int step)
        {
            int index = Math.Max(0, Math.Min(items.Items.Count - 1, items.SelectedIndex + step));
            items.SelectedIndex = index;
        }

        // Puts the chosen item in place of the fragment, then tells the item it was chosen
        private void SelectCurrent()
        {
            AutocompleteItem item = items.SelectedItem as AutocompleteItem;
            if (item == null)
            {
                return;
            }
            string newText = item.GetTextForReplace();
            Close();
            selecting = true;
            try
            {
                tb.BeginAutoUndo();
                tb.Selection.Start = Fragment.Start;
                tb.Selection.End = Fragment.End;
                tb.InsertText(newText);
                tb.EndAutoUndo();
            }
            finally
            {
                selecting = false;
            }
            // The library's menu also raises its own Selecting and Selected events around the
            // replacement. This stub has neither event.
            item.OnSelected(this, new SelectedEventArgs());
            tb.Focus();
        }

        private void ShowItemToolTip()
        {
            AutocompleteItem item = items.SelectedItem as AutocompleteItem;
            if (!items.IsHandleCreated || !items.Visible)
            {
                return;
            }
            if (item == null || string.IsNullOrEmpty(item.ToolTipTitle))
            {
                toolTip.Hide(items);
                return;
            }
            toolTip.Show(item.ToolTipTitle, items, items.Width + 4, 0);
        }
    }

    // The shown list of an AutocompleteMenu: Items holds the listed AutocompleteItems, drawn with their ImageList image
    public class AutocompleteListView : ListBox
    {
        private List<AutocompleteItem> sourceItems = new List<AutocompleteItem>();

        internal AutocompleteListView()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
            IntegralHeight = false;
            TabStop = false;
            Width = 260;
            Visible = false;
            SetStyle(ControlStyles.Selectable, false);
        }

        public ImageList ImageList { get; set; }

        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items)
        {
            sourceItems = new List<AutocompleteItem>(items);
        }

        internal List<AutocompleteItem> SourceItems
        {
            get { return sourceItems; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                return;
            }
            AutocompleteItem item = (AutocompleteItem)Items[e.Index];
            if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
            {
                e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], e.Bounds.Left + 1, e.Bounds.Top + 1, 16, 16);
            }
            string text = (item.Text ?? "").Replace("\n", " ").Replace("^", "");
            TextRenderer.DrawText(e.Graphics, text, e.Font, new Point(e.Bounds.Left + 20, e.Bounds.Top + 2), e.ForeColor);
            e.DrawFocusRectangle();
        }
    }

    public class AutocompleteItem
    {
        public AutocompleteItem(string text)
        {
            Text = text;
            ImageIndex = -1;
        }

        public string Text { get; set; }

        public int ImageIndex { get; set; }

        public AutocompleteMenu Parent { get; internal set; }

        /// <summary>
        /// Always null in this stub, with no setter, so only a subclass can give a tip. In the
        /// library, ToolTipTitle and ToolTipText are settable on any item.
        /// </summary>
        public virtual string ToolTipTitle
        {
            get { return null; }
        }

        // Visible when Text starts with the fragment (case ignored) and is longer than it
        public virtual CompareResult Compare(string fragmentText)
        {
            if (Text != null && Text.Length > fragmentText.Length && Text.StartsWith(fragmentText, StringComparison.OrdinalIgnoreCase))
            {
                return CompareResult.Visible;
            }
            return CompareResult.Hidden;
        }

        public virtual string GetTextForReplace()
        {
            return Text;
        }

        public virtual void OnSelected(AutocompleteMenu popupMenu, SelectedEventArgs e)
        {
        }
    }

    // A snippet: '^' marks where the caret goes once it is put in
    public class SnippetAutocompleteItem : AutocompleteItem
    {
        public SnippetAutocompleteItem(string snippet)
            : base(snippet.Replace("\r", ""))
        {
        }

        public override string GetTextForReplace()
        {
            return Text.Replace("^", "");
        }

        public override void OnSelected(AutocompleteMenu popupMenu, SelectedEventArgs e)
        {
            int caret = Text.IndexOf('^');
            if (caret < 0)
            {
                return;
            }
            FastColoredTextBox tb = popupMenu.Fragment.tb;
            tb.SelectionStart = tb.PlaceToPos(popupMenu.Fragment.Start) + caret;
        }
    }
}
