// Stand-in for the SimpleChart3 ActiveX chart (AxSimpleChart3.AxAxisChart3): a plain Control with only the
// members mSimpleChart uses; it keeps the series it is given and paints bars, a line and the unit axis.
namespace SimpleChart3 {
	public enum ScaleMode { scAutomatic, scManual }
	public enum FillStyle { fsSolid }
	public enum LineStyle { lsSolid }

	public class SeriesData {
		internal System.Windows.Forms.Control cOwner;
		internal System.Collections.Generic.List<string> cLabel = new System.Collections.Generic.List<string>();
		internal System.Collections.Generic.List<double> cValue = new System.Collections.Generic.List<double>();
		public int Count { get { return cValue.Count; } }
		// Points are read back 1-based, as the series are.
		public string Label(int index) { return cLabel[index - 1]; }
		public double Value(int index) { return cValue[index - 1]; }
		public void Clear() {
			cLabel.Clear();
			cValue.Clear();
			cOwner.Invalidate();
			}
		public void Add(string label, double value, ref object reserved1, ref object reserved2) {
			cLabel.Add(label);
			cValue.Add(value);
			cOwner.Invalidate();
			}
		}

	public class Series {
		internal bool cLine;
		internal int cWidth;
		private uint cFillColor1;
		private string cName;
		private SeriesData cData = new SeriesData();
		internal Series(System.Windows.Forms.Control owner, string name, bool line, uint color, int width) {
			cData.cOwner = owner;
			cName = name;
			cLine = line;
			cFillColor1 = color;
			cWidth = width;
			}
		public string Name { get { return cName; } }
		public SeriesData SeriesData { get { return cData; } }
		// OLE colour, 0x00BBGGRR; a line series keeps its line colour here.
		public uint FillColor1 {
			get { return cFillColor1; }
			set { cFillColor1 = value; cData.cOwner.Invalidate(); }
			}
		}

	public class DataSeries {
		internal System.Windows.Forms.Control cOwner;
		internal System.Collections.Generic.List<Series> cList = new System.Collections.Generic.List<Series>();
		public int Count { get { return cList.Count; } }
		public Series this[int index] { get { return cList[index - 1]; } }   // 1-based
		public void Clear() {
			cList.Clear();
			cOwner.Invalidate();
			}
		public void AddBarSeries(string name, FillStyle fill, ref object reserved1, ref object reserved2, ref object reserved3) {
			cList.Add(new Series(cOwner, name, false, 0x808080, 1));
			cOwner.Invalidate();
			}
		public void AddLineSeries(string name, uint color, int width, LineStyle style) {
			cList.Add(new Series(cOwner, name, true, color, width));
			cOwner.Invalidate();
			}
		}
	}

namespace AxSimpleChart3 {
	using System.Drawing;
	using SimpleChart3;

	public class AxAxisChart3 : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize {
		private System.Windows.Forms.AxHost.State cOcxState;
		private DataSeries cSeries = new DataSeries();
		private string cCaption = "", cItemAxisLabel = "";
		private bool cBorderVisible = true, cShowLegend;   // no legend is drawn; the program turns it off
		private Color cBarOutlineColor = Color.Black;
		private ScaleMode cScaleMode = ScaleMode.scAutomatic;
		private double cMin, cMax;

