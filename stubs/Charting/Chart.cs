// Stand-in replacement for System.Windows.Forms.DataVisualization.Charting (not the real library),
// written for this project from the callers in src/FormSignChart.cs, because Mono's assembly of this
// name is a non-working shell. Only the members the app uses; draws Pie and Column series, value
// labels, titles and palette colours with GDI+, and repaints when points are bound.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Two types only, where the real enum has many more.
    /// </summary>
    public enum SeriesChartType
    {
        Column,
        Pie
    }

    public enum ChartColorPalette
    {
        None,
        Fire,
        SemiTransparent
    }

    public enum ChartValueType
    {
        Auto,
        String,
        Int32
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
    }

    public abstract class ChartElement
    {
        internal Chart Owner;
        public string Name { get; set; }
    }

    public class ChartArea : ChartElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Title : ChartElement
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; }
    }

    /// <summary>Chart areas, series or titles of one chart; also looked up by name.</summary>
    public class NamedCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly Chart chart;

        internal NamedCollection(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// A name not in the collection makes First throw InvalidOperationException, where the real
        /// collection throws ArgumentException.
        /// </summary>
        public T this[string name] => this.First(x => x.Name == name);

        protected override void InsertItem(int index, T item)
        {
            item.Owner = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        /// <summary>Replaces the points: one per label, with the matching value.</summary>
        public void DataBindXY(string[] xValues, double[] yValues)
        {
            Clear();
            for (int i = 0; i < xValues.Length; i++)
            {
                Add(new DataPoint { AxisLabel = xValues[i], YValues = new[] { yValues[i] } });
            }
            series.Owner?.Invalidate();
        }
    }

    public class Series : ChartElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string ChartArea { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public string CustomProperties { get; set; } = "";
        public Font Font { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsValueShownAsLabel { get; set; }
        public ChartColorPalette Palette { get; set; }
        public int ShadowOffset { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public DataPointCollection Points { get; }

        // CustomProperties reads "Key=Value, Key=Value".
        internal string Custom(string key, string fallback)
        {
            foreach (var part in (CustomProperties ?? "").Split(','))
            {
                var kv = part.Split('=');
                if (kv.Length == 2 && kv[0].Trim() == key)
                {
                    return kv[1].Trim();
                }
            }
            return fallback;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] fire = { Color.Gold, Color.Red, Color.DarkOrange, Color.Firebrick,
            Color.Orange, Color.Crimson, Color.Yellow, Color.OrangeRed, Color.DarkRed, Color.Goldenrod };
        private static readonly Color[] bright = { Color.SteelBlue, Color.Orange, Color.ForestGreen, Color.Crimson,
            Color.MediumPurple, Color.SaddleBrown, Color.HotPink, Color.Gray, Color.Olive, Color.Teal };

        public Chart()
        {
            ChartAreas = new NamedCollection<ChartArea>(this);
            Series = new NamedCollection<Series>(this);
            Titles = new NamedCollection<Title>(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public NamedCollection<ChartArea> ChartAreas { get; }
        public NamedCollection<Series> Series { get; }
        public NamedCollection<Title> Titles { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        private static Color PointColor(ChartColorPalette palette, int i)
        {
            var colors = palette == ChartColorPalette.Fire ? fire : bright;
            var c = colors[i % colors.Length];
            return palette == ChartColorPalette.SemiTransparent ? Color.FromArgb(150, c) : c;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float top = 6;
            using (var center = new StringFormat { Alignment = StringAlignment.Center })
            {
                foreach (var t in Titles)
                {
                    var font = t.Font ?? Font;
                    var size = g.MeasureString(t.Text, font, Width, center);
                    g.DrawString(t.Text, font, Brushes.Black, new RectangleF(0, top, Width, size.Height), center);
                    top += size.Height + 4;
                }
            }
            var area = RectangleF.FromLTRB(10, top + 6, Width - 10, Height - 10);
            if (area.Width < 20 || area.Height < 20)
            {
                return;
            }
            // Unlike the real chart, any type other than Pie is drawn as columns, and each series
            // fills the whole area below the titles instead of its chart area, which here lends
            // only grid settings.
            foreach (var s in Series.Where(x => x.Points.Count > 0))
            {
                if (s.ChartType == SeriesChartType.Pie)
                {
                    DrawPie(g, s, area);
                }
                else
                {
                    var ca = ChartAreas.FirstOrDefault(a => a.Name == s.ChartArea) ?? ChartAreas.FirstOrDefault() ?? new ChartArea();
                    DrawColumns(g, s, ca, area);
                }
            }
        }

        private void DrawPie(Graphics g, Series s, RectangleF area)
        {
            var font = s.Font ?? Font;
            double total = s.Points.Sum(p => Math.Max(0, p.YValues[0]));
            if (total <= 0)
            {
                return;
            }
            bool outside = s.Custom("PieLabelStyle", "Inside") == "Outside";
            float labelW = s.Points.Max(p => g.MeasureString(p.AxisLabel, font).Width);
            float labelH = font.GetHeight(g);
            float r = outside ? Math.Min(area.Width / 2 - labelW - 24, area.Height / 2 - labelH - 14)
                : Math.Min(area.Width, area.Height) / 2;
            r = Math.Max(r, 10);
            var c = new PointF(area.X + area.Width / 2, area.Y + area.Height / 2);
            var box = new RectangleF(c.X - r, c.Y - r, 2 * r, 2 * r);
            if (s.ShadowOffset > 0)
            {
                using (var shadow = new SolidBrush(Color.FromArgb(70, Color.Black)))
                {
                    g.FillEllipse(shadow, box.X + s.ShadowOffset, box.Y + s.ShadowOffset, box.Width, box.Height);
                }
            }
            float start = -90;
            using (var line = new Pen(Color.FromName(s.Custom("PieLineColor", "Black"))))
            {
                for (int i = 0; i < s.Points.Count; i++)
                {
                    var p = s.Points[i];
                    float sweep = (float)(360 * Math.Max(0, p.YValues[0]) / total);
                    if (sweep > 0)
                    {
                        using (var brush = new SolidBrush(PointColor(s.Palette, i)))
                        {
                            g.FillPie(brush, box.X, box.Y, box.Width, box.Height, start, sweep);
                        }
                        g.DrawPie(Pens.White, box.X, box.Y, box.Width, box.Height, start, sweep);
                    }
                    double mid = (start + sweep / 2) * Math.PI / 180;
                    float cos = (float)Math.Cos(mid), sin = (float)Math.Sin(mid);
                    var size = g.MeasureString(p.AxisLabel, font);
                    if (outside)
                    {
                        var edge = new PointF(c.X + r * cos, c.Y + r * sin);
                        var end = new PointF(c.X + (r + 14) * cos, c.Y + (r + 14) * sin);
                        g.DrawLine(line, edge, end);
                        float x = cos >= 0 ? end.X + 2 : end.X - 2 - size.Width;
                        g.DrawString(p.AxisLabel, font, Brushes.Black, x, end.Y - size.Height / 2);
                    }
                    else
                    {
                        g.DrawString(p.AxisLabel, font, Brushes.Black, c.X + r * 0.6f * cos - size.Width / 2,
                            c.Y + r * 0.6f * sin - size.Height / 2);
                    }
                    start += sweep;
                }
            }
        }

        private void DrawColumns(Graphics g, Series s, ChartArea ca, RectangleF area)
        {
            var font = s.Font ?? Font;
            // Negative values draw as empty columns on an axis starting at zero, where the real
            // chart extends the axis and draws them below it.
            double max = Math.Max(s.Points.Max(p => p.YValues[0]), 0);
            if (max == 0)
            {
                max = 1;
            }
            // A round step giving about five grid lines: 1, 2 or 5 times a power of ten.
            double raw = max / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), n = raw / mag;
            double step = (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
            if (s.YValueType == ChartValueType.Int32)
            {
                step = Math.Max(step, 1);
            }
            max = Math.Ceiling(max / step) * step;
            float lh = font.GetHeight(g);
            float yw = g.MeasureString(max.ToString(), font).Width;
            var plot = RectangleF.FromLTRB(area.Left + yw + 8, area.Top + lh + 4, area.Right - 8, area.Bottom - 2 * lh - 8);
            if (plot.Width < 10 || plot.Height < 10)
            {
                return;
            }
            using (var center = new StringFormat { Alignment = StringAlignment.Center })
            using (var gridY = new Pen(ca.AxisY.MajorGrid.LineColor))
            using (var gridX = new Pen(ca.AxisX.MajorGrid.LineColor))
            using (var shadow = new SolidBrush(Color.FromArgb(70, Color.Black)))
            {
                for (double v = 0; v <= max + step / 2; v += step)
                {
                    float y = plot.Bottom - (float)(v / max) * plot.Height;
                    if (ca.AxisY.MajorGrid.Enabled && v > 0)
                    {
                        g.DrawLine(gridY, plot.Left, y, plot.Right, y);
                    }
                    g.DrawLine(Pens.Black, plot.Left - 4, y, plot.Left, y);
                    var size = g.MeasureString(v.ToString(), font);
                    g.DrawString(v.ToString(), font, Brushes.Black, plot.Left - 5 - size.Width, y - size.Height / 2);
                }
                float slot = plot.Width / s.Points.Count;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    var p = s.Points[i];
                    float cx = plot.Left + slot * (i + 0.5f);
                    if (ca.AxisX.MajorGrid.Enabled)
                    {
                        g.DrawLine(gridX, cx, plot.Top, cx, plot.Bottom);
                    }
                    float h = (float)(Math.Max(0, p.YValues[0]) / max * plot.Height);
                    var bar = new RectangleF(cx - slot * 0.4f, plot.Bottom - h, slot * 0.8f, h);
                    if (s.ShadowOffset > 0 && h > 0)
                    {
                        g.FillRectangle(shadow, bar.X + s.ShadowOffset, bar.Y - s.ShadowOffset, bar.Width, h);
                    }
                    using (var brush = new SolidBrush(PointColor(s.Palette, i)))
                    {
                        g.FillRectangle(brush, bar);
                    }
                    if (s.IsValueShownAsLabel)
                    {
                        g.DrawString(p.YValues[0].ToString(), font, Brushes.Black,
                            new RectangleF(cx - slot / 2, bar.Top - lh - 2, slot, lh + 2), center);
                    }
                    g.DrawString(p.AxisLabel, font, Brushes.Black, new RectangleF(cx - slot / 2, plot.Bottom + 4, slot, 2 * lh + 4), center);
                }
                g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }
        }
    }
}
