using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
	partial class Motivo_Perdido : global::System.Windows.Forms.Form
	{
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Motivo_Perdido));
			this.lbCodigo = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.txbMotivo = new System.Windows.Forms.TextBox();
			base.SuspendLayout();
			this.lbCodigo.AutoSize = true;
			this.lbCodigo.Location = new System.Drawing.Point(12, 10);
			this.lbCodigo.Name = "lbCodigo";
			this.lbCodigo.Size = new System.Drawing.Size(97, 13);
			this.lbCodigo.TabIndex = 5;
			this.lbCodigo.Text = "Descreva o Motivo";
			this.button1.Location = new System.Drawing.Point(360, 180);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.txbMotivo.CharacterCasing = CharacterCasing.Upper;
			this.txbMotivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.txbMotivo.Location = new System.Drawing.Point(15, 26);
			this.txbMotivo.Multiline = true;
			this.txbMotivo.Name = "txbMotivo";
			this.txbMotivo.Size = new System.Drawing.Size(420, 145);
			this.txbMotivo.TabIndex = 3;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(461, 221);
			base.Controls.Add(this.lbCodigo);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.txbMotivo);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Motivo_Perdido";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Motivo";
			base.Load += new System.EventHandler(this.Motivo_Perdido_Load);
			base.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Motivo_Perdido_KeyPress);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		private IContainer components = null;

		private Label lbCodigo;

		private Button button1;

		private TextBox txbMotivo;
	}
}
