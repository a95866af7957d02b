// Stand-in for FastColoredTextBoxNS.Range and FastColoredTextBoxNS.Place (outside code): a span of the box's text, by (char, line) places.
using System;
using System.Text.RegularExpressions;

namespace FastColoredTextBoxNS
{
    public struct Place
    {
        public int iChar;
        public int iLine;

        public Place(int iChar, int iLine)
        {
            this.iChar = iChar;
            this.iLine = iLine;
        }

        public static Place Empty
        {
            get { return new Place(); }
        }
    }

    public class Range
    {
        public readonly FastColoredTextBox tb;

        // true for the box's Selection: Start and End read and move the control's own selection
        private readonly bool isSelection;
        private Place start;
        private Place end;

        public Range(FastColoredTextBox tb, Place start, Place end)
        {
            this.tb = tb;
            this.start = start;
            this.end = end;
        }

        /// <summary>
        /// The public class has a public constructor with this signature that makes a plain empty
        /// range. This stub ties the range to the control's live selection instead, through the
        /// Start and End properties.
        /// </summary>
        internal Range(FastColoredTextBox tb)
        {
            this.tb = tb;
            isSelection = true;
        }

        // Setting Start collapses the range there (End = Start), as FastColoredTextBox does
        public Place Start
        {
            get
            {
                if (isSelection)
                {
                    return tb.PositionToPlace(tb.SelectionStart);
                }
                return start;
            }
            set
            {
                if (isSelection)
                {
                    tb.SelectSpan(tb.PlaceToPos(value), 0);
                    return;
                }
                start = value;
                end = value;
            }
        }

        public Place End
        {
            get
            {
                if (isSelection)
                {
                    return tb.PositionToPlace(tb.SelectionStart + tb.SelectionLength);
                }
                return end;
            }
            set
            {
                if (isSelection)
                {
                    // This stub stores the selection as a start position and a length, so the span
                    // is always normalized. If End is set before the current start, Start then
                    // reads the earlier end. In the public class a range keeps Start and End as
                    // they were set, even when Start comes after End.
                    int from = tb.SelectionStart;
                    int to = tb.PlaceToPos(value);
                    tb.SelectSpan(Math.Min(from, to), Math.Abs(to - from));
                    return;
                }
                end = value;
            }
        }

        public string Text
        {
            get
            {
                int from;
                int to;
                GetPositions(out from, out to);
                return tb.TextCache.Substring(from, to - from);
            }
        }

        // A read-only range cannot be typed over or edited (the box keeps its chars marked)
        public bool ReadOnly
        {
            get
            {
                int from;
                int to;
                GetPositions(out from, out to);
                return tb.IsReadOnly(from, to - from);
            }
            set
            {
                int from;
                int to;
                GetPositions(out from, out to);
                tb.SetReadOnly(from, to - from, value);
            }
        }

        public char CharAfterStart
        {
            get
            {
                Place place = Start;
                string line = tb.GetLine(place.iLine);
                if (place.iChar < 0 || place.iChar >= line.Length)
                {
                    return '\n';
                }
                return line[place.iChar];
            }
        }

        public char CharBeforeStart
        {
            get
            {
                Place place = Start;
                string line = tb.GetLine(place.iLine);
                if (place.iChar <= 0 || place.iChar > line.Length)
                {
                    return '\n';
                }
                return line[place.iChar - 1];
            }
        }

        public Range Clone()
        {
            return new Range(tb, Start, End);
        }

        public void ClearStyle(StyleIndex styleIndex)
        {
            // the stand-in colours no chars, so there is no style to clear
        }

        // Widens the range to whole lines
        public void Expand()
        {
            int from;
            int to;
            GetPositions(out from, out to);
            Place first = tb.PositionToPlace(from);
            Place last = tb.PositionToPlace(to);
            Start = new Place(0, first.iLine);
            End = new Place(tb.GetLine(last.iLine).Length, last.iLine);
        }

        public void SelectAll()
        {
            int lastLine = tb.LinesCount - 1;
            Start = new Place(0, 0);
            End = new Place(tb.GetLine(lastLine).Length, lastLine);
        }

        // Moves Start one char left (to the end of the previous shown line at a line start); false at the text start
        public bool GoLeftThroughFolded()
        {
            Place place = Start;
            if (place.iChar > 0)
            {
                Start = new Place(place.iChar - 1, place.iLine);
                return true;
            }
            int iLine = place.iLine - 1;
            while (iLine >= 0 && tb.IsLineHidden(iLine))
            {
                iLine--;
            }
            if (iLine < 0)
            {
                return false;
            }
            Start = new Place(tb.GetLine(iLine).Length, iLine);
            return true;
        }

        // Moves Start one char right (to the start of the next shown line at a line end); false at the text end
        public bool GoRightThroughFolded()
        {
            Place place = Start;
            if (place.iChar < tb.GetLine(place.iLine).Length)
            {
                Start = new Place(place.iChar + 1, place.iLine);
                return true;
            }
            int iLine = place.iLine + 1;
            while (iLine < tb.LinesCount && tb.IsLineHidden(iLine))
            {
                iLine++;
            }
            if (iLine >= tb.LinesCount)
            {
                return false;
            }
            Start = new Place(0, iLine);
            return true;
        }

        // The run of chars around Start that each match allowedCharsPattern
        public Range GetFragment(string allowedCharsPattern)
        {
            Regex regex = new Regex(allowedCharsPattern);
            Range r = new Range(tb, Start, Start);
            while (r.GoLeftThroughFolded())
            {
                if (!regex.IsMatch(r.CharAfterStart.ToString()))
                {
                    r.GoRightThroughFolded();
                    break;
                }
            }
            Place fragmentStart = r.Start;

            r.Start = Start;
            do
            {
                if (!regex.IsMatch(r.CharAfterStart.ToString()))
                {
                    break;
                }
            }
            while (r.GoRightThroughFolded());
            Place fragmentEnd = r.Start;

            return new Range(tb, fragmentStart, fragmentEnd);
        }

        private void GetPositions(out int from, out int to)
        {
            int a = tb.PlaceToPos(Start);
            int b = tb.PlaceToPos(End);
            from = Math.Min(a, b);
            to = Math.Max(a, b);
        }
    }
}
