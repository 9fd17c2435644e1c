// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization), a
// renderer that Mono does not have. It keeps what the program sets (areas, legends, series with
// their points, titles) and paints each series' points as a plain line under its titles.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// These enums have one member each in this stub, while the real ones also offer other
    /// dockings, chart types and palettes.
    /// </summary>
    public enum ChartColorPalette { Bright }

    public enum Docking { Bottom }

    public enum SeriesChartType { Line }

    public class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class NamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name]
        {
            get { return this.First(item => item.Name == name); }
        }
    }

    public class Axis
    {
        public bool IsStartedFromZero { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea(string name)
        {
            Name = name;
        }

        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend : ChartNamedElement
    {
        public Legend(string name)
        {
            Name = name;
        }

        public Docking Docking { get; set; }
        public bool Enabled { get; set; }
    }

    public class Title : ChartNamedElement
    {
        public Title(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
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

        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { AxisLabel = Convert.ToString(xValue), YValues = yValue.Select(Convert.ToDouble).ToArray() });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Chart?.Invalidate();
        }
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        internal Chart Chart { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public bool IsXValueIndexed { get; set; }
        public string Legend { get; set; }
        public DataPointCollection Points { get; }
    }

    public class SeriesCollection : NamedElementCollection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
        }

        public NamedElementCollection<ChartArea> ChartAreas { get; } = new NamedElementCollection<ChartArea>();
        public NamedElementCollection<Legend> Legends { get; } = new NamedElementCollection<Legend>();
        public NamedElementCollection<Title> Titles { get; } = new NamedElementCollection<Title>();
        public SeriesCollection Series { get; }
        public ChartColorPalette Palette { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Unlike the real chart, this stub draws no axes, gridlines or legends. It ignores
        /// ChartType, Palette, chart areas and IsStartedFromZero, and stretches each series between
        /// its own minimum and maximum Y value.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int top = 0;
            foreach (Title title in Titles)
            {
                e.Graphics.DrawString(title.Text, Font, Brushes.Black, (Width - e.Graphics.MeasureString(title.Text, Font).Width) / 2, top);
                top += Font.Height;
            }
            foreach (Series series in Series.Where(s => s.Points.Count > 1))
            {
                double min = series.Points.Min(p => p.YValues[0]);
                double range = Math.Max(series.Points.Max(p => p.YValues[0]) - min, 1e-9);
                float step = (Width - 8f) / (series.Points.Count - 1);
                float height = Height - top - 8f;
                PointF[] line = series.Points.Select((p, i) => new PointF(4 + i * step, (float)(top + 4 + height * (1 - (p.YValues[0] - min) / range)))).ToArray();
                using (Pen pen = new Pen(series.Color.IsEmpty ? ForeColor : series.Color))
                {
                    e.Graphics.DrawLines(pen, line);
                }
            }
        }
    }
}
