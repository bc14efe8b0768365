using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    public class OpcoesIntegracao : System.Windows.Forms.Form
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public string opcao 
        {            
            get
            {
                return this.opcaoescolhida;
            }
            set
            {
                this.opcaoescolhida = value;
            }
        }

        public string idproduto
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string plataforma
        {
            get
            {
                return this.plataformaenviada;
            }
            set
            {
                this.plataformaenviada = value;
            }
        }


        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcoesIntegracao));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvProdutos = new MetroFramework.Controls.MetroGrid();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Idoriduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.dgvPagamento = new MetroFramework.Controls.MetroGrid();
            this.TipoPagamento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bandeira = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pagou = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Troco = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolDinheiro = new System.Windows.Forms.ToolStripMenuItem();
            this.toolChequeVista = new System.Windows.Forms.ToolStripMenuItem();
            this.toolChequePrazo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCartao = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCrediario = new System.Windows.Forms.ToolStripMenuItem();
            this.toolPIX = new System.Windows.Forms.ToolStripMenuItem();
            this.consultarVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmiteSAT = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmiteNFCe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolConsultaPreco = new System.Windows.Forms.ToolStripMenuItem();
            this.abrirGavetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alterarTabelaDePreçoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label50 = new System.Windows.Forms.Label();
            this.txbTerminal = new System.Windows.Forms.TextBox();
            this.lblSAT = new System.Windows.Forms.TextBox();
            this.iTalk_GroupBox4 = new iTalk_GroupBox();
            this.txbObservacao = new System.Windows.Forms.TextBox();
            this.iTalk_GroupBox3 = new iTalk_GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txbSubTotal = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txbEntrega = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txbTotal = new System.Windows.Forms.TextBox();
            this.iTalk_GroupBox2 = new iTalk_GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txbTipo = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txbSituacao = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txbTelefone = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txbDocumento = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txbID = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txbData = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txbPlataforma = new System.Windows.Forms.TextBox();
            this.txbCliente = new System.Windows.Forms.TextBox();
            this.iTalk_GroupBox1 = new iTalk_GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txbCodVendedor = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txbDataAgendamento = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txbPreparacao = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txbEndereco = new System.Windows.Forms.TextBox();
            this.txbVenda = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txbEstado = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txbReferencia = new System.Windows.Forms.TextBox();
            this.txbCEP = new System.Windows.Forms.TextBox();
            this.txbComplemento = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbBairro = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbCidade = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnImprimir = new ServicosWin.RJButton();
            this.btnRejeitaCancelamento = new ServicosWin.RJButton();
            this.btnAceitaCancelamento = new ServicosWin.RJButton();
            this.btnCancelamento = new ServicosWin.RJButton();
            this.btnRejeitado = new ServicosWin.RJButton();
            this.btnSaiuParaEntrega = new ServicosWin.RJButton();
            this.btnPronto = new ServicosWin.RJButton();
            this.btnEmPreparacao = new ServicosWin.RJButton();
            this.btnConfirmar = new ServicosWin.RJButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagamento)).BeginInit();
            this.menuStrip2.SuspendLayout();
            this.iTalk_GroupBox4.SuspendLayout();
            this.iTalk_GroupBox3.SuspendLayout();
            this.iTalk_GroupBox2.SuspendLayout();
            this.iTalk_GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvProdutos
            // 
            this.dgvProdutos.AllowUserToAddRows = false;
            this.dgvProdutos.AllowUserToDeleteRows = false;
            this.dgvProdutos.AllowUserToResizeRows = false;
            this.dgvProdutos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProdutos.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvProdutos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProdutos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvProdutos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProdutos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProdutos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProdutos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn25,
            this.Idoriduto});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProdutos.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProdutos.EnableHeadersVisualStyles = false;
            this.dgvProdutos.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dgvProdutos.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvProdutos.Location = new System.Drawing.Point(12, 238);
            this.dgvProdutos.MultiSelect = false;
            this.dgvProdutos.Name = "dgvProdutos";
            this.dgvProdutos.ReadOnly = true;
            this.dgvProdutos.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProdutos.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProdutos.RowHeadersVisible = false;
            this.dgvProdutos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvProdutos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdutos.Size = new System.Drawing.Size(1092, 209);
            this.dgvProdutos.TabIndex = 282;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn19.HeaderText = "CodProduto";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn20.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.Width = 250;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn21.HeaderText = "Preço Uni";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn22.HeaderText = "Quantidade";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn23.HeaderText = "Preço Total";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn24.HeaderText = "UN";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn25.HeaderText = "Observação do Item";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.Width = 320;
            // 
            // Idoriduto
            // 
            this.Idoriduto.HeaderText = "IDProduto";
            this.Idoriduto.Name = "Idoriduto";
            this.Idoriduto.ReadOnly = true;
            this.Idoriduto.Visible = false;
            // 
            // previaImpressao
            // 
            this.previaImpressao.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.previaImpressao.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.previaImpressao.ClientSize = new System.Drawing.Size(400, 300);
            this.previaImpressao.Enabled = true;
            this.previaImpressao.Icon = ((System.Drawing.Icon)(resources.GetObject("previaImpressao.Icon")));
            this.previaImpressao.Name = "previaImpressao";
            this.previaImpressao.Visible = false;
            // 
            // dgvPagamento
            // 
            this.dgvPagamento.AllowUserToAddRows = false;
            this.dgvPagamento.AllowUserToDeleteRows = false;
            this.dgvPagamento.AllowUserToResizeRows = false;
            this.dgvPagamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPagamento.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPagamento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPagamento.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPagamento.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPagamento.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPagamento.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TipoPagamento,
            this.Bandeira,
            this.Valor,
            this.Pagou,
            this.Troco});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPagamento.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvPagamento.EnableHeadersVisualStyles = false;
            this.dgvPagamento.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dgvPagamento.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvPagamento.Location = new System.Drawing.Point(12, 453);
            this.dgvPagamento.MultiSelect = false;
            this.dgvPagamento.Name = "dgvPagamento";
            this.dgvPagamento.ReadOnly = true;
            this.dgvPagamento.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPagamento.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPagamento.RowHeadersVisible = false;
            this.dgvPagamento.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPagamento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPagamento.Size = new System.Drawing.Size(533, 94);
            this.dgvPagamento.TabIndex = 311;
            this.dgvPagamento.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvPagamento_CellFormatting);
            // 
            // TipoPagamento
            // 
            this.TipoPagamento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TipoPagamento.HeaderText = "Tipo Pagamento";
            this.TipoPagamento.Name = "TipoPagamento";
            this.TipoPagamento.ReadOnly = true;
            this.TipoPagamento.Width = 130;
            // 
            // Bandeira
            // 
            this.Bandeira.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Bandeira.HeaderText = "Bandeira";
            this.Bandeira.Name = "Bandeira";
            this.Bandeira.ReadOnly = true;
            // 
            // Valor
            // 
            this.Valor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Valor.HeaderText = "Valor";
            this.Valor.Name = "Valor";
            this.Valor.ReadOnly = true;
            // 
            // Pagou
            // 
            this.Pagou.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Pagou.HeaderText = "Situação";
            this.Pagou.Name = "Pagou";
            this.Pagou.ReadOnly = true;
            // 
            // Troco
            // 
            this.Troco.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Troco.HeaderText = "Troco P/";
            this.Troco.Name = "Troco";
            this.Troco.ReadOnly = true;
            this.Troco.Width = 80;
            // 
            // menuStrip2
            // 
            this.menuStrip2.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.menuStrip2.Location = new System.Drawing.Point(0, 0);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(1119, 24);
            this.menuStrip2.TabIndex = 317;
            this.menuStrip2.Text = "menuStrip2";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDinheiro,
            this.toolChequeVista,
            this.toolChequePrazo,
            this.toolCartao,
            this.toolCrediario,
            this.toolPIX,
            this.consultarVendasToolStripMenuItem,
            this.menuEmiteSAT,
            this.menuEmiteNFCe,
            this.toolStripSeparator1,
            this.toolConsultaPreco,
            this.abrirGavetaToolStripMenuItem,
            this.alterarTabelaDePreçoToolStripMenuItem});
            this.toolStripMenuItem1.ForeColor = System.Drawing.Color.Black;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(56, 20);
            this.toolStripMenuItem1.Text = "Acesso";
            // 
            // toolDinheiro
            // 
            this.toolDinheiro.Name = "toolDinheiro";
            this.toolDinheiro.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.toolDinheiro.Size = new System.Drawing.Size(213, 22);
            this.toolDinheiro.Text = "Dinheiro";
            this.toolDinheiro.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolChequeVista
            // 
            this.toolChequeVista.Name = "toolChequeVista";
            this.toolChequeVista.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.toolChequeVista.Size = new System.Drawing.Size(213, 22);
            this.toolChequeVista.Text = "Cheque à Vista";
            this.toolChequeVista.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolChequePrazo
            // 
            this.toolChequePrazo.Name = "toolChequePrazo";
            this.toolChequePrazo.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.toolChequePrazo.Size = new System.Drawing.Size(213, 22);
            this.toolChequePrazo.Text = "Cheque à Prazo";
            this.toolChequePrazo.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolCartao
            // 
            this.toolCartao.Name = "toolCartao";
            this.toolCartao.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.toolCartao.Size = new System.Drawing.Size(213, 22);
            this.toolCartao.Text = "Cartão";
            this.toolCartao.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolCrediario
            // 
            this.toolCrediario.Name = "toolCrediario";
            this.toolCrediario.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.toolCrediario.Size = new System.Drawing.Size(213, 22);
            this.toolCrediario.Text = "Crediário";
            this.toolCrediario.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolPIX
            // 
            this.toolPIX.Name = "toolPIX";
            this.toolPIX.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.toolPIX.Size = new System.Drawing.Size(213, 22);
            this.toolPIX.Text = "PIX";
            this.toolPIX.Click += new System.EventHandler(this.pIXToolStripMenuItem_Click);
            // 
            // consultarVendasToolStripMenuItem
            // 
            this.consultarVendasToolStripMenuItem.Name = "consultarVendasToolStripMenuItem";
            this.consultarVendasToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.consultarVendasToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.consultarVendasToolStripMenuItem.Text = "Consultar Vendas";
            // 
            // menuEmiteSAT
            // 
            this.menuEmiteSAT.Name = "menuEmiteSAT";
            this.menuEmiteSAT.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menuEmiteSAT.Size = new System.Drawing.Size(213, 22);
            this.menuEmiteSAT.Text = "SAT";
            this.menuEmiteSAT.Click += new System.EventHandler(this.menuEmiteSAT_Click);
            // 
            // menuEmiteNFCe
            // 
            this.menuEmiteNFCe.Name = "menuEmiteNFCe";
            this.menuEmiteNFCe.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.menuEmiteNFCe.Size = new System.Drawing.Size(213, 22);
            this.menuEmiteNFCe.Text = "NFCe";
            this.menuEmiteNFCe.Click += new System.EventHandler(this.menuEmiteNFCe_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(210, 6);
            // 
            // toolConsultaPreco
            // 
            this.toolConsultaPreco.Name = "toolConsultaPreco";
            this.toolConsultaPreco.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.toolConsultaPreco.Size = new System.Drawing.Size(213, 22);
            this.toolConsultaPreco.Text = "Consulta Preço";
            // 
            // abrirGavetaToolStripMenuItem
            // 
            this.abrirGavetaToolStripMenuItem.Name = "abrirGavetaToolStripMenuItem";
            this.abrirGavetaToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.abrirGavetaToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.abrirGavetaToolStripMenuItem.Text = "Abrir Gaveta";
            // 
            // alterarTabelaDePreçoToolStripMenuItem
            // 
            this.alterarTabelaDePreçoToolStripMenuItem.Name = "alterarTabelaDePreçoToolStripMenuItem";
            this.alterarTabelaDePreçoToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.alterarTabelaDePreçoToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.alterarTabelaDePreçoToolStripMenuItem.Text = "Alterar Tabela de Preço";
            // 
            // label50
            // 
            this.label50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label50.AutoSize = true;
            this.label50.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.label50.ForeColor = System.Drawing.Color.White;
            this.label50.Location = new System.Drawing.Point(973, 8);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(47, 13);
            this.label50.TabIndex = 319;
            this.label50.Text = "Terminal";
            // 
            // txbTerminal
            // 
            this.txbTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txbTerminal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbTerminal.Enabled = false;
            this.txbTerminal.Location = new System.Drawing.Point(1026, 4);
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.Size = new System.Drawing.Size(81, 20);
            this.txbTerminal.TabIndex = 318;
            // 
            // lblSAT
            // 
            this.lblSAT.BackColor = System.Drawing.Color.White;
            this.lblSAT.Enabled = false;
            this.lblSAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSAT.Location = new System.Drawing.Point(904, 3);
            this.lblSAT.Name = "lblSAT";
            this.lblSAT.Size = new System.Drawing.Size(63, 24);
            this.lblSAT.TabIndex = 316;
            this.lblSAT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // iTalk_GroupBox4
            // 
            this.iTalk_GroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox4.Controls.Add(this.txbObservacao);
            this.iTalk_GroupBox4.Location = new System.Drawing.Point(976, 29);
            this.iTalk_GroupBox4.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox4.Name = "iTalk_GroupBox4";
            this.iTalk_GroupBox4.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox4.Size = new System.Drawing.Size(136, 193);
            this.iTalk_GroupBox4.TabIndex = 316;
            this.iTalk_GroupBox4.Text = "OBS";
            // 
            // txbObservacao
            // 
            this.txbObservacao.BackColor = System.Drawing.Color.White;
            this.txbObservacao.Enabled = false;
            this.txbObservacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbObservacao.Location = new System.Drawing.Point(8, 32);
            this.txbObservacao.Multiline = true;
            this.txbObservacao.Name = "txbObservacao";
            this.txbObservacao.Size = new System.Drawing.Size(120, 153);
            this.txbObservacao.TabIndex = 328;
            // 
            // iTalk_GroupBox3
            // 
            this.iTalk_GroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox3.Controls.Add(this.label11);
            this.iTalk_GroupBox3.Controls.Add(this.txbSubTotal);
            this.iTalk_GroupBox3.Controls.Add(this.label10);
            this.iTalk_GroupBox3.Controls.Add(this.txbEntrega);
            this.iTalk_GroupBox3.Controls.Add(this.label9);
            this.iTalk_GroupBox3.Controls.Add(this.txbTotal);
            this.iTalk_GroupBox3.Location = new System.Drawing.Point(354, 29);
            this.iTalk_GroupBox3.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox3.Name = "iTalk_GroupBox3";
            this.iTalk_GroupBox3.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox3.Size = new System.Drawing.Size(160, 193);
            this.iTalk_GroupBox3.TabIndex = 310;
            this.iTalk_GroupBox3.Text = "Valores";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(8, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 13);
            this.label11.TabIndex = 315;
            this.label11.Text = "SubTotal";
            // 
            // txbSubTotal
            // 
            this.txbSubTotal.BackColor = System.Drawing.Color.White;
            this.txbSubTotal.Enabled = false;
            this.txbSubTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txbSubTotal.Location = new System.Drawing.Point(61, 38);
            this.txbSubTotal.Name = "txbSubTotal";
            this.txbSubTotal.Size = new System.Drawing.Size(88, 29);
            this.txbSubTotal.TabIndex = 314;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(27, 83);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 313;
            this.label10.Text = "Taxa";
            // 
            // txbEntrega
            // 
            this.txbEntrega.BackColor = System.Drawing.Color.White;
            this.txbEntrega.Enabled = false;
            this.txbEntrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txbEntrega.Location = new System.Drawing.Point(61, 76);
            this.txbEntrega.Name = "txbEntrega";
            this.txbEntrega.Size = new System.Drawing.Size(88, 29);
            this.txbEntrega.TabIndex = 312;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(27, 123);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 13);
            this.label9.TabIndex = 309;
            this.label9.Text = "Total";
            // 
            // txbTotal
            // 
            this.txbTotal.BackColor = System.Drawing.Color.White;
            this.txbTotal.Enabled = false;
            this.txbTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbTotal.Location = new System.Drawing.Point(61, 114);
            this.txbTotal.Name = "txbTotal";
            this.txbTotal.Size = new System.Drawing.Size(88, 29);
            this.txbTotal.TabIndex = 4;
            // 
            // iTalk_GroupBox2
            // 
            this.iTalk_GroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox2.Controls.Add(this.label18);
            this.iTalk_GroupBox2.Controls.Add(this.txbTipo);
            this.iTalk_GroupBox2.Controls.Add(this.label17);
            this.iTalk_GroupBox2.Controls.Add(this.txbSituacao);
            this.iTalk_GroupBox2.Controls.Add(this.label16);
            this.iTalk_GroupBox2.Controls.Add(this.txbTelefone);
            this.iTalk_GroupBox2.Controls.Add(this.label15);
            this.iTalk_GroupBox2.Controls.Add(this.txbDocumento);
            this.iTalk_GroupBox2.Controls.Add(this.label14);
            this.iTalk_GroupBox2.Controls.Add(this.txbID);
            this.iTalk_GroupBox2.Controls.Add(this.label13);
            this.iTalk_GroupBox2.Controls.Add(this.txbData);
            this.iTalk_GroupBox2.Controls.Add(this.label12);
            this.iTalk_GroupBox2.Controls.Add(this.label8);
            this.iTalk_GroupBox2.Controls.Add(this.txbPlataforma);
            this.iTalk_GroupBox2.Controls.Add(this.txbCliente);
            this.iTalk_GroupBox2.Location = new System.Drawing.Point(12, 29);
            this.iTalk_GroupBox2.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox2.Name = "iTalk_GroupBox2";
            this.iTalk_GroupBox2.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox2.Size = new System.Drawing.Size(336, 193);
            this.iTalk_GroupBox2.TabIndex = 309;
            this.iTalk_GroupBox2.Text = "Dados do Pedido";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(176, 107);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(28, 13);
            this.label18.TabIndex = 321;
            this.label18.Text = "Tipo";
            // 
            // txbTipo
            // 
            this.txbTipo.BackColor = System.Drawing.Color.White;
            this.txbTipo.Enabled = false;
            this.txbTipo.Location = new System.Drawing.Point(212, 103);
            this.txbTipo.Name = "txbTipo";
            this.txbTipo.Size = new System.Drawing.Size(100, 20);
            this.txbTipo.TabIndex = 320;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(13, 159);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(49, 13);
            this.label17.TabIndex = 319;
            this.label17.Text = "Situação";
            // 
            // txbSituacao
            // 
            this.txbSituacao.BackColor = System.Drawing.Color.White;
            this.txbSituacao.Enabled = false;
            this.txbSituacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbSituacao.Location = new System.Drawing.Point(66, 153);
            this.txbSituacao.Name = "txbSituacao";
            this.txbSituacao.Size = new System.Drawing.Size(246, 26);
            this.txbSituacao.TabIndex = 318;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(13, 106);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 13);
            this.label16.TabIndex = 317;
            this.label16.Text = "Telefone";
            // 
            // txbTelefone
            // 
            this.txbTelefone.BackColor = System.Drawing.Color.White;
            this.txbTelefone.Enabled = false;
            this.txbTelefone.Location = new System.Drawing.Point(66, 103);
            this.txbTelefone.Name = "txbTelefone";
            this.txbTelefone.Size = new System.Drawing.Size(100, 20);
            this.txbTelefone.TabIndex = 316;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(0, 80);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 13);
            this.label15.TabIndex = 315;
            this.label15.Text = "Documento";
            // 
            // txbDocumento
            // 
            this.txbDocumento.BackColor = System.Drawing.Color.White;
            this.txbDocumento.Enabled = false;
            this.txbDocumento.Location = new System.Drawing.Point(66, 77);
            this.txbDocumento.Name = "txbDocumento";
            this.txbDocumento.Size = new System.Drawing.Size(246, 20);
            this.txbDocumento.TabIndex = 314;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(182, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(18, 13);
            this.label14.TabIndex = 313;
            this.label14.Text = "ID";
            // 
            // txbID
            // 
            this.txbID.BackColor = System.Drawing.Color.White;
            this.txbID.Enabled = false;
            this.txbID.Location = new System.Drawing.Point(212, 25);
            this.txbID.Name = "txbID";
            this.txbID.Size = new System.Drawing.Size(100, 20);
            this.txbID.TabIndex = 312;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(32, 130);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 311;
            this.label13.Text = "Data";
            // 
            // txbData
            // 
            this.txbData.BackColor = System.Drawing.Color.White;
            this.txbData.Enabled = false;
            this.txbData.Location = new System.Drawing.Point(66, 127);
            this.txbData.Name = "txbData";
            this.txbData.Size = new System.Drawing.Size(246, 20);
            this.txbData.TabIndex = 310;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(23, 54);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 13);
            this.label12.TabIndex = 309;
            this.label12.Text = "Cliente";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(5, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(57, 13);
            this.label8.TabIndex = 308;
            this.label8.Text = "Plataforma";
            // 
            // txbPlataforma
            // 
            this.txbPlataforma.BackColor = System.Drawing.Color.White;
            this.txbPlataforma.Enabled = false;
            this.txbPlataforma.Location = new System.Drawing.Point(66, 25);
            this.txbPlataforma.Name = "txbPlataforma";
            this.txbPlataforma.Size = new System.Drawing.Size(100, 20);
            this.txbPlataforma.TabIndex = 2;
            // 
            // txbCliente
            // 
            this.txbCliente.BackColor = System.Drawing.Color.White;
            this.txbCliente.Enabled = false;
            this.txbCliente.Location = new System.Drawing.Point(66, 51);
            this.txbCliente.Name = "txbCliente";
            this.txbCliente.Size = new System.Drawing.Size(246, 20);
            this.txbCliente.TabIndex = 13;
            // 
            // iTalk_GroupBox1
            // 
            this.iTalk_GroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.iTalk_GroupBox1.Controls.Add(this.label22);
            this.iTalk_GroupBox1.Controls.Add(this.txbCodVendedor);
            this.iTalk_GroupBox1.Controls.Add(this.label21);
            this.iTalk_GroupBox1.Controls.Add(this.txbDataAgendamento);
            this.iTalk_GroupBox1.Controls.Add(this.label20);
            this.iTalk_GroupBox1.Controls.Add(this.txbPreparacao);
            this.iTalk_GroupBox1.Controls.Add(this.txbEndereco);
            this.iTalk_GroupBox1.Controls.Add(this.label6);
            this.iTalk_GroupBox1.Controls.Add(this.label7);
            this.iTalk_GroupBox1.Controls.Add(this.txbEstado);
            this.iTalk_GroupBox1.Controls.Add(this.label1);
            this.iTalk_GroupBox1.Controls.Add(this.label5);
            this.iTalk_GroupBox1.Controls.Add(this.txbReferencia);
            this.iTalk_GroupBox1.Controls.Add(this.txbCEP);
            this.iTalk_GroupBox1.Controls.Add(this.txbComplemento);
            this.iTalk_GroupBox1.Controls.Add(this.label2);
            this.iTalk_GroupBox1.Controls.Add(this.txbBairro);
            this.iTalk_GroupBox1.Controls.Add(this.label3);
            this.iTalk_GroupBox1.Controls.Add(this.txbCidade);
            this.iTalk_GroupBox1.Controls.Add(this.label4);
            this.iTalk_GroupBox1.Location = new System.Drawing.Point(520, 29);
            this.iTalk_GroupBox1.MinimumSize = new System.Drawing.Size(136, 50);
            this.iTalk_GroupBox1.Name = "iTalk_GroupBox1";
            this.iTalk_GroupBox1.Padding = new System.Windows.Forms.Padding(5, 28, 5, 5);
            this.iTalk_GroupBox1.Size = new System.Drawing.Size(450, 193);
            this.iTalk_GroupBox1.TabIndex = 308;
            this.iTalk_GroupBox1.Text = "Endereço";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(307, 159);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 13);
            this.label22.TabIndex = 329;
            this.label22.Text = "Vendedor";
            // 
            // txbCodVendedor
            // 
            this.txbCodVendedor.BackColor = System.Drawing.Color.White;
            this.txbCodVendedor.Enabled = false;
            this.txbCodVendedor.Location = new System.Drawing.Point(367, 156);
            this.txbCodVendedor.Name = "txbCodVendedor";
            this.txbCodVendedor.Size = new System.Drawing.Size(75, 20);
            this.txbCodVendedor.TabIndex = 328;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(262, 108);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(64, 13);
            this.label21.TabIndex = 327;
            this.label21.Text = "Data Agend";
            // 
            // txbDataAgendamento
            // 
            this.txbDataAgendamento.BackColor = System.Drawing.Color.White;
            this.txbDataAgendamento.Enabled = false;
            this.txbDataAgendamento.Location = new System.Drawing.Point(328, 104);
            this.txbDataAgendamento.Name = "txbDataAgendamento";
            this.txbDataAgendamento.Size = new System.Drawing.Size(114, 20);
            this.txbDataAgendamento.TabIndex = 326;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(265, 83);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(62, 13);
            this.label20.TabIndex = 325;
            this.label20.Text = "Preparação";
            // 
            // txbPreparacao
            // 
            this.txbPreparacao.BackColor = System.Drawing.Color.White;
            this.txbPreparacao.Enabled = false;
            this.txbPreparacao.Location = new System.Drawing.Point(328, 79);
            this.txbPreparacao.Name = "txbPreparacao";
            this.txbPreparacao.Size = new System.Drawing.Size(114, 20);
            this.txbPreparacao.TabIndex = 324;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(756, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(38, 13);
            this.label19.TabIndex = 323;
            this.label19.Text = "Venda";
            // 
            // txbEndereco
            // 
            this.txbEndereco.BackColor = System.Drawing.Color.White;
            this.txbEndereco.Enabled = false;
            this.txbEndereco.Location = new System.Drawing.Point(82, 29);
            this.txbEndereco.Name = "txbEndereco";
            this.txbEndereco.Size = new System.Drawing.Size(360, 20);
            this.txbEndereco.TabIndex = 294;
            // 
            // txbVenda
            // 
            this.txbVenda.BackColor = System.Drawing.Color.White;
            this.txbVenda.Enabled = false;
            this.txbVenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this.txbVenda.Location = new System.Drawing.Point(800, 3);
            this.txbVenda.Name = "txbVenda";
            this.txbVenda.Size = new System.Drawing.Size(100, 24);
            this.txbVenda.TabIndex = 322;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(167, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 305;
            this.label6.Text = "Estado";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(20, 134);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 13);
            this.label7.TabIndex = 307;
            this.label7.Text = "Referência";
            // 
            // txbEstado
            // 
            this.txbEstado.BackColor = System.Drawing.Color.White;
            this.txbEstado.Enabled = false;
            this.txbEstado.Location = new System.Drawing.Point(210, 156);
            this.txbEstado.Name = "txbEstado";
            this.txbEstado.Size = new System.Drawing.Size(75, 20);
            this.txbEstado.TabIndex = 304;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(26, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 295;
            this.label1.Text = "Endereço";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(51, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 303;
            this.label5.Text = "CEP";
            // 
            // txbReferencia
            // 
            this.txbReferencia.BackColor = System.Drawing.Color.White;
            this.txbReferencia.Enabled = false;
            this.txbReferencia.Location = new System.Drawing.Point(82, 129);
            this.txbReferencia.Name = "txbReferencia";
            this.txbReferencia.Size = new System.Drawing.Size(361, 20);
            this.txbReferencia.TabIndex = 306;
            // 
            // txbCEP
            // 
            this.txbCEP.BackColor = System.Drawing.Color.White;
            this.txbCEP.Enabled = false;
            this.txbCEP.Location = new System.Drawing.Point(82, 156);
            this.txbCEP.Name = "txbCEP";
            this.txbCEP.Size = new System.Drawing.Size(75, 20);
            this.txbCEP.TabIndex = 302;
            // 
            // txbComplemento
            // 
            this.txbComplemento.BackColor = System.Drawing.Color.White;
            this.txbComplemento.Enabled = false;
            this.txbComplemento.Location = new System.Drawing.Point(82, 54);
            this.txbComplemento.Name = "txbComplemento";
            this.txbComplemento.Size = new System.Drawing.Size(360, 20);
            this.txbComplemento.TabIndex = 296;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(8, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 297;
            this.label2.Text = "Complemento";
            // 
            // txbBairro
            // 
            this.txbBairro.BackColor = System.Drawing.Color.White;
            this.txbBairro.Enabled = false;
            this.txbBairro.Location = new System.Drawing.Point(82, 79);
            this.txbBairro.Name = "txbBairro";
            this.txbBairro.Size = new System.Drawing.Size(177, 20);
            this.txbBairro.TabIndex = 298;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(45, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 299;
            this.label3.Text = "Bairro";
            // 
            // txbCidade
            // 
            this.txbCidade.BackColor = System.Drawing.Color.White;
            this.txbCidade.Enabled = false;
            this.txbCidade.Location = new System.Drawing.Point(82, 104);
            this.txbCidade.Name = "txbCidade";
            this.txbCidade.Size = new System.Drawing.Size(177, 20);
            this.txbCidade.TabIndex = 300;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(39, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 301;
            this.label4.Text = "Cidade";
            // 
            // btnImprimir
            // 
            this.btnImprimir.BackColor = System.Drawing.Color.Teal;
            this.btnImprimir.BackgroundColor = System.Drawing.Color.Teal;
            this.btnImprimir.BorderColor = System.Drawing.Color.White;
            this.btnImprimir.BorderRadius = 7;
            this.btnImprimir.BorderSize = 0;
            this.btnImprimir.FlatAppearance.BorderSize = 0;
            this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImprimir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.ForeColor = System.Drawing.Color.White;
            this.btnImprimir.Location = new System.Drawing.Point(944, 449);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(161, 95);
            this.btnImprimir.TabIndex = 15;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextColor = System.Drawing.Color.White;
            this.btnImprimir.UseVisualStyleBackColor = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnRejeitaCancelamento
            // 
            this.btnRejeitaCancelamento.BackColor = System.Drawing.Color.Maroon;
            this.btnRejeitaCancelamento.BackgroundColor = System.Drawing.Color.Maroon;
            this.btnRejeitaCancelamento.BorderColor = System.Drawing.Color.White;
            this.btnRejeitaCancelamento.BorderRadius = 7;
            this.btnRejeitaCancelamento.BorderSize = 0;
            this.btnRejeitaCancelamento.FlatAppearance.BorderSize = 0;
            this.btnRejeitaCancelamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRejeitaCancelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRejeitaCancelamento.ForeColor = System.Drawing.Color.White;
            this.btnRejeitaCancelamento.Location = new System.Drawing.Point(850, 500);
            this.btnRejeitaCancelamento.Name = "btnRejeitaCancelamento";
            this.btnRejeitaCancelamento.Size = new System.Drawing.Size(88, 44);
            this.btnRejeitaCancelamento.TabIndex = 12;
            this.btnRejeitaCancelamento.Text = "Rejeita Cancelamento";
            this.btnRejeitaCancelamento.TextColor = System.Drawing.Color.White;
            this.btnRejeitaCancelamento.UseVisualStyleBackColor = false;
            this.btnRejeitaCancelamento.Click += new System.EventHandler(this.btnRejeitaCancelamento_Click);
            // 
            // btnAceitaCancelamento
            // 
            this.btnAceitaCancelamento.BackColor = System.Drawing.Color.Maroon;
            this.btnAceitaCancelamento.BackgroundColor = System.Drawing.Color.Maroon;
            this.btnAceitaCancelamento.BorderColor = System.Drawing.Color.White;
            this.btnAceitaCancelamento.BorderRadius = 7;
            this.btnAceitaCancelamento.BorderSize = 0;
            this.btnAceitaCancelamento.FlatAppearance.BorderSize = 0;
            this.btnAceitaCancelamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceitaCancelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceitaCancelamento.ForeColor = System.Drawing.Color.White;
            this.btnAceitaCancelamento.Location = new System.Drawing.Point(756, 500);
            this.btnAceitaCancelamento.Name = "btnAceitaCancelamento";
            this.btnAceitaCancelamento.Size = new System.Drawing.Size(88, 44);
            this.btnAceitaCancelamento.TabIndex = 11;
            this.btnAceitaCancelamento.Text = "Aceita Cancelamento";
            this.btnAceitaCancelamento.TextColor = System.Drawing.Color.White;
            this.btnAceitaCancelamento.UseVisualStyleBackColor = false;
            this.btnAceitaCancelamento.Click += new System.EventHandler(this.btnAceitaCancelamento_Click);
            // 
            // btnCancelamento
            // 
            this.btnCancelamento.BackColor = System.Drawing.Color.Maroon;
            this.btnCancelamento.BackgroundColor = System.Drawing.Color.Maroon;
            this.btnCancelamento.BorderColor = System.Drawing.Color.White;
            this.btnCancelamento.BorderRadius = 7;
            this.btnCancelamento.BorderSize = 0;
            this.btnCancelamento.FlatAppearance.BorderSize = 0;
            this.btnCancelamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelamento.ForeColor = System.Drawing.Color.White;
            this.btnCancelamento.Location = new System.Drawing.Point(662, 500);
            this.btnCancelamento.Name = "btnCancelamento";
            this.btnCancelamento.Size = new System.Drawing.Size(88, 44);
            this.btnCancelamento.TabIndex = 10;
            this.btnCancelamento.Text = "Cancelamento";
            this.btnCancelamento.TextColor = System.Drawing.Color.White;
            this.btnCancelamento.UseVisualStyleBackColor = false;
            this.btnCancelamento.Click += new System.EventHandler(this.btnCancelamento_Click);
            // 
            // btnRejeitado
            // 
            this.btnRejeitado.BackColor = System.Drawing.Color.Maroon;
            this.btnRejeitado.BackgroundColor = System.Drawing.Color.Maroon;
            this.btnRejeitado.BorderColor = System.Drawing.Color.White;
            this.btnRejeitado.BorderRadius = 7;
            this.btnRejeitado.BorderSize = 0;
            this.btnRejeitado.FlatAppearance.BorderSize = 0;
            this.btnRejeitado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRejeitado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRejeitado.ForeColor = System.Drawing.Color.White;
            this.btnRejeitado.Location = new System.Drawing.Point(568, 499);
            this.btnRejeitado.Name = "btnRejeitado";
            this.btnRejeitado.Size = new System.Drawing.Size(88, 44);
            this.btnRejeitado.TabIndex = 9;
            this.btnRejeitado.Text = "Rejeitado";
            this.btnRejeitado.TextColor = System.Drawing.Color.White;
            this.btnRejeitado.UseVisualStyleBackColor = false;
            this.btnRejeitado.Click += new System.EventHandler(this.btnRejeitado_Click);
            // 
            // btnSaiuParaEntrega
            // 
            this.btnSaiuParaEntrega.BackColor = System.Drawing.Color.Teal;
            this.btnSaiuParaEntrega.BackgroundColor = System.Drawing.Color.Teal;
            this.btnSaiuParaEntrega.BorderColor = System.Drawing.Color.White;
            this.btnSaiuParaEntrega.BorderRadius = 7;
            this.btnSaiuParaEntrega.BorderSize = 0;
            this.btnSaiuParaEntrega.FlatAppearance.BorderSize = 0;
            this.btnSaiuParaEntrega.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaiuParaEntrega.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaiuParaEntrega.ForeColor = System.Drawing.Color.White;
            this.btnSaiuParaEntrega.Location = new System.Drawing.Point(850, 449);
            this.btnSaiuParaEntrega.Name = "btnSaiuParaEntrega";
            this.btnSaiuParaEntrega.Size = new System.Drawing.Size(88, 44);
            this.btnSaiuParaEntrega.TabIndex = 8;
            this.btnSaiuParaEntrega.Text = "Saiu para Entrega";
            this.btnSaiuParaEntrega.TextColor = System.Drawing.Color.White;
            this.btnSaiuParaEntrega.UseVisualStyleBackColor = false;
            this.btnSaiuParaEntrega.Click += new System.EventHandler(this.btnSaiuParaEntrega_Click);
            // 
            // btnPronto
            // 
            this.btnPronto.BackColor = System.Drawing.Color.Teal;
            this.btnPronto.BackgroundColor = System.Drawing.Color.Teal;
            this.btnPronto.BorderColor = System.Drawing.Color.White;
            this.btnPronto.BorderRadius = 7;
            this.btnPronto.BorderSize = 0;
            this.btnPronto.FlatAppearance.BorderSize = 0;
            this.btnPronto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPronto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPronto.ForeColor = System.Drawing.Color.White;
            this.btnPronto.Location = new System.Drawing.Point(756, 449);
            this.btnPronto.Name = "btnPronto";
            this.btnPronto.Size = new System.Drawing.Size(88, 44);
            this.btnPronto.TabIndex = 7;
            this.btnPronto.Text = "Pedido Pronto";
            this.btnPronto.TextColor = System.Drawing.Color.White;
            this.btnPronto.UseVisualStyleBackColor = false;
            this.btnPronto.Click += new System.EventHandler(this.btnPronto_Click);
            // 
            // btnEmPreparacao
            // 
            this.btnEmPreparacao.BackColor = System.Drawing.Color.Teal;
            this.btnEmPreparacao.BackgroundColor = System.Drawing.Color.Teal;
            this.btnEmPreparacao.BorderColor = System.Drawing.Color.White;
            this.btnEmPreparacao.BorderRadius = 7;
            this.btnEmPreparacao.BorderSize = 0;
            this.btnEmPreparacao.FlatAppearance.BorderSize = 0;
            this.btnEmPreparacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmPreparacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEmPreparacao.ForeColor = System.Drawing.Color.White;
            this.btnEmPreparacao.Location = new System.Drawing.Point(662, 449);
            this.btnEmPreparacao.Name = "btnEmPreparacao";
            this.btnEmPreparacao.Size = new System.Drawing.Size(88, 44);
            this.btnEmPreparacao.TabIndex = 5;
            this.btnEmPreparacao.Text = "Em Preparação";
            this.btnEmPreparacao.TextColor = System.Drawing.Color.White;
            this.btnEmPreparacao.UseVisualStyleBackColor = false;
            this.btnEmPreparacao.Click += new System.EventHandler(this.btnEmPreparacao_Click);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.BackColor = System.Drawing.Color.Teal;
            this.btnConfirmar.BackgroundColor = System.Drawing.Color.Teal;
            this.btnConfirmar.BorderColor = System.Drawing.Color.White;
            this.btnConfirmar.BorderRadius = 7;
            this.btnConfirmar.BorderSize = 0;
            this.btnConfirmar.FlatAppearance.BorderSize = 0;
            this.btnConfirmar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirmar.ForeColor = System.Drawing.Color.White;
            this.btnConfirmar.Location = new System.Drawing.Point(568, 449);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(88, 44);
            this.btnConfirmar.TabIndex = 1;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.TextColor = System.Drawing.Color.White;
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // OpcoesIntegracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(1119, 556);
            this.Controls.Add(this.lblSAT);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.txbTerminal);
            this.Controls.Add(this.iTalk_GroupBox4);
            this.Controls.Add(this.dgvPagamento);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.iTalk_GroupBox3);
            this.Controls.Add(this.iTalk_GroupBox2);
            this.Controls.Add(this.txbVenda);
            this.Controls.Add(this.iTalk_GroupBox1);
            this.Controls.Add(this.dgvProdutos);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnRejeitaCancelamento);
            this.Controls.Add(this.btnAceitaCancelamento);
            this.Controls.Add(this.btnCancelamento);
            this.Controls.Add(this.btnRejeitado);
            this.Controls.Add(this.btnSaiuParaEntrega);
            this.Controls.Add(this.btnPronto);
            this.Controls.Add(this.btnEmPreparacao);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.menuStrip2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "OpcoesIntegracao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opções de Integração";
            this.Load += new System.EventHandler(this.OpcoesIntegracao_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdutos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPagamento)).EndInit();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.iTalk_GroupBox4.ResumeLayout(false);
            this.iTalk_GroupBox4.PerformLayout();
            this.iTalk_GroupBox3.ResumeLayout(false);
            this.iTalk_GroupBox3.PerformLayout();
            this.iTalk_GroupBox2.ResumeLayout(false);
            this.iTalk_GroupBox2.PerformLayout();
            this.iTalk_GroupBox1.ResumeLayout(false);
            this.iTalk_GroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ServicosWin.RJButton btnConfirmar;
        private System.Windows.Forms.TextBox txbPlataforma;
        private System.Windows.Forms.TextBox txbTotal;
        private ServicosWin.RJButton btnEmPreparacao;
        private ServicosWin.RJButton btnPronto;
        private ServicosWin.RJButton btnSaiuParaEntrega;
        private ServicosWin.RJButton btnRejeitaCancelamento;
        private ServicosWin.RJButton btnAceitaCancelamento;
        private ServicosWin.RJButton btnCancelamento;
        private ServicosWin.RJButton btnRejeitado;
        private System.Windows.Forms.TextBox txbCliente;
        private ServicosWin.RJButton btnImprimir;
        private MetroFramework.Controls.MetroGrid dgvProdutos;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbReferencia;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbEstado;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txbCEP;
        private System.Windows.Forms.TextBox txbEndereco;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbCidade;
        private System.Windows.Forms.TextBox txbComplemento;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbBairro;
        private iTalk_GroupBox iTalk_GroupBox1;
        private iTalk_GroupBox iTalk_GroupBox2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label12;
        private iTalk_GroupBox iTalk_GroupBox3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txbSubTotal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbEntrega;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txbID;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txbData;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txbTelefone;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txbDocumento;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txbSituacao;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txbTipo;
        private System.Windows.Forms.PrintPreviewDialog previaImpressao;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txbVenda;
        private MetroFramework.Controls.MetroGrid dgvPagamento;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txbDataAgendamento;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txbPreparacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipoPagamento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bandeira;
        private System.Windows.Forms.DataGridViewTextBoxColumn Valor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pagou;
        private System.Windows.Forms.DataGridViewTextBoxColumn Troco;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private System.Windows.Forms.DataGridViewTextBoxColumn Idoriduto;
        private iTalk_GroupBox iTalk_GroupBox4;
        private System.Windows.Forms.TextBox txbObservacao;
        private System.Windows.Forms.MenuStrip menuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolDinheiro;
        private System.Windows.Forms.ToolStripMenuItem toolChequeVista;
        private System.Windows.Forms.ToolStripMenuItem toolChequePrazo;
        private System.Windows.Forms.ToolStripMenuItem toolCartao;
        private System.Windows.Forms.ToolStripMenuItem toolCrediario;
        private System.Windows.Forms.ToolStripMenuItem toolPIX;
        private System.Windows.Forms.ToolStripMenuItem consultarVendasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuEmiteSAT;
        private System.Windows.Forms.ToolStripMenuItem menuEmiteNFCe;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolConsultaPreco;
        private System.Windows.Forms.ToolStripMenuItem abrirGavetaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alterarTabelaDePreçoToolStripMenuItem;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox txbTerminal;
        private System.Windows.Forms.TextBox lblSAT;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txbCodVendedor;

        private Conexao conn = new Conexao();
        System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        Principal.Classes.ConexaoComercialNuvem connAFV = new Principal.Classes.ConexaoComercialNuvem();
        System.Data.SqlClient.SqlCommand comandoAFV = new System.Data.SqlClient.SqlCommand();

        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        string opcaoescolhida = "";
        Principal.Classes.BuscaParametroDinamico pd = new Principal.Classes.BuscaParametroDinamico();        
        Principal.Classes.Vendas vend = new Principal.Classes.Vendas();
        Principal.Classes.VerificaComponentes componentes = new Principal.Classes.VerificaComponentes();
        List<Principal.Classes.PagamentoPDV> listaPagamento = new List<Principal.Classes.PagamentoPDV>();

        #region Variáveis

        bool emitesat;
        bool emitenfce;
        string cnpjemitentesat;
        string ieemitentesat;
        int largura;
        int altura;
        Font fonte;
        SolidBrush cor;
        string pdResumoPedidoWhats = "";
        string pdImpressaoFinalServidor = "";
        Principal.Classes.Comanda comanda = new Principal.Classes.Comanda();
        Principal.Classes.DocumentosEletronicos doc = new Principal.Classes.DocumentosEletronicos();
        string utilizapontoimpressao = "";
        string imprimepontoipressaoautomatico = "";
        string situacao = "";
        string id = "";
        string plataformaenviada = "";
        bool lojaifoodaberta = false;
        string tokenifood = "";
        string baixacartaoautomatico = "N";
        string inserepixmovimentacaobancaria = "";
        int codigovenda = 0;
        string CodigoCaixa = "";
        public int sat = 1;
        int nfce = 1;
        string incluirvendascaixa = "";        
        string razaoemitente = "";
        string fantasiaemitente = "";
        string cnpjemitentenfce = "";
        string ieemitentenfce = "";
        int proximanfeemitente = 0;
        string emitenfeempresa = "";
        string regimeemitente = "";
        string enderecoemitente = "";
        string telefoneemitente = "";
        string numeroenderecoemitente = "";
        string ibgeemitente = "";
        string cepemitente = "";
        string bairroemitente = "";
        string cidadeemitente = "";
        string cnaemitente = "";
        string ambienteemitente = "";
        string emiteNFCECartao = "";
        string emiteNFCEPIX = "";
        string precovistaprazo = "";
        string utilizaprecoprazo = "";
        float percentualdescontovendas = 0;
        bool emitenfefinalvenda = false;
        bool falhainsercaoitens = false;
        string emitesatcartao = "";
        string emitesatpix = "";

        bool lojaanotaaiaberta = false;
        string tokenanotaai = "";
        string tokenuairango = "";
        bool lojauairangoaberta = false;

        int codigoempresa = 0;
        string usuario = "";

        // dimensoes do comprovante de venda
        private SizeF dimensaoItenNr { get; set; }
        private SizeF dimensaoProduto { get; set; }
        private SizeF dimensaoCodigo { get; set; }
        private SizeF dimensaoValorUnit { get; set; }
        private SizeF dimensaoQtde { get; set; }
        private SizeF dimensaoOBservacao { get; set; }
        private SizeF dimensaoValorTotal { get; set; }
        private SizeF dimensaoOperador { get; set; }

        //Print document variables:
        int y = 50;
        int num_frase = 1;
        int pagina = 0;
        int paginas_criadas = 0;

        #endregion

        public OpcoesIntegracao(string plataforma, string id, bool lojaifoodaberta, string tokenifood, bool lojauairangoaberta, string tokenuairango, bool lojaanotaaiaberta, string tokenanotaai, int codigoempresa, string usuario)
        {
            InitializeComponent();
            txbPlataforma.Text = plataforma;
            plataformaenviada = plataforma;
            this.lojaifoodaberta = lojaifoodaberta;
            this.tokenifood = tokenifood;
            this.id = id;
            this.tokenuairango = tokenuairango;
            this.lojauairangoaberta = lojauairangoaberta;
            this.tokenanotaai = tokenanotaai;
            this.lojaanotaaiaberta = lojaanotaaiaberta;
            this.codigoempresa = codigoempresa;
            this.usuario = usuario;
        }

        public string pagamentoImpressao { get; set; }
        public string clienteImpressao { get; set; }
        public string vencimentoImpressao { get; set; }

        private void OpcoesIntegracao_Load(object sender, EventArgs e)
        {
            dgvProdutos.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvProdutos.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            destavidaPagamentos();
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            txbTerminal.Text = terminal;

            BuscaParametros param = new BuscaParametros();
            Principal.Classes.BuscaParametrosEmpresa bp = new Principal.Classes.BuscaParametrosEmpresa();
            if (param.buscaParamentros("BaixaCartaoAutomatico"))
                baixacartaoautomatico = "S";
            incluirvendascaixa = pd.buscaParametroDinamico("INCLUIR_VENDAS_INTEGRACAO_CAIXA", codigoempresa, "PDV", "INCLUIR VENDAS DE INTEGRAÇÃO (EX IFOOD) NO CAIXA. S=SIM N=NÃO PADRÃO=N", "N");
            emitesatcartao = pd.buscaParametroDinamico("EMITIR_SAT_VENDA_CARTAO", codigoempresa, "VENDA", "IMPRIMIR SAT FISCAL SEMPRE QUE O FECHAMENTO DA VENDA FOR CARTÃO. S = SIM, N = NÃO. PADRÃO = N", "N");
            emiteNFCEPIX = pd.buscaParametroDinamico("EMITIR_NFCE_VENDA_PIX", codigoempresa, "VENDA", "IMPRIMIR NFCE SEMPRE QUE O FECHAMENTO DA VENDA FOR PIX. VERIFICAR PD EMITIR_SAT_VENDA_PIX (NÃO PODE ESTAR MARCOS OS DOIS) S = SIM, N = NÃO. PADRÃO = N", "N");
            emiteNFCECartao = pd.buscaParametroDinamico("EMITIR_NFCE_VENDA_CARTAO", codigoempresa, "VENDA", "IMPRIMIR NFCE SEMPRE QUE O FECHAMENTO DA VENDA FOR CARTÃO. VERIFICAR PD EMITIR_SAT_VENDA_CARTAO (NÃO PODE ESTAR MARCOS OS DOIS) S = SIM, N = NÃO. PADRÃO = N", "N");
            emitesatpix = pd.buscaParametroDinamico("EMITIR_SAT_VENDA_PIX", codigoempresa, "VENDA", "IMPRIMIR SAT FISCAL SEMPRE QUE O FECHAMENTO DA VENDA FOR PIX. S = SIM, N = NÃO. PADRÃO = N", "N");
            utilizapontoimpressao = pd.buscaParametroDinamico("UTILIZA_PONTO_IMPRESSAO_CONSUMER", codigoempresa, "CONSUMER", "UTILIZA PONTO DE IMPRESSÃO PARA PRODUTOS DA COMANDA, DELIVERY E BALCÃO NO CONSUMER. S = SIM, N = NÃO. PADRÃO = N", "N");
            inserepixmovimentacaobancaria = pd.buscaParametroDinamico("INSERE_MOVIMENTACAO_BANCARIA_PIX", codigoempresa, "FINANEIRO", "INSERE MOVIMENTAÇÃO AUTOMÁTICA NAS MOVIMENTAÇÕES BANCÁRIAS QUANDO VENDA EM PIX: S=SIM, N=NÃO, PADRÃO N", "N");
            pdImpressaoFinalServidor = pd.buscaParametroDinamico("IMPRIMIR_FINALIZACAO_COMANDA_SERVIDOR_IMPRESSAO", codigoempresa, "CONSUMER", "IMPRIMIR A FINALIZAÇÃO DA COMANDA (IMPRESSÃO FINAL QUE APARECE SER QUER IMPRIMIR) NO SERVIDOR DE IMPRESSÃO (SERVIÇO QUE FICA RODANDO ONDE ESTÁ LOCALIZADO AS IMPRESSORAS). S = SIM, N = NÃO. PADRÃO = N T = NÃO IMPRIME DE FORMA ALGUMA", "N");
            pdResumoPedidoWhats = pd.buscaParametroDinamico("RESUMO_PEDIDO_WHATS", codigoempresa, "CONSUMER", "ENVIAR RESUMO DO PEDIDO REALIZADO NO CONSUMER POR WHATS APP QUANDO EXISTIR NUMERO DE TELEFONE. S = SIM, N = NÃO. PADRÃO = N", "N");
            imprimepontoipressaoautomatico = pd.buscaParametroDinamico("IMPRIME_PONTO_IMPRESSAO_AUTOMATICO", codigoempresa, "CONSUMER", "IMPRIME OS PRODUTOS PARA PRODUÇÃO (PONTO DE IMPRESSÃO) AUTOMÁTICO NO FINAL DO LANÇAMENTO (NÃO PERGUNTA SE VAI IMPRIMIR). S = SIM, N = NÃO. PADRÃO = N", "N");

            comando.Connection = conn.conectar();
            comandoAFV.Connection = connAFV.conectar();
            buscaVendas(plataformaenviada, id);
            buscaItensVenda(plataformaenviada, id);
            buscaPagamento(plataformaenviada, id);
            conn.desconectar();

            string sql = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = '" + codigoempresa.ToString() + "'";
            System.Data.SqlClient.SqlCommand querylistbusca = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drListbusca = querylistbusca.ExecuteReader();
            if (drListbusca.Read())
            {
                enderecoemitente = drListbusca["Endereco"].ToString();
                bairroemitente = drListbusca["Bairro"].ToString();
                cidadeemitente = drListbusca["Cidade"].ToString();
                telefoneemitente = drListbusca["Telefone"].ToString();
                telefoneemitente = telefoneemitente.Replace(".", "");
                telefoneemitente = telefoneemitente.Replace("-", "");
                telefoneemitente = telefoneemitente.Replace("(", "");
                telefoneemitente = telefoneemitente.Replace(")", "");
                numeroenderecoemitente = drListbusca["NumeroEndereco"].ToString();
                ibgeemitente = drListbusca["IBGE"].ToString();
                cepemitente = drListbusca["CEP"].ToString();
                razaoemitente = drListbusca["Razao"].ToString();
                fantasiaemitente = drListbusca["Fantasia"].ToString();
                cnpjemitentenfce = drListbusca["Cnpj"].ToString();
                cnpjemitentenfce = cnpjemitentenfce.Replace(".", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("-", "");
                cnpjemitentenfce = cnpjemitentenfce.Replace("/", "");
                ieemitentenfce = drListbusca["Ie"].ToString();
                proximanfeemitente = Convert.ToInt32(drListbusca["ProximaNFE"].ToString());
                emitenfeempresa = drListbusca["EmiteNFE"].ToString();
                regimeemitente = drListbusca["RegimeEmpresa"].ToString();
                cnaemitente = drListbusca["CNAE"].ToString();
                ambienteemitente = drListbusca["AmbienteNFCE"].ToString();
                cnpjemitentesat = drListbusca["CNPJEmitenteSAT"].ToString();
                ieemitentesat = drListbusca["IEEmitenteSAT"].ToString();
            }
            conn.desconectar();
            System.Data.SqlClient.SqlCommand emissao = new System.Data.SqlClient.SqlCommand("select isnull(EmiteSAT,'N') as EmiteSAT, isnull(EmiteNFCE,'N') as EmiteNFCE from Empresa where Codigo = @codigo", conn.conectar());
            emissao.Parameters.AddWithValue("@codigo", codigoempresa);
            using (System.Data.SqlClient.SqlDataReader r = emissao.ExecuteReader())
                if (r.Read())
                {
                    emitesat = r["EmiteSAT"].ToString() == "S";
                    emitenfce = r["EmiteNFCE"].ToString() == "S";
                }
        }

        private void verificaCancelamento()
        {
            
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            gravaSituacao("Confirmar", "");
        }

        private void btnEmPreparacao_Click(object sender, EventArgs e)
        {
            gravaSituacao("EmPreparacao", "");
        }

        private void btnPronto_Click(object sender, EventArgs e)
        {
            gravaSituacao("PedidoPronto", "");
        }

        private void btnSaiuParaEntrega_Click(object sender, EventArgs e)
        {
            gravaSituacao("SaiuEntrega", "");
        }

        private void btnRejeitado_Click(object sender, EventArgs e)
        {
            gravaSituacao("Rejeitado", "");
        }

        private void btnCancelamento_Click(object sender, EventArgs e)
        {
            gravaSituacao("Cancelamento", "");
        }

        private void btnAceitaCancelamento_Click(object sender, EventArgs e)
        {
            gravaSituacao("AceitaCancelamento", "");
        }

        private void btnRejeitaCancelamento_Click(object sender, EventArgs e)
        {
            gravaSituacao("RejeitaCancelamento", "");
        }

        private void btnConcluir_Click(object sender, EventArgs e)
        {
            
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            impressaoIntegracao();
        }

        private void buscaVendas(string plataforma, string id)
        {
            btnConfirmar.Enabled = true;
            btnEmPreparacao.Enabled = true;
            btnPronto.Enabled = true;
            btnSaiuParaEntrega.Enabled = true;
            btnRejeitado.Enabled = true;
            btnCancelamento.Enabled = true;
            btnAceitaCancelamento.Enabled = true;
            btnRejeitaCancelamento.Enabled = true;
            conn.desconectar();
            string sql = "select Codigo, Plataforma, ID, Data, SubTotal, Entrega, Total, Cliente, DocumentoCliente, TelefoneCliente, Situacao, NumeroVenda, Tipo, EnderecoEntrega, ComplementoEntrega, BairroEntrega, CidadeEntrega, CEPEntrega, EstadoEntrega, ReferenciaEntrega, Preparacao, DataHoraPreparacao, Observacao, CodVendedor from VendaIntegracaoC where Plataforma = @Plataforma and ID = @ID";
            conn.conectar();
            System.Data.SqlClient.SqlCommand querylistbusca = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            querylistbusca.Parameters.AddWithValue("@Plataforma", plataforma ?? "");
            querylistbusca.Parameters.AddWithValue("@ID", id ?? "");
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drListbusca = querylistbusca.ExecuteReader();
            if (drListbusca.HasRows)
            {
                while (drListbusca.Read())
                {
                    float subtotal = float.Parse(drListbusca["SubTotal"].ToString());
                    float taxas = float.Parse(drListbusca["Entrega"].ToString());
                    float total = float.Parse(drListbusca["Total"].ToString());
                    string tipo = drListbusca["Tipo"].ToString();
                    if (tipo == "DELIVERY")
                    {
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                    }
                    else if(tipo == "TAKEOUT")
                    {
                        tipo = "RETIRADA";
                    }
                    if (drListbusca["Situacao"].ToString() == "C")
                    {
                        txbSituacao.Text = "CONFIRMADO";
                        btnConfirmar.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                        destavidaPagamentos();
                    }
                    else if(drListbusca["Situacao"].ToString() == "PRE")
                    {
                        txbSituacao.Text = "EM PREPARAÇÃO";
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                        if (tipo == "RETIRADA")
                            btnPronto.Enabled = true;
                    }
                    else if(drListbusca["Situacao"].ToString() == "PRO")
                    {
                        txbSituacao.Text = "PEDIDO PRONTO";
                        btnPronto.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                    }
                    else if(drListbusca["Situacao"].ToString() == "ENT")
                    {
                        txbSituacao.Text = "SAIU PARA ENTREGA";
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                        btnSaiuParaEntrega.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                        ativaPagamentos();
                    }
                    else if(drListbusca["Situacao"].ToString() == "REJ")
                    {
                        txbSituacao.Text = "REJEITADO";
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                        btnSaiuParaEntrega.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                    }
                    else if(drListbusca["Situacao"].ToString() == "CAN")
                    {
                        txbSituacao.Text = "CANCELADO";
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                        btnSaiuParaEntrega.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                        destavidaPagamentos();
                        btnImprimir.Enabled = false;
                    }
                    else if(drListbusca["Situacao"].ToString() == "ACC")
                    {
                        txbSituacao.Text = "ACEITA CANCELAMENTO";
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                        btnSaiuParaEntrega.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                    }
                    else if(drListbusca["Situacao"].ToString() == "REC")
                    {
                        txbSituacao.Text = "REJEITA CANCELAMENTO";
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                        btnSaiuParaEntrega.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                    }
                    else if(drListbusca["Situacao"].ToString() == "CON")
                    {
                        txbSituacao.Text = "CONCLUÍDO";
                        btnConfirmar.Enabled = false;
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                        btnSaiuParaEntrega.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = false;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                    }
                    else if(drListbusca["Situacao"].ToString() == "P")
                    {
                        txbSituacao.Text = "PENDENTE";
                        btnEmPreparacao.Enabled = false;
                        btnPronto.Enabled = false;
                        btnSaiuParaEntrega.Enabled = false;
                        btnRejeitado.Enabled = false;
                        btnCancelamento.Enabled = true;
                        btnAceitaCancelamento.Enabled = false;
                        btnRejeitaCancelamento.Enabled = false;
                        destavidaPagamentos();
                    }                   
                    txbPlataforma.Text = drListbusca["Plataforma"].ToString();
                    txbData.Text = drListbusca["Data"].ToString();
                    txbCliente.Text = drListbusca["Cliente"].ToString();
                    txbPreparacao.Text = drListbusca["Preparacao"].ToString();
                    txbDataAgendamento.Text = drListbusca["DataHoraPreparacao"].ToString();
                    txbObservacao.Text = drListbusca["Observacao"].ToString();
                    txbSubTotal.Text = subtotal.ToString("N2");
                    txbEntrega.Text = taxas.ToString("N2");
                    txbTotal.Text = total.ToString("N2");
                    txbVenda.Text = drListbusca["Codigo"].ToString();
                    txbDocumento.Text = drListbusca["DocumentoCliente"].ToString();
                    txbTelefone.Text = drListbusca["TelefoneCliente"].ToString();
                    txbID.Text = drListbusca["NumeroVenda"].ToString();
                    txbTipo.Text = tipo;
                    txbEndereco.Text = drListbusca["EnderecoEntrega"].ToString();
                    txbComplemento.Text = drListbusca["ComplementoEntrega"].ToString();
                    txbBairro.Text = drListbusca["BairroEntrega"].ToString();
                    txbCidade.Text = drListbusca["CidadeEntrega"].ToString();
                    txbCEP.Text = drListbusca["CEPEntrega"].ToString();
                    txbEstado.Text = drListbusca["EstadoEntrega"].ToString();
                    txbReferencia.Text = drListbusca["ReferenciaEntrega"].ToString();
                    txbCodVendedor.Text = drListbusca["CodVendedor"].ToString();
                }
            }
        }

        private void ativaPagamentos()
        {
            toolDinheiro.Enabled = true;
            toolChequePrazo.Enabled = true;
            toolChequeVista.Enabled = true;
            toolCartao.Enabled = true;
            toolCrediario.Enabled = true;
            toolPIX.Enabled = true;
        }

        private void destavidaPagamentos()
        {
            toolDinheiro.Enabled = false;
            toolChequePrazo.Enabled = false;
            toolChequeVista.Enabled = false;
            toolCartao.Enabled = false;
            toolCrediario.Enabled = false;
            toolPIX.Enabled = false;
        }

        private void buscaItensVenda(string plataforma, string id)
        {
            dgvProdutos.DataSource = null;
            dgvProdutos.Rows.Clear();
            dgvProdutos.Refresh();
            conn.desconectar();
            string sql = "select CodProduto, NomeProduto, PrecoUnitario, Quantidade, PrecoTotal, Unidade, ObservacaoItem, IDProduto from VendaIntegracaoD where IDVendaIntegracaoC = @ID and Plataforma = @Plataforma";
            System.Data.SqlClient.SqlCommand querylistbusca = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            querylistbusca.Parameters.AddWithValue("@ID", id ?? "");
            querylistbusca.Parameters.AddWithValue("@Plataforma", plataforma ?? "");
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drListbusca = querylistbusca.ExecuteReader();
            if (drListbusca.HasRows)
            {
                while (drListbusca.Read())
                {
                    float precounitario = float.Parse(drListbusca["PrecoUnitario"].ToString());
                    float quantidade = float.Parse(drListbusca["Quantidade"].ToString());
                    float precototal = float.Parse(drListbusca["PrecoTotal"].ToString());
                    dgvProdutos.Rows.Add(drListbusca["CodProduto"].ToString(), drListbusca["NomeProduto"].ToString(), precounitario.ToString("N2"), quantidade.ToString("N2"), precototal.ToString("N2"), drListbusca["Unidade"].ToString(), drListbusca["ObservacaoItem"].ToString(), drListbusca["IDProduto"].ToString());
                    dgvProdutos.ClearSelection();
                }
            }
            conn.desconectar();
        }

        private void buscaPagamento(string plataforma, string id)
        {
            dgvPagamento.DataSource = null;
            dgvPagamento.Rows.Clear();
            dgvPagamento.Refresh();
            conn.desconectar();
            string sql = "select TipoPagamento, Valor, Pagou, Bandeira, Troco from VendaIntegracaoPagamento where IDVendaIntegracaoC = @ID and Plataforma = @Plataforma";
            System.Data.SqlClient.SqlCommand querylistbusca = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            querylistbusca.Parameters.AddWithValue("@ID", id ?? "");
            querylistbusca.Parameters.AddWithValue("@Plataforma", plataforma ?? "");
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drListbusca = querylistbusca.ExecuteReader();
            if (drListbusca.HasRows)
            {
                while (drListbusca.Read())
                {
                    float valor = float.Parse(drListbusca["Valor"].ToString());
                    string pagou = "NÃO PAGO";
                    if (drListbusca["Pagou"].ToString() == "S")
                        pagou = "PAGO";
                    string tipopagamento = "DÉBITO";
                    if (drListbusca["TipoPagamento"].ToString() == "CREDIT")
                        tipopagamento = "CRÉDITO";
                    else if (drListbusca["TipoPagamento"].ToString() == "CASH")
                        tipopagamento = "DINHEIRO";
                    else
                        tipopagamento = drListbusca["TipoPagamento"].ToString();
                    float troco = 0;
                    if (drListbusca["Troco"].ToString() == "")
                        troco = 0;
                    else
                        troco = float.Parse(drListbusca["Troco"].ToString());
                    dgvPagamento.Rows.Add(tipopagamento, drListbusca["Bandeira"].ToString(), valor.ToString("N2"), pagou, troco.ToString("N2"));
                    dgvPagamento.ClearSelection();
                }
            }
            conn.desconectar();
        }

        private void impressaoIntegracao()
        {
            string impressaoiFood = "CUPOM";
            if (impressaoiFood == "CUPOM")
            {
                System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
                string impressoraPadrao = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                string visualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                p.PrinterSettings.PrinterName = impressoraPadrao;
                p.DocumentName = "Cupom";
                int quantidade = dgvProdutos.Rows.Count + dgvPagamento.RowCount;
                if (quantidade > 0 && quantidade <= 1000)
                {
                    p.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 490 + (quantidade * 30));
                }
                p.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(ImpressaoCrediario_PrintPage);
                if (visualiza == "Sim")
                {
                    previaImpressao.Document = p;
                    previaImpressao.WindowState = FormWindowState.Maximized;
                    previaImpressao.ShowDialog();
                }
                else
                {
                    p.Print();
                }
            }
        }

        /// <summary>
        /// Imprimi o cupom de Venda
        /// </summary>
        private void ImpressaoCrediario_PrintPage(Object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Font fonte_periódico = new Font("Segoe UI", 17, FontStyle.Bold);
            Font fonte_normal = new Font("Segoe UI", 8, FontStyle.Bold);
            Font fonte_comum = new Font("Segoe UI", 8, FontStyle.Regular);
            ev.Graphics.DrawString("-------------------------VENDA-----------------------", fonte_normal, Brushes.Black, new Point(5, 10));
            ev.Graphics.DrawString("Empresa: " + fantasiaemitente, fonte_normal, Brushes.Black, new Point(5, 25));
            ev.Graphics.DrawString("Plataforma : " + txbPlataforma.Text, fonte_normal, Brushes.Black, new Point(5, 40));
            ev.Graphics.DrawString("Usuário : " + usuario, fonte_comum, Brushes.Black, new Point(5, 55));
            ev.Graphics.DrawString("Venda Externa: " + txbID.Text, fonte_comum, Brushes.Black, new Point(5, 70));
            ev.Graphics.DrawString("Venda Interna: " + txbVenda.Text, fonte_comum, Brushes.Black, new Point(5, 85));
            ev.Graphics.DrawString("Data da Venda: " + txbData.Text, fonte_comum, Brushes.Black, new Point(5, 100));
            ev.Graphics.DrawString("Cliente: " + txbCliente.Text, fonte_comum, Brushes.Black, new Point(5, 115));
            ev.Graphics.DrawString("Telefone: " + txbTelefone.Text, fonte_comum, Brushes.Black, new Point(5, 130));
            ev.Graphics.DrawString("Tipo: " + txbTipo.Text, fonte_normal, Brushes.Black, new Point(5, 145));
            ev.Graphics.DrawString("Situação: " + txbSituacao.Text, fonte_normal, Brushes.Black, new Point(5, 160));

            ev.Graphics.DrawString("-------------------------PRODUTOS---------------------------", fonte_normal, Brushes.Black, new Point(5, 175));
            ev.Graphics.DrawString("Nome", fonte_normal, Brushes.Black, new Point(5, 190));
            ev.Graphics.DrawString("Qtd.", fonte_normal, Brushes.Black, new Point(110, 190));
            ev.Graphics.DrawString("VrUnit", fonte_normal, Brushes.Black, new Point(160, 190));
            ev.Graphics.DrawString("VrTotal", fonte_normal, Brushes.Black, new Point(220, 190));

            ev.Graphics.DrawString("--------------------------------------------------------------------", fonte_normal, Brushes.Black, new Point(5, 205));
            int posicaoproduto = 0;          
            for (int i = 0; i < dgvProdutos.RowCount; i++)
            {
                ev.Graphics.DrawString(dgvProdutos.Rows[i].Cells[1].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(5, 220 + (i * 45)));
                ev.Graphics.DrawString("Obs: " + dgvProdutos.Rows[i].Cells[6].Value?.ToString(), fonte_comum, Brushes.Black, new Point(5, 235 + (i * 45)));
                ev.Graphics.DrawString(dgvProdutos.Rows[i].Cells[3].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(110, (250 + i * 45)));
                ev.Graphics.DrawString(dgvProdutos.Rows[i].Cells[2].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(160, (250 + i * 45)));
                ev.Graphics.DrawString(dgvProdutos.Rows[i].Cells[4].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(220, (250 + i * 45)));
                posicaoproduto = 250 + (i * 45);
            }

            ev.Graphics.DrawString("---------------------PAGAMENTO-------------------------", fonte_normal, Brushes.Black, new Point(5,(posicaoproduto + 15)));
            ev.Graphics.DrawString("Subtotal: ", fonte_normal, Brushes.Black, new Point(5, (posicaoproduto + 30)));
            ev.Graphics.DrawString("R$ " + txbSubTotal.Text, fonte_normal, Brushes.Black, new Point(200, (posicaoproduto + 30)));
            ev.Graphics.DrawString("Taxa: ", fonte_normal, Brushes.Black, new Point(5, (posicaoproduto + 45)));
            ev.Graphics.DrawString("R$ " + txbEntrega.Text, fonte_normal, Brushes.Black, new Point(200, (posicaoproduto + 45)));
            ev.Graphics.DrawString("Total: ", fonte_normal, Brushes.Black, new Point(5, (posicaoproduto + 60)));
            ev.Graphics.DrawString("R$ " + txbTotal.Text, fonte_normal, Brushes.Black, new Point(200, (posicaoproduto + 60)));

            ev.Graphics.DrawString("----------------------------------------------------------------", fonte_normal, Brushes.Black, new Point(5, (posicaoproduto + 75)));
            ev.Graphics.DrawString("Tipo", fonte_normal, Brushes.Black, new Point(5, (posicaoproduto + 90)));
            ev.Graphics.DrawString("Valor", fonte_normal, Brushes.Black, new Point(100, (posicaoproduto + 90)));
            ev.Graphics.DrawString("Situação", fonte_normal, Brushes.Black, new Point(140, (posicaoproduto + 90)));
            ev.Graphics.DrawString("Troco P/", fonte_normal, Brushes.Black, new Point(220, (posicaoproduto + 90)));

            int posicaopagamento = 0;
            for (int i = 0; i < dgvPagamento.RowCount; i++)
            {
                ev.Graphics.DrawString(dgvPagamento.Rows[i].Cells[0].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(5, (105 + (posicaoproduto + (i * 15)))));
                ev.Graphics.DrawString(dgvPagamento.Rows[i].Cells[2].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(100, (105 + (posicaoproduto + (i * 15)))));
                ev.Graphics.DrawString(dgvPagamento.Rows[i].Cells[3].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(140, (105 + (posicaoproduto + (i * 15)))));
                ev.Graphics.DrawString(dgvPagamento.Rows[i].Cells[4].Value?.ToString() ?? "", fonte_comum, Brushes.Black, new Point(220, (105 + (posicaoproduto + (i * 15)))));
                posicaopagamento = (105 + posicaoproduto + (i * 15));
            }

            ev.Graphics.DrawString("-----------------------ENDEREÇO------------------------------", fonte_normal, Brushes.Black, new Point(5, (posicaopagamento + 15)));
            ev.Graphics.DrawString("Endereço: " + txbEndereco.Text, fonte_normal, Brushes.Black, new Point(5, (posicaopagamento + 30)));
            ev.Graphics.DrawString("Comple.: " + txbComplemento.Text, fonte_comum, Brushes.Black, new Point(5, (posicaopagamento + 45)));
            ev.Graphics.DrawString("Bairro: " + txbBairro.Text, fonte_comum, Brushes.Black, new Point(5, (posicaopagamento + 60)));
            ev.Graphics.DrawString("Cidade: " + txbCidade.Text, fonte_comum, Brushes.Black, new Point(5, (posicaopagamento + 75)));
            ev.Graphics.DrawString("Refer.: " + txbReferencia.Text, fonte_comum, Brushes.Black, new Point(5, (posicaopagamento + 90)));

            #region OBS

            if (txbObservacao.Text.Length == 0)
            {
                ev.Graphics.DrawString("**********Este não é documento fiscal**********", fonte_normal, Brushes.Black, new Point(20, (posicaopagamento + 125)));
                ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", fonte_normal, Brushes.Black, new Point(5, (posicaopagamento + 145)));
            }
            else
            {
                //Quebra Texto


                string texto = txbObservacao.Text;
                int tamanho = texto.Length;
                int contax = 0;
                for (int i = 0; i < tamanho; i += 48)
                {
                    ev.Graphics.DrawString(txbObservacao.Text.Substring(i, Math.Min(48, tamanho - i)), fonte_comum, Brushes.Black, new Point(5, (posicaopagamento + 115) + (contax)));
                    contax = contax + 15;
                }

                ev.Graphics.DrawString("**********Este não é documento fiscal**********", fonte_normal, Brushes.Black, new Point(20, (posicaopagamento + contax + 150)));
                ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", fonte_normal, Brushes.Black, new Point(5, (posicaopagamento + contax + 165)));

            }

            #endregion 
        }

        private void gravaSituacao(string opcao, string venda)
        {
            if (opcao == "Concluir")
            {
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    comando.CommandText = "update VendaIntegracaoC set Situacao = 'CON', CodVendaC = @CodVendaC where Plataforma = @Plataforma and ID = @ID";
                    comando.Parameters.AddWithValue("@CodVendaC", venda ?? "");
                    comando.Parameters.AddWithValue("@Plataforma", plataforma ?? "");
                    comando.Parameters.AddWithValue("@ID", id ?? "");
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                try
                {
                    connAFV.desconectar();
                    connAFV.conectar();
                    comandoAFV.Parameters.Clear();
                    comandoAFV.CommandText = "update VendaC set Status = 'F' where Codigo = @Codigo";
                    comandoAFV.Parameters.AddWithValue("@Codigo", id ?? "");
                    comandoAFV.ExecuteNonQuery();
                    connAFV.desconectar();
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                buscaVendas(plataformaenviada, id);
                buscaItensVenda(plataformaenviada, id);
                buscaPagamento(plataformaenviada, id);
                this.Close();
            }
            else if (plataforma == "AFV")
            {
                if (String.IsNullOrEmpty(txbID.Text))
                {
                    MessageBox.Show("Selecione um registro");
                }
                else
                {
                    if (opcao == "Confirmar")
                    {
                        try
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "update VendaIntegracaoC set Situacao = 'C' where Plataforma = @Plataforma and ID = @ID";
                            comando.Parameters.AddWithValue("@Plataforma", plataforma ?? "");
                            comando.Parameters.AddWithValue("@ID", id ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                        try
                        {
                            connAFV.desconectar();
                            connAFV.conectar();
                            comandoAFV.Parameters.Clear();
                            comandoAFV.CommandText = "update VendaC set Status = 'C' where Codigo = @Codigo";
                            comandoAFV.Parameters.AddWithValue("@Codigo", id ?? "");
                            comandoAFV.ExecuteNonQuery();
                            connAFV.desconectar();
                           
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        buscaVendas(plataformaenviada, id);
                        buscaItensVenda(plataformaenviada, id);
                        buscaPagamento(plataformaenviada, id);
                        MessageBox.Show("Confirmado com sucesso");
                    }
                    if (opcao == "EmPreparacao")
                    {
                        MessageBox.Show("UaiRango não utiliza essa opção!");
                    }
                    if (opcao == "PedidoPronto")
                    {
                        MessageBox.Show("UaiRango não utiliza essa opção de pedido pronto!");
                    }
                    if (opcao == "SaiuEntrega")
                    {
                        try
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "update VendaIntegracaoC set Situacao = 'ENT' where Plataforma = @Plataforma and ID = @ID";
                            comando.Parameters.AddWithValue("@Plataforma", plataforma ?? "");
                            comando.Parameters.AddWithValue("@ID", id ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                        try
                        {
                            connAFV.desconectar();
                            connAFV.conectar();
                            comandoAFV.Parameters.Clear();
                            comandoAFV.CommandText = "update VendaC set Status = 'E' where Codigo = @Codigo";
                            comandoAFV.Parameters.AddWithValue("@Codigo", id ?? "");
                            comandoAFV.ExecuteNonQuery();
                            connAFV.desconectar();
                            
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        buscaVendas(plataformaenviada, id);
                        buscaItensVenda(plataformaenviada, id);
                        buscaPagamento(plataformaenviada, id);
                        MessageBox.Show("Saiu para entrega com sucesso");
                    }
                    if (opcao == "Rejeitado")
                    {
                        MessageBox.Show("UaiRango não utiliza essa opção!");
                    }
                    if (opcao == "Cancelamento")
                    {
                        try
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "update VendaIntegracaoC set Situacao = 'CAN' where Plataforma = @Plataforma and ID = @ID";
                            comando.Parameters.AddWithValue("@Plataforma", plataforma ?? "");
                            comando.Parameters.AddWithValue("@ID", id ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                        try
                        {
                            connAFV.desconectar();
                            connAFV.conectar();
                            comandoAFV.Parameters.Clear();
                            comandoAFV.CommandText = "update VendaC set Status = 'CA' where Codigo = @Codigo";
                            comandoAFV.Parameters.AddWithValue("@Codigo", id ?? "");
                            comandoAFV.ExecuteNonQuery();
                            connAFV.desconectar();
                            
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        buscaVendas(plataformaenviada, id);
                        buscaItensVenda(plataformaenviada, id);
                        buscaPagamento(plataformaenviada, id);
                        MessageBox.Show("Cancelado com sucesso");
                    }
                    if (opcao == "AceitaCancelamento")
                    {
                        MessageBox.Show("UaiRango não utiliza essa opção!");
                    }
                    if (opcao == "RejeitaCancelamento")
                    {
                        MessageBox.Show("UaiRango não utiliza essa opção!");
                    }
                }
            }
        }

        private void dgvPagamento_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null && e.ColumnIndex == 3 && e.Value.Equals("NÃO PAGO"))
            {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
            }
            else if (e.Value != null && e.ColumnIndex == 3 && e.Value.Equals("PAGO"))
            {
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }
        }

        private void BuscaCodigoVenda()
        {
            conn.desconectar();
            string sql = "select isnull(max(codigo),0) as Codigo from vendac where Terminal = @Terminal";
            System.Data.SqlClient.SqlCommand querylist = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            querylist.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drList = querylist.ExecuteReader();
            if (drList.HasRows)
            {
                while (drList.Read())
                {
                    txbVenda.Text = Convert.ToString(drList["Codigo"]);
                    codigovenda = Convert.ToInt32(drList["Codigo"]);
                }
            }
            conn.desconectar();
        }

        public void VerificaCaixa()
        {
            conn.desconectar();
            string sql = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";
            System.Data.SqlClient.SqlCommand querylist = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            querylist.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drList = querylist.ExecuteReader();
            if (drList.HasRows)
            {
                while (drList.Read())
                {
                    CodigoCaixa = Convert.ToString(drList["Codigo"]);
                }
                conn.desconectar();
            }
        }

        private string buscaSaldoAnterior(int codigoconta)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'C' and CodConta = '" + codigoconta.ToString() + "'";
            System.Data.SqlClient.SqlDataReader dr = comando.ExecuteReader();
            dr.Read();
            float valeitenscredito = float.Parse(dr["Valor"].ToString());
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "select isnull(SUM(ValorMovimento),0) Valor from movimentacaobancaria where estornado = 'N' and tipocreditodebito = 'D' and CodConta = '" + codigoconta.ToString() + "'";
            System.Data.SqlClient.SqlDataReader dr2 = comando.ExecuteReader();
            dr2.Read();
            float valeitensdebito = float.Parse(dr2["Valor"].ToString());
            conn.desconectar();

            float saldo = valeitenscredito - valeitensdebito;
            string saldofinal = saldo.ToString();
            saldofinal = saldofinal.Replace(".", "");
            saldofinal = saldofinal.Replace(',', '.');
            return saldofinal;
        }

        public void InsereVendaD()
        {
            falhainsercaoitens = false;
            decimal total = decimal.Parse(txbSubTotal.Text);
            decimal entrega = decimal.Parse(txbEntrega.Text);

            conn.desconectar();
            string sql = "insert into VendaD (CodigoVendaC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, CodEmp, PrecoTotal, PrecoCusto, AcrescimoTotal) values (@CodigoVendaC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, @CodEmp, @PrecoTotal, @PrecoCusto, @AcrescimoTotal)";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProdutos.RowCount; i++)
                {
                    System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
                    string valorito = Convert.ToString(dgvProdutos.Rows[i].Cells[4].Value);
                    valorito = valorito.Replace(".", "");
                    valorito = valorito.Replace(",", ".");
                    string ValorLiquidoItem = Convert.ToString(dgvProdutos.Rows[i].Cells[2].Value);
                    ValorLiquidoItem = ValorLiquidoItem.Replace(".", "");
                    ValorLiquidoItem = ValorLiquidoItem.Replace(",", ".");
                    string custodoproduto = Convert.ToString(vend.verificaCustoProduto(dgvProdutos.Rows[i].Cells[0].Value.ToString(), codigoempresa));
                    custodoproduto = custodoproduto.Replace(".", "");
                    custodoproduto = custodoproduto.Replace(",", ".");
                    string qtd = Convert.ToString(dgvProdutos.Rows[i].Cells[3].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(",", ".");

                    decimal subtotal1 = decimal.Parse(valorito, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    decimal acrescitem1 = (subtotal1 * entrega) / total;
                    decimal acrescitem = decimal.Round(acrescitem1, 2);

                    comando.Parameters.AddWithValue("@CodigoVendaC", codigovenda);
                    comando.Parameters.AddWithValue("@CodProduto", dgvProdutos.Rows[i].Cells[0].Value);
                    comando.Parameters.AddWithValue("@NomeProduto", dgvProdutos.Rows[i].Cells[1].Value);
                    comando.Parameters.AddWithValue("@Quantidade", qtd);
                    comando.Parameters.AddWithValue("@PrecoVenda", ValorLiquidoItem);
                    comando.Parameters.AddWithValue("@Unidade", dgvProdutos.Rows[i].Cells[5].Value);
                    comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                    comando.Parameters.AddWithValue("@PrecoTotal", valorito);
                    comando.Parameters.AddWithValue("@PrecoCusto", custodoproduto);
                    comando.Parameters.AddWithValue("@AcrescimoTotal", acrescitem);
                    comando.CommandText = sql;
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                falhainsercaoitens = true;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public void InsereEstoque()
        {
            conn.desconectar();
            string sql = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values (@CodProduto, @TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
            try
            {
                conn.conectar();
                for (int i = 0; i < dgvProdutos.RowCount; i++)
                {
                    System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
                    string qtd = Convert.ToString(dgvProdutos.Rows[i].Cells[3].Value);
                    qtd = qtd.Replace(".", "");
                    qtd = qtd.Replace(",", ".");
                    string hoje = DateTime.Now.ToShortDateString();
                    hoje = DateTime.Now.ToShortDateString();
                    hoje = DateTime.Parse(DateTime.Now.ToShortDateString()).ToString("yyyy-MM-dd");
                    if (componentes.verificaSeComponentes(int.Parse(dgvProdutos.Rows[i].Cells[0].Value.ToString())) == "S")
                    {
                        componentes.insereEstoqueProdutosComponentes(int.Parse(dgvProdutos.Rows[i].Cells[0].Value.ToString()), dgvProdutos.Rows[i].Cells[3].Value.ToString(), codigovenda.ToString(), hoje, codigoempresa, "VENDA", 0);
                    }
                    else
                    {
                        comando.Parameters.AddWithValue("@CodProduto", dgvProdutos.Rows[i].Cells[0].Value);
                        comando.Parameters.AddWithValue("@TipoMovimento", "S");
                        comando.Parameters.AddWithValue("@Quantidade", qtd);
                        comando.Parameters.AddWithValue("@Entrada", 0);
                        comando.Parameters.AddWithValue("@Venda", codigovenda);
                        comando.Parameters.AddWithValue("@CodEmp", codigoempresa);
                        comando.Parameters.AddWithValue("@Data", hoje);
                        comando.Parameters.AddWithValue("@Observacao", "VENDA");
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuario);
                        comando.CommandText = sql;
                        comando.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void gravaVendaPagamentos()
        {
            if (dgvProdutos.RowCount > 0)
            {
                codigovenda = 0;
                parametros.imprimepdv = "";
                string total = txbTotal.Text;
                total = total.Replace(".", "");
                total = total.Replace(",", ".");

                string subtotal = txbSubTotal.Text;
                subtotal = subtotal.Replace(".", "");
                subtotal = subtotal.Replace(",", ".");

                string acrescimo = txbEntrega.Text;
                acrescimo = acrescimo.Replace(".", "");
                acrescimo = acrescimo.Replace(",", ".");
                string troco = "0,00";
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    troco = listaPagamento[i].troco;
                }
                string codcli = listaPagamento[0].codCliente;
                string nomecli = listaPagamento[0].nomeCliente;

                if (listaPagamento[0].tipoPagamento == "DIN")
                {
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, CodEmp, SubTotal, DataHora, Usuario, Terminal, Acrescimo, CodVendedor) VALUES (@CodCliente, @NomeCliente, 'DIN',  '" + total + "', getdate(), getdate(), '" + codigoempresa.ToString() + "', '" + subtotal + "', getdate(), @Usuario, @Terminal, '" + acrescimo + "', @CodVendedor)";
                        comando.Parameters.AddWithValue("@CodCliente", codcli ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", nomecli ?? "");
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CHV")
                {
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, CodEmp, SubTotal, DataHora, Usuario, Terminal, Acrescimo, CodVendedor) VALUES (@CodCliente, @NomeCliente, 'CHV',  '" + total + "', getdate(), getdate(), '" + codigoempresa.ToString() + "', '" + subtotal + "', getdate(), @Usuario, @Terminal, '" + acrescimo + "', @CodVendedor)";
                        comando.Parameters.AddWithValue("@CodCliente", codcli ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", nomecli ?? "");
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CHP")
                {
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, CodEmp, SubTotal, DataHora, Usuario, Terminal, Acrescimo, CodVendedor) VALUES (@CodCliente, @NomeCliente, 'CHP',  '" + total + "', getdate(), getdate(), '" + codigoempresa.ToString() + "', '" + subtotal + "', getdate(), @Usuario, @Terminal, '" + acrescimo + "', @CodVendedor)";
                        comando.Parameters.AddWithValue("@CodCliente", codcli ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", nomecli ?? "");
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CRC")
                {
                    if (emitesatcartao == "S" && emitesat)
                    {
                        lblSAT.Text = "SAT";
                    }
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, CodEmp, SubTotal, DataHora, Usuario, Terminal, Acrescimo, CodVendedor) VALUES (@CodCliente, @NomeCliente, 'CRC', '" + total + "', getdate(), getdate(), '" + codigoempresa.ToString() + "', '" + subtotal + "', getdate(), @Usuario, @Terminal, '" + acrescimo + "', @CodVendedor)";
                        comando.Parameters.AddWithValue("@CodCliente", codcli ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", nomecli ?? "");
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "CRD")
                {                    
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, CodEmp, SubTotal, DataHora, Usuario, Terminal, Acrescimo, CodVendedor) VALUES (@CodCliente, @NomeCliente, 'CRD', '" + total + "', getdate(), getdate(), '" + codigoempresa.ToString() + "', '" + subtotal + "', getdate(), @Usuario, @Terminal, '" + acrescimo + "', @CodVendedor)";
                        comando.Parameters.AddWithValue("@CodCliente", codcli ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", nomecli ?? "");
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                else if (listaPagamento[0].tipoPagamento == "PIX")
                {
                    if (emitesatpix == "S" && emitesat)
                    {
                        lblSAT.Text = "SAT";
                    }
                    try
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO VendaC(CodCliente, NomeCliente, FormaPagamento, TotalVenda, DataMovimento, DataVencimento, CodEmp, SubTotal, DataHora, Usuario, Terminal, Acrescimo, CodVendedor) VALUES (@CodCliente, @NomeCliente, 'PIX', '" + total + "', getdate(), getdate(), '" + codigoempresa.ToString() + "', '" + subtotal + "', getdate(), @Usuario, @Terminal, '" + acrescimo + "', @CodVendedor)";
                        comando.Parameters.AddWithValue("@CodCliente", codcli ?? "");
                        comando.Parameters.AddWithValue("@NomeCliente", nomecli ?? "");
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@CodVendedor", txbCodVendedor.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
                BuscaCodigoVenda();
                conn.desconectar();
                for (int i = 0; i < listaPagamento.Count; i++)
                {
                    string vencimento = DateTime.Parse(listaPagamento[i].dataVencimento).ToString("yyyy-MM-dd");
                    string pagou = listaPagamento[i].valorPago;
                    pagou = pagou.Replace(".", "");
                    pagou = pagou.Replace(",", ".");
                    if (listaPagamento[i].tipoPagamento == "DIN")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES ('1','VENDA', getdate(), '" + vencimento + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, @Valor, '1', '1', 'VENDA PDV', getdate(), @Valor, 'DIN', '" + codigoempresa.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @Usuario )";
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Usuario", usuario ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        VerificaCaixa();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, DIN, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES ('" + CodigoCaixa + "', 'VENDA', @Valor, @Terminal, '" + codigovenda.ToString() + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, getdate())";
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    if (listaPagamento[i].tipoPagamento == "CHV")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES ('1','VENDA', getdate(), getdate(), '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, @Valor, '1', '1', 'VENDA PDV', getdate(), @Valor, 'CHV', @CPFCNPJ, @Agencia, @Conta, @NumeroCheque, @NomeCheque , '" + parametros.CodEmpresaConsumer.ToString() + "' , '" + codigovenda.ToString() + "', getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@CPFCNPJ", listaPagamento[i].cpfCheque ?? "");
                        comando.Parameters.AddWithValue("@Agencia", listaPagamento[i].agenciaCheque ?? "");
                        comando.Parameters.AddWithValue("@Conta", listaPagamento[i].contaCheque ?? "");
                        comando.Parameters.AddWithValue("@NumeroCheque", listaPagamento[i].numeroCheque ?? "");
                        comando.Parameters.AddWithValue("@NomeCheque", listaPagamento[i].nomeCheque ?? "");
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        VerificaCaixa();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHV, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES ('" + CodigoCaixa + "', 'VENDA', @Valor, @Terminal, '" + codigovenda.ToString() + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, getdate())";
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    if (listaPagamento[i].tipoPagamento == "CHP")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CPFCNPJ, Agencia, Conta, NumeroCheque, NomeCheque, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES ('1','VENDA', getdate(), '" + vencimento + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'CHP', @CPFCNPJ, @Agencia, @Conta, @NumeroCheque, @NomeCheque, '" + parametros.CodEmpresaConsumer.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@CPFCNPJ", listaPagamento[i].cpfCheque ?? "");
                        comando.Parameters.AddWithValue("@Agencia", listaPagamento[i].agenciaCheque ?? "");
                        comando.Parameters.AddWithValue("@Conta", listaPagamento[i].contaCheque ?? "");
                        comando.Parameters.AddWithValue("@NumeroCheque", listaPagamento[i].numeroCheque ?? "");
                        comando.Parameters.AddWithValue("@NomeCheque", listaPagamento[i].nomeCheque ?? "");
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        VerificaCaixa();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CHP, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES ('" + CodigoCaixa + "', 'VENDA', @Valor, @Terminal, '" + codigovenda.ToString() + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, getdate())";
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    if (listaPagamento[i].tipoPagamento == "CRC")
                    {
                        if (emitesatcartao == "S" && emitesat)
                        {
                            lblSAT.Text = "SAT";
                        }
                        if (emiteNFCECartao == "S" && emitenfce)
                        {
                            lblSAT.Text = "NFCE";
                        }
                        if (baixacartaoautomatico == "S")
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, DataPagamento, ValorPago, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao) VALUES ('1','VENDA', getdate(), '" + vencimento + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, @Valor, '1', '1', 'VENDA PDV',  getdate(), @Valor ,'CRC','" + parametros.CodEmpresaConsumer.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @Usuario, @AutorizacaoCartao)";
                            comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                            comando.Parameters.AddWithValue("@Valor", pagou);
                            comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                            comando.Parameters.AddWithValue("@AutorizacaoCartao", listaPagamento[i].autorizacaoCartao ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                            
                        }
                        else
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AutorizacaoCartao) VALUES ('1','VENDA', getdate(), '" + vencimento + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'CRC', '" + parametros.CodEmpresaConsumer.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @Usuario, @AutorizacaoCartao)";
                            comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                            comando.Parameters.AddWithValue("@Valor", pagou);
                            comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                            comando.Parameters.AddWithValue("@AutorizacaoCartao", listaPagamento[i].autorizacaoCartao ?? "");
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }
                        
                        VerificaCaixa();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRC, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES ('" + CodigoCaixa + "', 'VENDA', @Valor, @Terminal, '" + codigovenda.ToString() + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, getdate())";
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao) VALUES ('1','VENDA', getdate(), '" + vencimento + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'CRD', '" + parametros.CodEmpresaConsumer.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @Usuario)";
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                        VerificaCaixa();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, CRD, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES ('" + CodigoCaixa + "', 'VENDA', @Valor, @Terminal, '" + codigovenda.ToString() + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, getdate())";
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    if (listaPagamento[i].tipoPagamento == "PIX")
                    {
                        if (emitesatpix == "S" && emitesat)
                        {
                            lblSAT.Text = "SAT";
                        }
                        if (emiteNFCEPIX == "S" && emitenfce)
                        {
                            lblSAT.Text = "NFCE";
                        }
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO ContaReceber(CodTipoConta, NomeTipoConta, DataMovimento, DataVencimento, CodCliente, NomeCliente, Valor, Parcela, TotalParcela, Observacao, TipoPagamento, CodEmp, CodVendaC, DataHoraUltimaGravacao, UsuarioUltimaGravacao, ValorPago, DataPagamento) VALUES ('1','VENDA', getdate(), '" + vencimento + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, @Valor, '1', '1', 'VENDA PDV', 'PIX', '" + parametros.CodEmpresaConsumer.ToString() + "', '" + codigovenda.ToString() + "', getdate(), @Usuario, @Valor, '" + vencimento + "'); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Usuario", parametros.usuarioConsumer ?? "");
                        int codigocontareceber = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();

                        string saldoanterior = buscaSaldoAnterior(int.Parse(listaPagamento[i].codContaPIX));

                        if (inserepixmovimentacaobancaria == "S")
                        {
                            conn.desconectar();
                            conn.conectar();
                            comando.Parameters.Clear();
                            comando.CommandText = "insert into MovimentacaoBancaria(CodConta, Historico, CodContaPagar, CodigoOperacao, DescricaoOperacao, TipoCreditoDebito, DataMovimento, DataVencimento, Compensado, Estornado, DataCompensacao, SaldoAntComp, ValorMovimento, CodTipoConta, ProvenienteDeBaixa, TitulosBaixa)values" +
                                "('" + int.Parse(listaPagamento[i].codContaPIX).ToString() + "', @Historico, -1, 1, 'ENTRADA RECEBIMENTO', 'C', getdate(), '" + vencimento + "', 'S', 'N','" + vencimento + "' ,'" + saldoanterior + "', @Valor, 1, 'S', '" + codigocontareceber.ToString() + "' )";
                            comando.Parameters.AddWithValue("@Historico", listaPagamento[i].nomeCliente + " VENDA: " + codigovenda.ToString());
                            comando.Parameters.AddWithValue("@Valor", pagou);
                            comando.ExecuteNonQuery();
                            conn.desconectar();
                        }


                        VerificaCaixa();
                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "INSERT INTO CAIXAD(CodCaixaC, Tipo, PIX, Terminal, CodVenda, CodCli, NomeCli, DataHora) VALUES ('" + CodigoCaixa + "', 'VENDA', @Valor, @Terminal, '" + codigovenda.ToString() + "', '" + int.Parse(listaPagamento[i].codCliente).ToString() + "', @NomeCliente, getdate())";
                        comando.Parameters.AddWithValue("@Valor", pagou);
                        comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", listaPagamento[i].nomeCliente ?? "");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                }
                InsereVendaD();
                if (falhainsercaoitens)
                    return;
                InsereEstoque();

                if (lblSAT.Text != "SAT")
                {
                    if (lblSAT.Text != "NFCE")
                    {
                        ImpressaoPDV p = new ImpressaoPDV("");
                        p.ShowDialog();

                        if (parametros.imprimepdv == "S")
                        {
                            System.Drawing.Printing.PrintDocument p2 = new System.Drawing.Printing.PrintDocument();
                            string impressoraPadrao = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                            string visualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                            p2.PrinterSettings.PrinterName = impressoraPadrao;
                            p2.DocumentName = "Cupom";
                            int quantidade = dgvProdutos.Rows.Count + listaPagamento.Count;
                            if (quantidade > 0 && quantidade <= 1000)
                            {
                                p2.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 330 + (quantidade * 30));
                            }

                            p2.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(impressaoVendaPagamentos);
                            pagamentoImpressao = "";
                            clienteImpressao = "";
                            vencimentoImpressao = "";
                            if (visualiza == "Sim")
                            {
                                previaImpressao.Document = p2;
                                previaImpressao.WindowState = FormWindowState.Maximized;
                                previaImpressao.ShowDialog();
                            }
                            else
                            {
                                p2.Print();
                            }
                        }
                    }
                }
                parametros.formapagamentopdv = "01";
                if (lblSAT.Text == "SAT")
                {
                    Principal.Aplicacoes.EnviandoSAT es = new Principal.Aplicacoes.EnviandoSAT();
                    es.Show();
                    string resultado = "";
                    doc.emitirSAT(parametros.CodEmpresaConsumer, codigovenda.ToString(), parametros.usuarioConsumer, out resultado);
                    if (resultado != "OK")
                    {
                        MessageBox.Show("Ocorreu um erro ao validar a SAT! \n" + resultado);
                    }
                    es.Hide();
                }
                if (lblSAT.Text == "NFCE")
                {
                    Principal.Aplicacoes.EnviandoSAT es = new Principal.Aplicacoes.EnviandoSAT();
                    es.Show();
                    string resultado = "";
                    CPFClientePDV cpf = new CPFClientePDV("");
                    cpf.ShowDialog();

                    doc.emitirNFCE(parametros.CodEmpresaConsumer, codigovenda.ToString(), parametros.usuarioConsumer, cpf.cpfCliente, false, false, out resultado);
                    if (resultado != "OK")
                    {
                        MessageBox.Show("Ocorreu um erro ao validar a NFCE! \n" + resultado);
                    }
                    es.Hide();
                }
                gravaSituacao("Concluir", codigovenda.ToString());
                this.Close();
            }
            else
            {
                MessageBox.Show("Não pode gravar venda sem produto!");
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (incluirvendascaixa == "N")
            {
                gravaSituacao("Concluir", "");
            }
            else
            {
                int i;
                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Não é possível enviar a venda para o PDV, pois existem produtos sem vínculo com o sistema!");
                        string idcasdastro = dgvProdutos.Rows[i].Cells[7].Value.ToString();
                        string nomeitem = dgvProdutos.Rows[i].Cells[1].Value.ToString();                       
                    }

                }

                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Ainda existem produtos não alterados, verifique");
                        return;
                    }

                }
                string cpfcnpj = "";
                if (txbDocumento.Text != "")
                    cpfcnpj = txbDocumento.Text;
                if (dgvProdutos.RowCount >= 1)
                {
                    Principal.Aplicacoes.FormaPagamentoPDV formaPagamento = new Principal.Aplicacoes.FormaPagamentoPDV("DIN", txbTotal.Text, txbTerminal.Text, codigoempresa, usuario, txbVenda.Text);
                    formaPagamento.ShowDialog();
                    listaPagamento.Clear();
                    if (formaPagamento.finalizouPagamento)
                    {
                        listaPagamento = formaPagamento.listaPagamento;
                        gravaVendaPagamentos();
                    }                    
                }
                else
                    MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }

        private void chamaimpressaocomanda()
        {
            Principal.Integracoes.ImprimirComanda c = new Principal.Integracoes.ImprimirComanda();
            c.ShowDialog();

            if (c.opcao)
            {
                impressaoConta();
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (incluirvendascaixa == "N")
            {
                gravaSituacao("Concluir", "");
            }
            else
            {
                int i;
                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        
                    }

                }

                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Ainda existem produtos não alterados, verifique");
                        return;
                    }

                }
                string cpfcnpj = "";
                if (txbDocumento.Text != "")
                    cpfcnpj = txbDocumento.Text;
                if (dgvProdutos.RowCount >= 1)
                {
                    Principal.Aplicacoes.FormaPagamentoPDV formaPagamento = new Principal.Aplicacoes.FormaPagamentoPDV("CHV", txbTotal.Text, txbTerminal.Text, codigoempresa, usuario, txbVenda.Text);
                    formaPagamento.ShowDialog();
                    listaPagamento.Clear();
                    if (formaPagamento.finalizouPagamento)
                    {
                        listaPagamento = formaPagamento.listaPagamento;
                        gravaVendaPagamentos();
                    }                    
                }
                else
                    MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (incluirvendascaixa == "N")
            {
                gravaSituacao("Concluir", "");
            }
            else
            {
                int i;
                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {

                    }

                }

                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Ainda existem produtos não alterados, verifique");
                        return;
                    }

                }
                string cpfcnpj = "";
                if (txbDocumento.Text != "")
                    cpfcnpj = txbDocumento.Text;
                if (dgvProdutos.RowCount >= 1)
                {
                    Principal.Aplicacoes.FormaPagamentoPDV formaPagamento = new Principal.Aplicacoes.FormaPagamentoPDV("CHP", txbTotal.Text, txbTerminal.Text, codigoempresa, usuario, txbVenda.Text);
                    formaPagamento.ShowDialog();
                    listaPagamento.Clear();
                    if (formaPagamento.finalizouPagamento)
                    {
                        listaPagamento = formaPagamento.listaPagamento;
                        gravaVendaPagamentos();
                    }                    
                }
                else
                    MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            if (incluirvendascaixa == "N")
            {
                gravaSituacao("Concluir", "");
            }
            else
            {
                int i;
                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {

                    }

                }

                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Ainda existem produtos não alterados, verifique");
                        return;
                    }

                }
                string cpfcnpj = "";
                if (txbDocumento.Text != "")
                    cpfcnpj = txbDocumento.Text;
                if (dgvProdutos.RowCount >= 1)
                {
                    Principal.Aplicacoes.FormaPagamentoPDV formaPagamento = new Principal.Aplicacoes.FormaPagamentoPDV("CRC", txbTotal.Text, txbTerminal.Text, codigoempresa, usuario, txbVenda.Text);
                    formaPagamento.ShowDialog();
                    listaPagamento.Clear();
                    if (formaPagamento.finalizouPagamento)
                    {
                        listaPagamento = formaPagamento.listaPagamento;
                        gravaVendaPagamentos();
                    }                    
                }
                else
                    MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            if (incluirvendascaixa == "N")
            {
                gravaSituacao("Concluir", "");
            }
            else
            {
                int i;
                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {

                    }

                }

                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Ainda existem produtos não alterados, verifique");
                        return;
                    }

                }
                string cpfcnpj = "";
                if (txbDocumento.Text != "")
                    cpfcnpj = txbDocumento.Text;
                if (dgvProdutos.RowCount >= 1)
                {
                    Principal.Aplicacoes.FormaPagamentoPDV formaPagamento = new Principal.Aplicacoes.FormaPagamentoPDV("CRD", txbTotal.Text, txbTerminal.Text, codigoempresa, usuario, txbVenda.Text);
                    formaPagamento.ShowDialog();
                    listaPagamento.Clear();
                    if (formaPagamento.finalizouPagamento)
                    {
                        listaPagamento = formaPagamento.listaPagamento;
                        gravaVendaPagamentos();
                    }                    
                }
                else
                    MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }

        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (incluirvendascaixa == "N")
            {
                gravaSituacao("Concluir", "");
            }
            else
            {
                int i;
                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Não é possível enviar a venda para o PDV, pois existem produtos sem vínculo com o sistema!");
                        string idcasdastro = dgvProdutos.Rows[i].Cells[7].Value.ToString();
                        string nomeitem = dgvProdutos.Rows[i].Cells[1].Value.ToString();                       
                    }
                }

                for (i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == "0")
                    {
                        MessageBox.Show("Ainda existem produtos não alterados, verifique");
                        return;
                    }
                }
                string cpfcnpj = "";
                if (txbDocumento.Text != "")
                    cpfcnpj = txbDocumento.Text;
                if (dgvProdutos.RowCount >= 1)
                {
                    Principal.Aplicacoes.FormaPagamentoPDV formaPagamento = new Principal.Aplicacoes.FormaPagamentoPDV("PIX", txbTotal.Text, txbTerminal.Text, codigoempresa, usuario, txbVenda.Text);
                    formaPagamento.ShowDialog();
                    listaPagamento.Clear();
                    if (formaPagamento.finalizouPagamento)
                    {
                        listaPagamento = formaPagamento.listaPagamento;
                        gravaVendaPagamentos();
                    }                    
                }
                else
                    MessageBox.Show("Insira um produto para finalizar a venda!");
            }
        }

        private void menuEmiteSAT_Click(object sender, EventArgs e)
        {
            if (sat == 0)
            {
                lblSAT.Text = "";
                sat = 1;
            }
            else
            {
                lblSAT.Text = "SAT";
                lblSAT.ForeColor = Color.Yellow;
                sat = 0;
            }
        }

        private void menuEmiteNFCe_Click(object sender, EventArgs e)
        {
            if (nfce == 0)
            {
                lblSAT.Text = "";
                nfce = 1;
            }
            else
            {
                lblSAT.Text = "NFCE";
                lblSAT.ForeColor = Color.Magenta;
                nfce = 0;
            }
        }

        private void impressaoVendaPagamentos(Object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            float[] padraoPonctilhado = new float[] { 2.0F, 2.0F };
            Pen caneta = new Pen(Color.Black, 1);
            caneta.DashPattern = padraoPonctilhado;

            Font fonte_periódico = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte_NNormal = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte_normal = new Font("Arial", 18, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte_comum = new Font("Lucida Sans Unicode", 10, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonte_Extreme = new Font("Lucida Sans Unicode", 8, FontStyle.Regular, GraphicsUnit.Pixel);
            Font fonte_extreme = new Font("Lucida Sans Unicode", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            Font fonte_periodico = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);

            Font fonte_normall = new Font("Lucida Sans Unicode", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            SolidBrush preenchimento = new SolidBrush(Color.Black);
            SolidBrush preenchimento2 = new SolidBrush(Color.Red);


            Rectangle texto_espaço = new Rectangle(0, 10, largura, 30);
            string texto_aux = " . ";

            SizeF tamanho_texto_aux = ev.Graphics.MeasureString(texto_aux, fonte_comum);
            texto_espaço.Width = 527;
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
            stringFormat.LineAlignment = StringAlignment.Far;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            StringFormat formatcimae = new StringFormat();
            formatcimae.Alignment = StringAlignment.Near;
            formatcimae.LineAlignment = StringAlignment.Near;
            string tipo = "";
            if (listaPagamento.Count == 1)
            {
                tipo = listaPagamento[0].tipoPagamento;
                clienteImpressao = listaPagamento[0].nomeCliente;
            }
            if (tipo == "DIN")
                tipo = "Dinheiro";
            else if (tipo == "CHV")
                tipo = "Cheque a Vista";
            else if (tipo == "CHP")
                tipo = "Cheque a Prazo";
            else if (tipo == "CRC")
                tipo = "Cartão";
            else if (tipo == "CRD")
                tipo = "Crediário";
            else if (tipo == "PIX")
                tipo = "PIX";

            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("-------------------CUPOM NÃO FISCAL--------------------", fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString(fantasiaemitente, fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("PDV : " + txbTerminal.Text, fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Usuário: " + parametros.usuarioConsumer, fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Venda: " + codigovenda.ToString(), fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Data Hora: " + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Cliente: " + clienteImpressao, fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Pagamento: " + tipo, fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("----------------------PRODUTOS------------------------", fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Nome   -   Quant   -   VrUnit   -   VrTotal", fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            string tracos = "----------------------------------------------------------------------";
            ev.Graphics.DrawString(tracos, fonte_periódico, preenchimento, texto_espaço, formatcimae);

            List<produtosComanda> lcl = new List<produtosComanda>();
            lcl = this.buscaProdutosComandaResumido();
            for (var i = 0; i < lcl.Count; i++)
            {
                texto_espaço.Y += 15;
                texto_espaço.X = 5;
                ev.Graphics.DrawString(lcl[i].descricaoproduto, fonte_periodico, preenchimento, texto_espaço, formatcimae);
                texto_espaço.Y += 15;
                texto_espaço.X = 30;
                ev.Graphics.DrawString(lcl[i].quantidade, fonte_NNormal, preenchimento, texto_espaço, formatcimae);
                texto_espaço.X = 90;
                ev.Graphics.DrawString("R$ " + lcl[i].precovenda, fonte_NNormal, preenchimento, texto_espaço, formatcimae);
                texto_espaço.X = 180;
                ev.Graphics.DrawString("R$ " + lcl[i].precototal, fonte_NNormal, preenchimento, texto_espaço, formatcimae);
            }
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("------------------------PAGAMENTO-------------------------", fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("SubTotal: R$ " + txbSubTotal.Text, fonte_normall, preenchimento, texto_espaço, formatcimae);
            if (float.Parse(txbEntrega.Text) > 0)
            {
                texto_espaço.Y += 15;
                texto_espaço.X = 5;
                ev.Graphics.DrawString("Acréscimo: R$ " + txbEntrega.Text, fonte_normall, preenchimento, texto_espaço, formatcimae);
            }
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Total:  R$ " + txbTotal.Text, fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------", fonte_periódico, preenchimento, texto_espaço, formatcimae);
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("Vencimento   -  VL Pago  -  Troco   -   Pgto", fonte_NNormal, preenchimento, texto_espaço, formatcimae);

            if (listaPagamento.Count > 0)
            {
                for (var i = 0; i < listaPagamento.Count; i++)
                {
                    if (listaPagamento[i].tipoPagamento == "DIN")
                    {
                        texto_espaço.Y += 15;
                        texto_espaço.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 160;
                        ev.Graphics.DrawString(listaPagamento[i].troco, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 220;
                        ev.Graphics.DrawString("DIN", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                    }

                    if (listaPagamento[i].tipoPagamento == "CHV")
                    {
                        texto_espaço.Y += 15;
                        texto_espaço.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 160;
                        ev.Graphics.DrawString("0,00", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 220;
                        ev.Graphics.DrawString("CHV", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                    }

                    if (listaPagamento[i].tipoPagamento == "CHP")
                    {
                        texto_espaço.Y += 15;
                        texto_espaço.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 160;
                        ev.Graphics.DrawString("0,00", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 220;
                        ev.Graphics.DrawString("CHP", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                    }

                    if (listaPagamento[i].tipoPagamento == "CRC")
                    {
                        texto_espaço.Y += 15;
                        texto_espaço.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 160;
                        ev.Graphics.DrawString("0,00", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 220;
                        ev.Graphics.DrawString("CRC", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                    }

                    if (listaPagamento[i].tipoPagamento == "CRD")
                    {
                        texto_espaço.Y += 15;
                        texto_espaço.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 160;
                        ev.Graphics.DrawString("0,00", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 220;
                        ev.Graphics.DrawString("CRD", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        pagamentoImpressao = "CRD";
                    }
                    if (listaPagamento[i].tipoPagamento == "PIX")
                    {
                        texto_espaço.Y += 15;
                        texto_espaço.X = 5;
                        ev.Graphics.DrawString(listaPagamento[i].dataVencimento, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 90;
                        ev.Graphics.DrawString(listaPagamento[i].valorPago, fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 160;
                        ev.Graphics.DrawString("0,00", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                        texto_espaço.X = 220;
                        ev.Graphics.DrawString("PIX", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                    }
                }
            }
            texto_espaço.Y += 15;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("---------------------------------------------------------------------", fonte_periódico, preenchimento, texto_espaço, formatcimae);
            if (pagamentoImpressao == "CRD")
            {
                texto_espaço.Y += 25;
                texto_espaço.X = 5;
                ev.Graphics.DrawString("Assinatura:____________________________________________________", fonte_periódico, preenchimento, texto_espaço, formatcimae);
                texto_espaço.Y += 20;
                texto_espaço.X = 5;
                ev.Graphics.DrawString(listaPagamento[0].nomeCliente, fonte_periódico, preenchimento, texto_espaço, formatcimae);
            }
            texto_espaço.Y += 20;
            texto_espaço.X = 5;
            ev.Graphics.DrawString("*****OBRIGADO PELA PREFERÊNCIA*****", fonte_periódico, preenchimento, texto_espaço, formatcimae);
        }

        private void pontoImpressao(string sequencia)
        {
            if (dgvProdutos.Rows.Count > 0)
            {
                #region Verifica Sequencia Máxima
                List<listaSequencia> lstSequencia = new List<listaSequencia>();
                for (int i = 0; i < dgvProdutos.RowCount; i++)
                {
                    listaSequencia ls = new listaSequencia();
                    ls.sequencia = 1;
                    lstSequencia.Add(ls);
                }
                string maximaSequencia = lstSequencia.Max(t => t.sequencia).ToString();
                if (sequencia != maximaSequencia)
                {
                    return;
                }
                #endregion

                if (utilizapontoimpressao == "S")
                {
                    if (imprimepontoipressaoautomatico == "S")
                    {
                        enviaPontoImpressao(sequencia);
                    }
                    else
                    {
                        Principal.Integracoes.EnviarProducao d = new Principal.Integracoes.EnviarProducao();
                        d.ShowDialog();
                        if (d.opcao)
                            enviaPontoImpressao(sequencia);
                    }
                }                
            }
        }

        private void enviaPontoImpressao(string sequencia)
        {
            string venda = txbTipo.Text;
            if (!comanda.insereImpressao("", venda, "TESTE", sequencia, codigoempresa, "", ""))
            {
                MessageBox.Show("Não foi possível enviar a impressão para o servidor");
            }
        }

        public class pontosImpressao
        {
            public int codigo { get; set; }
            public string descricao { get; set; }
        }

        private List<pontosImpressao> buscaPontoImpressao()
        {
            List<pontosImpressao> lstPonto = new List<pontosImpressao>();
            lstPonto.Clear();
            conn.desconectar();
            string sql = "select Codigo, Descricao from PontoImpressao";
            System.Data.SqlClient.SqlCommand querylist = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drList = querylist.ExecuteReader();
            if (drList.HasRows)
            {
                while (drList.Read())
                {
                    pontosImpressao pnt = new pontosImpressao();
                    pnt.codigo = Convert.ToInt32(drList["Codigo"]);
                    pnt.descricao = drList["Descricao"].ToString();
                    lstPonto.Add(pnt);
                }
            }
            return lstPonto;
        }

        public class produtosComanda
        {
            public string descricaoproduto { get; set; }
            public string quantidade { get; set; }
            public string precovenda { get; set; }
            public string precototal { get; set; }
            public string complemento { get; set; }
        }

        public class listaSequencia
        {
            public int sequencia { get; set; }
        }

        private List<produtosComanda> buscaProdutosComandaResumido()
        {
            List<produtosComanda> lstProd = new List<produtosComanda>();
            lstProd.Clear();
            conn.desconectar();
            string sql = "select CodProduto, NomeProduto, PrecoVenda, sum(PrecoTotal) as PrecoTotal, sum(Quantidade) as Quantidade from VendaD d inner join VendaC c on c.Codigo = d.CodigoVendaC where d.CodigoVendaC = '" + codigovenda.ToString() + "' group by CodProduto, NomeProduto, PrecoVenda, PrecoTotal, Quantidade";
            System.Data.SqlClient.SqlCommand querylist = new System.Data.SqlClient.SqlCommand(sql, conn.conectar());
            conn.conectar();
            System.Data.SqlClient.SqlDataReader drList = querylist.ExecuteReader();
            if (drList.HasRows)
            {
                while (drList.Read())
                {
                    produtosComanda cmd = new produtosComanda();
                    float quantidade = float.Parse(drList["Quantidade"].ToString());
                    float precovenda = float.Parse(drList["PrecoVenda"].ToString());
                    float precototal = float.Parse(drList["PrecoTotal"].ToString());
                    cmd.descricaoproduto = drList["NomeProduto"].ToString();
                    cmd.quantidade = quantidade.ToString("N3");
                    cmd.precovenda = precovenda.ToString("N2");
                    cmd.precototal = precototal.ToString("N2");

                    lstProd.Add(cmd);
                }
            }
            return lstProd;
        }

        private void impressaoConta()
        {
            
            #region Impressão Prod Normal

            if (dgvProdutos.RowCount < 1)
            {
                MessageBox.Show("Comanda / Mesa sem produtos");
            }

            #endregion
        }
    }
}
