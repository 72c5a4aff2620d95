/*
 * Draws the popup into an in-memory bitmap through its Graphics and checks its computed size, its
 * frame colour on both side edges, and HasData after real and empty input.
 */
using System.Drawing;
using Melsator.Finance.Win;
using Xunit;

namespace FinanceWin.Tests
{
    public class StatisticControlPopupTests
    {
        [Fact]
        public void RefreshDataSizesThePopupToItsRowsAndPaintsItsFrame()
        {
            // Four semicolon-ended segments, so the expected height counts four rows.
            const string data = "区间统计;涨停家数：35=35;跌停家数：3=3;成交额(亿)：8123.45=8123;";
            using (var bitmap = new Bitmap(400, 200))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font("微软雅黑", 10.5f))
            {
                var popup = new StatisticControlPopup { Left = 5, Top = 5 };
                popup.RefreshData(g, data, "BlackWhite");

                // Width must fit at least the widest row text, measured with the same font.
                Assert.True(popup.Width >= g.MeasureString("成交额(亿)：8123.45", font).Width);
                // Expected height is four rows of RowHeight plus RowSpace, then the title height,
                // one more RowSpace and 2 pixels.
                Assert.Equal(4 * (popup.RowHeight + popup.RowSpace) + popup.TitleHeight + popup.RowSpace + 2, popup.Height);
                var frame = Color.FromArgb(76, 76, 76).ToArgb();
                // The frame is sampled at mid-height on the left column x 5 and the right column x
                // 5 + Width - 1.
                Assert.Equal(frame, bitmap.GetPixel(5, 5 + popup.Height / 2).ToArgb());
                Assert.Equal(frame, bitmap.GetPixel(5 + popup.Width - 1, 5 + popup.Height / 2).ToArgb());
                Assert.True(popup.HasData());

                // An empty string clears what the popup holds.
                popup.RefreshData(g, "", "BlackWhite");
                Assert.False(popup.HasData());
            }
        }
    }
}
