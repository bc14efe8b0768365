using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    partial class DetalhesCaixa
    {
        private DataGridView dgvDetalhe;
        private DataGridViewTextBoxColumn Cliente;
        private DataGridViewTextBoxColumn Valor;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DetalhesCaixa));
            this.dgvDetalhe = new System.Windows.Forms.DataGridView();
            this.Cliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dgvDetalhe).BeginInit();
            this.SuspendLayout();
            this.dgvDetalhe.AllowUserToAddRows = false;
            this.dgvDetalhe.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvDetalhe.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvDetalhe.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvDetalhe.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDetalhe.Columns.AddRange(new DataGridViewColumn[2]
            {
                   Cliente ,
                   Valor
            });
            this.dgvDetalhe.Location = new Point(12, 12);
            this.dgvDetalhe.MultiSelect = false;
            this.dgvDetalhe.Name = "dgvDetalhe";
            this.dgvDetalhe.ReadOnly = true;
            this.dgvDetalhe.RowHeadersVisible = false;
            this.dgvDetalhe.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDetalhe.Size = new Size(453, 332);
            this.dgvDetalhe.TabIndex = 208;
            this.Cliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Cliente.HeaderText = "Cliente";
            this.Cliente.Name = "Cliente";
            this.Cliente.ReadOnly = true;
            this.Cliente.Width = 300;
            this.Valor.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(477, 355);
            this.Controls.Add((Control)this.dgvDetalhe);
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Name = "DetalhesCaixa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Detalhes Caixa";
            this.Load += new EventHandler(this.DetalhesCaixa_Load);
            this.KeyDown += new KeyEventHandler(this.DetalhesCaixa_KeyDown);
            ((ISupportInitialize)this.dgvDetalhe).EndInit();
            this.ResumeLayout(false);
        }
    }
}
