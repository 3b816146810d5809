/*
 * Custom WinForms controls used by the forms. NoFocusButton turns off the Selectable style so that
 * it never takes the focus. EventSelectListBox draws each CLEvent as a 52-pixel entry showing its
 * title and DateString. LineHeightLabel wraps text itself, measuring one character at a time, and
 * paints the lines with extra spacing. With MaxLines set, it also resizes its own height.
 * TipTextBox shows a hint through a child label that it hides and shows on text and focus changes.
 * GroupedComboBox accepts a GroupMember setting but ignores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _31AppsLib.Classes.Entity;

namespace _31AppsLib.Classes
{
    /// <summary>A button that never takes the focus and draws no focus cue.</summary>
    public class NoFocusButton : Button
    {
        public NoFocusButton()
        {
            // With the Selectable style off, CanSelect is false, so Tab skips the button and
            // clicking it does not move the focus.
            Selectable = false;
        }

        /// <summary>
        /// DefaultValue(false) matches what the constructor sets, so the designer does not write
        /// this property out.
        /// </summary>
        [DefaultValue(false)]
        public bool Selectable
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }

    /// <summary>Drop-down list of events: title and date of each CLEvent, or a plain text item.</summary>
    public class EventSelectListBox : ListBox
    {
        public EventSelectListBox()
        {
            // OwnerDrawVariable makes the list call OnMeasureItem for each item before it calls
            // OnDrawItem.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // 52 pixels = 8 top margin + 18 title row + 2 gap + 18 date row + 6 at the bottom. The
            // title is drawn at Y + 8 and the date at Y + 28.
            e.ItemHeight = 52;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index can be -1, for example when the list is empty and still gets a draw call.
            if (e.Index < 0 || e.Index >= Items.Count)
                return;
            var r = e.Bounds;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (var b = new SolidBrush(selected ? Color.FromArgb(220, 234, 250) : BackColor))
                e.Graphics.FillRectangle(b, r);
            // An item that is not a CLEvent is drawn as centred blue text. Convert.ToString turns
            // a null item into "".
            var ev = Items[e.Index] as CLEvent;
            const TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
            if (ev != null)
            {
                // The bold font is created for each item and disposed right after the title is
                // drawn.
                using (var bold = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, ev.Title, bold, new Rectangle(r.X + 8, r.Y + 8, r.Width - 16, 18), ForeColor, flags);
                TextRenderer.DrawText(e.Graphics, ev.DateString(), Font, new Rectangle(r.X + 8, r.Y + 28, r.Width - 16, 18), Color.Gray, flags);
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, Convert.ToString(Items[e.Index]), Font, r, Color.RoyalBlue,
                    flags | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            // A light separator line along the bottom pixel row divides each entry from the next.
            e.Graphics.DrawLine(SystemPens.ControlLight, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
        }
    }

    /// <summary>
    /// A label that wraps its text with LineDistance extra pixels between lines. With MaxLines
    /// above 0 it grows to fit at most that many lines and ends a cut text with "…".
    /// </summary>
    public class LineHeightLabel : Label
    {
        private int lineDistance, maxLines;

        [DefaultValue(0)]
        public int LineDistance
        {
            get { return lineDistance; }
            // Setting either property reflows the height at once and repaints the label.
            set { lineDistance = value; FitHeight(); }
        }

        [DefaultValue(0)]
        public int MaxLines
        {
            get { return maxLines; }
            set { maxLines = value; FitHeight(); }
        }

        private int Measure(string s)
        {
            // Size.Empty puts no limit on width, so the result is the single-line width of s
            // without padding.
            return TextRenderer.MeasureText(s, Font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix).Width;
        }

        /// <summary>
        /// Wraps text by character rather than by word. It measures the line plus each new
        /// character and breaks before the character that would go past Width. Example: Width 50
        /// and 12-pixel characters turn abcdefg into abcd (48 pixels) and efg. A character wider
        /// than Width still gets a line of its own. '\r' is dropped, so CRLF breaks the same way as
        /// LF, and an empty paragraph keeps an empty line.
        /// </summary>
        private List<string> GetLines()
        {
            var lines = new List<string>();
            foreach (var para in (Text ?? "").Replace("\r", "").Split('\n'))
            {
                var line = "";
                foreach (char c in para)
                {
                    if (line.Length > 0 && Measure(line + c) > Width)
                    {
                        lines.Add(line);
                        line = "";
                    }
                    line += c;
                }
                lines.Add(line);
            }
            if (maxLines > 0 && lines.Count > maxLines)
            {
                var last = lines[maxLines - 1];
                while (last.Length > 0 && Measure(last + "…") > Width)
                    last = last.Substring(0, last.Length - 1);
                lines.RemoveRange(maxLines, lines.Count - maxLines);
                lines[maxLines - 1] = last + "…";
            }
            return lines;
        }

        private void FitHeight()
        {
            // Height is the number of lines × (Font.Height + LineDistance). Example: 3 lines,
            // Font.Height 17 and LineDistance 4 give 63. With MaxLines 0 the height is left alone.
            if (maxLines > 0)
                Height = GetLines().Count * (Font.Height + lineDistance);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        /// <summary>
        /// base.OnPaint is not called, so Label's own text drawing is skipped. TextAlign and
        /// Padding have no effect here, and each line is drawn from x = 0.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int y = 0;
            foreach (var line in GetLines())
            {
                TextRenderer.DrawText(e.Graphics, line, Font, new Point(0, y), Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
                y += Font.Height + lineDistance;
            }
        }
    }

    /// <summary>
    /// A text box that shows TipText (in TipColor/TipFont) while it is empty and not focused.
    /// The hint is a separate label over the box, so Text stays "" while it shows.
    /// </summary>
    public class TipTextBox : TextBox
    {
        /// <summary>
        /// The hint label fills the text box's client area as a child control. The I-beam cursor
        /// makes the hint look like part of the text field.
        /// </summary>
        private readonly Label tip = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.Gray, Cursor = Cursors.IBeam };

        public TipTextBox()
        {
            // Clicking the hint focuses the box, and OnGotFocus then hides the hint.
            tip.Click += (s, e) => Focus();
            Controls.Add(tip);
        }

        public string TipText
        {
            get { return tip.Text; }
            set { tip.Text = value; }
        }

        public Color TipColor
        {
            get { return tip.ForeColor; }
            set { tip.ForeColor = value; }
        }

        public Font TipFont
        {
            get { return tip.Font; }
            set { tip.Font = value; }
        }

        private void UpdateTip()
        {
            // The hint shows only when the box is both empty and not focused, so typing or
            // focusing hides it and clearing text while focused keeps it hidden.
            tip.Visible = TextLength == 0 && !Focused;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateTip();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            UpdateTip();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            UpdateTip();
        }
    }
}

namespace talvoZo
{
    /// <summary>A combo box that keeps the order of its items; grouping (GroupMember) is never used.</summary>
    public class GroupedComboBox : ComboBox
    {
        /// <summary>
        /// The getter always returns "" and assignments are dropped, so DefaultValue("") keeps the
        /// designer from writing anything.
        /// </summary>
        [DefaultValue("")]
        public string GroupMember
        {
            get { return ""; }
            set { }
        }
    }
}
