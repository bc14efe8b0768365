/*
 * Small dialog for a manifested NF-e that shows the key and supplier name in disabled text boxes
 * and records the user's choice as a static flag on parametros before closing. Imprimir sets
 * imprimirnfemanifesto, Efetuar Entrada sets entradamercadoriamanifesto, and Sair closes with
 * neither set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    public class OpcoesManifesto : Form
    {

        private Button btnImprimir;
        private Button btnEntradaMercadoria;
        private Button btnSair;
        private System.Windows.Forms.TextBox txbChave;
        private Label label1;
        private Label label2;
        private System.Windows.Forms.TextBox txbFornecedor;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// chave and nomefornecedor are only displayed; the boxes are disabled, so they cannot be
        /// edited.
        /// </summary>
        public OpcoesManifesto(string chave, string temxml, string nomefornecedor)
        {
            InitializeComponent();
            txbChave.Text = chave;
            txbFornecedor.Text = nomefornecedor;
        }

        private void OpcoesManifesto_Load(object sender, EventArgs e)
        {

        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // This form only sets the flag to true and never resets it.
            parametros.imprimirnfemanifesto = true;
            this.Close();
        }

        private void btnEntradaMercadoria_Click(object sender, EventArgs e)
        {
            parametros.entradamercadoriamanifesto = true;
            this.Close();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcoesManifesto));
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnEntradaMercadoria = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.txbChave = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txbFornecedor = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnImprimir
            // 
            this.btnImprimir.BackColor = System.Drawing.Color.Navy;
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Location = new System.Drawing.Point(85, 70);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(109, 72);
            this.btnImprimir.TabIndex = 0;
            this.btnImprimir.Text = "Imprimir NFe";
            this.btnImprimir.UseVisualStyleBackColor = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnEntradaMercadoria
            // 
            this.btnEntradaMercadoria.BackColor = System.Drawing.Color.Navy;
            this.btnEntradaMercadoria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEntradaMercadoria.Location = new System.Drawing.Point(200, 70);
            this.btnEntradaMercadoria.Name = "btnEntradaMercadoria";
            this.btnEntradaMercadoria.Size = new System.Drawing.Size(109, 72);
            this.btnEntradaMercadoria.TabIndex = 1;
            this.btnEntradaMercadoria.Text = "Efetuar Entrada";
            this.btnEntradaMercadoria.UseVisualStyleBackColor = false;
            this.btnEntradaMercadoria.Click += new System.EventHandler(this.btnEntradaMercadoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.BackColor = System.Drawing.Color.Navy;
            this.btnSair.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSair.Location = new System.Drawing.Point(156, 151);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 2;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // txbChave
            // 
            this.txbChave.Enabled = false;
            this.txbChave.ForeColor = System.Drawing.Color.White;
            this.txbChave.Location = new System.Drawing.Point(50, 10);
            this.txbChave.Name = "txbChave";
            this.txbChave.Size = new System.Drawing.Size(311, 20);
            this.txbChave.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Chave";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Fornec";
            // 
            // txbFornecedor
            // 
            this.txbFornecedor.Enabled = false;
            this.txbFornecedor.ForeColor = System.Drawing.Color.White;
            this.txbFornecedor.Location = new System.Drawing.Point(50, 36);
            this.txbFornecedor.Name = "txbFornecedor";
            this.txbFornecedor.Size = new System.Drawing.Size(311, 20);
            this.txbFornecedor.TabIndex = 5;
            // 
            // OpcoesManifesto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Teal;
            this.ClientSize = new System.Drawing.Size(382, 187);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txbFornecedor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbChave);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnEntradaMercadoria);
            this.Controls.Add(this.btnImprimir);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "OpcoesManifesto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opções";
            this.Load += new System.EventHandler(this.OpcoesManifesto_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
