// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting), whose
// Mono build throws NotImplementedException from its collections: the Chart control with the members
// the suite's code calls. It keeps the series, areas and styles it is given and draws column and line
// series itself, with the axis maximum, grid interval and point labels that were set.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line, Bar, Column, Area, Pie }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public class ChartNamedElementCollection<T> : Collection<T> where T : class
    {
        private readonly Func<T, string> nome;
        internal ChartNamedElementCollection(Func<T, string> nome) { this.nome = nome; }
        /// <summary>
        /// Add does not check names for uniqueness, unlike the real collections, which reject a
        /// duplicate name. This indexer returns the first match and throws
        /// InvalidOperationException when no element has the name.
        /// </summary>
        public T this[string name] => this.First(i => nome(i) == name);
        public T FindByName(string name) => this.FirstOrDefault(i => nome(i) == name);
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { internal ChartAreaCollection() : base(a => a.Name) { } }
    public class SeriesCollection : ChartNamedElementCollection<Series> { internal SeriesCollection() : base(s => s.Name) { } }
    public class TitleCollection : ChartNamedElementCollection<Title> { internal TitleCollection() : base(t => t.Name) { } }
    public class LegendCollection : ChartNamedElementCollection<Legend> { internal LegendCollection() : base(l => l.Name) { } }

    public class Title
    {
        public Title() { }
        public Title(string text) { Text = text; }
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
    }

    public class Legend
    {
        public Legend() { }
        public Legend(string name) { Name = name; }
        public string Name { get; set; } = "";
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class TickMark : Grid { }

    public class LabelStyle
    {
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8);
        public Color ForeColor { get; set; } = Color.Black;
        public string Format { get; set; } = "";
    }

    public class CustomLabel
    {
        public string Text { get; set; } = "";
    }

    public class CustomLabelCollection : Collection<CustomLabel> { }

    public class Axis
    {
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public Grid MajorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public CustomLabelCollection CustomLabels { get; } = new CustomLabelCollection();
        /// <summary>NaN: the chart takes the largest value of its series.</summary>
        public double Maximum { get; set; } = double.NaN;
        public double Minimum { get; set; } = double.NaN;
        /// <summary>0: five grid steps.</summary>
        public double Interval { get; set; }
    }

    public class ChartArea
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; } = "";
        public Color BackColor { get; set; } = Color.Transparent;
        public int BorderWidth { get; set; } = 1;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; } = "";
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public string Label { get; set; } = "";
        public Color LabelForeColor { get; set; } = Color.Black;
        public Font Font { get; set; } = new Font("Microsoft Sans Serif", 8);
        public int LabelAngle { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public string ToolTip { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>A text X becomes the point's axis label and its X value its position (1, 2, …).</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint p = new DataPoint { YValues = yValue.Select(Convert.ToDouble).ToArray() };
            if (xValue is string texto) { p.AxisLabel = texto; p.XValue = Count + 1; }
            else p.XValue = Convert.ToDouble(xValue);
            Add(p);
            return Count - 1;
        }

        public int AddY(params object[] yValue) => AddXY(Count + 1, yValue);
    }

    public class Series
    {
        private readonly Collections.Generic.Dictionary<string, string> propriedades = new Collections.Generic.Dictionary<string, string>();
        public Series() { }
        public Series(string name) { Name = name; }
        public string Name { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public string ChartArea { get; set; } = "";
        /// <summary>
        /// Every series defaults to SteelBlue here, whereas the real control leaves Color empty and
        /// gives each series a different palette colour.
        /// </summary>
        public Color Color { get; set; } = Color.SteelBlue;
        public int BorderWidth { get; set; } = 1;
        public Color ShadowColor { get; set; } = Color.Empty;
        public int ShadowOffset { get; set; }
        public string ToolTip { get; set; } = "";
        public DataPointCollection Points { get; } = new DataPointCollection();
        /// <summary>Custom properties such as "PointWidth" (the column's share of its slot, 0.8 unless set).</summary>
        public string this[string name]
        {
            get => propriedades.TryGetValue(name, out string v) ? v : null;
            set => propriedades[name] = value;
        }
    }

    public class Chart : Control
    {
        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public LegendCollection Legends { get; } = new LegendCollection();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Only the first chart area is drawn, and every series goes into it whatever its
            // ChartArea says. Legends, tick marks and custom labels are not drawn, unlike in the
            // real control.
            ChartArea area = ChartAreas[0];
            float topo = 4;
            foreach (Title t in Titles)
            {
                // Titles are drawn left-aligned in the control's font, whereas the real control
                // centres them by default.
                g.DrawString(t.Text, Font, Brushes.Black, 4, topo);
                topo += Font.Height + 2;
            }
            Axis ay = area.AxisY, ax = area.AxisX;
            var pontos = Series.SelectMany(s => s.Points).ToList();
            // The raw largest value becomes the top of the axis, whereas the real control rounds
            // its automatic maximum up.
            double max = !double.IsNaN(ay.Maximum) ? ay.Maximum : Math.Max(1, pontos.Select(p => p.YValues[0]).DefaultIfEmpty(0).Max());
            double min = !double.IsNaN(ay.Minimum) ? ay.Minimum : Math.Min(0, pontos.Select(p => p.YValues[0]).DefaultIfEmpty(0).Min());
            double passo = ay.Interval > 0 ? ay.Interval : (max - min) / 5;
            float esquerda = 8 + g.MeasureString(max.ToString(ay.LabelStyle.Format), ay.LabelStyle.Font).Width;
            RectangleF plano = new RectangleF(esquerda, topo + 8, Width - esquerda - 8, Height - topo - 16 - ax.LabelStyle.Font.Height);
            if (plano.Width <= 0 || plano.Height <= 0 || max <= min)
                return;
            if (area.BackColor != Color.Transparent)
                using (SolidBrush fundo = new SolidBrush(area.BackColor)) g.FillRectangle(fundo, plano);
            Func<double, float> y = v => plano.Bottom - (float)((v - min) / (max - min)) * plano.Height;

            // Dash is the only line style honoured; Dot, DashDot and DashDotDot are drawn solid.
            using (Pen grade = new Pen(ay.MajorGrid.LineColor) { DashStyle = ay.MajorGrid.LineDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid })
            using (SolidBrush texto = new SolidBrush(ay.LabelStyle.ForeColor))
                for (int i = 0; passo > 0 && i <= (int)Math.Round((max - min) / passo) && i < 100; i++)
                {
                    double v = min + i * passo;
                    if (ay.MajorGrid.Enabled) g.DrawLine(grade, plano.Left, y(v), plano.Right, y(v));
                    string rotulo = v.ToString(ay.LabelStyle.Format);
                    g.DrawString(rotulo, ay.LabelStyle.Font, texto, plano.Left - g.MeasureString(rotulo, ay.LabelStyle.Font).Width - 2, y(v) - ay.LabelStyle.Font.Height / 2f);
                }
            if (ax.LineWidth > 0)
                using (Pen eixo = new Pen(ax.LineColor, ax.LineWidth)) g.DrawLine(eixo, plano.Left, y(Math.Max(min, 0)), plano.Right, y(Math.Max(min, 0)));

            int slots = Math.Max(1, Series.Select(s => s.Points.Count).DefaultIfEmpty(0).Max());
            float largura = plano.Width / slots;
            // Bar series are drawn as vertical columns, like Column ones, and every other type,
            // Point, Area and Pie included, is drawn as a line. X values and the X axis range are
            // ignored, and points are spaced by their index.
            var colunas = Series.Where(s => s.ChartType == SeriesChartType.Column || s.ChartType == SeriesChartType.Bar).ToList();
            for (int k = 0; k < Series.Count; k++)
            {
                Series s = Series[k];
                double fator = double.TryParse(s["PointWidth"], Globalization.NumberStyles.Float, Globalization.CultureInfo.InvariantCulture, out double pw) ? pw : 0.8;
                int c = colunas.IndexOf(s);
                float barra = (float)(largura * fator) / Math.Max(1, colunas.Count);
                PointF? anterior = null;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint p = s.Points[i];
                    float centro = plano.Left + largura * (i + 0.5f);
                    float topoPonto = y(p.YValues[0]);
                    if (c >= 0)
                    {
                        float x = centro - (float)(largura * fator) / 2 + c * barra;
                        RectangleF r = RectangleF.FromLTRB(x, Math.Min(topoPonto, y(0)), x + barra, Math.Max(topoPonto, y(0)));
                        using (SolidBrush b = new SolidBrush(p.Color.IsEmpty ? s.Color : p.Color)) g.FillRectangle(b, r);
                        centro = x + barra / 2;
                    }
                    else
                    {
                        PointF atual = new PointF(centro, topoPonto);
                        using (Pen linha = new Pen(s.Color, Math.Max(1, s.BorderWidth)))
                            if (anterior.HasValue) g.DrawLine(linha, anterior.Value, atual);
                        anterior = atual;
                    }
                    // The label is drawn as written. Keywords such as #VALY, which the real
                    // control replaces with the point's value, are not expanded.
                    if (!string.IsNullOrEmpty(p.Label))
                        using (SolidBrush b = new SolidBrush(p.LabelForeColor))
                            g.DrawString(p.Label, p.Font, b, centro - g.MeasureString(p.Label, p.Font).Width / 2, topoPonto - p.Font.Height - 1);
                    if (k == 0 && !string.IsNullOrEmpty(p.AxisLabel))
                        using (SolidBrush b = new SolidBrush(ax.LabelStyle.ForeColor))
                            g.DrawString(p.AxisLabel, ax.LabelStyle.Font, b, plano.Left + largura * (i + 0.5f) - g.MeasureString(p.AxisLabel, ax.LabelStyle.Font).Width / 2, plano.Bottom + 2);
                }
            }
        }
    }
}