		public AxAxisChart3() {
			cSeries.cOwner = this;
			this.BackColor = Color.White;
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer
				| System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.UserPaint, true);
			}
		/// <summary>
		/// Both are empty here, whereas an AxHost wrapper creates the ActiveX control in EndInit
		/// and applies OcxState there.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>
		/// Only stored and never applied to the chart, unlike AxHost, which loads the control's
		/// saved properties from it.
		/// </summary>
		public System.Windows.Forms.AxHost.State OcxState { get { return cOcxState; } set { cOcxState = value; } }
		public DataSeries DataSeries { get { return cSeries; } }
		public string Caption { get { return cCaption; } set { cCaption = value; Invalidate(); } }
		public string ItemAxisLabel { get { return cItemAxisLabel; } set { cItemAxisLabel = value; Invalidate(); } }
		public bool BorderVisible { get { return cBorderVisible; } set { cBorderVisible = value; Invalidate(); } }
		public bool ShowLegend { get { return cShowLegend; } set { cShowLegend = value; } }
		public Color BarOutlineColor { get { return cBarOutlineColor; } set { cBarOutlineColor = value; Invalidate(); } }
		public ScaleMode UnitAxisScaleMode { get { return cScaleMode; } set { cScaleMode = value; Invalidate(); } }
		public double UnitAxisMinValue { get { return cMin; } set { cMin = value; Invalidate(); } }
		public double UnitAxisMaxValue { get { return cMax; } set { cMax = value; Invalidate(); } }

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle r = this.ClientRectangle;
			if (r.Width < 80 || r.Height < 80) return;
			if (cBorderVisible) g.DrawRectangle(Pens.Gray, 0, 0, r.Width - 1, r.Height - 1);
			Font font = this.Font;
			using (Font big = new Font(font.FontFamily, font.Size + 4, FontStyle.Bold)) {
				g.DrawString(cCaption, big, Brushes.Black, new RectangleF(0, 6, r.Width, big.Height + 4),
					new StringFormat() { Alignment = StringAlignment.Center });
				}
			int n = 0;
			double lo = double.MaxValue, hi = double.MinValue;
			foreach (Series s in cSeries.cList) {
				n = System.Math.Max(n, s.SeriesData.Count);
				foreach (double v in s.SeriesData.cValue) { lo = System.Math.Min(lo, v); hi = System.Math.Max(hi, v); }
				}
			// Manual limits are used when they make a range; otherwise the data (and 0) decide.
			double min = cMin, max = cMax;
			if (cScaleMode != ScaleMode.scManual || !(max > min) || double.IsInfinity(max - min)) {
				min = (n == 0) ? 0 : System.Math.Min(0, lo);
				max = (n == 0 || !(hi > min)) ? min + 1 : hi;
				}
			float left = 70, top = 30 + font.Height * 2, right = r.Width - 20, bottom = r.Height - 20 - font.Height * 3;
			float w = right - left, h = bottom - top;
			StringFormat rightAlign = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
			StringFormat centre = new StringFormat() { Alignment = StringAlignment.Center };
			for (int t = 0; t <= 5; t++) {
				double v = min + (max - min) * t / 5;
				float y = bottom - h * t / 5;
				g.DrawLine(Pens.LightGray, left, y, right, y);
				g.DrawString(v.ToString("#,##0.##"), font, Brushes.Black, new RectangleF(0, y - font.Height, left - 6, font.Height * 2), rightAlign);
				}
			g.DrawLine(Pens.Black, left, top, left, bottom);
			g.DrawLine(Pens.Black, left, bottom, right, bottom);
			g.DrawString(cItemAxisLabel, font, Brushes.Black, new RectangleF(left, r.Height - 10 - font.Height, w, font.Height + 2), centre);
			if (n == 0) return;
			float slot = w / n;
			double baseV = System.Math.Max(min, System.Math.Min(max, 0));
			System.Func<double, float> yOf = v => bottom - (float)((System.Math.Max(min, System.Math.Min(max, v)) - min) / (max - min) * h);
			foreach (Series s in cSeries.cList) {
				if (s.cLine) continue;
				using (SolidBrush fill = new SolidBrush(ColorTranslator.FromOle((int)s.FillColor1))) using (Pen edge = new Pen(cBarOutlineColor)) {
					for (int i = 0; i < s.SeriesData.Count; i++) {
						float y1 = yOf(s.SeriesData.cValue[i]), y0 = yOf(baseV);
						RectangleF bar = new RectangleF(left + slot * i + slot * 0.15f, System.Math.Min(y0, y1), System.Math.Max(1, slot * 0.7f), System.Math.Abs(y0 - y1));
						g.FillRectangle(fill, bar);
						if (slot > 4) g.DrawRectangle(edge, bar.X, bar.Y, bar.Width, bar.Height);
						}
					}
				}
			foreach (Series s in cSeries.cList) {
				if (!s.cLine || s.SeriesData.Count < 2) continue;
				PointF[] pts = new PointF[s.SeriesData.Count];
				for (int i = 0; i < pts.Length; i++) pts[i] = new PointF(left + slot * (i + 0.5f), yOf(s.SeriesData.cValue[i]));
				using (Pen pen = new Pen(ColorTranslator.FromOle((int)s.FillColor1), s.cWidth)) g.DrawLines(pen, pts);
				}
			// Item labels come from the longest series, every step-th one so they do not overlap.
			Series labels = cSeries.cList[0];
			foreach (Series s in cSeries.cList) if (s.SeriesData.Count > labels.SeriesData.Count) labels = s;
			float widest = 1;
			foreach (string l in labels.SeriesData.cLabel) widest = System.Math.Max(widest, g.MeasureString(l, font).Width + 8);
			int step = System.Math.Max(1, (int)System.Math.Ceiling(widest / slot));
			for (int i = 0; i < labels.SeriesData.Count; i += step) {
				float x = left + slot * (i + 0.5f);
				g.DrawLine(Pens.Black, x, bottom, x, bottom + 4);
				g.DrawString(labels.SeriesData.cLabel[i], font, Brushes.Black, new RectangleF(x - widest / 2, bottom + 6, widest, font.Height + 2), centre);
				}
			}
		}
	}
