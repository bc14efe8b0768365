using System.Windows.Forms;

namespace Principal
{
    partial class EmissaoEtiqueta
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txbCodigo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txbDescricaoEtiqueta = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.dgvProduto = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txbNomeProduto = new System.Windows.Forms.TextBox();
            this.btnInserir = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txbCodProduto = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.lblQuantidade = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolGravar = new System.Windows.Forms.ToolStripButton();
            this.toolBuscar = new System.Windows.Forms.ToolStripButton();
            this.toolExcluir = new System.Windows.Forms.ToolStripButton();
            this.toolLimpar = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarVendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gravarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txbQuantidade = new txtInteiro();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbModeloEtiqueta = new System.Windows.Forms.ComboBox();
            this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entradaDeMercadoriaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel6 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel7 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolUsuariodata = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmbUsuario = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.dgvConfiguracaoImpressora = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbPageCode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbbPortas = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxBackFeed = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxDPI = new System.Windows.Forms.ComboBox();
            this.checkBoxLimparMemoria = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numericUpDownAvancoEtq = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.numericUpDownVelocidade = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownTemperatura = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxModelo = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDownCopias = new System.Windows.Forms.NumericUpDown();
            this.txbBuscaProduto = new System.Windows.Forms.TextBox();
            this.todosOsProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.produtosEmPromoçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.todosOsProdutosComEstoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Itens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodProd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Resumido = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Un = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrPromocao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrGelado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodFabricante = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiasValidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrVEndaPrazo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            // 
            // menuStrip1
            // 
            this.menuToolStripMenuItem.Text = "Menu";
            this.gravarToolStripMenuItem.Text = "Gravar";
            this.buscarVendaToolStripMenuItem.Text = "Buscar Etiqueta";
            this.excluirToolStripMenuItem.Text = "Excluir";
            this.imprimirToolStripMenuItem.Text = "Imprimir";
            this.sairToolStripMenuItem.Text = "Sair";
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.gravarToolStripMenuItem, this.buscarVendaToolStripMenuItem, this.excluirToolStripMenuItem, this.imprimirToolStripMenuItem, this.sairToolStripMenuItem });
            this.importarToolStripMenuItem.Text = "Importar";
            this.entradaDeMercadoriaToolStripMenuItem.Text = "Entrada de Mercadoria";
            this.todosOsProdutosToolStripMenuItem.Text = "Todos os Produtos";
            this.produtosEmPromoçãoToolStripMenuItem.Text = "Produtos em Promoção";
            this.todosOsProdutosComEstoqueToolStripMenuItem.Text = "Todos os Produtos com Estoque";
            this.importarToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.entradaDeMercadoriaToolStripMenuItem, this.todosOsProdutosToolStripMenuItem, this.produtosEmPromoçãoToolStripMenuItem, this.todosOsProdutosComEstoqueToolStripMenuItem });
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.menuToolStripMenuItem, this.importarToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStrip1
            // 
            this.toolGravar.Text = "Gravar";
            this.toolBuscar.Text = "Buscar";
            this.toolExcluir.Text = "Excluir";
            this.toolLimpar.Text = "Limpar";
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolGravar, this.toolBuscar, this.toolExcluir, this.toolLimpar });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // panel7: the saved batch (code, description, user)
            // 
            this.label5.Text = "Código";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 12);
            this.txbCodigo.Location = new System.Drawing.Point(70, 9);
            this.txbCodigo.Size = new System.Drawing.Size(80, 20);
            this.txbCodigo.Name = "txbCodigo";
            this.label17.Text = "Descrição";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(165, 12);
            this.txbDescricaoEtiqueta.Location = new System.Drawing.Point(230, 9);
            this.txbDescricaoEtiqueta.Size = new System.Drawing.Size(330, 20);
            this.txbDescricaoEtiqueta.Name = "txbDescricaoEtiqueta";
            this.label7.Text = "Usuário";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(575, 12);
            this.cmbUsuario.Location = new System.Drawing.Point(630, 9);
            this.cmbUsuario.Size = new System.Drawing.Size(150, 21);
            this.cmbUsuario.Name = "cmbUsuario";
            this.panel7.Controls.AddRange(new Control[] { this.label5, this.txbCodigo, this.label17, this.txbDescricaoEtiqueta, this.label7, this.cmbUsuario });
            this.panel7.Dock = DockStyle.Top;
            this.panel7.Height = 40;
            this.panel7.Name = "panel7";
            // 
            // panel1: product entry
            // 
            this.label2.Text = "Buscar Produto";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 12);
            this.txbBuscaProduto.Location = new System.Drawing.Point(100, 9);
            this.txbBuscaProduto.Size = new System.Drawing.Size(140, 20);
            this.txbBuscaProduto.Name = "txbBuscaProduto";
            this.label1.Text = "Produto";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(250, 12);
            this.txbNomeProduto.Location = new System.Drawing.Point(300, 9);
            this.txbNomeProduto.Size = new System.Drawing.Size(260, 20);
            this.txbNomeProduto.Name = "txbNomeProduto";
            this.txbCodProduto.Location = new System.Drawing.Point(565, 9);
            this.txbCodProduto.Size = new System.Drawing.Size(60, 20);
            this.txbCodProduto.ReadOnly = true;
            this.txbCodProduto.Name = "txbCodProduto";
            this.label9.Text = "Qtde";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(635, 12);
            this.txbQuantidade.Location = new System.Drawing.Point(670, 9);
            this.txbQuantidade.Size = new System.Drawing.Size(50, 20);
            this.txbQuantidade.Name = "txbQuantidade";
            this.btnInserir.Text = "Inserir";
            this.btnInserir.Location = new System.Drawing.Point(730, 7);
            this.btnInserir.Size = new System.Drawing.Size(75, 24);
            this.btnInserir.Name = "btnInserir";
            this.panel1.Controls.AddRange(new Control[] { this.label2, this.txbBuscaProduto, this.label1, this.txbNomeProduto, this.txbCodProduto, this.label9, this.txbQuantidade, this.btnInserir });
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 40;
            this.panel1.Name = "panel1";
            // 
            // dgvProduto: column order is the one the code adds and reads rows by
            // 
            this.Itens.HeaderText = "Item"; this.Itens.Name = "Itens"; this.Itens.Width = 45;
            this.CodProd.HeaderText = "Código"; this.CodProd.Name = "CodProd"; this.CodProd.Width = 60;
            this.Produto.HeaderText = "Produto"; this.Produto.Name = "Produto"; this.Produto.Width = 220;
            this.Resumido.HeaderText = "Descrição Resumida"; this.Resumido.Name = "Resumido"; this.Resumido.Width = 140;
            this.Un.HeaderText = "Un"; this.Un.Name = "Un"; this.Un.Width = 40;
            this.PrecoUnit.HeaderText = "Preço Venda"; this.PrecoUnit.Name = "PrecoUnit"; this.PrecoUnit.Width = 80;
            this.PrPromocao.HeaderText = "Preço Promoção"; this.PrPromocao.Name = "PrPromocao"; this.PrPromocao.Width = 80;
            this.PrGelado.HeaderText = "Preço Gelado"; this.PrGelado.Name = "PrGelado"; this.PrGelado.Width = 80;
            this.CodFabricante.HeaderText = "Cód. Fabricante"; this.CodFabricante.Name = "CodFabricante"; this.CodFabricante.Width = 90;
            this.DiasValidade.HeaderText = "Dias Validade"; this.DiasValidade.Name = "DiasValidade"; this.DiasValidade.Width = 70;
            this.PrVEndaPrazo.HeaderText = "Preço a Prazo"; this.PrVEndaPrazo.Name = "PrVEndaPrazo"; this.PrVEndaPrazo.Width = 80;
            this.dgvProduto.Columns.AddRange(new DataGridViewColumn[] { this.Itens, this.CodProd, this.Produto, this.Resumido, this.Un, this.PrecoUnit, this.PrPromocao, this.PrGelado, this.CodFabricante, this.DiasValidade, this.PrVEndaPrazo });
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersWidth = 25;
            this.dgvProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.Dock = DockStyle.Fill;
            this.dgvProduto.Name = "dgvProduto";
            // 
            // panel3: model and print
            // 
            this.label36.Text = "Etiquetas:";
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(10, 14);
            this.lblQuantidade.Text = "0";
            this.lblQuantidade.AutoSize = true;
            this.lblQuantidade.Location = new System.Drawing.Point(70, 14);
            this.lblQuantidade.Name = "lblQuantidade";
            this.label3.Text = "Modelo";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(130, 14);
            this.cmbModeloEtiqueta.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModeloEtiqueta.Items.AddRange(new object[] {
                "PIMACO-6180", "PIMACO-6089", "A4_4COLUNAS_PRECO_PRAZO", "GONDOLA-A4", "PIMACO-A4351", "DESCRICAO_CODIGO_PRECO_3COLUNAS", "PESO_FANTASIA_VALIDADE",
                "GONDOLA_BOBINA_TERMICA", "GONDOLA_BOBINA_TERMICA_2", "GONDOLA_BOBINA_TERMICA_VISTA_PRAZO",
                "TERMICA_1COLUNA", "TERMICA_2COLUNAS", "TERMICA_3COLUNAS", "TERMICA_3COLUNAS_PARCELAS", "TERMICA_3COLUNAS_SEM_PREÇO", "TERMICA_3COLUNAS_ARGOX",
                "TERMICA_3COLUNAS_ARGOX_FANTASIA", "TERMICA_3COLUNAS_ARGOX_FANTASIA_2", "TERMICA_3COLUNAS_ARGOX_FANTASIA_2_PRECO_PRAZO", "TERMICA_3_COLUNAS_21X32",
                "GONDOLA-9X3", "GONDOLA-9X3-2", "GONDOLA-9X3_GRAMAS", "CARTAZ_OFERTA_A4_FOLHA_INTEIRA", "CARTAZ_OFERTA_A4_MEIA_FOLHA" });
            this.cmbModeloEtiqueta.Location = new System.Drawing.Point(180, 10);
            this.cmbModeloEtiqueta.Size = new System.Drawing.Size(330, 21);
            this.cmbModeloEtiqueta.Name = "cmbModeloEtiqueta";
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.Location = new System.Drawing.Point(520, 8);
            this.btnImprimir.Size = new System.Drawing.Size(90, 26);
            this.btnImprimir.Name = "btnImprimir";
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Location = new System.Drawing.Point(615, 8);
            this.btnSalvar.Size = new System.Drawing.Size(90, 26);
            this.btnSalvar.Name = "btnSalvar";
            this.panel3.Controls.AddRange(new Control[] { this.label36, this.lblQuantidade, this.label3, this.cmbModeloEtiqueta, this.btnImprimir, this.btnSalvar });
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Height = 44;
            this.panel3.Name = "panel3";
            // 
            // dgvConfiguracaoImpressora: label printer settings, shown for the thermal models
            // 
            this.numericUpDownTemperatura.Maximum = 60;
            this.numericUpDownVelocidade.Minimum = -1;
            this.numericUpDownVelocidade.Maximum = 99;
            this.numericUpDownAvancoEtq.Maximum = 9999;
            this.numericUpDownCopias.Minimum = 1;
            this.numericUpDownCopias.Maximum = 999;
            this.checkBoxLimparMemoria.Text = "Limpar memória";
            this.checkBoxLimparMemoria.AutoSize = true;
            this.checkBoxLimparMemoria.Name = "checkBoxLimparMemoria";
            this.comboBoxModelo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDPI.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBackFeed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPageCode.DropDownStyle = ComboBoxStyle.DropDownList;
            int linha = 22;
            foreach (var par in new (Label rotulo, string texto, Control controle)[] {
                (this.label4, "Porta", this.cbbPortas), (this.label15, "Modelo", this.comboBoxModelo), (this.label8, "DPI", this.comboBoxDPI),
                (this.label14, "Temperatura", this.numericUpDownTemperatura), (this.label12, "Velocidade", this.numericUpDownVelocidade),
                (this.label6, "BackFeed", this.comboBoxBackFeed), (this.label11, "Avanço Etiq.", this.numericUpDownAvancoEtq),
                (this.label10, "Página Código", this.cmbPageCode), (this.label16, "Cópias", this.numericUpDownCopias) })
            {
                par.rotulo.Text = par.texto;
                par.rotulo.AutoSize = true;
                par.rotulo.Location = new System.Drawing.Point(8, linha + 3);
                par.controle.Location = new System.Drawing.Point(95, linha);
                par.controle.Width = 150;
                this.dgvConfiguracaoImpressora.Controls.Add(par.rotulo);
                this.dgvConfiguracaoImpressora.Controls.Add(par.controle);
                linha += 28;
            }
            this.checkBoxLimparMemoria.Location = new System.Drawing.Point(95, linha);
            this.dgvConfiguracaoImpressora.Controls.Add(this.checkBoxLimparMemoria);
            this.dgvConfiguracaoImpressora.Text = "Impressora de Etiquetas";
            this.dgvConfiguracaoImpressora.Dock = DockStyle.Right;
            this.dgvConfiguracaoImpressora.Width = 260;
            this.dgvConfiguracaoImpressora.Visible = false;
            this.dgvConfiguracaoImpressora.Name = "dgvConfiguracaoImpressora";
            // 
            // statusStrip1
            // 
            this.toolStripStatusLabel1.Text = "Enter: próximo campo";
            this.toolStripStatusLabel6.Text = "|";
            this.toolStripStatusLabel2.Text = "Esc: limpar / sair";
            this.toolStripStatusLabel7.Text = "|";
            this.toolStripStatusLabel3.Text = "Del: remover item";
            this.toolStripStatusLabel8.Text = "|";
            this.toolStripStatusLabel4.Text = "Última gravação:";
            this.toolStripStatusLabel5.Text = "";
            this.toolUsuariodata.Text = "";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel1, this.toolStripStatusLabel6, this.toolStripStatusLabel2, this.toolStripStatusLabel7, this.toolStripStatusLabel3, this.toolStripStatusLabel8, this.toolStripStatusLabel4, this.toolStripStatusLabel5, this.toolUsuariodata });
            this.statusStrip1.Name = "statusStrip1";
            // 
            // handlers
            // 
            this.Load += this.EmissaoEtiqueta_Load;
            this.KeyDown += this.EmissaoEtiqueta_KeyDown;
            this.KeyPress += this.EmissaoEtiqueta_KeyPress;
            this.FormClosing += this.EmissaoEtiqueta_FormClosing;
            this.btnInserir.Click += this.btnInserir_Click;
            this.btnImprimir.Click += this.btnImprimir_Click;
            this.btnSalvar.Click += this.gravarToolStripMenuItem_Click;
            this.gravarToolStripMenuItem.Click += this.gravarToolStripMenuItem_Click;
            this.buscarVendaToolStripMenuItem.Click += this.buscarVendaToolStripMenuItem_Click;
            this.excluirToolStripMenuItem.Click += this.excluirToolStripMenuItem_Click;
            this.imprimirToolStripMenuItem.Click += this.btnImprimir_Click;
            this.sairToolStripMenuItem.Click += (s, e) => this.Close();
            this.toolGravar.Click += this.gravarToolStripMenuItem_Click;
            this.toolBuscar.Click += this.buscarVendaToolStripMenuItem_Click;
            this.toolExcluir.Click += this.excluirToolStripMenuItem_Click;
            this.toolLimpar.Click += this.toolLimpar_Click;
            this.entradaDeMercadoriaToolStripMenuItem.Click += this.entradaDeMercadoriaToolStripMenuItem_Click;
            this.todosOsProdutosToolStripMenuItem.Click += this.todosOsProdutosToolStripMenuItem_Click;
            this.produtosEmPromoçãoToolStripMenuItem.Click += this.produtosEmPromoçãoToolStripMenuItem_Click;
            this.todosOsProdutosComEstoqueToolStripMenuItem.Click += this.todosOsProdutosComEstoqueToolStripMenuItem_Click;
            this.txbCodigo.KeyDown += this.txbCodigo_KeyDown;
            this.txbCodigo.Leave += this.txbCodigo_Leave;
            this.txbNomeProduto.KeyDown += this.txbNomeProduto_KeyDown;
            this.txbNomeProduto.Leave += this.txbNomeProduto_Leave;
            this.txbBuscaProduto.KeyDown += this.txbBuscaProduto_KeyDown;
            this.dgvProduto.RowsRemoved += this.dgvProduto_RowsRemoved;
            this.cmbModeloEtiqueta.Click += this.cmbModeloEtiqueta_Click;
            this.cmbModeloEtiqueta.SelectedIndexChanged += this.cmbModeloEtiqueta_SelectedIndexChanged;
            this.cmbUsuario.SelectedIndexChanged += this.cmbUsuario_SelectedIndexChanged;
            // 
            // EmissaoEtiqueta
            // 
            this.Controls.Add(this.dgvProduto);
            this.Controls.Add(this.dgvConfiguracaoImpressora);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.KeyPreview = true;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "EmissaoEtiqueta";
            this.Text = "Emissão de Etiquetas";
        }
    }
}
