// Stand-in for Microsoft's chart control (System.Windows.Forms.DataVisualization.Charting),
// which Debian's Mono ships only as a stub that throws. It holds just the members that Form1
// and its InitializeComponent use, and hands the drawing to a ZedGraph GraphPane: one chart
// area with AxisX, AxisY (current) and AxisY2 (voltage), series bound with DataBindXY, a click
// that sets CursorX.Position in axis units before Click and MouseDown fire, and a drag that
// zooms the time axis, followed by MouseCaptureChanged. A double click resets the zoom, as the
// chart's zoom-reset button does.
using System.Collections.Generic;
using System.Drawing;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only three of the chart types; code naming any other type will not build against this stub.
    /// </summary>
    public enum SeriesChartType { Line, Point, Area }

    public enum AxisType { Primary, Secondary }

    public class Chart : Control
    {
        private readonly GraphPane pane = new GraphPane();
        private int dragStart = -1;
        private int dragNow;

        public ElementList<ChartArea> ChartAreas { get; }
        public ElementList<Series> Series { get; }

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ElementList<ChartArea>(this);
            Series = new ElementList<Series>(this);
            pane.Title.IsVisible = false;
            pane.Legend.IsVisible = false;
            pane.Y2Axis.IsVisible = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            pane.Rect = ClientRectangle;
            if (ChartAreas.Count > 0)
            {
                ChartArea area = ChartAreas[0];
                pane.Chart.Fill = new Fill(area.BackColor);
                area.AxisX.ApplyTo(pane.XAxis);
                area.AxisY.ApplyTo(pane.YAxis);
                area.AxisY2.ApplyTo(pane.Y2Axis);
            }
            pane.CurveList.Clear();
            foreach (Series s in Series)
            {
                LineItem curve = pane.AddCurve("", s.Points.List, s.Color,
                    s.ChartType == SeriesChartType.Point ? SymbolType.Diamond : SymbolType.None);
                curve.IsY2Axis = s.YAxisType == AxisType.Secondary;
                curve.Line.IsVisible = s.ChartType != SeriesChartType.Point;
                curve.Symbol.Fill = new Fill(s.Color);
                if (s.ChartType == SeriesChartType.Area) curve.Line.Fill = new Fill(s.Color);
            }
            pane.AxisChange(e.Graphics);
            pane.Draw(e.Graphics);
            if (dragStart >= 0)
            {
                using (Brush b = new SolidBrush(Color.FromArgb(80, Color.LightSkyBlue)))
                {
                    e.Graphics.FillRectangle(b, Math.Min(dragStart, dragNow), pane.Chart.Rect.Top,
                        Math.Abs(dragNow - dragStart), pane.Chart.Rect.Height);
                }
            }
        }

        private double AxisX(int x)
        {
            double value, y;
            pane.ReverseTransform(new PointF(x, 0), out value, out y);
            return value;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (ChartAreas.Count > 0)
            {
                ChartAreas[0].CursorX.Position = AxisX(e.X);
                if (e.Button == MouseButtons.Left && ChartAreas[0].CursorX.IsUserSelectionEnabled) dragStart = dragNow = e.X;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragStart >= 0)
            {
                dragNow = e.X;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            int start = dragStart;
            dragStart = -1;
            if (start >= 0 && Math.Abs(e.X - start) > 3)
            {
                ChartAreas[0].AxisX.ScaleView.Zoom(AxisX(Math.Min(start, e.X)), AxisX(Math.Max(start, e.X)));
                OnMouseCaptureChanged(EventArgs.Empty);
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (ChartAreas.Count > 0 && ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                ChartAreas[0].AxisX.ScaleView.ZoomReset();
                OnMouseCaptureChanged(EventArgs.Empty);
            }
            base.OnDoubleClick(e);
        }
    }

    /// <summary>Chart parts; a change repaints the chart that holds them.</summary>
    public class ChartElement
    {
        internal Chart chart;

        internal void Changed()
        {
            if (chart != null) chart.Invalidate();
        }
    }

    public class ElementList<T> : List<T> where T : ChartElement
    {
        private readonly Chart chart;

        internal ElementList(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>
        /// Only this Add links the part to the chart; Insert, AddRange or Add through a
        /// List&lt;T&gt; reference skip it, unlike the library's collections, which link parts
        /// however they are added.
        /// </summary>
        public new void Add(T item)
        {
            item.chart = chart;
            base.Add(item);
            chart.Invalidate();
        }
    }

    public class ChartArea : ChartElement
    {
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Cursor CursorX { get; }
        public Color BackColor { get; set; } = Color.White;

        public ChartArea()
        {
            AxisX = new Axis(this);
            AxisY = new Axis(this);
            AxisY2 = new Axis(this);
            CursorX = new Cursor();
        }
    }

    public class Cursor
    {
        public double Position { get; set; } = double.NaN;
        public bool IsUserSelectionEnabled { get; set; }
    }

    public class Axis
    {
        private readonly ChartElement area;
        private double minimum = double.NaN, maximum = double.NaN, interval = double.NaN;
        private string title = "";

        internal Axis(ChartElement area)
        {
            this.area = area;
            ScaleView = new AxisScaleView(this);
        }

        public AxisScaleView ScaleView { get; }

        public double Minimum { get { return minimum; } set { minimum = value; area.Changed(); } }
        public double Maximum { get { return maximum; } set { maximum = value; area.Changed(); } }
        public double Interval { get { return interval; } set { interval = value; area.Changed(); } }
        public string Title { get { return title; } set { title = value; area.Changed(); } }

        internal void Changed()
        {
            area.Changed();
        }

        internal void ApplyTo(ZedGraph.Axis axis)
        {
            axis.Title.Text = title;
            axis.Scale.MinAuto = double.IsNaN(ScaleView.ViewMinimum);
            axis.Scale.MaxAuto = double.IsNaN(ScaleView.ViewMaximum);
            axis.Scale.MajorStepAuto = double.IsNaN(interval);
            axis.Scale.MinorStepAuto = axis.Scale.MajorStepAuto;
            if (!axis.Scale.MinAuto) axis.Scale.Min = ScaleView.ViewMinimum;
            if (!axis.Scale.MaxAuto) axis.Scale.Max = ScaleView.ViewMaximum;
            if (!axis.Scale.MajorStepAuto)
            {
                axis.Scale.MajorStep = interval;
                axis.Scale.MinorStep = interval / 5;
            }
        }
    }

    public class AxisScaleView
    {
        private readonly Axis axis;
        private double viewMinimum, viewMaximum;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        public bool IsZoomed { get; private set; }
        public double ViewMinimum { get { return IsZoomed ? viewMinimum : axis.Minimum; } }
        public double ViewMaximum { get { return IsZoomed ? viewMaximum : axis.Maximum; } }

        public void Zoom(double viewStart, double viewEnd)
        {
            viewMinimum = viewStart;
            viewMaximum = viewEnd;
            IsZoomed = true;
            axis.Changed();
        }

        /// <summary>
        /// Clears the zoom in one step; the library keeps a history of views and its ZoomReset()
        /// goes back only to the previous one.
        /// </summary>
        public void ZoomReset()
        {
            IsZoomed = false;
            axis.Changed();
        }
    }

    public class Series : ChartElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public DataPointCollection Points { get; }
        public Color Color { get; set; } = Color.Blue;
        public SeriesChartType ChartType { get; set; }
        public AxisType YAxisType { get; set; }
    }

    public class DataPointCollection
    {
        private readonly ChartElement series;

        internal DataPointCollection(ChartElement series)
        {
            this.series = series;
        }

        internal PointPairList List { get; private set; } = new PointPairList();

        public int Count { get { return List.Count; } }

        /// <summary>
        /// Takes only double arrays, where the library accepts any enumerable of values.
        /// </summary>
        public void DataBindXY(double[] xValues, double[] yValues)
        {
            List = new PointPairList(xValues, yValues);
            series.Changed();
        }
    }
}
