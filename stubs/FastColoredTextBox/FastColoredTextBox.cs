// Stand-in for FastColoredTextBoxNS.FastColoredTextBox (outside code): plain text editing on a RichTextBox; no renderer.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class FastColoredTextBox : RichTextBox
    {
        /// <summary>
        /// Fixed at 4 in this stub. The library has a settable TabLength property, 4 by default.
        /// </summary>
        private const int TabLength = 4;

        // what the text was at the last TextChanged; lines and positions are worked out from it
        private string lastText = "";
        private string[] lines = new string[] { "" };
        private int[] lineStarts = new int[] { 0 };

        // one flag per char of the text: true where the char is read-only
        private List<bool> readOnlyChars = new List<bool>();

        // folded blocks: first line -> last line; the lines after the first are hidden
        private Dictionary<int, int> foldedBlocks = new Dictionary<int, int>();

        // the undo history (Mono's own RichTextBox undo loses line breaks)
        private readonly Stack<UndoState> undoStack = new Stack<UndoState>();
        private readonly Stack<UndoState> redoStack = new Stack<UndoState>();
        private int autoUndoDepth;
        private bool autoUndoPushed;
        private bool restoring;
        private bool editing;
        private bool quietSelection;
        private bool selectingSpan;
        private int lastSelectionStart;
        private int lastSelectionLength;

        // the edit Replace is doing, so TextChanged knows exactly what changed
        private int pendingStart = -1;
        private int pendingRemoved;
        private int pendingInserted;

        private readonly List<Style> styles = new List<Style>();
        private readonly ToolTip toolTip = new ToolTip();
        private int lastHoverStart = -1;
        private Range selection;
        private Form findForm;
        private Form replaceForm;

        public FastColoredTextBox()
        {
            selection = new Range(this);
            AcceptsTab = true;
            AutoIndent = true;
            CaretVisible = true;
            Language = Language.Custom;
            HighlightingRangeType = HighlightingRangeType.ChangedRange;
            CurrentLineColor = Color.Transparent;
            HoverWordRegex = "[a-zA-Z]";
            HotkeysMapping = DefaultHotkeys();
        }

        public event EventHandler<ToolTipNeededEventArgs> ToolTipNeeded;

        public bool AutoIndent { get; set; }

        /// <summary>
        /// Only stored in this stub. In the library, choosing a Language makes its built-in
        /// highlighter colour the text.
        /// </summary>
        public Language Language { get; set; }

        /// <summary>
        /// Only stored in this stub, so the caret shows either way. The library hides the caret
        /// when this is false.
        /// </summary>
        public bool CaretVisible { get; set; }

        public HotkeysMapping HotkeysMapping { get; set; }

        public HighlightingRangeType HighlightingRangeType { get; set; }

        /// <summary>
        /// Only stored in this stub. The library fills the caret's line with this colour.
        /// </summary>
        public Color CurrentLineColor { get; set; }

        public string HoverWordRegex { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = NormalizeLineBreaks(value); }
        }

        // The selection as a Range: reading it reads the control's selection, moving it selects
        public Range Selection
        {
            get { return selection; }
            set
            {
                int a = PlaceToPos(value.Start);
                int b = PlaceToPos(value.End);
                SelectSpan(Math.Min(a, b), Math.Abs(b - a));
            }
        }

        // Setting it puts the caret there (the selection collapses)
        public new int SelectionStart
        {
            get { return base.SelectionStart; }
            set { SelectSpan(value, 0); }
        }

        // Mono's RichTextBox counts each line break of a selection twice here; the selected text has the length
        public override int SelectionLength
        {
            get { return base.SelectedText.Length; }
            set
            {
                if (selectingSpan)
                {
                    base.SelectionLength = value;
                    return;
                }
                SelectSpan(base.SelectionStart, value);
            }
        }

        public int SelectionEnd
        {
            get { return base.SelectionStart + SelectionLength; }
            set
            {
                int from = base.SelectionStart;
                int to = Clamp(value, 0, lastText.Length);
                SelectSpan(Math.Min(from, to), Math.Abs(to - from));
            }
        }

        public Range Range
        {
            get
            {
                int lastLine = lines.Length - 1;
                return new Range(this, new Place(0, 0), new Place(lines[lastLine].Length, lastLine));
            }
        }

        public int LinesCount
        {
            get { return lines.Length; }
        }

        public new IList<string> Lines
        {
            get { return new ReadOnlyCollection<string>((string[])lines.Clone()); }
        }

        public string Html
        {
            get
            {
                ExportToHTML exporter = new ExportToHTML();
                exporter.UseNbsp = false;
                exporter.UseStyleTag = false;
                exporter.UseBr = false;
                return "<pre>" + exporter.GetHtml(this) + "</pre>";
            }
        }

        public Line this[int iLine]
        {
            get
            {
                if (iLine < 0 || iLine >= lines.Length)
                {
                    throw new ArgumentOutOfRangeException("iLine");
                }
                // The library's Line holds the line's chars and styles. Here the Line only gets
                // "{" when the line leaves a '{' unclosed, and null otherwise: "if (a) {" gives
                // "{", while "{ }" gives null.
                return new Line(OpensBlock(lines[iLine]) ? "{" : null);
            }
        }

        public void ClearStylesBuffer()
        {
            styles.Clear();
        }

        public int AddStyle(Style style)
        {
            styles.Add(style);
            return styles.Count - 1;
        }

        public virtual void OnSyntaxHighlight(TextChangedEventArgs args)
        {
            // no renderer: the stand-in does not colour the text
        }

        public List<int> FindLines(string searchPattern, RegexOptions options)
        {
            Regex regex = new Regex(searchPattern, options);
            List<int> found = new List<int>();
            for (int i = 0; i < lines.Length; i++)
            {
                if (regex.IsMatch(lines[i]))
                {
                    found.Add(i);
                }
            }
            return found;
        }

        public int FindLine(string searchPattern, RegexOptions options)
        {
            Regex regex = new Regex(searchPattern, options);
            for (int i = 0; i < lines.Length; i++)
            {
                if (regex.IsMatch(lines[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        // safe: a line out of range answers "" instead of throwing
        public string GetLineText(int iLine, bool safe)
        {
            if (iLine < 0 || iLine >= lines.Length)
            {
                if (safe)
                {
                    return "";
                }
                throw new ArgumentOutOfRangeException("iLine");
            }
            return lines[iLine];
        }

        // The char index of a place; -1 when the place is outside the text
        public int PlaceToPosition(Place point)
        {
            if (point.iLine < 0 || point.iLine >= lines.Length || point.iChar < 0 || point.iChar > lines[point.iLine].Length)
            {
                return -1;
            }
            // Each line break counts as one char, since the text here holds "\n" only. The library
            // adds Environment.NewLine.Length per line, which is two on Windows. For example,
            // after a first line "ab", Place(0, 1) gives 3 here and 4 in the library on Windows.
            return lineStarts[point.iLine] + point.iChar;
        }

        public void InsertText(string text)
        {
            InsertText(text, false);
        }

        // Replaces the selection with text (refused where it is read-only); the caret goes after it
        public void InsertText(string text, bool jumpToCaret)
        {
            if (text == null)
            {
                return;
            }
            int start = base.SelectionStart;
            int length = SelectionLength;
            if (IsReadOnly(start, length))
            {
                return;
            }
            Replace(start, length, NormalizeLineBreaks(text));
            if (jumpToCaret)
            {
                DoCaretVisible();
            }
        }

        // Puts prefix on each selected line, after their common indent; the lines stay selected
        public void InsertLinePrefix(string prefix)
        {
            int from;
            int to;
            GetSelectedLines(out from, out to);
            int spaces = int.MaxValue;
            for (int i = from; i <= to; i++)
            {
                spaces = Math.Min(spaces, LeadingWhitespace(lines[i]));
            }
            for (int i = from; i <= to; i++)
            {
                if (IsReadOnly(lineStarts[i] + spaces, 0))
                {
                    return;
                }
            }
            BeginAutoUndo();
            for (int i = to; i >= from; i--)
            {
                Replace(lineStarts[i] + spaces, 0, prefix);
            }
            EndAutoUndo();
            SelectLines(from, to);
        }

        // Takes prefix off each selected line that starts with it (after its indent); the lines stay selected
        public void RemoveLinePrefix(string prefix)
        {
            int from;
            int to;
            GetSelectedLines(out from, out to);
            for (int i = from; i <= to; i++)
            {
                int spaces = LeadingWhitespace(lines[i]);
                if (lines[i].Substring(spaces).StartsWith(prefix) && IsReadOnly(lineStarts[i] + spaces, prefix.Length))
                {
                    return;
                }
            }
            BeginAutoUndo();
            for (int i = to; i >= from; i--)
            {
                int spaces = LeadingWhitespace(lines[i]);
                if (lines[i].Substring(spaces).StartsWith(prefix))
                {
                    Replace(lineStarts[i] + spaces, prefix.Length, "");
                }
            }
            EndAutoUndo();
            SelectLines(from, to);
        }

        public void IncreaseIndent()
        {
            int from;
            int to;
            GetSelectedLines(out from, out to);
            bool empty = SelectionLength == 0;
            int caret = base.SelectionStart;
            string indent = new string(' ', TabLength);
            for (int i = from; i <= to; i++)
            {
                if (IsReadOnly(lineStarts[i], 0))
                {
                    return;
                }
            }
            BeginAutoUndo();
            for (int i = to; i >= from; i--)
            {
                if (lines[i].Length > 0 || empty)
                {
                    Replace(lineStarts[i], 0, indent);
                }
            }
            EndAutoUndo();
            if (empty)
            {
                SelectSpan(caret + TabLength, 0);
            }
            else
            {
                SelectLines(from, to);
            }
        }

        public void DecreaseIndent()
        {
            int from;
            int to;
            GetSelectedLines(out from, out to);
            bool empty = SelectionLength == 0;
            int caret = base.SelectionStart;
            int removedOnCaretLine = 0;
            for (int i = from; i <= to; i++)
            {
                if (IsReadOnly(lineStarts[i], IndentToRemove(lines[i])))
                {
                    return;
                }
            }
            BeginAutoUndo();
            for (int i = to; i >= from; i--)
            {
                int count = IndentToRemove(lines[i]);
                if (count > 0)
                {
                    Replace(lineStarts[i], count, "");
                    removedOnCaretLine = count;
                }
            }
            EndAutoUndo();
            if (empty)
            {
                int lineStart = lineStarts[from];
                SelectSpan(Math.Max(lineStart, caret - removedOnCaretLine), 0);
            }
            else
            {
                SelectLines(from, to);
            }
        }

        // Gives the caret's line the indent its place needs: the previous line's, one step more after '{', one less before '}'
        public void DoAutoIndent()
        {
            int iLine = PositionToPlace(base.SelectionStart).iLine;
            int caret = base.SelectionStart;
            int needed = 0;
            for (int i = iLine - 1; i >= 0; i--)
            {
                if (lines[i].Trim().Length > 0)
                {
                    needed = IndentWidth(lines[i]);
                    if (lines[i].TrimEnd().EndsWith("{"))
                    {
                        needed += TabLength;
                    }
                    break;
                }
            }
            if (lines[iLine].TrimStart().StartsWith("}"))
            {
                needed = Math.Max(0, needed - TabLength);
            }
            int current = LeadingWhitespace(lines[iLine]);
            string indent = new string(' ', needed);
            int lineStart = lineStarts[iLine];
            if (lines[iLine].Substring(0, current) == indent || IsReadOnly(lineStart, current))
            {
                return;
            }
            Replace(lineStart, current, indent);
            if (caret - lineStart <= current)
            {
                SelectSpan(lineStart + needed, 0);
            }
            else
            {
                SelectSpan(caret + needed - current, 0);
            }
        }

        public void LowerCase()
        {
            ChangeCase(false);
        }

        public void UpperCase()
        {
            ChangeCase(true);
        }

        public new void Cut()
        {
            int start = base.SelectionStart;
            int length = SelectionLength;
            if (length == 0 || IsReadOnly(start, length))
            {
                return;
            }
            Copy();
            Replace(start, length, "");
        }

        // Mono's own Paste mangles text of several lines; this inserts the clipboard's text
        public new void Paste()
        {
            if (Clipboard.ContainsText())
            {
                InsertText(Clipboard.GetText());
            }
        }

        public new void Undo()
        {
            if (undoStack.Count == 0)
            {
                return;
            }
            redoStack.Push(CurrentState());
            Restore(undoStack.Pop());
        }

        public new void Redo()
        {
            if (redoStack.Count == 0)
            {
                return;
            }
            undoStack.Push(CurrentState());
            Restore(redoStack.Pop());
        }

        // Edits until EndAutoUndo are undone as one step
        public void BeginAutoUndo()
        {
            autoUndoDepth++;
            if (autoUndoDepth == 1)
            {
                autoUndoPushed = false;
            }
        }

        public void EndAutoUndo()
        {
            if (autoUndoDepth > 0)
            {
                autoUndoDepth--;
            }
        }

        public void DoCaretVisible()
        {
            ScrollToCaret();
        }

        public void DoSelectionVisible()
        {
            ScrollToCaret();
        }

        // Mono scrolls to the caret whenever the selection is set, so the caret moves to the range's start
        public void DoRangeVisible(Range range)
        {
            int a = PlaceToPos(range.Start);
            int b = PlaceToPos(range.End);
            // The library's DoRangeVisible only scrolls and leaves the selection as it was. This
            // one drops any selection the box had.
            SelectSpan(Math.Min(a, b), 0);
            ScrollToCaret();
        }

        // Hides the lines after the first non-empty one of fromLine..toLine
        public void CollapseBlock(int fromLine, int toLine)
        {
            int from = Math.Max(0, Math.Min(fromLine, toLine));
            int to = Math.Min(lines.Length - 1, Math.Max(fromLine, toLine));
            while (from < to && lines[from].Trim().Length == 0)
            {
                from++;
            }
            if (from >= to)
            {
                return;
            }
            // In this stub, folding is only recorded, and IsLineHidden reads it. The RichTextBox
            // still shows every line, unlike the library, which hides folded lines from view.
            foldedBlocks[from] = to;
            int startLine = PositionToPlace(base.SelectionStart).iLine;
            int endLine = PositionToPlace(SelectionEnd).iLine;
            if ((startLine > from && startLine <= to) || (endLine > from && endLine <= to))
            {
                SelectSpan(lineStarts[from], 0);
            }
            Invalidate();
        }

        // Folds the block that the '{' left open on iLine starts, down to the line of its '}'
        public void CollapseFoldingBlock(int iLine)
        {
            if (iLine < 0 || iLine >= lines.Length)
            {
                throw new ArgumentOutOfRangeException("iLine");
            }
            int depth = 0;
            for (int i = iLine; i < lines.Length; i++)
            {
                foreach (char c in lines[i])
                {
                    if (c == '{')
                    {
                        depth++;
                    }
                    else if (c == '}' && depth > 0)
                    {
                        depth--;
                        if (depth == 0 && i > iLine)
                        {
                            CollapseBlock(iLine, i);
                            return;
                        }
                    }
                }
            }
        }

        public void ExpandFoldedBlock(int iLine)
        {
            if (iLine < 0 || iLine >= lines.Length)
            {
                throw new ArgumentOutOfRangeException("iLine");
            }
            if (foldedBlocks.Remove(iLine))
            {
                Invalidate();
            }
        }

        public void ShowFindDialog()
        {
            ShowFindDialog(null);
        }

        public void ShowFindDialog(string findText)
        {
            if (findForm == null || findForm.IsDisposed)
            {
                findForm = CreateSearchForm(false);
            }
            ShowSearchForm(findForm, findText);
        }

        public void ShowReplaceDialog()
        {
            ShowReplaceDialog(null);
        }

        public void ShowReplaceDialog(string findText)
        {
            if (replaceForm == null || replaceForm.IsDisposed)
            {
                replaceForm = CreateSearchForm(true);
            }
            ShowSearchForm(replaceForm, findText);
        }

        // A PrintDocument of the lines, shown in a preview where settings ask for one; nothing goes to a printer
        public void Print(PrintDialogSettings settings)
        {
            // When no preview is asked for, this stub does nothing. The library's Print then
            // prints, with or without a print dialog.
            if (settings == null || !settings.ShowPrintPreviewDialog)
            {
                return;
            }
            string[] printLines = (string[])lines.Clone();
            int next = 0;
            PrintDocument document = new PrintDocument();
            document.DocumentName = string.IsNullOrEmpty(Name) ? "FastColoredTextBox" : Name;
            document.BeginPrint += (sender, e) => next = 0;
            document.PrintPage += (sender, e) =>
            {
                next = PrintLines(e.Graphics, e.MarginBounds, printLines, next);
                e.HasMorePages = next < printLines.Length;
            };
            if (PrinterSettings.InstalledPrinters.Count > 0)
            {
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = document;
                dialog.Show();
                return;
            }
            // with no printer installed Mono's preview cannot lay out a page (it hangs), so the pages are drawn here
            ShowPagesPreview(document.DocumentName, printLines);
        }

        internal string TextCache
        {
            get { return lastText; }
        }

        internal string GetLine(int iLine)
        {
            if (iLine < 0 || iLine >= lines.Length)
            {
                return "";
            }
            return lines[iLine];
        }

        internal Place PositionToPlace(int pos)
        {
            pos = Clamp(pos, 0, lastText.Length);
            int lo = 0;
            int hi = lineStarts.Length - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (lineStarts[mid] <= pos)
                {
                    lo = mid;
                }
                else
                {
                    hi = mid - 1;
                }
            }
            return new Place(Math.Min(pos - lineStarts[lo], lines[lo].Length), lo);
        }

        internal int PlaceToPos(Place place)
        {
            int iLine = Clamp(place.iLine, 0, lines.Length - 1);
            return lineStarts[iLine] + Clamp(place.iChar, 0, lines[iLine].Length);
        }

        // Mono drops a selection whose end falls on the line the last selection ended on, at the column of its start:
        // collapsing to the start first (without telling anyone) avoids that
        internal void SelectSpan(int start, int length)
        {
            start = Clamp(start, 0, lastText.Length);
            length = Clamp(length, 0, lastText.Length - start);
            bool wasQuiet = quietSelection;
            selectingSpan = true;
            try
            {
                if (length > 0)
                {
                    quietSelection = true;
                    base.Select(start, 0);
                    quietSelection = wasQuiet;
                }
                base.Select(start, length);
            }
            finally
            {
                quietSelection = wasQuiet;
                selectingSpan = false;
            }
        }

        // An empty span is read-only when the chars on both sides of it are
        internal bool IsReadOnly(int start, int length)
        {
            if (length > 0)
            {
                for (int i = Math.Max(0, start); i < start + length && i < readOnlyChars.Count; i++)
                {
                    if (readOnlyChars[i])
                    {
                        return true;
                    }
                }
                return false;
            }
            return start > 0 && start < readOnlyChars.Count && readOnlyChars[start - 1] && readOnlyChars[start];
        }

        internal void SetReadOnly(int start, int length, bool value)
        {
            for (int i = Math.Max(0, start); i < start + length && i < readOnlyChars.Count; i++)
            {
                readOnlyChars[i] = value;
            }
        }

        internal bool IsLineHidden(int iLine)
        {
            foreach (KeyValuePair<int, int> block in foldedBlocks)
            {
                if (iLine > block.Key && iLine <= block.Value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// TextChanged here carries plain EventArgs with no changed range, and nothing calls
        /// OnSyntaxHighlight. The library raises TextChanged with TextChangedEventArgs and
        /// highlights the changed range.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            string text = base.Text;
            if (!restoring)
            {
                TrackChange(text);
            }
            lastText = text;
            SplitLines();
            lastHoverStart = -1;
            base.OnTextChanged(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (quietSelection)
            {
                return;
            }
            if (!editing && !restoring && base.TextLength == lastText.Length)
            {
                lastSelectionStart = base.SelectionStart;
                lastSelectionLength = SelectionLength;
            }
            base.OnSelectionChanged(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            string action;
            if (HotkeysMapping != null && HotkeysMapping.TryGetValue(keyData, out action) && DoHotkeyAction(action))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            int start = base.SelectionStart;
            int length = SelectionLength;
            bool refused = false;
            if (e.KeyCode == Keys.Delete)
            {
                refused = IsReadOnly(start, length > 0 ? length : 1);
            }
            else if (e.KeyCode == Keys.Back)
            {
                refused = length > 0 ? IsReadOnly(start, length) : IsReadOnly(start - 1, 1);
            }
            if (refused)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled)
            {
                return;
            }
            int start = base.SelectionStart;
            int length = SelectionLength;
            char c = e.KeyChar;
            if (c == '\b')
            {
                e.Handled = length > 0 ? IsReadOnly(start, length) : IsReadOnly(start - 1, 1);
            }
            else if (c == '\r' && AutoIndent)
            {
                e.Handled = true;
                int before = lastText.Length;
                BeginAutoUndo();
                InsertText("\n");
                if (lastText.Length != before)
                {
                    DoAutoIndent();
                }
                EndAutoUndo();
            }
            else if (c == '\r' || c == '\t' || !char.IsControl(c))
            {
                e.Handled = IsReadOnly(start, length);
            }
        }

        // Hovering a word that HoverWordRegex matches asks ToolTipNeeded for a tip and shows it
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ToolTipNeeded == null || string.IsNullOrEmpty(HoverWordRegex) || !IsHandleCreated)
            {
                return;
            }
            // In this stub the tip is asked for on the mouse move itself. The library waits
            // ToolTipDelay after the mouse stops.
            Place place = PositionToPlace(GetCharIndexFromPosition(e.Location));
            Range word = new Range(this, place, place).GetFragment(HoverWordRegex);
            string hoveredWord = word.Text;
            if (hoveredWord.Length == 0)
            {
                lastHoverStart = -1;
                toolTip.Hide(this);
                return;
            }
            int wordStart = PlaceToPos(word.Start);
            if (wordStart == lastHoverStart)
            {
                return;
            }
            lastHoverStart = wordStart;
            ToolTipNeededEventArgs args = new ToolTipNeededEventArgs(place, hoveredWord);
            ToolTipNeeded(this, args);
            if (string.IsNullOrEmpty(args.ToolTipText))
            {
                toolTip.Hide(this);
                return;
            }
            toolTip.ToolTipTitle = args.ToolTipTitle ?? "";
            toolTip.Show(args.ToolTipText, this, new Point(e.X, e.Y + Font.Height + 4));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            lastHoverStart = -1;
            toolTip.Hide(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
                if (findForm != null)
                {
                    findForm.Dispose();
                }
                if (replaceForm != null)
                {
                    replaceForm.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void Replace(int start, int length, string text)
        {
            if (length == 0 && text.Length == 0)
            {
                return;
            }
            bool wasEditing = editing;
            if (!wasEditing)
            {
                lastSelectionStart = base.SelectionStart;
                lastSelectionLength = SelectionLength;
            }
            editing = true;
            pendingStart = start;
            pendingRemoved = length;
            pendingInserted = text.Length;
            try
            {
                SelectSpan(start, length);
                base.SelectedText = text;
            }
            finally
            {
                pendingStart = -1;
                editing = wasEditing;
            }
        }

        // Keeps the undo history, the read-only chars and the folded lines in step with a change of the text
        private void TrackChange(string text)
        {
            int oldLength = lastText.Length;
            int start;
            int removed;
            int inserted;
            if (pendingStart >= 0 && text.Length == oldLength - pendingRemoved + pendingInserted)
            {
                start = pendingStart;
                removed = pendingRemoved;
                inserted = pendingInserted;
            }
            else
            {
                start = 0;
                while (start < oldLength && start < text.Length && lastText[start] == text[start])
                {
                    start++;
                }
                int same = 0;
                while (same < oldLength - start && same < text.Length - start && lastText[oldLength - 1 - same] == text[text.Length - 1 - same])
                {
                    same++;
                }
                removed = oldLength - start - same;
                inserted = text.Length - start - same;
            }
            if (removed == 0 && inserted == 0)
            {
                return;
            }

            if (autoUndoDepth == 0 || !autoUndoPushed)
            {
                undoStack.Push(new UndoState(lastText, lastSelectionStart, lastSelectionLength, readOnlyChars, foldedBlocks));
                autoUndoPushed = autoUndoDepth > 0;
            }
            redoStack.Clear();

            int changedLine = PositionToPlace(start).iLine;
            int lineDelta = CountLineBreaks(text, start, inserted) - CountLineBreaks(lastText, start, removed);
            Dictionary<int, int> folds = new Dictionary<int, int>();
            foreach (KeyValuePair<int, int> block in foldedBlocks)
            {
                if (block.Value < changedLine)
                {
                    folds[block.Key] = block.Value;
                }
                else if (block.Key > changedLine)
                {
                    folds[block.Key + lineDelta] = block.Value + lineDelta;
                }
                else if (block.Value + lineDelta > block.Key)
                {
                    folds[block.Key] = block.Value + lineDelta;
                }
            }
            foldedBlocks = folds;

            removed = Math.Min(removed, Math.Max(0, readOnlyChars.Count - start));
            if (start <= readOnlyChars.Count)
            {
                readOnlyChars.RemoveRange(start, removed);
                readOnlyChars.InsertRange(start, new bool[inserted]);
            }
            while (readOnlyChars.Count < text.Length)
            {
                readOnlyChars.Add(false);
            }
            if (readOnlyChars.Count > text.Length)
            {
                readOnlyChars.RemoveRange(text.Length, readOnlyChars.Count - text.Length);
            }
        }

        private UndoState CurrentState()
        {
            return new UndoState(lastText, base.SelectionStart, SelectionLength, readOnlyChars, foldedBlocks);
        }

        private void Restore(UndoState state)
        {
            restoring = true;
            try
            {
                base.Text = state.Text;
                readOnlyChars = new List<bool>(state.ReadOnlyChars);
                foldedBlocks = new Dictionary<int, int>(state.FoldedBlocks);
                SelectSpan(state.SelectionStart, state.SelectionLength);
            }
            finally
            {
                restoring = false;
            }
            lastSelectionStart = base.SelectionStart;
            lastSelectionLength = SelectionLength;
        }

        private void SplitLines()
        {
            lines = lastText.Split('\n');
            lineStarts = new int[lines.Length];
            int pos = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                lineStarts[i] = pos;
                pos += lines[i].Length + 1;
                if (lines[i].EndsWith("\r"))
                {
                    lines[i] = lines[i].Substring(0, lines[i].Length - 1);
                }
            }
        }

        private void ChangeCase(bool upper)
        {
            int start = base.SelectionStart;
            int length = SelectionLength;
            if (length == 0 || IsReadOnly(start, length))
            {
                return;
            }
            string text = lastText.Substring(start, length);
            Replace(start, length, upper ? text.ToUpper() : text.ToLower());
            SelectSpan(start, length);
        }

        private void GetSelectedLines(out int from, out int to)
        {
            from = PositionToPlace(base.SelectionStart).iLine;
            to = PositionToPlace(SelectionEnd).iLine;
        }

        private void SelectLines(int from, int to)
        {
            to = Math.Min(to, lines.Length - 1);
            SelectSpan(lineStarts[from], lineStarts[to] + lines[to].Length - lineStarts[from]);
        }

        /// <summary>
        /// Actions are strings in this stub and only these eleven run. Any other action returns
        /// false, so the key goes on to the RichTextBox. The library maps keys to FCTBAction values
        /// and has many more actions, such as navigation and bookmarks.
        /// </summary>
        private bool DoHotkeyAction(string action)
        {
            switch (action)
            {
                case "Undo":
                    Undo();
                    return true;
                case "Redo":
                    Redo();
                    return true;
                case "Cut":
                    Cut();
                    return true;
                case "Copy":
                    Copy();
                    return true;
                case "Paste":
                    Paste();
                    return true;
                case "SelectAll":
                    SelectAll();
                    return true;
                case "FindDialog":
                    ShowFindDialog();
                    return true;
                case "ReplaceDialog":
                    ShowReplaceDialog();
                    return true;
                case "UpperCase":
                    UpperCase();
                    return true;
                case "LowerCase":
                    LowerCase();
                    return true;
                case "IndentDecrease":
                    DecreaseIndent();
                    return true;
            }
            return false;
        }

        private static HotkeysMapping DefaultHotkeys()
        {
            HotkeysMapping mapping = new HotkeysMapping();
            mapping[Keys.Control | Keys.Z] = "Undo";
            mapping[Keys.Control | Keys.Y] = "Redo";
            mapping[Keys.Control | Keys.X] = "Cut";
            mapping[Keys.Shift | Keys.Delete] = "Cut";
            mapping[Keys.Control | Keys.C] = "Copy";
            mapping[Keys.Control | Keys.Insert] = "Copy";
            mapping[Keys.Control | Keys.V] = "Paste";
            mapping[Keys.Shift | Keys.Insert] = "Paste";
            mapping[Keys.Control | Keys.A] = "SelectAll";
            mapping[Keys.Control | Keys.F] = "FindDialog";
            mapping[Keys.Control | Keys.H] = "ReplaceDialog";
            mapping[Keys.Control | Keys.Shift | Keys.U] = "UpperCase";
            mapping[Keys.Control | Keys.U] = "LowerCase";
            mapping[Keys.Shift | Keys.Tab] = "IndentDecrease";
            return mapping;
        }

        private Form CreateSearchForm(bool replace)
        {
            Form form = new Form();
            form.Text = replace ? "Find and replace" : "Find";
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.ShowInTaskbar = false;
            form.ClientSize = new Size(330, replace ? 100 : 72);

            TextBox tbFind = new TextBox() { Name = "tbFind", Left = 80, Top = 8, Width = 240 };
            form.Controls.Add(new Label() { Text = "Find:", Left = 8, Top = 11, Width = 70 });
            form.Controls.Add(tbFind);
            TextBox tbReplace = new TextBox() { Name = "tbReplace", Left = 80, Top = 36, Width = 240 };
            if (replace)
            {
                form.Controls.Add(new Label() { Text = "Replace:", Left = 8, Top = 39, Width = 70 });
                form.Controls.Add(tbReplace);
            }
            int buttonsTop = replace ? 66 : 38;
            Label lbStatus = new Label() { Name = "lbStatus", Left = 8, Top = buttonsTop + 5, Width = 90 };
            Button btFindNext = new Button() { Name = "btFindNext", Text = "Find next", Left = 100, Top = buttonsTop, Width = 70 };
            Button btReplace = new Button() { Name = "btReplace", Text = "Replace", Left = 175, Top = buttonsTop, Width = 70 };
            Button btClose = new Button() { Name = "btClose", Text = "Close", Left = 250, Top = buttonsTop, Width = 70 };
            form.Controls.Add(lbStatus);
            form.Controls.Add(btFindNext);
            if (replace)
            {
                form.Controls.Add(btReplace);
            }
            form.Controls.Add(btClose);
            form.AcceptButton = btFindNext;

            btFindNext.Click += (sender, e) => lbStatus.Text = FindNext(tbFind.Text) ? "" : "Not found";
            btReplace.Click += (sender, e) =>
            {
                if (tbFind.Text.Length > 0 && string.Equals(SelectedText, tbFind.Text, StringComparison.OrdinalIgnoreCase))
                {
                    InsertText(tbReplace.Text, true);
                }
                lbStatus.Text = FindNext(tbFind.Text) ? "" : "Not found";
            };
            btClose.Click += (sender, e) => form.Hide();
            form.FormClosing += (sender, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    form.Hide();
                }
            };
            return form;
        }

        private void ShowSearchForm(Form form, string findText)
        {
            TextBox tbFind = (TextBox)form.Controls["tbFind"];
            if (findText != null)
            {
                tbFind.Text = findText;
            }
            else if (SelectionLength > 0 && SelectedText.IndexOf('\n') < 0)
            {
                tbFind.Text = SelectedText;
            }
            form.Controls["lbStatus"].Text = "";
            if (!form.Visible)
            {
                Form owner = FindForm();
                if (owner != null && owner != form)
                {
                    form.Owner = owner;
                }
                form.Show();
            }
            form.Activate();
            tbFind.Focus();
        }

        // Selects the next match of text after the selection, from the top when none is left; case is ignored
        private bool FindNext(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            int index = lastText.IndexOf(text, Math.Min(SelectionEnd, lastText.Length), StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                index = lastText.IndexOf(text, StringComparison.OrdinalIgnoreCase);
            }
            if (index < 0)
            {
                return false;
            }
            SelectSpan(index, text.Length);
            DoSelectionVisible();
            return true;
        }

        private int PrintLines(Graphics graphics, Rectangle bounds, string[] printLines, int first)
        {
            float lineHeight = Font.GetHeight(graphics);
            float y = bounds.Top;
            int i = first;
            while (i < printLines.Length && (y + lineHeight <= bounds.Bottom || i == first))
            {
                graphics.DrawString(printLines[i].Replace("\t", new string(' ', TabLength)), Font, Brushes.Black, bounds.Left, y);
                y += lineHeight;
                i++;
            }
            return i;
        }

        private void ShowPagesPreview(string title, string[] printLines)
        {
            Form form = new Form();
            form.Text = "Print preview - " + title;
            form.ClientSize = new Size(460, 560);
            FlowLayoutPanel pages = new FlowLayoutPanel() { Name = "pages", Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            form.Controls.Add(pages);
            int next = 0;
            do
            {
                Bitmap page = new Bitmap(850, 1100);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    next = PrintLines(graphics, new Rectangle(100, 100, 650, 900), printLines, next);
                }
                pages.Controls.Add(new PictureBox() { Image = page, Width = 425, Height = 550, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle });
            }
            while (next < printLines.Length);
            form.FormClosed += (sender, e) =>
            {
                foreach (Control picture in pages.Controls)
                {
                    ((PictureBox)picture).Image.Dispose();
                }
            };
            form.Show();
        }

        private static bool OpensBlock(string line)
        {
            int depth = 0;
            foreach (char c in line)
            {
                if (c == '{')
                {
                    depth++;
                }
                else if (c == '}' && depth > 0)
                {
                    depth--;
                }
            }
            return depth > 0;
        }

        private static int LeadingWhitespace(string line)
        {
            int count = 0;
            while (count < line.Length && (line[count] == ' ' || line[count] == '\t'))
            {
                count++;
            }
            return count;
        }

        private static int IndentWidth(string line)
        {
            int width = 0;
            for (int i = 0; i < line.Length && (line[i] == ' ' || line[i] == '\t'); i++)
            {
                width += line[i] == '\t' ? TabLength : 1;
            }
            return width;
        }

        private static int IndentToRemove(string line)
        {
            if (line.StartsWith("\t"))
            {
                return 1;
            }
            int count = 0;
            while (count < TabLength && count < line.Length && line[count] == ' ')
            {
                count++;
            }
            return count;
        }

        private static int CountLineBreaks(string text, int start, int length)
        {
            int count = 0;
            for (int i = start; i < start + length && i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    count++;
                }
            }
            return count;
        }

        private static string NormalizeLineBreaks(string text)
        {
            if (text == null)
            {
                return "";
            }
            return text.Replace("\r\n", "\n").Replace('\r', '\n');
        }

        private static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        private class UndoState
        {
            public UndoState(string text, int selectionStart, int selectionLength, List<bool> readOnlyChars, Dictionary<int, int> foldedBlocks)
            {
                Text = text;
                SelectionStart = selectionStart;
                SelectionLength = selectionLength;
                ReadOnlyChars = readOnlyChars.ToArray();
                FoldedBlocks = new Dictionary<int, int>(foldedBlocks);
            }

            public string Text { get; private set; }

            public int SelectionStart { get; private set; }

            public int SelectionLength { get; private set; }

            public bool[] ReadOnlyChars { get; private set; }

            public Dictionary<int, int> FoldedBlocks { get; private set; }
        }
    }
}
