using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    partial class DescricaoCategoria
    {  
        private IContainer components = null;
        private Button btnGravar;
        private Label label8;
        private TextBox txbDescricao;
        private Panel panel3;
        private Label label9;
        private txtValor txbMargem;
        private Label label5;
        private CheckBox chkInativo;
        private CheckBox chkAgregaProduto;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = (System.ComponentModel.IContainer)null;
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DescricaoCategoria));
            this.btnGravar = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txbDescricao = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.txbMargem = new txtValor();
            this.label5 = new System.Windows.Forms.Label();
            this.chkInativo = new System.Windows.Forms.CheckBox();
            this.chkAgregaProduto = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.btnGravar.FlatStyle = FlatStyle.Flat;
            this.btnGravar.Location = new Point(135, 131);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new Size(302, 23);
            this.btnGravar.TabIndex = 4;
            this.btnGravar.Text = "Gravar";
            this.btnGravar.UseVisualStyleBackColor = true;
            this.btnGravar.Click += new EventHandler(this.btnGravar_Click);
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.label8.Location = new Point(74, 36);
            this.label8.Name = "label8";
            this.label8.Size = new Size(55, 13);
            this.label8.TabIndex = 628;
            this.label8.Text = "Descrição";
            this.txbDescricao.CharacterCasing = CharacterCasing.Upper;
            this.txbDescricao.Location = new Point(135, 33);
            this.txbDescricao.MaxLength = 80;
            this.txbDescricao.Name = "txbDescricao";
            this.txbDescricao.Size = new Size(302, 20);
            this.txbDescricao.TabIndex = 0;
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(298, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(200, 185);
            this.panel3.TabIndex = 629;
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.label9.Location = new Point(199, 62);
            this.label9.Name = "label9";
            this.label9.Size = new Size(15, 13);
            this.label9.TabIndex = 634;
            this.label9.Text = "%";
            this.txbMargem.Location = new Point(135, 59);
            this.txbMargem.Name = "txbMargem";
            this.txbMargem.Size = new Size(62, 20);
            this.txbMargem.TabIndex = 1;
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.label5.Location = new Point(50, 62);
            this.label5.Name = "label5";
            this.label5.Size = new Size(82, 13);
            this.label5.TabIndex = 633;
            this.label5.Text = "Margem Padrão";
            this.chkInativo.AutoSize = true;
            this.chkInativo.Location = new Point(135, 108);
            this.chkInativo.Name = "chkInativo";
            this.chkInativo.Size = new Size(92, 17);
            this.chkInativo.TabIndex = 3;
            this.chkInativo.Text = "Seção Inativa";
            this.chkInativo.UseVisualStyleBackColor = true;
            this.chkAgregaProduto.AutoSize = true;
            this.chkAgregaProduto.Location = new Point(135, 85);
            this.chkAgregaProduto.Name = "chkAgregaProduto";
            this.chkAgregaProduto.Size = new Size(150, 17);
            this.chkAgregaProduto.TabIndex = 2;
            this.chkAgregaProduto.Text = "Agrega Produto Consumer";
            this.chkAgregaProduto.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(498, 185);
            this.Controls.Add((Control)this.label9);
            this.Controls.Add((Control)this.txbMargem);
            this.Controls.Add((Control)this.label5);
            this.Controls.Add((Control)this.chkInativo);
            this.Controls.Add((Control)this.chkAgregaProduto);
            this.Controls.Add((Control)this.btnGravar);
            this.Controls.Add((Control)this.label8);
            this.Controls.Add((Control)this.txbDescricao);
            this.Controls.Add((Control)this.panel3);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DescricaoCategoria";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Alteração Seção";
            this.Load += new EventHandler(this.DescricaoCategoria_Load);
            this.KeyDown += new KeyEventHandler(this.DescricaoCategoria_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.DescricaoCategoria_KeyPress);           
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
