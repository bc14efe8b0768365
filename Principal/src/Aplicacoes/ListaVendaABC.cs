/*
 * Shows the sales in a date range with their items and receivables, in three stacked grids. The
 * constructor stores the range, and the Load event then runs buscaVenda to fill the sales grid.
 * Clicking a sale, or moving to it with the keyboard, reads its code from cell 0 and runs
 * buscaProdutos and then buscaReceber. All three queries share the conn field: each one
 * disconnects, connects, reads and disconnects again. Numbers come back from SQL as text with
 * comma decimals, are parsed as float and are shown again formatted with N2 or N3.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Principal.Aplicacoes
{
    public class ListaVendaABC : Form
    {
        private DataGridView dgvPagamentos;
        /// <summary>
        /// The seven receivable columns are added in this order, which is the order buscaReceber
        /// passes values to Rows.Add.
        /// </summary>
        private DataGridViewTextBoxColumn CodReceber;
        private DataGridViewTextBoxColumn TipoPagamento;
        private DataGridViewTextBoxColumn Valor;
        private DataGridViewTextBoxColumn DataMovimento;
        private DataGridViewTextBoxColumn DataVencimento;
        private DataGridViewTextBoxColumn Situacao;
        /// <summary>
        /// Shown or hidden at run time by buscaReceber, depending on the payment type of the
        /// receivables read.
        /// </summary>
        private DataGridViewTextBoxColumn TipoCart;
        private DataGridView dgvProdutos;
        /// <summary>
        /// The six item columns take their values by position from buscaProdutos, from CodProd
        /// through Unidade.
        /// </summary>
        private DataGridViewTextBoxColumn CodProd;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Quantidade;
        private DataGridViewTextBoxColumn PrecoVendaa;
        private DataGridViewTextBoxColumn PrecoTotal;
        private DataGridViewTextBoxColumn Unidade;
        /// <summary>
        /// First column of dgvVendas. Its cell holds the sale code that both event handlers convert
        /// back to int.
        /// </summary>
        private DataGridViewTextBoxColumn Venda;
        private DataGridViewTextBoxColumn Cliente;
        private DataGridViewTextBoxColumn Pagto;
        private DataGridViewTextBoxColumn Total;
        private DataGridViewTextBoxColumn Movimento;
        private DataGridViewTextBoxColumn Desc;
        private DataGridViewTextBoxColumn SubTot;
        private DataGridView dgvVendas;
        private Label label4;
        private Label label3;
        private Label label8;
        private Panel panel3;
        private Label label13;

        /// <summary>
        /// One connection object serves all three queries, which is why each query disconnects
        /// before connecting again.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set once by the constructor and read only by buscaVenda, which drops any time of day
        /// through .Date.
        /// </summary>
        DateTime dataInicio;
        DateTime dataFim;

        /// <summary>
        /// Lists the sales whose movement date lies from dataInicio to dataFim, both included.
        /// </summary>
        public ListaVendaABC(DateTime dataInicio, DateTime dataFim)
        {
            InitializeComponent();
            this.dataInicio = dataInicio;
            this.dataFim = dataFim;
        }

        /// <summary>
        /// Load fires after the constructor has stored dataInicio and dataFim, so the query always
        /// has its range.
        /// </summary>
        private void ListaVendaABC_Load(object sender, EventArgs e)
        {
            buscaVenda();
                      
        }

        /// <summary>
        /// Reloads the sales grid from VendaC for the stored range and then loads the details of
        /// the first sale.
        /// </summary>
        private void buscaVenda()
        {
            // The grid is unbound first, because Rows.Clear throws on a data-bound DataGridView.
            dgvVendas.DataSource = null;
            dgvVendas.Rows.Clear();
            dgvVendas.Refresh();

            // The detail grids are emptied here too, so an empty result leaves no rows from an
            // earlier sale behind.
            dgvProdutos.Rows.Clear();
            dgvPagamentos.Rows.Clear();

            // Disconnecting first puts the shared connection in a known state before the command
            // takes it.
            conn.desconectar();

            // Status 'A' sales are left out. Style 103 gives dd/mm/yyyy text. A null StatusSAT
            // shows as 'NÃO GERADO', and an empty one matches no branch and comes back null.
            // Points become commas, e.g. 12.50 becomes "12,50", so the float.Parse calls below
            // expect a culture whose decimal separator is a comma.
            string select = "SELECT Codigo, NomeCliente,  FormaPagamento, convert(varchar, DataMovimento, 103) as DataMovimento, REPLACE(TotalVenda, '.', ',') as TotalVenda, case when StatusSAT is null then 'NÃO GERADO' when StatusSAT <> '' then StatusSAT end as StatusSAT, REPLACE(Desconto, '.', ',') as Desconto, isnull(TipoFiscal,0) as TipoFiscal, isnull(REPLACE(SubTotal, '.', ','),0) as SubTotal, CodCliente, CodOrdemServicoC FROM VendaC where Status <> 'A' and DataMovimento Between @dataInicio and @dataFim";
           
            SqlCommand comm = new SqlCommand(select, conn.conectar());
            // .Date sets the time to midnight, so a start of 14:30 on day 5 becomes 00:00 on day
            // 5.
            comm.Parameters.AddWithValue("@dataInicio", dataInicio.Date);
            comm.Parameters.AddWithValue("@dataFim", dataFim.Date);

            conn.conectar();
            var dr = comm.ExecuteReader();


            // With no sales, only the message appears and the detail grids stay empty.
            if (dr.HasRows)
            {
                while (dr.Read())
                {

                    // SubTotal is wrapped in isnull by the query but TotalVenda and Desconto are
                    // not. A null in either reaches float.Parse as empty text, which throws a
                    // FormatException.
                    float total = float.Parse(dr["TotalVenda"].ToString());
                    float desconto = float.Parse(dr["Desconto"].ToString());
                    float subTotal = float.Parse(dr["SubTotal"].ToString());

                    // Cells are filled by position, so this order must follow the dgvVendas
                    // columns. The handlers read the sale code back from cell 0.
                    dgvVendas.Rows.Add(Convert.ToInt32(dr["Codigo"]), dr["NomeCliente"].ToString(), dr["FormaPagamento"].ToString(), total.ToString("N2"), dr["DataMovimento"].ToString(),
                        desconto.ToString("N2"), subTotal.ToString("N2"));
                    // Clearing after each added row keeps the grid with no highlighted row once
                    // loading ends.
                    dgvVendas.ClearSelection();
                }
                // After loading, the first sale's items and receivables are shown without waiting
                // for a click.
                buscaProdutos(Convert.ToInt32(dgvVendas.Rows[0].Cells[0].Value.ToString()));
                buscaReceber(Convert.ToInt32(dgvVendas.Rows[0].Cells[0].Value.ToString()));
            }
            else
            {
                MessageBox.Show("Nenhuma informação foi encontrada!");
            }
            conn.desconectar();
        }



        /// <summary>
        /// Fires after a key is released in the sales grid. The Rows.Count check avoids reading a
        /// row when the grid is empty.
        /// </summary>
        private void dgvVendas_KeyUp(object sender, KeyEventArgs e)
        {
            if (dgvVendas.Rows.Count > 0)
            {
                // On KeyUp the current row has already moved, so arrow keys load the newly reached
                // sale.
                int linha = dgvVendas.CurrentRow.Index;
                int cod = Convert.ToInt32(dgvVendas.Rows[linha].Cells[0].Value.ToString());
                dgvVendas.EndEdit();
                buscaProdutos(cod);
                buscaReceber(cod);
                // Leaves the refilled item grid with no highlighted row, the same as buscaProdutos
                // leaves it.
                dgvProdutos.ClearSelection();
            }
        }


        /// <summary>
        /// Fires when the user clicks a cell of the sales grid. It loads the items and receivables
        /// of the clicked sale.
        /// </summary>
        private void dgvVendas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which must not load details.
            if (dgvVendas.Rows.Count > 0 && e.RowIndex >= 0)
            {
                int cod = Convert.ToInt32(dgvVendas.Rows[e.RowIndex].Cells[0].Value.ToString());
                dgvVendas.EndEdit();
                buscaProdutos(cod);
                buscaReceber(cod);
                dgvProdutos.ClearSelection();
            }
        }

        /// <summary>
        /// Fills the item grid with the items of the sale whose code is given.
        /// </summary>
        private void buscaProdutos(int codigo)
        {
            dgvProdutos.DataSource = null;
            dgvProdutos.Rows.Clear();
            dgvProdutos.Refresh();

            conn.desconectar();


            string select = "SELECT CodProduto, NomeProduto,  Quantidade, isnull(REPLACE(PrecoVenda, '.', ','),0) as PrecoVenda, isnull(REPLACE(PrecoTotal, '.', ','),0) as PrecoTotal, Unidade FROM VendaD where CodigoVendaC = @codigo ";
            SqlCommand comm = new SqlCommand(select, conn.conectar());
            comm.Parameters.AddWithValue("@codigo", codigo.ToString());

            conn.conectar();
            var dr = comm.ExecuteReader();


            // A sale with no items leaves the grid empty and, unlike buscaVenda, shows no message.
            if (dr.HasRows)
            {
                while (dr.Read())
                {

                    // The prices are wrapped in isnull by the query, so a null price parses as 0.
                    // Quantidade has no such guard.
                    float precoVenda = float.Parse(dr["PrecoVenda"].ToString());
                    float precoTotal = float.Parse(dr["PrecoTotal"].ToString());
                    float quantidade = float.Parse(dr["Quantidade"].ToString());

                    // Quantity keeps three decimals, e.g. 1.5 shows as 1,500 under a comma
                    // culture, while prices keep two.
                    dgvProdutos.Rows.Add(Convert.ToInt32(dr["CodProduto"]), dr["NomeProduto"].ToString(), quantidade.ToString("N3"), precoVenda.ToString("N2"), precoTotal.ToString("N2"), dr["Unidade"].ToString());
                    dgvProdutos.ClearSelection();
                }
            }
            
            conn.desconectar();
        }


        /// <summary>
        /// Fills the receivables grid for one sale, marking each entry open or paid by whether it
        /// has a payment date.
        /// </summary>
        private void buscaReceber(int codigo)
        {
            dgvPagamentos.DataSource = null;
            dgvPagamentos.Rows.Clear();
            dgvPagamentos.Refresh();
            string where = " CodVendaC = @codigo ";

            conn.desconectar();


            // Because of the inner join, a receivable whose CodCliente has no Cliente row is not
            // listed. Only 'C' and 'D' card types get a label; anything else shows empty.
            string select = "select a.Codigo, TipoPagamento, Valor, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento, case when DataPagamento IS null then 'ABERTO' else 'PAGO' end as Situacao, case when c.TipoCartao = 'C' then 'CRÉDITO' when c.TipoCartao = 'D' then 'DÉBITO' else '' end as TipoCartao from ContaReceber a inner join Cliente c on a.CodCliente = c.codigo where " + where;
            SqlCommand comm = new SqlCommand(select, conn.conectar());
            comm.Parameters.AddWithValue("@codigo", codigo.ToString());

            conn.conectar();
            var dr = comm.ExecuteReader();


            if (dr.HasRows)
            {
                while (dr.Read())
                {

                    // Valor is not wrapped in isnull or REPLACE by the query, so its text reaches
                    // float.Parse in whatever form the reader's ToString gives.
                    float valor = float.Parse(dr["Valor"].ToString());
                    // Visibility is set for the whole column on every row, so the last receivable
                    // read decides whether the card type column shows.
                    if (dr["TipoPagamento"].ToString() != "CRC")
                        TipoCart.Visible = false;
                    else
                        TipoCart.Visible = true;

                    // Seven values go to the seven columns from CodReceber to TipoCart in order.
                    // TipoCartao is an empty string for any card type other than C or D.
                    dgvPagamentos.Rows.Add(Convert.ToInt32(dr["Codigo"]), dr["TipoPagamento"].ToString(), valor.ToString("N2"), dr["DataMovimento"].ToString(), dr["DataVencimento"].ToString(),
                      dr["Situacao"].ToString(), dr["TipoCartao"].ToString());
                    dgvPagamentos.ClearSelection();
                }
            }
            

            conn.desconectar();
        }
        
        /// <summary>
        /// The container is disposed only on an explicit Dispose, not during finalization. The base
        /// class still runs in both cases.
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
        /// Builds three read-only, full-row-select grids stacked at y positions 31, 200 and 383,
        /// with a colored side panel on the right. It wires CellClick and KeyUp on the sales grid
        /// and the form's Load event. Each grid's Columns.AddRange array fixes the cell positions
        /// that the Rows.Add calls depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListaVendaABC));
            dgvPagamentos = new DataGridView();
            CodReceber = new DataGridViewTextBoxColumn();
            TipoPagamento = new DataGridViewTextBoxColumn();
            Valor = new DataGridViewTextBoxColumn();
            DataMovimento = new DataGridViewTextBoxColumn();
            DataVencimento = new DataGridViewTextBoxColumn();
            Situacao = new DataGridViewTextBoxColumn();
            TipoCart = new DataGridViewTextBoxColumn();
            dgvProdutos = new DataGridView();
            CodProd = new DataGridViewTextBoxColumn();
            Produto = new DataGridViewTextBoxColumn();
            Quantidade = new DataGridViewTextBoxColumn();
            PrecoVendaa = new DataGridViewTextBoxColumn();
            PrecoTotal = new DataGridViewTextBoxColumn();
            Unidade = new DataGridViewTextBoxColumn();
            dgvVendas = new DataGridView();
            label4 = new Label();
            label3 = new Label();
            label8 = new Label();
            panel3 = new Panel();
            label13 = new Label();
            Venda = new DataGridViewTextBoxColumn();
            Cliente = new DataGridViewTextBoxColumn();
            Pagto = new DataGridViewTextBoxColumn();
            Total = new DataGridViewTextBoxColumn();
            Movimento = new DataGridViewTextBoxColumn();
            Desc = new DataGridViewTextBoxColumn();
            SubTot = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvPagamentos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvProdutos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvVendas).BeginInit();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // dgvPagamentos
            // 
            dgvPagamentos.AllowUserToAddRows = false;
            dgvPagamentos.AllowUserToDeleteRows = false;
            dgvPagamentos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvPagamentos.BackgroundColor = SystemColors.ButtonHighlight;
            dgvPagamentos.BorderStyle = BorderStyle.Fixed3D;
            dgvPagamentos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPagamentos.Columns.AddRange(new DataGridViewColumn[] { CodReceber, TipoPagamento, Valor, DataMovimento, DataVencimento, Situacao, TipoCart });
            dgvPagamentos.Location = new System.Drawing.Point(10, 383);
            dgvPagamentos.Name = "dgvPagamentos";
            dgvPagamentos.ReadOnly = true;
            dgvPagamentos.RowHeadersVisible = false;
            dgvPagamentos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPagamentos.Size = new System.Drawing.Size(963, 111);
            dgvPagamentos.TabIndex = 154;
            // 
            // CodReceber
            // 
            CodReceber.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            CodReceber.HeaderText = "Cod Rec";
            CodReceber.Name = "CodReceber";
            CodReceber.ReadOnly = true;
            CodReceber.Width = 80;
            // 
            // TipoPagamento
            // 
            TipoPagamento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            TipoPagamento.HeaderText = "Pagamento";
            TipoPagamento.Name = "TipoPagamento";
            TipoPagamento.ReadOnly = true;
            TipoPagamento.Width = 86;
            // 
            // Valor
            // 
            Valor.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Valor.HeaderText = "Valor";
            Valor.Name = "Valor";
            Valor.ReadOnly = true;
            Valor.Width = 70;
            // 
            // DataMovimento
            // 
            DataMovimento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataMovimento.HeaderText = "Data Movimento";
            DataMovimento.Name = "DataMovimento";
            DataMovimento.ReadOnly = true;
            DataMovimento.Width = 120;
            // 
            // DataVencimento
            // 
            DataVencimento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataVencimento.HeaderText = "Data Vencimento";
            DataVencimento.Name = "DataVencimento";
            DataVencimento.ReadOnly = true;
            DataVencimento.Width = 120;
            // 
            // Situacao
            // 
            Situacao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Situacao.HeaderText = "Situação";
            Situacao.Name = "Situacao";
            Situacao.ReadOnly = true;
            // 
            // TipoCart
            // 
            TipoCart.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            TipoCart.HeaderText = "Tipo Cartão";
            TipoCart.Name = "TipoCart";
            TipoCart.ReadOnly = true;
            TipoCart.Width = 120;
            // 
            // dgvProdutos
            // 
            dgvProdutos.AllowUserToAddRows = false;
            dgvProdutos.AllowUserToDeleteRows = false;
            dgvProdutos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvProdutos.BackgroundColor = SystemColors.ButtonHighlight;
            dgvProdutos.BorderStyle = BorderStyle.Fixed3D;
            dgvProdutos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvProdutos.Columns.AddRange(new DataGridViewColumn[] { CodProd, Produto, Quantidade, PrecoVendaa, PrecoTotal, Unidade });
            dgvProdutos.Location = new System.Drawing.Point(10, 200);
            dgvProdutos.Name = "dgvProdutos";
            dgvProdutos.ReadOnly = true;
            dgvProdutos.RowHeadersVisible = false;
            dgvProdutos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvProdutos.Size = new System.Drawing.Size(963, 163);
            dgvProdutos.TabIndex = 150;
            // 
            // CodProd
            // 
            CodProd.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            CodProd.HeaderText = "Codigo";
            CodProd.Name = "CodProd";
            CodProd.ReadOnly = true;
            CodProd.Width = 80;
            // 
            // Produto
            // 
            Produto.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Produto.HeaderText = "Produto";
            Produto.Name = "Produto";
            Produto.ReadOnly = true;
            Produto.Width = 270;
            // 
            // Quantidade
            // 
            Quantidade.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Quantidade.HeaderText = "Quantidade";
            Quantidade.Name = "Quantidade";
            Quantidade.ReadOnly = true;
            Quantidade.Width = 80;
            // 
            // PrecoVendaa
            // 
            PrecoVendaa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PrecoVendaa.HeaderText = "Preço Unit";
            PrecoVendaa.Name = "PrecoVendaa";
            PrecoVendaa.ReadOnly = true;
            // 
            // PrecoTotal
            // 
            PrecoTotal.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            PrecoTotal.HeaderText = "Preço Total";
            PrecoTotal.Name = "PrecoTotal";
            PrecoTotal.ReadOnly = true;
            // 
            // Unidade
            // 
            Unidade.HeaderText = "Unidade";
            Unidade.Name = "Unidade";
            Unidade.ReadOnly = true;
            Unidade.Width = 72;
            // 
            // dgvVendas
            // 
            dgvVendas.AllowUserToAddRows = false;
            dgvVendas.AllowUserToDeleteRows = false;
            dgvVendas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvVendas.BackgroundColor = SystemColors.ButtonHighlight;
            dgvVendas.BorderStyle = BorderStyle.Fixed3D;
            dgvVendas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvVendas.Columns.AddRange(new DataGridViewColumn[] { Venda, Cliente, Pagto, Total, Movimento, Desc, SubTot });
            dgvVendas.Location = new System.Drawing.Point(10, 31);
            dgvVendas.Name = "dgvVendas";
            dgvVendas.ReadOnly = true;
            dgvVendas.RowHeadersVisible = false;
            dgvVendas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvVendas.Size = new System.Drawing.Size(963, 148);
            dgvVendas.TabIndex = 151;
            dgvVendas.CellClick += new DataGridViewCellEventHandler(dgvVendas_CellClick);
            dgvVendas.KeyUp += new KeyEventHandler(dgvVendas_KeyUp);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.ForeColor = Color.Black;
            label4.Location = new System.Drawing.Point(10, 183);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(49, 13);
            label4.TabIndex = 152;
            label4.Text = "Produtos";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.ForeColor = Color.Black;
            label3.Location = new System.Drawing.Point(10, 15);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(43, 13);
            label3.TabIndex = 153;
            label3.Text = "Vendas";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = Color.Transparent;
            label8.ForeColor = Color.Black;
            label8.Location = new System.Drawing.Point(9, 367);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(66, 13);
            label8.TabIndex = 155;
            label8.Text = "Pagamentos";
            // 
            // panel3
            // 
            panel3.BackColor = Color.FromArgb(1, 150, 170);
            panel3.Controls.Add(label13);
            panel3.Dock = DockStyle.Right;
            panel3.Location = new System.Drawing.Point(985, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(25, 516);
            panel3.TabIndex = 624;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            label13.ForeColor = Color.White;
            label13.Location = new System.Drawing.Point(4, 179);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(16, 96);
            label13.TabIndex = 1;
            label13.Text = "V\r\nE\r\nN\r\nD\r\nA\r\nS";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Venda
            // 
            Venda.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Venda.HeaderText = "Venda";
            Venda.Name = "Venda";
            Venda.ReadOnly = true;
            // 
            // Cliente
            // 
            Cliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Cliente.HeaderText = "Cliente";
            Cliente.Name = "Cliente";
            Cliente.ReadOnly = true;
            Cliente.Width = 300;
            // 
            // Pagto
            // 
            Pagto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Pagto.HeaderText = "Pagto";
            Pagto.Name = "Pagto";
            Pagto.ReadOnly = true;
            // 
            // Total
            // 
            Total.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Total.HeaderText = "Total";
            Total.Name = "Total";
            Total.ReadOnly = true;
            // 
            // Movimento
            // 
            Movimento.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Movimento.HeaderText = "Movimento";
            Movimento.Name = "Movimento";
            Movimento.ReadOnly = true;
            // 
            // Desc
            // 
            Desc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Desc.HeaderText = "Desconto";
            Desc.Name = "Desc";
            Desc.ReadOnly = true;
            // 
            // SubTot
            // 
            SubTot.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            SubTot.HeaderText = "SubTotal";
            SubTot.Name = "SubTot";
            SubTot.ReadOnly = true;
            // 
            // ListaVendaABC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 254, 253);
            ClientSize = new System.Drawing.Size(1010, 516);
            Controls.Add(panel3);
            Controls.Add(dgvPagamentos);
            Controls.Add(dgvProdutos);
            Controls.Add(dgvVendas);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label8);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "ListaVendaABC";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Lsita Vendas";
            Load += new EventHandler(ListaVendaABC_Load);
            ((System.ComponentModel.ISupportInitialize)dgvPagamentos).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvProdutos).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvVendas).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
