// Stand-in for FastColoredTextBoxNS's enums, styles, line and event-args types (outside code): plain state; no renderer.
using System;
using System.Drawing;

namespace FastColoredTextBoxNS
{
    // In the order of the plug-in's lang* macros
    public enum Language
    {
        Custom = 0,
        CSharp = 1,
        VB = 2,
        HTML = 3,
        SQL = 4,
        PHP = 5,
        JS = 6,
        SPK = 7
    }

    // As the plug-in's hrt* macros
    public enum HighlightingRangeType
    {
        ChangedRange = 0,
        VisibleRange = 1,
        AllTextRange = 2
    }

    [Flags]
    public enum StyleIndex : ushort
    {
        All = 0xffff
    }

    public abstract class Style
    {
    }

    public class MarkerStyle : Style
    {
        private readonly Brush backgroundBrush;

        public MarkerStyle(Brush backgroundBrush)
        {
            this.backgroundBrush = backgroundBrush;
        }
    }

    // A line of the box; FoldingStartMarker is "{" where the line leaves a '{' open (a block that can fold)
    public class Line
    {
        internal Line(string foldingStartMarker)
        {
            FoldingStartMarker = foldingStartMarker;
        }

        public string FoldingStartMarker { get; private set; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        private readonly Range changedRange;

        public TextChangedEventArgs(Range changedRange)
        {
            this.changedRange = changedRange;
        }
    }

    public class ToolTipNeededEventArgs : EventArgs
    {
        public ToolTipNeededEventArgs(Place place, string hoveredWord)
        {
            Place = place;
            HoveredWord = hoveredWord;
        }

        public Place Place { get; private set; }

        public string HoveredWord { get; private set; }

        public string ToolTipTitle { get; set; }

        public string ToolTipText { get; set; }
    }

    public class PrintDialogSettings
    {
        public bool ShowPrintPreviewDialog { get; set; }
    }
}
