using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melsator.Finance.Win
{
    public class Dingweidian : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPrice;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHigh;
        private System.Windows.Forms.Button btnLow;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.IContainer components = null;

        public Dingweidian()
        {
            InitializeComponent();

            this.ShowIcon = false;
        }

        /// <summary>
        /// Price is read only here, so it must be set before the form is shown; for example,
        /// 12.3456 appears as 12.346.
        /// </summary>
        private void Dingweidian_Load(object sender, System.EventArgs e)
        {
            this.textBoxPrice.Text = this.Price.ToString("0.000");

        }

        private void label1_Click(object sender, System.EventArgs e)
        {

        }

        public double Price { get; set; }
        public double Bar { get; set; }
        public double HighPrice { get; set; }
        public double LowPrice { get; set; }
        public double OpenPrice { get; set; }
        public double ClosePrice { get; set; }

        public ChangeDingweidianPrice BtnOKCallback { get; set; }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The typed text, not the Price property, is what reaches the callback; for
                // example, "10.5" gives 10.5.
                this.BtnOKCallback(System.Convert.ToDouble(this.textBoxPrice.Text));
            }
            catch (System.Exception exp)
            {
                DB.FileLog.Error(exp.Message, exp);
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// The four price buttons only overwrite the text; nothing is sent until OK.
        /// </summary>
        private void btnHigh_Click(object sender, System.EventArgs e)
        {
            this.textBoxPrice.Text = this.HighPrice.ToString("0.000");
        }

        private void btnLow_Click(object sender, System.EventArgs e)
        {
            this.textBoxPrice.Text = this.LowPrice.ToString("0.000");
        }

        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            this.textBoxPrice.Text = this.OpenPrice.ToString("0.000");
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.textBoxPrice.Text = this.ClosePrice.ToString("0.000");
        }

        #region New Fields
        public FormulaHitInfo HitInfo { get; set; }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHigh = new System.Windows.Forms.Button();
            this.btnLow = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "价格";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // textBoxPrice
            // 
            this.textBoxPrice.Location = new System.Drawing.Point(46, 48);
            this.textBoxPrice.Name = "textBoxPrice";
            this.textBoxPrice.Size = new System.Drawing.Size(90, 21);
            this.textBoxPrice.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(96, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHigh
            // 
            this.btnHigh.Location = new System.Drawing.Point(142, 47);
            this.btnHigh.Name = "btnHigh";
            this.btnHigh.Size = new System.Drawing.Size(25, 25);
            this.btnHigh.TabIndex = 2;
            this.btnHigh.Text = "高";
            this.btnHigh.UseVisualStyleBackColor = true;
            this.btnHigh.Click += new System.EventHandler(this.btnHigh_Click);
            // 
            // btnLow
            // 
            this.btnLow.Location = new System.Drawing.Point(174, 47);
            this.btnLow.Name = "btnLow";
            this.btnLow.Size = new System.Drawing.Size(25, 25);
            this.btnLow.TabIndex = 2;
            this.btnLow.Text = "低";
            this.btnLow.UseVisualStyleBackColor = true;
            this.btnLow.Click += new System.EventHandler(this.btnLow_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(205, 46);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(25, 25);
            this.btnOpen.TabIndex = 3;
            this.btnOpen.Text = "开";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(236, 46);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(25, 25);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "收";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Dingweidian
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 138);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnLow);
            this.Controls.Add(this.btnHigh);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dingweidian";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "定位点";
            this.Load += new System.EventHandler(this.Dingweidian_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
