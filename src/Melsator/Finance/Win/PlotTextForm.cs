/*
 * A dialog for entering free text. OK passes the multiline text box contents unchanged to
 * BtnOKCallback, and any exception thrown there is logged and shown in a message box. The form
 * starts empty and does not close itself on OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melsator.Finance.Win
{
    public class PlotTextForm : Form
    {
        private System.Windows.Forms.TextBox textBoxText;
        private System.Windows.Forms.Button btnOK;
        private System.ComponentModel.IContainer components = null;

        public PlotTextForm()
        {
            InitializeComponent();

            this.ShowIcon = false;
        }

        private void PlotTextForm_Load(object sender, System.EventArgs e)
        {
        
        }

        private void label1_Click(object sender, System.EventArgs e)
        {

        }

        public PlotTextFormCallback BtnOKCallback { get; set; }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Empty text is passed through as is; no validation happens here.
                this.BtnOKCallback(this.textBoxText.Text);
            }
            catch (System.Exception exp)
            {
                DB.FileLog.Error(exp.Message, exp);
                MessageBox.Show(exp.Message);
            }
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
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxText
            // 
            this.textBoxText.Location = new System.Drawing.Point(22, 22);
            this.textBoxText.Multiline = true;
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Size = new System.Drawing.Size(226, 68);
            this.textBoxText.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(96, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // PlotTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 138);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.textBoxText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlotTextForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入";
            this.Load += new System.EventHandler(this.PlotTextForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
