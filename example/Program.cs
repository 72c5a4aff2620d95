/*
 * Builds a window with a ShouYeMotion panel filling it and a 220-pixel panel docked on the right.
 * Two of the motion's charts get sample series: a two-line trend chart and a bar chart of levels.
 * The right panel paints a StatisticControlPopup on each Paint and holds two buttons. Each button
 * opens a new Dingweidian or PlotTextForm dialog whose OK callback prints the received value to
 * the console.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataModel.Market;
using Melsator.Finance.Win;
using TaltaRix.Chart;

namespace Example
{
    /// <summary>
    /// The host's part: the home-page panel with two charts fed, a statistics popup and the two
    /// dialogs, whose callbacks write what they receive to the console.
    /// </summary>
    public class ExampleForm : Form
    {
        private ShouYeMotion motion = new ShouYeMotion();
        private StatisticControlPopup popup = new StatisticControlPopup();
        private Panel popupPanel = new Panel();

        public ExampleForm()
        {
            // The same five date strings serve as the x axis of both charts and as the time key of
            // every MarketItem, so each item lands on its date's slot.
            var times = new List<string> { "2026-12-07", "2026-12-08", "2026-12-09", "2026-12-10", "2026-12-11" };

            var trend = this.motion.chart_qx_zh;
            trend.Title = "涨跌家数";
            trend.WithFloat = true;
            trend.TuliWdith = 70;
            trend.Times = times;
            trend.AxisYvalues = new List<double> { 0, 1000, 2000, 3000, 4000 };
            trend.ChartColors = new List<Color> { Color.Red, Color.LimeGreen };
            trend.TuliTexts = new List<string> { "上涨", "下跌" };
            var trendData = new List<MarketItem>();
            // up and down are index-aligned with times; each date gets one type "1" item and one
            // type "2" item, pairing with the first and second entries of ChartColors and
            // TuliTexts.
            double[] up = { 2100, 3300, 1800, 2600, 3500 }, down = { 1800, 700, 2300, 1500, 500 };
            for (int i = 0; i < times.Count; i++)
            {
                trendData.Add(new MarketItem { type = "1", time = times[i], count = up[i] });
                trendData.Add(new MarketItem { type = "2", time = times[i], count = down[i] });
            }
            trend.MarketData = trendData;

            var bars = this.motion.chart_qx_zuo_zd;
            // ChartType 2 switches this chart to bars; the trend chart keeps the default and draws
            // lines.
            bars.ChartType = 2;
            bars.Title = "市场强弱";
            bars.Times = times;
            // Six gridlines from 0 to 5 leave room for the top level: a bar for level k reaches
            // gridline k + 1.
            bars.AxisYvalues = new List<double> { 0, 1, 2, 3, 4, 5 };
            bars.TuliTexts = new List<string> { "强弱" };
            var barData = new List<MarketItem>();
            for (int i = 0; i < times.Count; i++)
            {
                // i % 5 keeps every level within 0 to 4; with five dates the levels run 0, 1, 2,
                // 3, 4.
                barData.Add(new MarketItem { type = "1", time = times[i], count = i % 5 });
            }
            bars.MarketData = barData;

            this.motion.Dock = DockStyle.Fill;
            this.popupPanel.Dock = DockStyle.Right;
            this.popupPanel.Width = 220;
            // The popup has no window of its own here; it is drawn with the panel's Graphics on
            // every repaint, so it reappears whenever the panel is invalidated.
            this.popupPanel.Paint += (s, e) => this.popup.RefreshData(e.Graphics, "区间统计;涨停家数：35=35;跌停家数：3=3;成交额(亿)：8123.45=8123;", "BlackWhite");

            var btnDingweidian = new Button { Text = "定位点", Dock = DockStyle.Bottom };
            // Each click creates and shows a new modeless dialog; OK hands back the price
            // currently in its text box, which starts as Price shown to three decimals.
            btnDingweidian.Click += (s, e) => new Dingweidian
            {
                Price = 12.3456,
                HighPrice = 12.8,
                LowPrice = 12.01,
                OpenPrice = 12.2,
                ClosePrice = 12.5,
                BtnOKCallback = price => Console.WriteLine("Dingweidian: " + price)
            }.Show();
            var btnPlotText = new Button { Text = "文字", Dock = DockStyle.Bottom };
            btnPlotText.Click += (s, e) => new PlotTextForm { BtnOKCallback = text => Console.WriteLine("PlotTextForm: " + text) }.Show();
            this.popupPanel.Controls.Add(btnDingweidian);
            this.popupPanel.Controls.Add(btnPlotText);

            // The Fill control is added first because WinForms lays out docking from the
            // last-added control; the right panel then claims its 220 pixels and the motion fills
            // what is left.
            this.Controls.Add(this.motion);
            this.Controls.Add(this.popupPanel);
            this.ClientSize = new Size(1480, 560);
            this.Text = "Example";
        }

        /// <summary>
        /// WinForms needs a single-threaded apartment on the UI thread for clipboard and
        /// drag-and-drop calls.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
