/*
 * Shows a product picker for promotions: it loads products matching the shared search text in
 * parametros into a grid, highlights the ones already in the promotion, and either returns one row
 * through parametros or gathers the checked rows into listProdutosPromocao with one promotional
 * price. On load it reads the cost-hiding and row-limit settings, opens the connection, fills the
 * grid, and only then paints the highlighted rows, since painting walks the rows that are already
 * loaded. Grid cells are read by column index (0 check, 1 code, 2 description, 4 cost, 5 price),
 * so the column order set in InitializeComponent must stay in step with those indices.
 */
using Principal.Aplicacoes;
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplic_Busca
{
    public class PesquisaProdutoPromocao : Form
    {
        //vars
        Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        Estoque est = new Estoque();
        Classes.BuscaParametroDinamico pd = new Classes.BuscaParametroDinamico();

        public int codigo = 0;
        /// <summary>
        /// qtdregistro becomes the TOP limit of the query, so a value of 0 makes the grid load no
        /// rows.
        /// </summary>
        int qtdregistro = 0, empresa = 0;
        bool fabricante = false;
        /// <summary>
        /// Filled only by gravaLote, which clears it first; the caller reads it after the form
        /// closes.
        /// </summary>
        public List<promocaoLote> listProdutosPromocao = new List<promocaoLote> { };

        // conjunto de códigos (como string) já lançados na promoção
        private readonly HashSet<string> _produtosJaLancados;

        private IContainer components = null;
        private Label label1;
        private Label label6;
        private Panel panel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private StatusStrip statusStrip1;
        private TextBox txbDescricaoCompleta;
        private DataGridView dgvTipo;
        private DataGridViewCheckBoxColumn X;
        private DataGridViewTextBoxColumn Cod;
        private DataGridViewTextBoxColumn Descricao;
        private DataGridViewTextBoxColumn Unid;
        private DataGridViewTextBoxColumn Custo;
        private DataGridViewTextBoxColumn Preco;
        private DataGridViewTextBoxColumn Secao;
        private DataGridViewTextBoxColumn Estoque;
        private Button btnGravar;
        private Label label2;
        private CheckBox chkSelecionarTodos;

        public PesquisaProdutoPromocao(int empresa, HashSet<string> produtosJaLancados, bool codigo_fabricante = false)
        {
            InitializeComponent();
            this.empresa = empresa;
            fabricante = codigo_fabricante;
            // A null set is replaced with an empty one, so the painting step can call Contains
            // without a null check.
            _produtosJaLancados = produtosJaLancados ?? new HashSet<string>();
        }

        private void PesquisaProdutoPromocao_Load(object sender, EventArgs e)
        {
            string ocultacusto = pd.buscaParametroDinamico("OCULTA_CUSTO_TELA_PESQUISA_PRODUTO", empresa, "PRODUTO", "NA APLICAÇÃO DE PESQUISA DO PRODUTO NA VENDA, OCULTAR O CUSTO. S=SIM N=NÃO PADRÃO=S", "N");
            // Only the exact value "S" hides the cost column (index 4); the default passed in is
            // "N".
            if (ocultacusto == "S")
                dgvTipo.Columns[4].Visible = false;

            BuscaParametros bp = new BuscaParametros();
            qtdregistro = bp.buscaParamentrosInteiro("QuantidadeRegistrosProdutosBusca");

            comando.Connection = conn.conectar();
            buscaProduto();

            // pinta produtos já lançados
            PintarProdutosJaLancados();
        }

        /// <summary>
        /// Percorre o grid já carregado e destaca os produtos que já estão na promoção.
        /// </summary>
        private void PintarProdutosJaLancados()
        {
            foreach (DataGridViewRow row in dgvTipo.Rows)
            {
                // AllowUserToAddRows is false, so this check only matters if that setting changes.
                if (row.IsNewRow) continue;

                // Codes are compared as strings, so the caller's set must use the same text form
                // as registro["Codigo"].ToString() for a match.
                string codProduto = row.Cells[1].Value?.ToString();
                if (!string.IsNullOrWhiteSpace(codProduto) && _produtosJaLancados.Contains(codProduto))
                {
                    row.DefaultCellStyle.BackColor = Color.LightGray;
                    row.DefaultCellStyle.ForeColor = Color.DarkRed;
                    row.DefaultCellStyle.Font = new Font(dgvTipo.Font, FontStyle.Bold);
                }
            }
        }

        private void PesquisaProdutoPromocao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview routes Enter through the form, and marking it handled here stops any
            // further KeyPress processing of it.
            if (e.KeyChar == (char)Keys.Enter) e.Handled = true;
        }

        private void PesquisaProdutoPromocao_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets Escape close the form even while the grid has focus.
            if (e.KeyCode == Keys.Escape) this.Close();

            if (e.KeyCode == Keys.F3)
            {
                gravaLote();
                e.Handled = true;
            }
        }

        private void dgvTipo_DoubleClick(object sender, EventArgs e)
        {
            if (dgvTipo.Rows.Count <= 0) return;

            // SelectedRows[0] is the single selected row because MultiSelect is false and rows are
            // selected whole; column 5 is the price and column 4 the cost.
            parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[1].Value.ToString());
            parametros.pesquisa = dgvTipo.SelectedRows[0].Cells[2].Value.ToString();
            parametros.precovendanota = dgvTipo.SelectedRows[0].Cells[5].Value.ToString();
            parametros.precocusto = dgvTipo.SelectedRows[0].Cells[4].Value.ToString();

            this.Close();
        }

        private void dgvTipo_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvTipo.Rows.Count <= 0) return;

            // Enter on the grid gives the same result as a double-click: the row's code,
            // description, price and cost go to parametros and the form closes.
            if (e.KeyCode == Keys.Return)
            {
                parametros.codigo = Convert.ToInt32(dgvTipo.SelectedRows[0].Cells[1].Value.ToString());
                parametros.pesquisa = dgvTipo.SelectedRows[0].Cells[2].Value.ToString();
                parametros.precovendanota = dgvTipo.SelectedRows[0].Cells[5].Value.ToString();
                parametros.precocusto = dgvTipo.SelectedRows[0].Cells[4].Value.ToString();

                this.Close();
            }
        }

        private void buscaProduto()
        {
            // The grid is filled row by row, so the DataSource is detached before Rows.Clear,
            // which a bound grid does not allow.
            dgvTipo.DataSource = null;
            dgvTipo.Rows.Clear();
            dgvTipo.Refresh();

            // The designer makes the grid and the check column read-only, so both are reopened
            // here to let the checkboxes be ticked, while the other columns stay read-only.
            dgvTipo.ReadOnly = false;
            dgvTipo.Columns[0].ReadOnly = false;
            dgvTipo.Columns[1].ReadOnly = true;

            string condicao = "";
            // Fabricante mode looks for an exact manufacturer code; otherwise the text is matched
            // anywhere in the description joined to the full description with a space.
            if (fabricante)
            {
                condicao = " CodFabricante = @pesquisa ";
                parametros.pesquisaFabricante = true;
            }
            else
            {
                condicao = " (Descricao+ ' '+ DescricaoCompleta) like '%' + @pesquisa + '%' ";
                parametros.pesquisaFabricante = false;
            }
            // The search text, and whether it was a manufacturer search, are stored in parametros
            // so other code can see the last search.
            parametros.ultimaPesquisa = parametros.pesquisa;

            // Dates are compared as yyyy-MM-dd text, and both bounds are inclusive: the
            // promotional price is shown from its start day through its end day, and PrecoVenda on
            // any other day.
            string dataHoje = DateTime.Now.ToString("yyyy-MM-dd");

            conn.desconectar();

            string sql = "SELECT TOP " + qtdregistro + " prd.Codigo, EAN, Unidade, Descricao, NomeSecao, " +
                         "case when DataInicioPromocao <= '" + dataHoje + "' and DataFimPromocao >= '" + dataHoje + "' " +
                         "then PrecoPromocao else PrecoVenda end as PrecoVenda, " +
                         "REPLACE(PrecoCusto, '.', ',') as PrecoCusto, est.EstoqueAtual " +
                         "FROM Produto as prd " +
                         "inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo " +
                         "inner join ProdutoEstoque as est on prd.Codigo = est.CodProduto " +
                         "WHERE " + condicao + "  and Ativo = 'S' and pre.CodEmp = '" + empresa.ToString() + "' and est.CodEmp = '" + empresa.ToString() + "' " +
                         "order by Descricao";

            // This local command shadows the comando field, and only the search text is passed as
            // a parameter.
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@pesquisa", parametros.pesquisa ?? "");
            conn.conectar();
            SqlDataReader registro = comando.ExecuteReader();

            if (registro.HasRows)
            {
                while (registro.Read())
                {
                    // Both values are parsed with the current culture and shown with two decimals,
                    // so a stock of 12.5 is shown as 12.50 with the culture's separators.
                    float estoque = float.Parse(registro["EstoqueAtual"].ToString());
                    float venda = float.Parse(registro["PrecoVenda"].ToString());

                    // The leading null leaves the check column unticked, and the values follow the
                    // column order from InitializeComponent.
                    dgvTipo.Rows.Add(null,
                        registro["Codigo"].ToString(),
                        registro["Descricao"].ToString(),
                        registro["Unidade"].ToString(),
                        registro["PrecoCusto"].ToString(),
                        venda.ToString("N2"),
                        registro["NomeSecao"].ToString(),
                        estoque.ToString("N2"));
                }
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            gravaLote();
        }

        /// <summary>
        /// Junta os produtos marcados no grid em listProdutosPromocao, pede o preço de promoção
        /// e o aplica a todos os itens da lista.
        /// </summary>
        private void gravaLote()
        {
            // Each call rebuilds the list from the current checkboxes, so rows unticked since the
            // last call drop out.
            listProdutosPromocao.Clear();

            foreach (DataGridViewRow row in dgvTipo.Rows)
            {
                // Convert.ToBoolean turns a cell that was never ticked (null) into false.
                bool marcado = Convert.ToBoolean(row.Cells[0].Value);
                if (marcado == false) continue;

                var item = new promocaoLote();
                item.codigoProduto = row.Cells[1].Value?.ToString();
                listProdutosPromocao.Add(item);
            }

            if (listProdutosPromocao.Count == 0)
            {
                MessageBox.Show("Nenhum produto marcado para promoção em lote!");
                return;
            }

            Aplicacoes.PrecoPromocao preco = new Aplicacoes.PrecoPromocao();
            preco.ShowDialog();
            // A price of zero or less stops the batch and keeps the form open, so the user can try
            // again.
            if (preco.precoPromocao <= 0)
            {
                MessageBox.Show("Preco promoção incorreto");
                return;
            }

            // Every collected item gets the same price; the per-product price lives only in each
            // promocaoLote item.
            for (int i = 0; i < listProdutosPromocao.Count; i++)
            {
                listProdutosPromocao[i].precoPromocao = preco.precoPromocao;
            }
            this.Close();
        }

        private void chkSelecionarTodos_Click(object sender, EventArgs e)
        {
            // Sets each row's check cell to the box's new state, so a click ticks or unticks all
            // loaded rows together.
            if (chkSelecionarTodos.Checked == true)
            {
                for (int i = 0; i < dgvTipo.Rows.Count; i++)
                {
                    dgvTipo.Rows[i].Cells[0].Value = true;
                }
            }
            else if(chkSelecionarTodos.Checked == false)
            {
                for (int i = 0; i < dgvTipo.Rows.Count; i++)
                {
                    dgvTipo.Rows[i].Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// Releases the designer's component container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. KeyPreview is set to true so the form's KeyDown sees Escape and F3
        /// first, and the order of the columns added to dgvTipo fixes the cell indices used
        /// throughout the class.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PesquisaProdutoPromocao));
            this.label1 = new Label();
            this.label6 = new Label();
            this.panel1 = new Panel();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.txbDescricaoCompleta = new TextBox();
            this.dgvTipo = new DataGridView();
            this.X = new DataGridViewCheckBoxColumn();
            this.Cod = new DataGridViewTextBoxColumn();
            this.Descricao = new DataGridViewTextBoxColumn();
            this.Unid = new DataGridViewTextBoxColumn();
            this.Custo = new DataGridViewTextBoxColumn();
            this.Preco = new DataGridViewTextBoxColumn();
            this.Secao = new DataGridViewTextBoxColumn();
            this.Estoque = new DataGridViewTextBoxColumn();
            this.btnGravar = new Button();
            this.label2 = new Label();
            this.chkSelecionarTodos = new CheckBox();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dgvTipo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(9, 749);
            this.label1.Name = "label1";
            this.label1.Size = new Size(102, 13);
            this.label1.TabIndex = 104;
            this.label1.Text = "Descrição Completa";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = SystemColors.Control;
            this.label6.Location = new Point(3, 6);
            this.label6.Name = "label6";
            this.label6.Size = new Size(72, 20);
            this.label6.TabIndex = 121;
            this.label6.Text = "Produto";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel1.BackColor = Color.Navy;
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1752, 34);
            this.panel1.TabIndex = 102;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.ForeColor = Color.White;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new Size(676, 17);
            this.toolStripStatusLabel2.Text = "Duplo clique no gridi para escolher / para gravar promoção em lote, marque os produtos e clique em gravar promoção em lote";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = Color.White;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(98, 17);
            this.toolStripStatusLabel1.Text = "Enter para buscar";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new Point(0, 586);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1371, 22);
            this.statusStrip1.TabIndex = 101;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // txbDescricaoCompleta
            // 
            this.txbDescricaoCompleta.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.txbDescricaoCompleta.BackColor = Color.White;
            this.txbDescricaoCompleta.Enabled = false;
            this.txbDescricaoCompleta.Location = new Point(12, 765);
            this.txbDescricaoCompleta.Multiline = true;
            this.txbDescricaoCompleta.Name = "txbDescricaoCompleta";
            this.txbDescricaoCompleta.Size = new Size(778, 133);
            this.txbDescricaoCompleta.TabIndex = 103;
            // 
            // dgvTipo
            // 
            this.dgvTipo.AllowUserToAddRows = false;
            this.dgvTipo.AllowUserToDeleteRows = false;
            this.dgvTipo.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvTipo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvTipo.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvTipo.BorderStyle = BorderStyle.Fixed3D;
            this.dgvTipo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTipo.Columns.AddRange(new DataGridViewColumn[] {
            this.X,
            this.Cod,
            this.Descricao,
            this.Unid,
            this.Custo,
            this.Preco,
            this.Secao,
            this.Estoque});
            this.dgvTipo.Location = new Point(12, 57);
            this.dgvTipo.MultiSelect = false;
            this.dgvTipo.Name = "dgvTipo";
            this.dgvTipo.ReadOnly = true;
            this.dgvTipo.RowHeadersVisible = false;
            this.dgvTipo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvTipo.Size = new Size(1175, 471);
            this.dgvTipo.TabIndex = 100;
            this.dgvTipo.DoubleClick += new EventHandler(this.dgvTipo_DoubleClick);
            this.dgvTipo.KeyDown += new KeyEventHandler(this.dgvTipo_KeyDown);
            // 
            // X
            // 
            this.X.HeaderText = "x";
            this.X.Name = "X";
            this.X.ReadOnly = true;
            this.X.Width = 18;
            // 
            // Cod
            // 
            this.Cod.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Cod.HeaderText = "Código";
            this.Cod.Name = "Cod";
            this.Cod.ReadOnly = true;
            this.Cod.Width = 50;
            // 
            // Descricao
            // 
            this.Descricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Descricao.HeaderText = "Descrição";
            this.Descricao.Name = "Descricao";
            this.Descricao.ReadOnly = true;
            this.Descricao.Width = 300;
            // 
            // Unid
            // 
            this.Unid.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Unid.HeaderText = "Unid.";
            this.Unid.Name = "Unid";
            this.Unid.ReadOnly = true;
            this.Unid.Width = 30;
            // 
            // Custo
            // 
            this.Custo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Custo.HeaderText = "Custo";
            this.Custo.Name = "Custo";
            this.Custo.ReadOnly = true;
            // 
            // Preco
            // 
            this.Preco.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Preco.HeaderText = "Preço Venda";
            this.Preco.Name = "Preco";
            this.Preco.ReadOnly = true;
            // 
            // Secao
            // 
            this.Secao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Secao.HeaderText = "Seção";
            this.Secao.Name = "Secao";
            this.Secao.ReadOnly = true;
            this.Secao.Width = 150;
            // 
            // Estoque
            // 
            this.Estoque.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Estoque.HeaderText = "Estoque";
            this.Estoque.Name = "Estoque";
            this.Estoque.ReadOnly = true;
            // 
            // btnGravar
            // 
            this.btnGravar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnGravar.BackColor = Color.PaleTurquoise;
            this.btnGravar.FlatStyle = FlatStyle.Flat;
            this.btnGravar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnGravar.Location = new Point(9, 534);
            this.btnGravar.Name = "btnGravar";
            this.btnGravar.Size = new Size(1178, 37);
            this.btnGravar.TabIndex = 105;
            this.btnGravar.Text = "Gravar Promoção em Lote (F3)";
            this.btnGravar.UseVisualStyleBackColor = false;
            this.btnGravar.Click += new EventHandler(this.btnGravar_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.White;
            this.label2.ForeColor = Color.DarkRed;
            this.label2.Location = new Point(5, 574);
            this.label2.Name = "label2";
            this.label2.Size = new Size(256, 13);
            this.label2.TabIndex = 106;
            this.label2.Text = "Produto em vermelho já foram inseridos na promoção";
            // 
            // chkSelecionarTodos
            // 
            this.chkSelecionarTodos.AutoSize = true;
            this.chkSelecionarTodos.ForeColor = Color.White;
            this.chkSelecionarTodos.Location = new Point(12, 38);
            this.chkSelecionarTodos.Name = "chkSelecionarTodos";
            this.chkSelecionarTodos.Size = new Size(109, 17);
            this.chkSelecionarTodos.TabIndex = 122;
            this.chkSelecionarTodos.Text = "Selecionar Todos";
            this.chkSelecionarTodos.UseVisualStyleBackColor = true;
            this.chkSelecionarTodos.Click += new EventHandler(this.chkSelecionarTodos_Click);
            // 
            // PesquisaProdutoPromocao
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Teal;
            this.ClientSize = new Size(1371, 608);
            this.Controls.Add(this.chkSelecionarTodos);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnGravar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txbDescricaoCompleta);
            this.Controls.Add(this.dgvTipo);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "PesquisaProdutoPromocao";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pesquisa Produto Promoção";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.PesquisaProdutoPromocao_Load);
            this.KeyDown += new KeyEventHandler(this.PesquisaProdutoPromocao_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.PesquisaProdutoPromocao_KeyPress);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((ISupportInitialize)(this.dgvTipo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
