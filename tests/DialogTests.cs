/*
 * Shows each dialog without a message loop, finds child controls by name through Controls and
 * drives them with PerformClick. Dingweidian is checked for three-decimal formatting, for each
 * price button overwriting the box, and for calling back only on OK with the box's value.
 * PlotTextForm is checked for passing multi-line text through unchanged and staying visible after
 * OK.
 */
using System.Windows.Forms;
using Melsator.Finance.Win;
using Xunit;

namespace FinanceWin.Tests
{
    public class DialogTests
    {
        [Fact]
        public void DingweidianShowsThePriceFillsTheBoxAndHandsOnItsValue()
        {
            // Price 12.3456 is expected to show rounded as "12.346", while whole-looking prices
            // such as 13.5 are padded to "13.500".
            using (var form = new Dingweidian { Price = 12.3456, HighPrice = 13.5, LowPrice = 11.25, OpenPrice = 12.1, ClosePrice = 12.75 })
            {
                var received = new System.Collections.Generic.List<double>();
                form.BtnOKCallback = price => received.Add(price);
                form.Show();
                var box = (TextBox)form.Controls["textBoxPrice"];
                Assert.Equal("12.346", box.Text);

                ((Button)form.Controls["btnHigh"]).PerformClick();
                Assert.Equal("13.500", box.Text);
                ((Button)form.Controls["btnLow"]).PerformClick();
                Assert.Equal("11.250", box.Text);
                ((Button)form.Controls["btnOpen"]).PerformClick();
                Assert.Equal("12.100", box.Text);
                ((Button)form.Controls["btnClose"]).PerformClick();
                Assert.Equal("12.750", box.Text);
                // The price buttons only rewrite the box; none of them may invoke the callback.
                Assert.Empty(received);

                ((Button)form.Controls["btnOK"]).PerformClick();
                // OK parses the box back to a number, so the value is 12.75 from the close button,
                // not the initial Price.
                Assert.Equal(new[] { 12.75 }, received);
            }
        }

        [Fact]
        public void PlotTextFormHandsOnTheTypedTextAndStaysOpen()
        {
            using (var form = new PlotTextForm())
            {
                string received = null;
                form.BtnOKCallback = text => received = text;
                form.Show();
                form.Controls["textBoxText"].Text = "第一行\r\nsecond line";

                ((Button)form.Controls["btnOK"]).PerformClick();

                Assert.Equal("第一行\r\nsecond line", received);
                // OK does not close this dialog, so the host can accept text more than once.
                Assert.True(form.Visible);
            }
        }
    }
}
