/*
 * Renders ShouYeChart and ShouYeMotion to bitmaps with DrawToBitmap and checks pixels at positions
 * computed from the chart's layout. Protected Control handlers are invoked by reflection to fake
 * mouse moves, leaves and wheel turns. TrendChart builds the shared line-chart fixture, and X
 * together with the rule y = 230 - value maps dates and values to pixels. The tests cover point
 * colour and placement, the hover guide and value box, strength-bar colour and height, and the
 * wheel scroll limit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataModel.Market;
using TaltaRix.Chart;
using Xunit;

namespace FinanceWin.Tests
{
    public class ShouYeTests
    {
        // Width 600 and five dates give slots of 114 from xStart 65; Height 255 gives a plot from
        // y 230 up 195 px, so with AxisYvalues 0 to 195 a value's y is 230 - value.
        static readonly List<string> Times = new List<string> { "2026-12-07", "2026-12-08", "2026-12-09", "2026-12-10", "2026-12-11" };
        /// <summary>
        /// Red and Blue are index-aligned with Times and stay inside 0 to 195, so every point lies
        /// within the plot.
        /// </summary>
        static readonly double[] Red = { 150, 170, 130, 180, 160 }, Blue = { 30, 60, 20, 50, 40 };

        /// <summary>
        /// Centre x of date slot index: xStart 65 plus 114 per slot, e.g. index 2 gives 293.
        /// </summary>
        static int X(int index)
        {
            return 65 + 114 * index;
        }

        /// <summary>
        /// Calls a protected OnXxx handler by name, since tests cannot raise these events directly;
        /// the name must match a non-public instance method of Control taking one event argument.
        /// </summary>
        static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// DrawToBitmap paints the control at its current size without the form being shown, so
        /// Size must be set first.
        /// </summary>
        static Bitmap Render(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            return bitmap;
        }

        static ShouYeChart TrendChart()
        {
            var items = new List<MarketItem>();
            // Items are added newest date first and type "b" before "a", yet red is expected on
            // type "a" values; the chart must therefore match points to dates by time and series
            // to colours by type, not by input order.
            for (int j = Times.Count - 1; j >= 0; j--)
            {
                items.Add(new MarketItem { type = "b", time = Times[j], count = Blue[j] });
                items.Add(new MarketItem { type = "a", time = Times[j], count = Red[j] });
            }
            var chart = new ShouYeChart { BackColor = Color.Gray, Size = new Size(600, 255), MarketData = items };
            chart.TuliTexts = new List<string> { "红", "蓝" };
            chart.ChartColors = new List<Color> { Color.Red, Color.Blue };
            // Steps of 39 up to 195 over a 195-pixel plot make one pixel per unit.
            chart.AxisYvalues = new List<double> { 0, 39, 78, 117, 156, 195 };
            chart.Times = Times;
            return chart;
        }

        [Fact]
        public void TrendLineChartDrawsEachSeriesPointInItsColourAtItsDateAndValue()
        {
            using (var chart = TrendChart())
            using (var bitmap = Render(chart))
            {
                for (int j = 0; j < Times.Count; j++)
                {
                    // For date 0 the red value 150 is expected at x 65, y 80.
                    Assert.True(Near(bitmap, X(j), 230 - (int)Red[j], c => c.R > 200 && c.G < 70 && c.B < 70), "red point " + j);
                    Assert.True(Near(bitmap, X(j), 230 - (int)Blue[j], c => c.B > 200 && c.R < 70 && c.G < 70), "blue point " + j);
                }
            }
        }

        /// <summary>
        /// Checks the 3 by 3 block around the point so anti-aliasing or a one-pixel rounding
        /// difference still matches.
        /// </summary>
        static bool Near(Bitmap bitmap, int x, int y, Func<Color, bool> match)
        {
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    if (match(bitmap.GetPixel(x + dx, y + dy)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void TrendLineChartShowsTheGuideAndValueBoxOnlyWhileTheMouseIsOver()
        {
            using (var empty = new ShouYeChart())
            {
                // A chart whose dates are not set yet ignores the mouse.
                Raise(empty, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
            }
            using (var chart = TrendChart())
            {
                // The value box is expected only with WithFloat set.
                chart.WithFloat = true;
                // The guide line sits on date 2 (x 293); the value box then lies at 173 to 283,
                // 80 to 160.
                Point guide = new Point(X(2), 140), box = new Point(176, 157);
                using (var before = Render(chart))
                {
                    // Before any mouse move both sample points show only the background grey.
                    Assert.Equal(Color.Gray.ToArgb(), before.GetPixel(guide.X, guide.Y).ToArgb());
                    Assert.Equal(Color.Gray.ToArgb(), before.GetPixel(box.X, box.Y).ToArgb());
                }

                // x 313 is 20 pixels right of date 2's centre, well within its half slot of 57, so
                // the guide snaps to x 293.
                Raise(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, X(2) + 20, 120, 0));
                using (var over = Render(chart))
                {
                    Color g = over.GetPixel(guide.X, guide.Y), b = over.GetPixel(box.X, box.Y);
                    Assert.True(g.R > 150 && g.G > 150, "guide " + g);
                    // The box interior is a dark neutral grey: equal channels below 100.
                    Assert.True(b.R < 100 && b.R == b.G && b.G == b.B, "box " + b);
                }

                // Past the last date's half slot the guide stays on the last date, whose red
                // value (160, at y 70) gets its translucent halo.
                Raise(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 595, 120, 0));
                using (var edge = Render(chart))
                {
                    Color h = edge.GetPixel(X(4) + 6, 70);
                    Assert.True(h.R > 150 && h.G < 100 && h.B < 100, "halo " + h);
                }

                // After the mouse leaves, guide and box must be gone, leaving the background grey
                // again.
                Raise(chart, "OnMouseLeave", EventArgs.Empty);
                using (var after = Render(chart))
                {
                    Assert.Equal(Color.Gray.ToArgb(), after.GetPixel(guide.X, guide.Y).ToArgb());
                    Assert.Equal(Color.Gray.ToArgb(), after.GetPixel(box.X, box.Y).ToArgb());
                }
            }
        }

        [Fact]
        public void StrengthBarForLevelKReachesGridlineKPlusOneInBrushK()
        {
            // Brush colours indexed by level 0 to 4.
            Color[] brushes = { Color.FromArgb(14, 163, 14), Color.FromArgb(58, 112, 233), Color.White, Color.FromArgb(236, 76, 33), Color.FromArgb(199, 28, 29) };
            // A permutation of 0 to 4, so each brush is checked once and on a different date from
            // its level.
            int[] levels = { 3, 0, 4, 1, 2 };
            var chart = new ShouYeChart { ChartType = 2, BackColor = Color.Gray, Size = new Size(600, 255) };
            chart.Times = Times;
            chart.AxisYvalues = new List<double> { 0, 1, 2, 3, 4, 5 };
            chart.TuliTexts = new List<string> { "强弱" };
            chart.MarketData = levels.Select((k, j) => new MarketItem { type = "a", time = Times[j], count = k }).ToList();
            using (chart)
            using (var bitmap = Render(chart))
            {
                for (int j = 0; j < levels.Length; j++)
                {
                    // Gridline k + 1 sits at 230 - 39 * (k + 1); level 3 gives a bar top at y 74.
                    int k = levels[j], top = 230 - (k + 1) * 39;
                    Assert.Equal(brushes[k].ToArgb(), bitmap.GetPixel(X(j), top + 1).ToArgb());
                    Assert.Equal(brushes[k].ToArgb(), bitmap.GetPixel(X(j), 227).ToArgb());
                    // Two pixels above the top must not be the bar colour, proving the bar stops
                    // at that gridline.
                    Assert.NotEqual(brushes[k].ToArgb(), bitmap.GetPixel(X(j), top - 2).ToArgb());
                }
            }
        }

        [Fact]
        public void WheelOverAChartScrollsThePanelNoFurtherThanThreeHundred()
        {
            using (var motion = new ShouYeMotion())
            {
                // Wheeling over one chart must move all five together, which shows the panel
                // scrolls and not the chart.
                var charts = new[] { motion.chart_qx_zh, motion.chart_qx_zuo_zd, motion.chart_qx_5p, motion.chart_qx_zuo_lb, motion.chart_qx_pan };
                int[] start = charts.Select(c => c.Top).ToArray();
                Action<int, int> wheel = (notches, delta) =>
                {
                    for (int i = 0; i < notches; i++)
                    {
                        Raise(motion.chart_qx_zuo_lb, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 100, 100, delta));
                    }
                };

                // One notch of -120 moves every chart up by 50.
                wheel(1, -120);
                Assert.Equal(start.Select(t => t - 50), charts.Select(c => c.Top));
                // Six more notches would make 350, but the offset is clamped at 300.
                wheel(6, -120);
                Assert.Equal(start.Select(t => t - 300), charts.Select(c => c.Top));
                // Eight notches back would overshoot by 100, but scrolling stops at the starting
                // positions.
                wheel(8, 120);
                Assert.Equal(start, charts.Select(c => c.Top));
            }
        }
    }
}
