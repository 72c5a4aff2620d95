/*
 * A panel holding five ShouYeChart controls that scrolls by moving its child controls up or down
 * on the mouse wheel and draws its own scroll indicator along the right edge. Each chart sends its
 * wheel events here through IMouseable, so scrolling works while the pointer is over a chart. The
 * offset in top stays between -scrollRange and 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TaltaRix.Chart.Interface;

namespace TaltaRix.Chart
{
    public class ShouYeMotion : UserControl, IMouseable
    {
        Brush bScrollBlack, bScrollWhite;
        /// <summary>
        /// top is 0 when unscrolled and goes down to -300 at the bottom.
        /// </summary>
        int scrollRange = 300, top = 0;
        public ShouYeChart chart_qx_zh;
        public ShouYeChart chart_qx_zuo_zd;
        public ShouYeChart chart_qx_5p;
        public ShouYeChart chart_qx_zuo_lb;
        public ShouYeChart chart_qx_pan;
        private IContainer components = null;

        public ShouYeMotion()
        {
            InitializeComponent();

            bScrollBlack = new SolidBrush(Color.FromArgb(27, 27, 27));
            bScrollWhite = new SolidBrush(Color.FromArgb(102, 102, 102));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;

            // The thumb is two-thirds of the height and moves from y 0 at top 0 to Height -
            // barHeight at -300; with height 549 and top -150 it sits at 91.5.
            int barHeight = Convert.ToInt32(Height / 1.5);
            g.FillRectangle(bScrollBlack, new Rectangle(Width - 7, 0, 7, Height));
            g.FillRectangle(bScrollWhite, Width - 7, (float)(-top) / scrollRange * (Height - barHeight), 7f, barHeight);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            int value = 0;

            if (e.Delta < 0)
            {
                value = -50;
            }
            else
                value = 50;

            top += value;

            // Clamping also shrinks the step so children move only by the real change; from top
            // -280 a downward step of -50 becomes -20, stopping at -300.
            if (top < -scrollRange)
            {
                value += -scrollRange - top;
                top = -scrollRange;
            }
            else if (top > 0)
            {
                value -= top;
                top = 0;
            }

            foreach (Control c in Controls)
            {
                c.Top += value;
            }

            // Only the scroll strip is repainted; the moved children repaint themselves.
            this.Invalidate(new Rectangle(Width - 7, 0, 7, Height));
        }

        /// <summary>
        /// Wheel events that the charts pass up scroll the panel as if the wheel were over it.
        /// </summary>
        public void doMouseWheel(MouseEventArgs e)
        {
            this.OnMouseWheel(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The two scroll brushes belong to this panel and are released here.
            if (disposing)
            {
                bScrollBlack.Dispose();
                bScrollWhite.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chart_qx_5p = new ShouYeChart();
            this.chart_qx_pan = new ShouYeChart();
            this.chart_qx_zuo_lb = new ShouYeChart();
            this.chart_qx_zuo_zd = new ShouYeChart();
            this.chart_qx_zh = new ShouYeChart();
            this.SuspendLayout();
            // 
            // chart_qx_5p
            // 
            this.chart_qx_5p.BackColor = Color.Gray;
            this.chart_qx_5p.Location = new Point(658, 282);
            this.chart_qx_5p.MarketData = null;
            this.chart_qx_5p.MouseParent = this;
            this.chart_qx_5p.Name = "chart_qx_5p";
            this.chart_qx_5p.Size = new Size(600, 255);
            this.chart_qx_5p.TabIndex = 0;
            // 
            // chart_qx_pan
            // 
            this.chart_qx_pan.BackColor = Color.Gray;
            this.chart_qx_pan.Location = new Point(658, 3);
            this.chart_qx_pan.MarketData = null;
            this.chart_qx_pan.MouseParent = this;
            this.chart_qx_pan.Name = "chart_qx_pan";
            this.chart_qx_pan.Size = new Size(600, 255);
            this.chart_qx_pan.TabIndex = 0;
            // 
            // chart_qx_zuo_lb
            // 
            this.chart_qx_zuo_lb.BackColor = Color.Gray;
            this.chart_qx_zuo_lb.Location = new Point(3, 562);
            this.chart_qx_zuo_lb.MarketData = null;
            this.chart_qx_zuo_lb.MouseParent = this;
            this.chart_qx_zuo_lb.Name = "chart_qx_zuo_lb";
            this.chart_qx_zuo_lb.Size = new Size(600, 255);
            this.chart_qx_zuo_lb.TabIndex = 0;
            // 
            // chart_qx_zuo_zd
            // 
            this.chart_qx_zuo_zd.BackColor = Color.Gray;
            this.chart_qx_zuo_zd.Location = new Point(3, 282);
            this.chart_qx_zuo_zd.MarketData = null;
            this.chart_qx_zuo_zd.MouseParent = this;
            this.chart_qx_zuo_zd.Name = "chart_qx_zuo_zd";
            this.chart_qx_zuo_zd.Size = new Size(600, 255);
            this.chart_qx_zuo_zd.TabIndex = 0;
            // 
            // chart_qx_zh
            // 
            this.chart_qx_zh.BackColor = Color.Gray;
            this.chart_qx_zh.Location = new Point(3, 3);
            this.chart_qx_zh.MarketData = null;
            this.chart_qx_zh.MouseParent = this;
            this.chart_qx_zh.Name = "chart_qx_zh";
            this.chart_qx_zh.Size = new Size(600, 255);
            this.chart_qx_zh.TabIndex = 0;
            // 
            // ShouYeMotion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.AppWorkspace;
            this.Controls.Add(this.chart_qx_5p);
            this.Controls.Add(this.chart_qx_pan);
            this.Controls.Add(this.chart_qx_zuo_lb);
            this.Controls.Add(this.chart_qx_zuo_zd);
            this.Controls.Add(this.chart_qx_zh);
            this.DoubleBuffered = true;
            this.Name = "ShouYeMotion";
            this.Size = new Size(1207, 549);
            this.ResumeLayout(false);
        }
    }
}
