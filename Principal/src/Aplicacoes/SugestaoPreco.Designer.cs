namespace Principal.Aplicacoes
{
    partial class SugestaoPreco
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SugestaoPreco));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnAplicarPrecoVenda = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnFixarImpostos = new System.Windows.Forms.Button();
            this.btnFixarFinanceira = new System.Windows.Forms.Button();
            this.btnFixarDespesas = new System.Windows.Forms.Button();
            this.btnFixarComissao = new System.Windows.Forms.Button();
            this.btnFixarMargem = new System.Windows.Forms.Button();
            this.btnFixarDesconto = new System.Windows.Forms.Button();
            this.txbProvaDesconto = new txtValor();
            this.txbProvaFinanceira = new txtValor();
            this.txbProvaImpostos = new txtValor();
            this.txbProvaComissao = new txtValor();
            this.txbProvaDespesasFixas = new txtValor();
            this.txbProvaMargemLucro = new txtValor();
            this.txbProvaTotal = new txtValor();
            this.txbDesconto = new txtValor();
            this.txbFinanceira = new txtValor();
            this.txbImposto = new txtValor();
            this.txbPrecoVenda = new txtValor();
            this.txbComissao = new txtValor();
            this.txbDespesas = new txtValor();
            this.txbMargemLucro = new txtValor();
            this.txbPrecoCusto = new txtValor();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(88, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 100;
            this.label2.Text = "Custo Produto";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(62, 196);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 102;
            this.label1.Text = "Margem de Lucro %";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(71, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 104;
            this.label3.Text = "Despesas Fixas %";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(100, 170);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 106;
            this.label4.Text = "Comissão %";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.Location = new System.Drawing.Point(92, 285);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 108;
            this.label5.Text = "Preço Venda";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new System.Drawing.Point(103, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 110;
            this.label6.Text = "Impostos %";
            // 
            // btnAplicarPrecoVenda
            // 
            this.btnAplicarPrecoVenda.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnAplicarPrecoVenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAplicarPrecoVenda.ForeColor = System.Drawing.Color.White;
            this.btnAplicarPrecoVenda.Location = new System.Drawing.Point(12, 312);
            this.btnAplicarPrecoVenda.Name = "btnAplicarPrecoVenda";
            this.btnAplicarPrecoVenda.Size = new System.Drawing.Size(667, 35);
            this.btnAplicarPrecoVenda.TabIndex = 6;
            this.btnAplicarPrecoVenda.Text = "Aplicar Preço de Venda";
            this.btnAplicarPrecoVenda.UseVisualStyleBackColor = false;
            this.btnAplicarPrecoVenda.Click += new System.EventHandler(this.btnAplicarPrecoVenda_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(694, 39);
            this.panel1.TabIndex = 111;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(226, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(195, 24);
            this.label7.TabIndex = 112;
            this.label7.Text = "Simulador de Preço";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new System.Drawing.Point(96, 117);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 113;
            this.label8.Text = "Financeira %";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label9.Location = new System.Drawing.Point(99, 222);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 13);
            this.label9.TabIndex = 115;
            this.label9.Text = "Desconto %";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.Location = new System.Drawing.Point(445, 219);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 129;
            this.label10.Text = "Desconto R$";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label11.Location = new System.Drawing.Point(442, 114);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 13);
            this.label11.TabIndex = 128;
            this.label11.Text = "Financeira R$";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label12.Location = new System.Drawing.Point(449, 87);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 13);
            this.label12.TabIndex = 127;
            this.label12.Text = "Impostos R$";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label13.Location = new System.Drawing.Point(446, 167);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(69, 13);
            this.label13.TabIndex = 126;
            this.label13.Text = "Comissão R$";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label14.Location = new System.Drawing.Point(417, 139);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 13);
            this.label14.TabIndex = 125;
            this.label14.Text = "Despesas Fixas R$";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label15.Location = new System.Drawing.Point(408, 193);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 13);
            this.label15.TabIndex = 124;
            this.label15.Text = "Margem de Lucro R$";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label16.Location = new System.Drawing.Point(467, 244);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 123;
            this.label16.Text = "Total R$";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(419, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(236, 24);
            this.label17.TabIndex = 113;
            this.label17.Text = "Prova Real > Deve zerar";
            // 
            // btnFixarImpostos
            // 
            this.btnFixarImpostos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFixarImpostos.Location = new System.Drawing.Point(260, 84);
            this.btnFixarImpostos.Name = "btnFixarImpostos";
            this.btnFixarImpostos.Size = new System.Drawing.Size(108, 23);
            this.btnFixarImpostos.TabIndex = 130;
            this.btnFixarImpostos.Text = "Fixar Impostos";
            this.btnFixarImpostos.UseVisualStyleBackColor = true;
            this.btnFixarImpostos.Click += new System.EventHandler(this.btnFixarImpostos_Click);
            // 
            // btnFixarFinanceira
            // 
            this.btnFixarFinanceira.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFixarFinanceira.Location = new System.Drawing.Point(260, 110);
            this.btnFixarFinanceira.Name = "btnFixarFinanceira";
            this.btnFixarFinanceira.Size = new System.Drawing.Size(108, 23);
            this.btnFixarFinanceira.TabIndex = 131;
            this.btnFixarFinanceira.Text = "Fixar Financeira";
            this.btnFixarFinanceira.UseVisualStyleBackColor = true;
            this.btnFixarFinanceira.Click += new System.EventHandler(this.btnFixarFinanceira_Click);
            // 
            // btnFixarDespesas
            // 
            this.btnFixarDespesas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFixarDespesas.Location = new System.Drawing.Point(260, 136);
            this.btnFixarDespesas.Name = "btnFixarDespesas";
            this.btnFixarDespesas.Size = new System.Drawing.Size(108, 23);
            this.btnFixarDespesas.TabIndex = 132;
            this.btnFixarDespesas.Text = "Fixar Despesas Fixas";
            this.btnFixarDespesas.UseVisualStyleBackColor = true;
            this.btnFixarDespesas.Click += new System.EventHandler(this.btnFixarDespesas_Click);
            // 
            // btnFixarComissao
            // 
            this.btnFixarComissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFixarComissao.Location = new System.Drawing.Point(260, 162);
            this.btnFixarComissao.Name = "btnFixarComissao";
            this.btnFixarComissao.Size = new System.Drawing.Size(108, 23);
            this.btnFixarComissao.TabIndex = 133;
            this.btnFixarComissao.Text = "Fixar Comissão";
            this.btnFixarComissao.UseVisualStyleBackColor = true;
            this.btnFixarComissao.Click += new System.EventHandler(this.btnFixarComissao_Click);
            // 
            // btnFixarMargem
            // 
            this.btnFixarMargem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFixarMargem.Location = new System.Drawing.Point(260, 188);
            this.btnFixarMargem.Name = "btnFixarMargem";
            this.btnFixarMargem.Size = new System.Drawing.Size(108, 23);
            this.btnFixarMargem.TabIndex = 134;
            this.btnFixarMargem.Text = "Fixar Margem";
            this.btnFixarMargem.UseVisualStyleBackColor = true;
            this.btnFixarMargem.Click += new System.EventHandler(this.btnFixarMargem_Click);
            // 
            // btnFixarDesconto
            // 
            this.btnFixarDesconto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFixarDesconto.Location = new System.Drawing.Point(260, 214);
            this.btnFixarDesconto.Name = "btnFixarDesconto";
            this.btnFixarDesconto.Size = new System.Drawing.Size(108, 23);
            this.btnFixarDesconto.TabIndex = 135;
            this.btnFixarDesconto.Text = "Fixar Desconto";
            this.btnFixarDesconto.UseVisualStyleBackColor = true;
            this.btnFixarDesconto.Click += new System.EventHandler(this.btnFixarDesconto_Click);
            // 
            // txbProvaDesconto
            // 
            this.txbProvaDesconto.BackColor = System.Drawing.Color.White;
            this.txbProvaDesconto.Enabled = false;
            this.txbProvaDesconto.Location = new System.Drawing.Point(521, 215);
            this.txbProvaDesconto.Name = "txbProvaDesconto";
            this.txbProvaDesconto.Size = new System.Drawing.Size(88, 20);
            this.txbProvaDesconto.TabIndex = 122;
            // 
            // txbProvaFinanceira
            // 
            this.txbProvaFinanceira.BackColor = System.Drawing.Color.White;
            this.txbProvaFinanceira.Enabled = false;
            this.txbProvaFinanceira.Location = new System.Drawing.Point(521, 109);
            this.txbProvaFinanceira.Name = "txbProvaFinanceira";
            this.txbProvaFinanceira.Size = new System.Drawing.Size(88, 20);
            this.txbProvaFinanceira.TabIndex = 118;
            // 
            // txbProvaImpostos
            // 
            this.txbProvaImpostos.BackColor = System.Drawing.Color.White;
            this.txbProvaImpostos.Enabled = false;
            this.txbProvaImpostos.Location = new System.Drawing.Point(521, 83);
            this.txbProvaImpostos.Name = "txbProvaImpostos";
            this.txbProvaImpostos.Size = new System.Drawing.Size(88, 20);
            this.txbProvaImpostos.TabIndex = 117;
            // 
            // txbProvaComissao
            // 
            this.txbProvaComissao.BackColor = System.Drawing.Color.White;
            this.txbProvaComissao.Enabled = false;
            this.txbProvaComissao.Location = new System.Drawing.Point(521, 163);
            this.txbProvaComissao.Name = "txbProvaComissao";
            this.txbProvaComissao.Size = new System.Drawing.Size(88, 20);
            this.txbProvaComissao.TabIndex = 120;
            // 
            // txbProvaDespesasFixas
            // 
            this.txbProvaDespesasFixas.BackColor = System.Drawing.Color.White;
            this.txbProvaDespesasFixas.Enabled = false;
            this.txbProvaDespesasFixas.Location = new System.Drawing.Point(521, 135);
            this.txbProvaDespesasFixas.Name = "txbProvaDespesasFixas";
            this.txbProvaDespesasFixas.Size = new System.Drawing.Size(88, 20);
            this.txbProvaDespesasFixas.TabIndex = 119;
            // 
            // txbProvaMargemLucro
            // 
            this.txbProvaMargemLucro.BackColor = System.Drawing.Color.White;
            this.txbProvaMargemLucro.Enabled = false;
            this.txbProvaMargemLucro.Location = new System.Drawing.Point(521, 189);
            this.txbProvaMargemLucro.Name = "txbProvaMargemLucro";
            this.txbProvaMargemLucro.Size = new System.Drawing.Size(88, 20);
            this.txbProvaMargemLucro.TabIndex = 121;
            // 
            // txbProvaTotal
            // 
            this.txbProvaTotal.BackColor = System.Drawing.Color.White;
            this.txbProvaTotal.Enabled = false;
            this.txbProvaTotal.Location = new System.Drawing.Point(521, 241);
            this.txbProvaTotal.Name = "txbProvaTotal";
            this.txbProvaTotal.Size = new System.Drawing.Size(88, 20);
            this.txbProvaTotal.TabIndex = 116;
            // 
            // txbDesconto
            // 
            this.txbDesconto.Location = new System.Drawing.Point(166, 218);
            this.txbDesconto.Name = "txbDesconto";
            this.txbDesconto.Size = new System.Drawing.Size(88, 20);
            this.txbDesconto.TabIndex = 6;
            this.txbDesconto.Leave += new System.EventHandler(this.txbDesconto_Leave);
            // 
            // txbFinanceira
            // 
            this.txbFinanceira.Location = new System.Drawing.Point(166, 112);
            this.txbFinanceira.Name = "txbFinanceira";
            this.txbFinanceira.Size = new System.Drawing.Size(88, 20);
            this.txbFinanceira.TabIndex = 2;
            this.txbFinanceira.Leave += new System.EventHandler(this.txbFinanceira_Leave);
            // 
            // txbImposto
            // 
            this.txbImposto.Location = new System.Drawing.Point(166, 86);
            this.txbImposto.Name = "txbImposto";
            this.txbImposto.Size = new System.Drawing.Size(88, 20);
            this.txbImposto.TabIndex = 1;
            this.txbImposto.Leave += new System.EventHandler(this.txbImposto_Leave);
            // 
            // txbPrecoVenda
            // 
            this.txbPrecoVenda.BackColor = System.Drawing.Color.White;
            this.txbPrecoVenda.Enabled = false;
            this.txbPrecoVenda.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbPrecoVenda.Location = new System.Drawing.Point(166, 275);
            this.txbPrecoVenda.Name = "txbPrecoVenda";
            this.txbPrecoVenda.Size = new System.Drawing.Size(202, 31);
            this.txbPrecoVenda.TabIndex = 5;
            this.txbPrecoVenda.Leave += new System.EventHandler(this.txbPrecoVenda_Leave);
            // 
            // txbComissao
            // 
            this.txbComissao.Location = new System.Drawing.Point(166, 166);
            this.txbComissao.Name = "txbComissao";
            this.txbComissao.Size = new System.Drawing.Size(88, 20);
            this.txbComissao.TabIndex = 4;
            this.txbComissao.Leave += new System.EventHandler(this.txbComissao_Leave);
            // 
            // txbDespesas
            // 
            this.txbDespesas.Location = new System.Drawing.Point(166, 138);
            this.txbDespesas.Name = "txbDespesas";
            this.txbDespesas.Size = new System.Drawing.Size(88, 20);
            this.txbDespesas.TabIndex = 3;
            this.txbDespesas.Leave += new System.EventHandler(this.txbDespesas_Leave);
            // 
            // txbMargemLucro
            // 
            this.txbMargemLucro.Location = new System.Drawing.Point(166, 192);
            this.txbMargemLucro.Name = "txbMargemLucro";
            this.txbMargemLucro.Size = new System.Drawing.Size(88, 20);
            this.txbMargemLucro.TabIndex = 5;
            this.txbMargemLucro.Leave += new System.EventHandler(this.txbMargemLucro_Leave);
            // 
            // txbPrecoCusto
            // 
            this.txbPrecoCusto.Location = new System.Drawing.Point(166, 60);
            this.txbPrecoCusto.Name = "txbPrecoCusto";
            this.txbPrecoCusto.Size = new System.Drawing.Size(88, 20);
            this.txbPrecoCusto.TabIndex = 0;
            this.txbPrecoCusto.Leave += new System.EventHandler(this.txbPrecoCusto_Leave);
            // 
            // SugestaoPreco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(691, 359);
            this.Controls.Add(this.btnFixarDesconto);
            this.Controls.Add(this.btnFixarMargem);
            this.Controls.Add(this.btnFixarComissao);
            this.Controls.Add(this.btnFixarDespesas);
            this.Controls.Add(this.btnFixarFinanceira);
            this.Controls.Add(this.btnFixarImpostos);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txbProvaDesconto);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txbProvaFinanceira);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txbProvaImpostos);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txbProvaComissao);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txbProvaDespesasFixas);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txbProvaMargemLucro);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txbProvaTotal);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txbDesconto);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txbFinanceira);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnAplicarPrecoVenda);
            this.Controls.Add(this.txbImposto);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txbPrecoVenda);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txbComissao);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txbDespesas);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbMargemLucro);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbPrecoCusto);
            this.Controls.Add(this.label2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SugestaoPreco";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sugestão de Preço";
            this.Load += new System.EventHandler(this.SugestaoPreco_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SugestaoPreco_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SugestaoPreco_KeyPress);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private txtValor txbPrecoCusto;
        private System.Windows.Forms.Label label2;
        private txtValor txbMargemLucro;
        private System.Windows.Forms.Label label1;
        private txtValor txbDespesas;
        private System.Windows.Forms.Label label3;
        private txtValor txbComissao;
        private System.Windows.Forms.Label label4;
        private txtValor txbPrecoVenda;
        private System.Windows.Forms.Label label5;
        private txtValor txbImposto;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAplicarPrecoVenda;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private txtValor txbFinanceira;
        private System.Windows.Forms.Label label8;
        private txtValor txbDesconto;
        private System.Windows.Forms.Label label9;
        private txtValor txbProvaDesconto;
        private System.Windows.Forms.Label label10;
        private txtValor txbProvaFinanceira;
        private System.Windows.Forms.Label label11;
        private txtValor txbProvaImpostos;
        private System.Windows.Forms.Label label12;
        private txtValor txbProvaComissao;
        private System.Windows.Forms.Label label13;
        private txtValor txbProvaDespesasFixas;
        private System.Windows.Forms.Label label14;
        private txtValor txbProvaMargemLucro;
        private System.Windows.Forms.Label label15;
        private txtValor txbProvaTotal;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnFixarImpostos;
        private System.Windows.Forms.Button btnFixarFinanceira;
        private System.Windows.Forms.Button btnFixarDespesas;
        private System.Windows.Forms.Button btnFixarComissao;
        private System.Windows.Forms.Button btnFixarMargem;
        private System.Windows.Forms.Button btnFixarDesconto;
    }
}
