using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    public class BuscaCSTIBSCBS : Form
    {
        public BuscaCSTIBSCBS()
        {
            InitializeComponent();
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BuscaCSTIBSCBS));
            this.SuspendLayout();
            // 
            // BuscaCSTIBSCBS
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(541, 341);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "BuscaCSTIBSCBS";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Busca CST IBS CBS";
            this.ResumeLayout(false);
        }
    }
}
