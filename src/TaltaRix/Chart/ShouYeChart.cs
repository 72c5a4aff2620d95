/*
 * A WinForms control that paints MarketItem data either as a multi-series line chart (ChartType 1)
 * or as a bar chart of strength levels (any other ChartType). Date labels come from Times and axis
 * ticks from AxisYvalues. OnPaint reads Times, AxisYvalues, ChartColors and TuliTexts whenever
 * data is non-null, so set them no later than MarketData, whose setter repaints. In line mode,
 * OnMouseMove works out the nearest date column and where the value box goes, and stores both in
 * fields; OnPaint uses them to draw a guide bar, markers and the box, and OnMouseLeave clears
 * them. Wheel events go on to MouseParent so an outer panel can scroll.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataModel.Market;
using TaltaRix.Chart.Interface;
using System.Drawing.Drawing2D;
using System.Linq;
namespace TaltaRix.Chart
{
    public class ShouYeChart : UserControl
    {
        private Brush brushTitle = new SolidBrush(Color.FromArgb(40, 79, 165));
        /// <summary>
        /// X of the vertical axis; the first date column sits 20 px to its right (xStart).
        /// </summary>
        private int xOffset = 45;
        /// <summary>
        /// The plot height is Height minus this value, and the legend row sits 50 px above it (y =
        /// 10 by default).
        /// </summary>
        private int yOffset = 60;
        public int ChartType = 1;

        /// <summary>
        /// Index of the date column under the mouse; -1 means none, which turns off the guide and
        /// the value box.
        /// </summary>
        private int dateIndex = -1;
        public int floatWidth = 110;
        private int dateX = -1;
        /// <summary>
        /// Vertical gradient that fills the 3 px guide bar; its rectangle is fixed from the Height
        /// at construction time.
        /// </summary>
        private LinearGradientBrush linear;
        /// <summary>
        /// Horizontal space each legend item takes, counted in from the right edge.
        /// </summary>
        public int TuliWdith = 50;
        /// <summary>
        /// When set, tick labels and box values get a "%" and the bottom tick label is left out.
        /// </summary>
        public bool Percent = false;
        Pen penXu;
        /// <summary>
        /// Bar-chart brushes: a bar with count c uses bs[c], and the label of tick i uses bs[i -
        /// 1], so each bar matches the label it reaches.
        /// </summary>
        Brush[] bs;
        /// <summary>
        /// Turns on the value box; the guide bar and markers are drawn without it.
        /// </summary>
        public bool WithFloat;
        bool showFloat;
        int floatX;
        int mouseX;
        /// <summary>
        /// Receives this chart's wheel events, such as an enclosing scroll panel.
        /// </summary>
        public IMouseable MouseParent;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 市场信息
        /// </summary>
        List<MarketItem> data;
        /// <summary>
        /// 时间轴
        /// </summary>
        public List<string> Times;
        /// <summary>
        /// Y轴数值
        /// </summary>
        public List<double> AxisYvalues;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;
        /// <summary>
        /// 折线颜色
        /// </summary>
        public List<Color> ChartColors;
        /// <summary>
        /// 右下角的 图例
        /// </summary>
        public List<string> TuliTexts;
        /// <summary>
        /// 浮动框文本
        /// </summary>
        public List<string> FloatTexts;
        /// <summary>
        /// X轴长度
        /// </summary>
        double xAxisLen
        {
            // Drawing width for the date columns: the control width less 30 px.
            get
            {
                return this.Width - 30;
            }
        }

        /// <summary>
        /// X轴每一格的长度
        /// </summary>
        double xPerLen
        {
            // Width of one date column; for example, width 600 with 10 dates gives 570 / 10 = 57
            // px, so the last column sits at 65 + 9 * 57 = 578.
            get
            {
                return xAxisLen / Times.Count;
            }
        }

        /// <summary>
        /// X轴起点
        /// </summary>
        int xStart
        {
            get
            {
                return xOffset + 20;
            }
        }

        public ShouYeChart()
        {
            InitializeComponent();

            this.DoubleBuffered = true;

            bs = new Brush[]
            {
                new SolidBrush(Color.FromArgb(14, 163, 14)),
                 new SolidBrush(Color.FromArgb(58, 112, 233)),
                 Brushes.White,
                 new SolidBrush(Color.FromArgb(236,76,33)),
                 new SolidBrush(Color.FromArgb(199,28,29))
            };

            linear = new LinearGradientBrush(new Rectangle(0, 0, 3, this.Height * 2),
                Color.FromArgb(255, 255, 128), Color.FromArgb(119, 154, 219), 90);
            penXu = new Pen(Color.FromArgb(30, 30, 30));
            penXu.DashStyle = DashStyle.Custom;
            // Two-pixel dashes with two-pixel gaps, used for the horizontal grid lines.
            penXu.DashPattern = new float[] { 2, 2 };
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only the line chart tracks the mouse, so the bar chart never shows the guide line or
            // the value box. Nor does a chart whose dates are not set yet.
            if (ChartType == 1 && Times != null)
            {
                int x = e.X, y = e.Y;
                mouseX = x;

                // Picks the column left of the mouse. With xStart 65 and 57 px columns, x = 150
                // gives 85 / 57 = 1 and dateX = 122. Integer division truncates toward zero, so
                // points just left of xStart still give 0, and x = 0 gives -1, which hides the
                // guide.
                dateIndex = (x - xStart) / (int)xPerLen;
                dateX = (int)(xStart + dateIndex * xPerLen);

                // Moves to the next column once the mouse is past the midpoint: x = 150 stays on 1
                // because it is not past 122 + 28.5, while x = 160 moves to column 2 at 179.
                if (x > dateX + xPerLen / 2.0)
                {
                    dateIndex++;
                    dateX = (int)(xStart + dateIndex * xPerLen);
                }

                // Past the last date the guide stays on it.
                if (dateIndex > Times.Count - 1)
                {
                    dateIndex = Times.Count - 1;
                    dateX = (int)(xStart + dateIndex * xPerLen);
                }

                // The box goes 10 px left of the guide, or 10 px right of it if that would cross
                // xStart. For example, dateX 122 with width 110 gives 2, which is under 65, so it
                // becomes 132.
                floatX = dateX - floatWidth - 10;
                if (floatX < xStart)
                {
                    floatX = dateX + 10;
                }
                showFloat = true;

                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            showFloat = false;
            dateIndex = -1;
            dateX = -1;

            Invalidate();

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// After the normal handling, the wheel event goes to MouseParent so the outer panel
        /// scrolls even while the pointer is over a chart.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (MouseParent != null)
            {
                MouseParent.doMouseWheel(e);
            }
        }

        /// <summary>
        /// 市场数据
        /// </summary>
        public List<MarketItem> MarketData
        {
            get { return data; }
            // Only repaints. In line mode OnPaint sorts and replaces this list, so the getter then
            // returns that sorted copy and not the list that was set.
            set
            {
                data = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Maps levels 1 to 4 to their labels; any other value, including 0, gets the fifth label.
        /// </summary>
        string GetZhStr(int i)
        {
            switch (i)
            {
                case 1: return "极弱";
                case 2: return "稍弱";
                case 3: return "正常";
                case 4: return "稍强";
                default: return "极强";
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The fonts are made for each paint and disposed at the end of OnPaint.
            Font font_title = new Font("微软雅黑", 18), font_left = new Font("微软雅黑", 11);

            int legendTop = yOffset - 50;

            // With no data only the background is painted, so the other inputs may stay unset
            // until then.
            if (data != null)
            {
                g.DrawString(Title, font_title, brushTitle, new Point(40, 0));

                var pen = new Pen(Brushes.White, 2);
                // Baseline of the plot. For example, height 255 gives y1 = 230, yLength = 195, and
                // a plot top at 35.
                int y1 = Height - 25;
                g.DrawLine(pen, new Point(20, y1), new Point(Width, y1));//底部横

                double yLength = Height - yOffset;
                // Gap between ticks, so the first value sits on the baseline and the last at the
                // plot top; 5 values over 195 px gives 48.75 px.
                double per = yLength / (AxisYvalues.Count - 1);

                //迭代X轴时间
                for (int i = 0; i < Times.Count; i++)
                {
                    int x = Convert.ToInt32(xPerLen * i + xStart);
                    g.DrawLine(pen, new Point(x, y1), new Point(x, y1 + 6));//X轴坐标的竖线
                    // Each Times entry must have at least three dash-separated parts; the label
                    // shows the second and third as "b/c".
                    string str = (Times[i].Split('-')[1] + "/" + Times[i].Split('-')[2]);
                    g.DrawString(str, font_left, Brushes.White, new Point(x - 22, y1 + 5));
                }

                //y轴的最小值和最大值
                double yMin = AxisYvalues[0], yMax = AxisYvalues[AxisYvalues.Count - 1];

                if (ChartType == 1)
                {
                    //迭代y轴数值
                    for (int i = 0; i < AxisYvalues.Count; i++)
                    {
                        if (Percent)
                        {
                            if (i == 0)
                            {
                                continue;
                            }
                        }

                        var shuzi = Percent ? AxisYvalues[i] + "%" : AxisYvalues[i] + "";
                        int y = Convert.ToInt32(y1 - i * per);
                        g.DrawString(shuzi, font_left, Brushes.White, new Point(0, y - 10));

                        // No dashed line at the baseline, where the solid white axis already runs.
                        if (i > 0)
                        {
                            g.DrawLine(penXu, new Point(33, y), new Point(this.Width, y));
                        }
                    }

                    //按照种类排序，再按照日期排序
                    data = data.OrderBy((t) => t.type).ThenBy((t) => t.time).ToList();
                    // One series per colour; TuliTexts needs at least as many entries.
                    for (int i = 0; i < ChartColors.Count; i++)
                    {
                        List<Point> pList = new List<Point>();
                        for (int j = 0; j < Times.Count; j++)
                        {
                            int x = Convert.ToInt32(xPerLen * j + xStart);
                            // Scales the value onto the plot. For example, yMin = 0, yMax = 100 and
                            // count 50 with a plot height of 195 puts the point 97.5 px above the
                            // baseline.
                            int y = Convert.ToInt32(y1 - (data[i * Times.Count + j].count - yMin) / (yMax - yMin) * yLength);//点的纵坐标
                            pList.Add(new Point(x, y));

                        }

                        var brush = new SolidBrush(ChartColors[i]);
                        var pen2 = new Pen(brush, 1.6f);

                        for (int j = 0; j < pList.Count - 1; j++)//画线
                        {
                            g.DrawLine(pen2, pList[j], pList[j + 1]);
                        }

                        //右下角图例
                        int x2 = Width - (ChartColors.Count - i) * TuliWdith;
                        g.FillRectangle(brush, new Rectangle(x2, legendTop + 8, 20, 5));
                        g.DrawString(TuliTexts[i], font_left, Brushes.White, new Point(x2 + 25, legendTop));
                        pen2.Dispose();
                        brush.Dispose();
                    }
                }
                else
                {
                    //迭代y轴数值
                    for (int i = 0; i < AxisYvalues.Count; i++)
                    {
                        // Tick 0 is the baseline and gets no label; tick i is labelled with the
                        // level GetZhStr gives for its value, in the colour bs[i - 1].
                        if (i > 0)
                        {
                            int y = (int)(y1 - i * per);
                            g.DrawString(GetZhStr(Convert.ToInt32(AxisYvalues[i])), font_left, bs[i - 1], new Point(0, y - 10));
                            g.DrawLine(penXu, new Point(33, y), new Point(this.Width, y));
                        }
                    }

                    yMin = AxisYvalues[0];
                    yMax = AxisYvalues[AxisYvalues.Count - 1];

                    // Bar mode reads data[j] unsorted, one item per date in Times order.
                    for (int j = 0; j < Times.Count; j++)
                    {
                        int x = Convert.ToInt32(xPerLen * j + xStart);
                        // A bar with count c reaches tick c + 1, so count 0 reaches the first
                        // labelled tick.
                        int y = Convert.ToInt32(y1 - (data[j].count + 1) * per);

                        // The count must be a whole number from 0 to 4 to index a brush.
                        var brush = bs[Convert.ToInt32(data[j].count)];

                        // A 20 px bar centred on the column, stopping 1 px above the baseline.
                        g.FillRectangle(brush, new Rectangle(x - 10, y, 20, y1 - y - 1));
                    }

                    // Bar mode shows only the first legend text, with no colour swatch.
                    int x2 = this.Width - TuliWdith;
                    g.DrawString(TuliTexts[0], font_left, Brushes.White, new Point(x2 + 25, legendTop));
                }

                g.DrawLine(pen, new Point(xOffset, Convert.ToInt32(y1 - yLength)), new Point(xOffset, y1));
                pen.Dispose();

                // showFloat is set only by line-mode mouse moves, so bar charts never get here
                // with it true.
                if (showFloat)
                {
                    //垂线
                    if (dateIndex > -1)
                    {
                        g.FillRectangle(linear, new Rectangle(dateX - 1, Convert.ToInt32(y1 - yLength), 3, (int)yLength));

                        // Markers use the line-mode scale and the order set at the sort earlier in
                        // this paint.
                        for (int i = 0; i < TuliTexts.Count; i++)
                        {
                            // A translucent halo (alpha 111) in the series colour, under a solid
                            // dot with a white ring.
                            Brush nbrush = new SolidBrush(Color.FromArgb(111, ChartColors[i].R, ChartColors[i].G, ChartColors[i].B));

                            double yv = data[i * Times.Count + dateIndex].count;
                            int y = Convert.ToInt32(y1 - (yv - yMin) / (yMax - yMin) * yLength);
                            int x = dateX;

                            Brush cbrush = new SolidBrush(ChartColors[i]);
                            g.FillEllipse(nbrush, x - 9, y - 9, 19, 19);
                            g.FillEllipse(cbrush, x - 3, y - 3, 7, 7);
                            g.DrawEllipse(Pens.White, x - 4, y - 4, 8, 8);
                            nbrush.Dispose();
                            cbrush.Dispose();
                        }
                    }
                }

                //浮动框
                if (WithFloat && showFloat && dateIndex > -1)
                {
                    string date = Times[dateIndex];//时间轴

                    // The box sits at a fixed y of 80 px. Its height is a 30 px date header plus
                    // 25 px per series; for example, 3 series gives 105.
                    int y = 80;

                    Pen floatPen = new Pen(Color.FromArgb(63, 65, 66), 1);
                    Brush floatBrush = new SolidBrush(Color.FromArgb(166, 55, 55, 55));
                    g.DrawRectangle(floatPen, new Rectangle(floatX, y, floatWidth, ChartColors.Count * 25 + 30));
                    g.FillRectangle(floatBrush,
                        new Rectangle(floatX + 1, y + 1, floatWidth - 2, ChartColors.Count * 25 + 30 - 2));
                    floatPen.Dispose();
                    floatBrush.Dispose();
                    g.DrawString(date, font_left, Brushes.White, new Point(floatX + 10, y + 5));

                    for (int i = 0; i < TuliTexts.Count; i++)
                    {
                        // FloatTexts, if set, replaces the legend names in the box and must then
                        // have at least as many entries.
                        string text = FloatTexts == null ? TuliTexts[i] : FloatTexts[i];
                        Brush b = new SolidBrush(ChartColors[i]);
                        string count = null;
                        if (Percent)
                        {
                            // Percent values are rounded to two decimals; plain values are printed
                            // as they are.
                            count = Math.Round(data[i * Times.Count + dateIndex].count, 2) + "%";
                        }
                        else
                            count = data[i * Times.Count + dateIndex].count + "";
                        g.DrawString(text + ":" + count, font_left, b,
                            new Point(floatX + 10, y + 30 + i * 25));
                        b.Dispose();
                    }
                }
            }

            font_title.Dispose();
            font_left.Dispose();
            // The base call raises the Paint event, so handlers draw on top of the chart.
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
