// Stand-in for DevExpress.XtraCharts, the WinForms chart control of the Trend, Analysis and
// Teach-In pages: only the types and members they use. ChartControl draws its visible series plainly
// with System.Drawing (lines, or bars for a bar view) within the visible ranges of the X axis and of
// each series' Y axis, the visible axes with their labels and titles, and the legend.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.XtraCharts
{
    public enum ScaleType { Numerical, DateTime }
    public enum SortingMode { None, Ascending }
    public enum NumericFormat { General, Number }
    public enum FillMode { Empty, Solid }
    public enum DateTimeMeasurementUnit { Second }
    public enum DateTimeFormat { General, Custom }
    public enum AxisAlignment { Near, Far }
    public enum LegendAlignmentHorizontal { Right }

    public class ChartScrollEventArgs : EventArgs { }
    public class ChartZoomEventArgs : EventArgs { }
    public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);
    public delegate void ChartZoomEventHandler(object sender, ChartZoomEventArgs e);

    public class ChartElement : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ChartControl : Control, ISupportInitialize
    {
        private Diagram m_Diagram;

        public ChartControl()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public Diagram Diagram { get { return m_Diagram; } set { m_Diagram = value; Invalidate(); } }
        public SeriesCollection Series { get; } = new SeriesCollection();
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();
        public Legend Legend { get; } = new Legend();

        public Series[] SeriesSerializable
        {
            set
            {
                Series.Clear();
                foreach (Series series in value)
                {
                    series.Chart = this;
                    Series.Add(series);
                }
            }
        }

        /// <summary>
        /// The user cannot zoom or scroll this chart, so these are never raised.
        /// </summary>
        public event ChartScrollEventHandler Scroll { add { } remove { } }
        public event ChartZoomEventHandler Zoom { add { } remove { } }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// This stub stores CrosshairOptions, GridLines, Tickmarks, NumericOptions, Label.Angle,
        /// ResolveOverlappingOptions, Legend.AlignmentHorizontal, series labels and ToolTipEnabled
        /// but never reads them here. DevExpress applies them, drawing a crosshair, grid lines and
        /// rotated labels and placing the legend as set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Diagram == null)
                return;
            Graphics g = e.Graphics;
            List<Axis2D> ys = Diagram.YAxes.Where(a => a.Visible).ToList();
            List<Axis2D> left = ys.Where(a => a.Alignment == AxisAlignment.Near).ToList();
            List<Axis2D> right = ys.Except(left).ToList();
            int legend = Legend.Visible ? 110 : 0;
            Rectangle plot = Rectangle.FromLTRB(10 + 55 * left.Count, 10, Width - 10 - 55 * right.Count - legend, Height - 40);
            if (plot.Width < 2 || plot.Height < 2)
                return;
            g.DrawRectangle(Pens.LightGray, plot);
            Axis2D x = Diagram.XAxis;
            DrawAxis(g, x, plot, plot.Bottom, 0);
            for (int i = 0; i < left.Count; i++)
                DrawAxis(g, left[i], plot, plot.Left - 55 * i, -1);
            for (int i = 0; i < right.Count; i++)
                DrawAxis(g, right[i], plot, plot.Right + 55 * i, 1);
            g.SetClip(plot);
            foreach (Series series in Series)
                if (series.Visible && series.View != null)
                    DrawSeries(g, series, x, series.View.YAxis, plot);
            g.ResetClip();
            int top = plot.Top;
            if (legend > 0)
                foreach (Series series in Series.Where(s => s.View != null))
                {
                    using (Brush brush = new SolidBrush(series.View.Color))
                        g.FillRectangle(brush, plot.Right + 10, top + 3, 10, 10);
                    g.DrawString(string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText, Font, Brushes.Black, plot.Right + 24, top);
                    top += 18;
                }
        }

        private void DrawSeries(Graphics g, Series series, Axis2D x, Axis2D y, Rectangle plot)
        {
            // The ranges are used as set, so Range.Auto is ignored and an unset bound counts as 0,
            // while DevExpress derives an automatic range from the points. With both X bounds
            // unset, only points whose argument is 0 pass the filter, and Map puts them at the
            // left edge.
            double x0 = Num(x.Range.MinValue), x1 = Num(x.Range.MaxValue), y0 = Num(y.Range.MinValue), y1 = Num(y.Range.MaxValue);
            // Points are joined in collection order and SeriesPointsSorting is ignored, whereas
            // DevExpress sorts the points by argument when it is set to Ascending.
            PointF[] points = series.Points.Where(p => Num(p.Argument) >= Math.Min(x0, x1) && Num(p.Argument) <= Math.Max(x0, x1))
                .Select(p => new PointF(Map(Num(p.Argument), x0, x1, plot.Left, plot.Right), Map(p.Values[0], y0, y1, plot.Bottom, plot.Top))).ToArray();
            if (series.View is SideBySideBarSeriesView)
            {
                float width = Math.Max(1f, (float)(plot.Width / Math.Max(1, Math.Abs(x1 - x0)) * 0.8));
                using (Brush brush = new SolidBrush(series.View.Color))
                    foreach (PointF p in points)
                        g.FillRectangle(brush, p.X - width / 2, Math.Min(p.Y, plot.Bottom), width, Math.Abs(plot.Bottom - p.Y));
            }
            else if (points.Length > 1)
                using (Pen pen = new Pen(series.View.Color))
                    g.DrawLines(pen, points);
        }

        /// <summary>
        /// An axis at pos: below the plot (side 0), left of it (-1) or right of it (1).
        /// </summary>
        private void DrawAxis(Graphics g, Axis2D axis, Rectangle plot, int pos, int side)
        {
            double a = Num(axis.Range.MinValue), b = Num(axis.Range.MaxValue);
            // Without custom labels, only the two ends of the range get a label, whereas
            // DevExpress spreads generated tick labels over the whole range.
            IEnumerable<Tuple<double, string>> ticks = axis.CustomLabels.Count > 0
                ? axis.CustomLabels.Select(l => Tuple.Create(Num(l.AxisValue), l.Name))
                : new[] { Tuple.Create(a, Format(axis, axis.Range.MinValue)), Tuple.Create(b, Format(axis, axis.Range.MaxValue)) };
            using (Pen pen = new Pen(axis.Color))
                if (side == 0)
                    g.DrawLine(pen, plot.Left, pos, plot.Right, pos);
                else
                    g.DrawLine(pen, pos, plot.Top, pos, plot.Bottom);
            StringFormat format = new StringFormat { Alignment = side == 0 ? StringAlignment.Center : side < 0 ? StringAlignment.Far : StringAlignment.Near, LineAlignment = StringAlignment.Center };
            using (Brush brush = new SolidBrush(axis.Label.TextColor.IsEmpty ? ForeColor : axis.Label.TextColor))
                foreach (Tuple<double, string> tick in ticks.Where(t => t.Item1 >= Math.Min(a, b) && t.Item1 <= Math.Max(a, b)))
                {
                    float p = side == 0 ? Map(tick.Item1, a, b, plot.Left, plot.Right) : Map(tick.Item1, a, b, plot.Bottom, plot.Top);
                    g.DrawString(tick.Item2, Font, brush, side == 0 ? new RectangleF(p - 40, pos + 2, 80, 16) : new RectangleF(side < 0 ? pos - 42 : pos + 2, p - 8, 40, 16), format);
                }
            if (!axis.Title.Visible || string.IsNullOrEmpty(axis.Title.Text))
                return;
            format.Alignment = StringAlignment.Center;
            if (side != 0)
                format.FormatFlags = StringFormatFlags.DirectionVertical;
            using (Brush brush = new SolidBrush(axis.Title.TextColor.IsEmpty ? ForeColor : axis.Title.TextColor))
                g.DrawString(axis.Title.Text, axis.Title.Font ?? Font, brush, side == 0 ? new RectangleF(plot.Left, pos + 18, plot.Width, 18)
                    : new RectangleF(side < 0 ? pos - 56 : pos + 42, plot.Top, 14, plot.Height), format);
        }

        private static string Format(Axis2D axis, object value)
        {
            SwiftPlotDiagramAxisXBase time = axis as SwiftPlotDiagramAxisXBase;
            // FormatString is used whenever it is set, whatever DateTimeOptions.Format says, and
            // numbers always use 0.##. DevExpress applies FormatString only for the Custom format
            // and formats numbers by NumericOptions.
            return value is DateTime ? ((DateTime)value).ToString(time == null || time.DateTimeOptions.FormatString == null ? "HH:mm:ss" : time.DateTimeOptions.FormatString)
                : Num(value).ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static double Num(object value)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static float Map(double value, double from, double to, float start, float end)
        {
            return from == to ? start : (float)(start + (value - from) / (to - from) * (end - start));
        }
    }

    public class SeriesCollection : List<Series>
    {
        public Series this[string name] { get { return Find(s => s.Name == name); } }
    }

    public class CrosshairOptions
    {
        public bool HighlightPoints { get; set; }
        public bool ShowCrosshairLabels { get; set; }
        public bool ShowGroupHeaders { get; set; }
        public bool ShowOnlyInFocusedPane { get; set; }
    }

    public class Legend
    {
        public bool Visible { get; set; } = true;
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
    }

    public abstract class Diagram : ChartElement
    {
        internal abstract Axis2D XAxis { get; }

        /// <summary>
        /// The primary Y axis first, then the secondary ones.
        /// </summary>
        internal abstract IEnumerable<Axis2D> YAxes { get; }

        internal Axis2D FindY(string name)
        {
            return YAxes.Skip(1).FirstOrDefault(a => a.Name == name) ?? YAxes.First();
        }
    }

    public class XYDiagram : Diagram
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisYBase AxisY { get; } = new AxisYBase();
        public List<SecondaryAxisY> SecondaryAxesY { get; } = new List<SecondaryAxisY>();
        internal override Axis2D XAxis { get { return AxisX; } }
        internal override IEnumerable<Axis2D> YAxes { get { return new Axis2D[] { AxisY }.Concat(SecondaryAxesY); } }
    }

    public class SwiftPlotDiagram : Diagram
    {
        public SwiftPlotDiagramAxisXBase AxisX { get; } = new SwiftPlotDiagramAxisXBase();
        public SwiftPlotDiagramAxisYBase AxisY { get; } = new SwiftPlotDiagramAxisYBase();
        public List<SwiftPlotDiagramSecondaryAxisY> SecondaryAxesY { get; } = new List<SwiftPlotDiagramSecondaryAxisY>();
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        internal override Axis2D XAxis { get { return AxisX; } }
        internal override IEnumerable<Axis2D> YAxes { get { return new Axis2D[] { AxisY }.Concat(SecondaryAxesY); } }
    }

    public class Axis2D : ChartElement
    {
        public AxisRange Range { get; } = new AxisRange();
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisLabel Label { get; } = new AxisLabel();
        public List<CustomAxisLabel> CustomLabels { get; } = new List<CustomAxisLabel>();
        public GridLines GridLines { get; } = new GridLines();
        public NumericOptions NumericOptions { get; } = new NumericOptions();
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.Gray;
        public string Name { get; set; }
        public int AxisID { get; set; }
        public AxisAlignment Alignment { get; set; }
        public string VisibleInPanesSerializable { get; set; }
    }

    public class AxisX : Axis2D { }
    public class AxisYBase : Axis2D { }
    public class SecondaryAxisY : AxisYBase { public SecondaryAxisY() { Alignment = AxisAlignment.Far; } }
    public class SwiftPlotDiagramAxisYBase : Axis2D { }
    public class SwiftPlotDiagramSecondaryAxisY : SwiftPlotDiagramAxisYBase { public SwiftPlotDiagramSecondaryAxisY() { Alignment = AxisAlignment.Far; } }

    public class SwiftPlotDiagramAxisXBase : Axis2D
    {
        public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; }
        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; }
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
    }

    public class DateTimeOptions
    {
        public DateTimeFormat Format { get; set; }
        public string FormatString { get; set; }
    }

    /// <summary>
    /// A range; values keep the type they were set with (DateTime or number).
    /// </summary>
    public class ScrollingRange
    {
        public bool Auto { get; set; }
        public bool SideMarginsEnabled { get; set; }
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public string MinValueSerializable { set { MinValue = double.Parse(value, CultureInfo.InvariantCulture); } }
        public string MaxValueSerializable { set { MaxValue = double.Parse(value, CultureInfo.InvariantCulture); } }

        public void SetMinMaxValues(object min, object max)
        {
            MinValue = min;
            MaxValue = max;
        }
    }

    public class AxisRange : ScrollingRange
    {
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();
        public bool AlwaysShowZeroLevel { get; set; }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public bool Visible { get; set; }
        public Color TextColor { get; set; }
    }

    public class AxisLabel
    {
        public int Angle { get; set; }
        public Color TextColor { get; set; }
        public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();
    }

    public class ResolveOverlappingOptions
    {
        public bool AllowHide { get; set; }
        public bool AllowRotate { get; set; }
        public bool AllowStagger { get; set; }
    }

    public class GridLines { public bool Visible { get; set; } }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }
        public int Precision { get; set; }
    }

    public class Tickmarks
    {
        public int Length { get; set; }
        public int MinorLength { get; set; }
        public bool MinorVisible { get; set; }
    }

    public class CustomAxisLabel
    {
        public CustomAxisLabel() { }

        public CustomAxisLabel(string name, object axisValue)
        {
            Name = name;
            AxisValue = axisValue;
        }

        public string Name { get; set; }
        public object AxisValue { get; set; }
        public string AxisValueSerializable { set { AxisValue = double.Parse(value, CultureInfo.InvariantCulture); } }
    }

    public class SeriesBase
    {
        public SeriesViewBase View { get; set; }
        public SeriesLabelBase Label { get; set; }
    }

    public class Series : ChartElement
    {
        private SeriesViewBase m_View;
        private bool m_Visible = true;

        public Series()
        {
            Points = new SeriesPointCollection(this);
        }

        internal ChartControl Chart { get; set; }
        public string Name { get; set; }
        public string LegendText { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
        public SortingMode SeriesPointsSorting { get; set; }
        public DevExpress.Utils.DefaultBoolean ToolTipEnabled { get; set; }
        public SeriesLabelBase Label { get; set; }
        public SeriesPointCollection Points { get; private set; }
        public SeriesViewBase View { get { return m_View; } set { m_View = value; value.Owner = this; } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Changed(); } }

        internal void Changed()
        {
            if (Chart != null)
                Chart.Invalidate();
        }
    }

    /// <summary>
    /// Only adding and clearing points repaints the chart, and removing or replacing a point does
    /// not, unlike DevExpress, which redraws after any change to the points.
    /// </summary>
    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        private Series m_Owner;

        internal SeriesPointCollection(Series owner)
        {
            m_Owner = owner;
        }

        protected override void InsertItem(int index, SeriesPoint item)
        {
            base.InsertItem(index, item);
            m_Owner.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_Owner.Changed();
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argument = argument;
            Values = values;
        }

        public object Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public class SeriesViewBase : ChartElement
    {
        internal Series Owner { get; set; }
        public Color Color { get; set; }
        public string AxisYName { get; set; }

        internal Diagram Diagram { get { return Owner.Chart.Diagram; } }

        internal Axis2D YAxis { get { return Diagram.FindY(AxisYName); } }
    }

    public class SwiftPlotSeriesView : SeriesViewBase
    {
        public SwiftPlotDiagramAxisXBase AxisX { get { return ((SwiftPlotDiagram)Diagram).AxisX; } }
        public SwiftPlotDiagramAxisYBase AxisY { get { return (SwiftPlotDiagramAxisYBase)YAxis; } }
    }

    public class LineSeriesView : SeriesViewBase
    {
        public LineStyle LineStyle { get; } = new LineStyle();
        public AxisYBase AxisY { get { return (AxisYBase)YAxis; } }
    }

    public class SideBySideBarSeriesView : SeriesViewBase
    {
        public FillStyle FillStyle { get; } = new FillStyle();
    }

    /// <summary>
    /// Thickness is never read, so lines are drawn 1 pixel wide, unlike DevExpress, which draws
    /// them with this thickness.
    /// </summary>
    public class LineStyle { public int Thickness { get; set; } = 1; }
    public class FillStyle { public FillMode FillMode { get; set; } }
    public class SeriesLabelBase : ChartElement { public bool LineVisible { get; set; } }
    public class PointSeriesLabel : SeriesLabelBase { }
    public class SideBySideBarSeriesLabel : SeriesLabelBase { }
}
