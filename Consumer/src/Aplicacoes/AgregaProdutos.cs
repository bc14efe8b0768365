/*
 * Builds a list of products from one store section, with all of them sharing a single unit of
 * quantity, and hands that list back through listaProdutos when the user confirms. Products reach
 * the grid in two ways. Clicking a button built from the section query goes through
 * buscaProdutoInsereGride. Typing a code, EAN or name fills the entry fields, and the Inserir
 * button adds the product after checking that it belongs to the section. Both routes end in
 * insereGrid, which calls atualizaTotais to split the quantity evenly and recompute every row
 * total, and then limpaCampos. Every query uses the shared conn field, calling desconectar before
 * building its command and again after reading. Prices travel as text formatted with "N2" and are
 * parsed back with decimal.Parse, so the current culture must use a comma as the decimal
 * separator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Principal;
using static Principal.parametros;

namespace Consumer.Aplicacoes
{
    /// <summary>
    /// The result is exposed only through the public listaProdutos field, which btnConfirmar_Click
    /// replaces when the grid has rows.
    /// </summary>
    public class AgregaProdutos : Form
    {
        /// <summary>
        /// InitializeComponent has to run first because buscaProdutosBotao writes into
        /// txbSecaoProduto and flowProdutos, which it creates.
        /// </summary>
        public AgregaProdutos(string secao)
        {
            InitializeComponent();
            // The section code is looked up from its description. btnInserir uses it to reject
            // products from other sections.
            codigosecao = campo.buscaCampoTabelaCondicao("Codigo", "Secao", "Descricao", secao);
            txbSecaoProduto.Text = secao;
            // The product buttons are built here, before Load, so that AgregaProdutos_Load finds
            // them and attaches the click and hover handlers.
            buscaProdutosBotao(secao);
        }

        /// <summary>
        /// One connection object is shared by every query in the form. Each method calls
        /// desconectar before starting, so no earlier reader is left on it.
        /// </summary>
        private Conexao conn = new Conexao();
        private SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Public so the caller can read the chosen products once the form closes. It is empty
        /// unless Confirmar ran with at least one row in the grid.
        /// </summary>
        public List<Principal.parametros.AgregaProdutos> listaProdutos = new List<Principal.parametros.AgregaProdutos>();
        /// <summary>
        /// The next item number shown in the Itens column. It starts at 1 and is incremented only
        /// by insereGrid.
        /// </summary>
        private int item = 1;
        /// <summary>
        /// Holds the sum of the undivided unit prices that atualizaTotais computed on its last run.
        /// </summary>
        private decimal valortotaloriginal = 0;
        /// <summary>
        /// The grid row count, kept as a decimal so that decimal.One divided by it gives a decimal
        /// share, for example 1 / 4 = 0,25.
        /// </summary>
        private decimal quantidadeitens = 0;
        string codigosecao = "";

        Principal.Classes.BuscaCampoTabela campo = new Principal.Classes.BuscaCampoTabela();

        /// <summary>
        /// Runs after the constructor has already built the section buttons, so the handlers below
        /// cover all of them.
        /// </summary>
        private void AgregaProdutos_Load(object sender, EventArgs e)
        {
            txbTotal.Text = "0,00";
            // Starts empty so that closing without confirming, or confirming an empty grid, leaves
            // the caller an empty list.
            listaProdutos.Clear();
            // Click and hover handlers are attached only here, to the buttons the constructor
            // built. Buttons created after Load get no handlers.
            foreach (Button b in flowProdutos.Controls.OfType<Button>())
            {
                b.MouseHover += new EventHandler(B_MouseHover);
                b.MouseClick += new MouseEventHandler(b_Clique);
            }
        }

        /// <summary>
        /// Only sets the hand cursor. Nothing here resets it.
        /// </summary>
        private void B_MouseHover(object sender, EventArgs e)
        {
            ((Button)sender).Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The same button can be clicked again, and each click adds another row. Nothing checks
        /// for duplicates, so a product can appear twice and take two shares of the split.
        /// </summary>
        private void b_Clique(object sender, EventArgs e)
        {
            string codigobotao = ((Button)sender).Name;
            buscaProdutoInsereGride(codigobotao);
            ((Button)sender).BackColor = Color.Azure;
        }

        /// <summary>
        /// Rebuilds the button panel for one section. Each row returned by the query becomes one
        /// flat 124x61 button, added in description order.
        /// </summary>
        private void buscaProdutosBotao(string descricaosecao)
        {
            txbSecaoProduto.Text = descricaosecao;
            // Clearing first removes any buttons from an earlier call, so buttons are never
            // duplicated.
            flowProdutos.Controls.Clear();

            conn.desconectar();
            // The inner join with ProdutoPreco hides products that have no price row for the
            // current company, even when they are flagged for a button.
            string sqlstring = @"select prd.Codigo, isnull(prd.DescricaoConsumer, 'SEM DESCRIÇÃO') as DescricaoConsumer, pre.PrecoVenda
                                from produto as prd
                                inner join secao as sec 
                                 on prd.CodSecao = sec.Codigo
                                inner join ProdutoPreco as pre
                                 on prd.Codigo = pre.CodProduto 
                                where sec.Descricao = @descricaosecao and prd.BotaoConsumer = 'S' and pre.CodEmp = @codemp order by prd.DescricaoConsumer ";

            SqlCommand cmd = new SqlCommand(sqlstring, conn.conectar());
            // A null description is sent as an empty string, which matches no section and so gives
            // an empty panel.
            cmd.Parameters.AddWithValue("@descricaosecao", descricaosecao ?? "");
            cmd.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
            conn.conectar();
            // A 1-based running index stored in each button's Tag, in the order the rows are read.
            int index = 1;
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // Unlike the other queries, this one does not swap the decimal point in SQL.
                    // The price is converted from the reader's value with the current culture and
                    // then parsed back, so the same culture governs both steps.
                    decimal precovenda = decimal.Parse(dr["PrecoVenda"].ToString());

                    Button b = new Button();
                    b.Tag = index;
                    b.Width = (124);
                    b.Height = 61;
                    b.BackColor = Color.White;
                    // The product code goes in Name because b_Clique looks the product up by the
                    // button's Name.
                    b.Name = dr["Codigo"].ToString();
                    // The caption puts the description on one line and the price on the next. A
                    // price of 5.5 shows as " R$ 5,50" under a comma culture.
                    b.Text = dr["DescricaoConsumer"].ToString() + "\n" + " R$ " + precovenda.ToString("N2");
                    b.FlatStyle = FlatStyle.Flat;
                    flowProdutos.Controls.Add(b);

                    index++;
                }
            }
            conn.desconectar();
        }

        #region Metodo InserirProduto
        /// <summary>
        /// Adds one grid row for the product whose code came from a clicked button. If the code has
        /// no price row for the company, nothing is added and no message is shown.
        /// </summary>
        private void buscaProdutoInsereGride(string codigobotao)
        {
            conn.desconectar();
            // The decimal point is swapped for a comma so that decimal.Parse reads the price under
            // a comma-decimal culture.
            string sqlstring = "select prd.Codigo, REPLACE(pre.PrecoVenda, '.', ',') as PrecoVenda," +
                               " prd.Descricao, prd.Unidade from Produto as prd inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto" +
                               " where prd.Codigo = @codigo and pre.CodEmp = @codemp";

            SqlCommand cmd = new SqlCommand(sqlstring, conn.conectar());
            cmd.Parameters.AddWithValue("@codigo", codigobotao ?? "");
            cmd.Parameters.AddWithValue("@codemp", CodEmpresaConsumer.ToString());
            conn.conectar();
            SqlDataReader dr = cmd.ExecuteReader();

            if (dr.HasRows)
            {
                dr.Read();
                decimal precovenda = decimal.Parse(dr["PrecoVenda"].ToString());

                Principal.Classes.VerificaPrecoPromocaoProduto precoPromocao = new Principal.Classes.VerificaPrecoPromocaoProduto();
                // A nonzero promotional price replaces the sale price. The lookup is repeated on
                // the next line to fetch the value it has just tested.
                if (precoPromocao.buscaPrecoPromocao(int.Parse(dr["Codigo"].ToString()), parametros.CodEmpresaConsumer) != 0)
                {
                    precovenda = precoPromocao.buscaPrecoPromocao(int.Parse(dr["Codigo"].ToString()), parametros.CodEmpresaConsumer);
                }

                // This parse needs a comma decimal separator in the current culture. The quantity
                // of 1 is replaced by the even split in atualizaTotais anyway.
                decimal quantidade = decimal.Parse("1,000");
                // Since the quantity is 1, the total equals the unit price at this point.
                decimal precovendatotal = precovenda * quantidade;

                // Uses the current item counter and the product's stored Unidade. Prices and the
                // quantity go in as formatted text.
                insereGrid(item, dr["Codigo"].ToString(), dr["Descricao"].ToString(), dr["Unidade"].ToString(), precovenda.ToString("N2"), quantidade.ToString("N3"), precovendatotal.ToString("N2"));
            }
            conn.desconectar();
        }

        /// <summary>
        /// The single path by which rows enter the grid. Every value is stored as text, and later
        /// methods parse the prices back from that text.
        /// </summary>
        private void insereGrid(int itemins, string codigo, string descricao, string unidade, string precovenda, string quantidade, string precovendatotal)
        {
            // The eighth value lands in column 7, the hidden PrecoCusto column, and
            // PrecoUnitOriginal stays empty. The quantity and total passed in are overwritten at
            // once by atualizaTotais.
            dgvProduto.Rows.Add(new object[] { itemins, codigo, descricao, unidade, precovenda, quantidade, precovendatotal, precovenda });
            dgvProduto.ClearSelection();
            // Scrolls so the row just added is visible. RowCount is at least 1 here because a row
            // was just added.
            dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;

            // The item number only grows. Removed rows leave gaps in the numbering.
            item++;
            // Must run after the row is added so that the new row is counted in the split and in
            // the total.
            atualizaTotais();
            // Clears the manual entry fields even when the row came from a button click.
            limpaCampos();
        }

        /// <summary>
        /// Resets the manual entry area to its starting state and moves focus to the search box for
        /// the next entry.
        /// </summary>
        private void limpaCampos()
        {
            txbCodProduto.Text = "";
            txbQuantidade.Text = "1,000";
            txbPrecoVenda.Text = "";
            txbNomeProduto.Text = "";
            txbPrecoVendaTotal.Text = "";

            txbBuscaProduto.Focus();
        }
        #endregion

        private void flowProdutos_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes the derived columns of every row from their unit price and the current row
        /// count. It runs after each insert and each removal.
        /// </summary>
        private void atualizaTotais()
        {
            // Cell 7 is the hidden PrecoCusto column, which insereGrid fills with the undivided
            // unit price, so this sums the full unit prices of all rows before any split.
            valortotaloriginal = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[7].Value ?? 0)).ToString("N2"));
            // Rows.Count is safe as the divisor here because the grid does not allow users to add
            // rows, so it counts only rows added by insereGrid.
            quantidadeitens = dgvProduto.Rows.Count;

            // On an empty grid this loop never runs, so the division by a zero row count is never
            // reached and the total becomes "0,00".
            for (int i = 0; i < dgvProduto.Rows.Count; i++)
            {
                // Every row gets the same share of one unit, so the combined item always adds up
                // to quantity 1. Three rows give 1/3 each, shown as "0,333"; a row priced 10,00
                // then totals 3,33.
                decimal quantidadetotal = decimal.One / quantidadeitens;

                // The unit price is read back from its "N2" text, so parsing needs a culture with
                // comma decimals, the same one that produced it.
                decimal precovendatotal = decimal.Parse(dgvProduto.Rows[i].Cells[4].Value.ToString()) * quantidadetotal;
                // The share is stored rounded to three decimals. With 3 rows the exact share is
                // about 0,3333, but the cell holds "0,333".
                dgvProduto.Rows[i].Cells[5].Value = quantidadetotal.ToString("N3");
                // The row total uses the unrounded share. For 10,00 × 0,3333… that gives 3,3333…,
                // shown as "3,33".
                dgvProduto.Rows[i].Cells[6].Value = precovendatotal.ToString("N2");

            }
            // The total adds the already rounded row totals. Three rows of 10,00 give 3,33 + 3,33
            // + 3,33 = 9,99, not 10,00.
            this.txbTotal.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
        }

        /// <summary>
        /// Keeps the split quantities and the total in step whenever rows leave the grid.
        /// </summary>
        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotais();
        }

        /// <summary>
        /// Copies every grid row into a fresh list, in grid order, then closes the form.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            List<Principal.parametros.AgregaProdutos> lista = new List<Principal.parametros.AgregaProdutos>();

            // With no rows the list is not replaced and stays as Load cleared it.
            if (dgvProduto.Rows.Count > 0)
            {
                for (int i = 0; i < dgvProduto.Rows.Count; i++)
                {
                    Principal.parametros.AgregaProdutos agreg = new Principal.parametros.AgregaProdutos();
                    // Each cell was filled with text by insereGrid and atualizaTotais, so ToString
                    // returns the displayed strings unchanged.
                    agreg.codigoproduto = dgvProduto.Rows[i].Cells[1].Value.ToString();
                    agreg.nomeproduto = dgvProduto.Rows[i].Cells[2].Value.ToString();
                    agreg.unidade = dgvProduto.Rows[i].Cells[3].Value.ToString();
                    agreg.precounitario = dgvProduto.Rows[i].Cells[4].Value.ToString();
                    // These are the split and rounded values from atualizaTotais, not the quantity
                    // typed or shown when the product was entered.
                    agreg.quantidade = dgvProduto.Rows[i].Cells[5].Value.ToString();
                    agreg.precototal = dgvProduto.Rows[i].Cells[6].Value.ToString();
                    lista.Add(agreg);
                }
                this.listaProdutos = lista;
            }

            // Closing runs even when the grid is empty, and in that case the caller gets the list
            // as Load left it.
            this.Close();
        }

        #region Inserir manualmente ou com leitor
        /// <summary>
        /// Handles Enter in the search box. It only fills the entry fields; the product reaches the
        /// grid only when btnInserir is clicked.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    #region Valida campo vazio
                    // This early return keeps Text[0] below from being read on an empty string.
                    if (txbBuscaProduto.Text == "")
                    {
                        this.txbCodProduto.Text = "";
                        this.txbPrecoVenda.Text = "0,00";
                        this.txbPrecoVendaTotal.Text = "0,00";

                        return;
                    }

                    #endregion

                    #region Busca por código ou EAN
                    bool produtogelado = false;
                    // The first character chooses the lookup. "7891..." takes the code or EAN
                    // path, while "COCA" takes the name path.
                    if (Char.IsDigit(txbBuscaProduto.Text[0]))
                    {
                        try
                        {
                            string verifica;
                            int numtamanho = txbBuscaProduto.Text.Length;
                            // Entries of six or more digits are matched as EAN, shorter ones as
                            // Codigo. "12345" searches Codigo, "123456" searches EAN.
                            if (numtamanho >= 6) verifica = " prd.EAN = @busca";
                            else verifica = " prd.Codigo = @busca";

                            conn.desconectar();
                            // Columns are read by position: 0 Codigo, 1 Descricao, 2 cost, 3 sale
                            // price, 4 NCM. The decimal points are swapped for commas so that
                            // decimal.Parse can read them.
                            string sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',')," +
                                " REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join" +
                                " ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE "
                                + verifica + " and Ativo = 'S' and pre.CodEmp = @codemp ";

                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            // The typed text is sent as is, so an EAN keeps any leading zeros.
                            cmd.Parameters.AddWithValue("@busca", txbBuscaProduto.Text);
                            cmd.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                            conn.conectar();
                            using (IDataReader dr = cmd.ExecuteReader())
                            {
                                // The result of Read is not checked. With no match, reading dr[0]
                                // throws and the inner catch reports the record as not found.
                                dr.Read();

                                int codproduto;
                                decimal precovenda;
                                decimal precocusto;
                                string nomeproduto;

                                // Throws when the reader has no row, which sends control to the
                                // inner catch below.
                                codproduto = Convert.ToInt32(dr[0].ToString());
                                precovenda = decimal.Parse(dr[3].ToString());
                                precocusto = decimal.Parse(dr[2].ToString());
                                nomeproduto = dr[1].ToString();

                                #region Produto Promocao VAlida //preco promoção
                                Principal.Classes.VerificaPrecoPromocaoProduto precoPromocao = new Principal.Classes.VerificaPrecoPromocaoProduto();
                                // A nonzero promotional price replaces the sale price. Zero means
                                // there is no promotion.
                                if (precoPromocao.buscaPrecoPromocao(codproduto, CodEmpresaConsumer) != 0)
                                {
                                    precovenda = Decimal.Parse(precoPromocao.buscaPrecoPromocao(codproduto, CodEmpresaConsumer).ToString());
                                }
                                #endregion

                                #region Produto Gelado
                                //Preco Gelado
                                if (precoPromocao.buscaPrecoGelado(codproduto, parametros.CodEmpresaConsumer) != 0)
                                {
                                    // A nonzero extra price opens the ProdutoGelado dialog. The
                                    // extra is added only if that dialog leaves
                                    // parametros.produtogelado true, and it goes on top of any
                                    // promotional price, for example 5,00 + 1,00 = 6,00.
                                    Principal.ProdutoGelado produtogeladoform = new Principal.ProdutoGelado();
                                    produtogeladoform.ShowDialog();

                                    if (Principal.parametros.produtogelado)
                                    {
                                        precovenda = precovenda + precoPromocao.buscaPrecoGelado(codproduto, parametros.CodEmpresaConsumer);
                                    }
                                    produtogelado = true;
                                }
                                #endregion

                                // The code shown here is what btnInserir later checks against the
                                // section and puts into the grid.
                                txbCodProduto.Text = dr[0].ToString();
                                txbNomeProduto.Text = nomeproduto;
                                txbPrecoVenda.Text = precovenda.ToString("N2");
                                txbPrecoVendaTotal.Text = precovenda.ToString("N2");
                                // This quantity is only shown. Once the row is inserted,
                                // atualizaTotais replaces it with the even share.
                                txbQuantidade.Text = "1";
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure in the code or EAN path lands here, including a parse
                            // error. The fields are cleared so that btnInserir refuses to insert.
                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbBuscaProduto.Focus();
                        }
                    }
                    #endregion

                    #region Busca Por Nome

                    else
                    {
                        // The name path matches Descricao anywhere in the text, limited to active
                        // products priced for the current company.
                        conn.desconectar();
                        // At most three rows are read. That only tells apart exactly one match
                        // from several.
                        string sqlstring = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',')," +
                                           " REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join" +
                                           " ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like " +
                                           " '%' + @busca + '%' and Ativo = 'S' and pre.CodEmp = @codemp";

                        SqlCommand cmd = new SqlCommand(sqlstring, conn.conectar());
                        cmd.Parameters.AddWithValue("@busca", txbBuscaProduto.Text);
                        cmd.Parameters.AddWithValue("@codemp", parametros.CodEmpresaConsumer.ToString());
                        conn.conectar();
                        SqlDataReader dr = cmd.ExecuteReader();

                        //O select retornou produto ?
                        if (!dr.HasRows)
                        {
                            // With no match the fields are cleared, so a product from an earlier
                            // search cannot be inserted by mistake.
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            conn.desconectar();
                            txbBuscaProduto.Focus();
                            // Returning here leaves the method before the final clearing, so the
                            // typed name stays in the search box.
                            return;
                        }
                        // Counts the rows read, which is at most 3 because of the top 3 in the
                        // query.
                        int contador = 0;

                        int codigoproduto = 0;
                        string nomeproduto = "";
                        decimal precovenda = 0;
                        decimal precocusto = 0;

                        // Only the last row read is kept. It is used only when exactly one row
                        // came back.
                        while (dr.Read())
                        {
                            codigoproduto = Convert.ToInt32(dr[0].ToString());
                            nomeproduto = dr[1].ToString();
                            precovenda = decimal.Parse(dr[3].ToString());
                            precocusto = decimal.Parse(dr[2].ToString());
                            contador++;
                        }

                        //O select retornou produto maior que 1 ou 0
                        if (contador > 1 || contador == 0)
                        {
                            conn.desconectar();
                            // The search dialog reports its choice through static parametros
                            // fields. Codigo is reset to 0 first, so a nonzero value afterward
                            // means a product was picked.
                            parametros.codigo = 0;
                            // The typed text is passed to the search dialog through
                            // parametros.pesquisa. On return, the same field holds the name of the
                            // chosen product, which is copied into txbNomeProduto below.
                            parametros.pesquisa = txbBuscaProduto.Text;
                            PesquisaProduto pesquisaproduto = new PesquisaProduto(parametros.CodEmpresaConsumer, false);
                            pesquisaproduto.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                // Price and cost come from the search dialog as text and are
                                // parsed with the current culture.
                                decimal precovendaPesquisa = decimal.Parse(parametros.precovendanota);
                                decimal precocustoPesquisa = decimal.Parse(parametros.precocusto);

                                #region Produto Promocao Valida    
                                Principal.Classes.VerificaPrecoPromocaoProduto precoPromocao = new Principal.Classes.VerificaPrecoPromocaoProduto();

                                if (precoPromocao.buscaPrecoPromocao(parametros.codigo, CodEmpresaConsumer) != 0)
                                {
                                    precovendaPesquisa = Decimal.Parse(precoPromocao.buscaPrecoPromocao(parametros.codigo, CodEmpresaConsumer).ToString());
                                }
                                #endregion

                                #region Produto Gelado
                                if (precoPromocao.buscaPrecoGelado(parametros.codigo, parametros.CodEmpresaConsumer) != 0)
                                {
                                    Principal.ProdutoGelado produtogeladoform = new Principal.ProdutoGelado();
                                    produtogeladoform.ShowDialog();

                                    if (Principal.parametros.produtogelado)
                                    {
                                        precovendaPesquisa = precovendaPesquisa + precoPromocao.buscaPrecoGelado(parametros.codigo, parametros.CodEmpresaConsumer);
                                    }
                                    produtogelado = true;
                                }

                                #endregion

                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                txbPrecoVenda.Text = precovendaPesquisa.ToString("N2");
                                txbPrecoVendaTotal.Text = precovendaPesquisa.ToString("N2");
                                txbQuantidade.Text = "1";
                                // Moves focus to the next control after a pick, or to the previous
                                // one when Shift is held.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }

                            else
                                txbBuscaProduto.Focus();

                        }
                        else
                        {
                            #region Produto Promocao Valida Busca por nome
                            // Exactly one row matched, so its values are used directly without
                            // opening the search dialog.
                            Principal.Classes.VerificaPrecoPromocaoProduto precoPromocao = new Principal.Classes.VerificaPrecoPromocaoProduto();

                            if (precoPromocao.buscaPrecoPromocao(codigoproduto, CodEmpresaConsumer) != 0)
                            {
                                precovenda = Decimal.Parse(precoPromocao.buscaPrecoPromocao(codigoproduto, CodEmpresaConsumer).ToString());
                            }
                            #endregion

                            #region Produto Gelado busca por nome

                            if (precoPromocao.buscaPrecoGelado(codigoproduto, parametros.CodEmpresaConsumer) != 0)
                            {
                                Principal.ProdutoGelado produtogeladoform = new Principal.ProdutoGelado();
                                produtogeladoform.ShowDialog();

                                if (Principal.parametros.produtogelado)
                                {
                                    precovenda = precovenda + precoPromocao.buscaPrecoGelado(codigoproduto, parametros.CodEmpresaConsumer);
                                }
                                produtogelado = true;
                            }
                            #endregion
                            txbNomeProduto.Text = nomeproduto;
                            txbCodProduto.Text = codigoproduto.ToString();
                            txbPrecoVenda.Text = precovenda.ToString("N2");
                            txbPrecoVendaTotal.Text = precovenda.ToString("N2");
                            txbQuantidade.Text = "1";
                        }
                    }
                    #endregion
                    // Closes the connection after both lookup paths. The no-match branch has
                    // already closed it before returning.
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // Reports any error from the name path or the dialogs. The code path handles
                    // its own errors in the inner catch.
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #region Limpar Txb
                // Runs after both success and error, so the search box is always emptied for the
                // next entry.
                txbBuscaProduto.Text = "";
                #endregion
            }
        }

        /// <summary>
        /// Adds the product currently shown in the entry fields, but only if it belongs to this
        /// form's section.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (txbCodProduto.Text == "")
            {
                // txbCodProduto is filled only by the search handler, so this blocks inserting
                // before a successful search.
                MessageBox.Show("Produto não pode ficar em branco!");

            }
            else
            {
                conn.desconectar();
                // isnull turns a null code into 0, which the loop below treats like "not in this
                // section".
                string sqlstringx = @"select isnull(Codigo,0) as Codigo from Produto where CodSecao
                                    = @codsecao and Codigo = @codigo";

                SqlCommand cmdx = new SqlCommand(sqlstringx, conn.conectar());
                cmdx.Parameters.AddWithValue("@codsecao", codigosecao ?? "");
                // The displayed code text is sent as the @codigo value.
                cmdx.Parameters.AddWithValue("@codigo", txbCodProduto.Text);
                conn.conectar();
                SqlDataReader drx = cmdx.ExecuteReader();
                // No row means the product is not in this section, and the fields are cleared so
                // it cannot be retried without a new search.
                if (!drx.HasRows)
                {
                    MessageBox.Show("Este produto não pertence a esta seção!");
                    this.limpaCampos();
                    this.txbBuscaProduto.Focus();
                }
                else
                {
                    while (drx.Read())
                    {
                        if (drx["Codigo"].ToString() == "0")
                        {
                            MessageBox.Show("Este produto não pertence a esta seção!");
                            this.limpaCampos();
                            this.txbBuscaProduto.Focus();
                            return;
                        }
                    }
                    // Manual entries are always given the unit "UN", while button entries take the
                    // unit stored on the product.
                    insereGrid(item, txbCodProduto.Text, txbNomeProduto.Text, "UN", txbPrecoVenda.Text, txbQuantidade.Text, txbPrecoVendaTotal.Text);
                }

            }
        }
        /// <summary>
        /// Handles keys at form level, which KeyPreview makes possible.
        /// </summary>
        private void AgregaProdutos_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the dialog without touching listaProdutos.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            // KeyPreview is on, so this handler sees Enter before the focused control does. Enter
            // then acts like Tab.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Works together with AgregaProdutos_KeyDown so that Enter moves focus without inserting a
        /// line break or triggering a beep in single-line boxes.
        /// </summary>
        private void AgregaProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marking Enter as handled keeps the carriage return from reaching the focused
                // control.
                e.Handled = true;
            }
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container, then lets Form dispose its controls.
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
        /// Builds the layout. The order of the columns in AddRange fixes the cell indexes 0 to 8,
        /// which insereGrid, atualizaTotais and btnConfirmar_Click use by number, so reordering the
        /// columns would break all three.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgregaProdutos));
            this.txbSecaoProduto = new System.Windows.Forms.TextBox();
            this.dgvProduto = new System.Windows.Forms.DataGridView();
            this.Itens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodProd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Un = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qtd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoCusto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrecoUnitOriginal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowProdutos = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.txbTotal = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txbBuscaProduto = new System.Windows.Forms.TextBox();
            this.txbNomeProduto = new System.Windows.Forms.TextBox();
            this.btnInserir = new System.Windows.Forms.Button();
            this.txbPrecoVendaTotal = new Principal.txtValor();
            this.txbPrecoVenda = new Principal.txtValor();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txbQuantidade = new Principal.txtQtd();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txbCodProduto = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbSecaoProduto
            // 
            this.txbSecaoProduto.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.txbSecaoProduto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txbSecaoProduto.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbSecaoProduto.ForeColor = System.Drawing.Color.White;
            this.txbSecaoProduto.Location = new System.Drawing.Point(12, 6);
            this.txbSecaoProduto.Multiline = true;
            this.txbSecaoProduto.Name = "txbSecaoProduto";
            this.txbSecaoProduto.Size = new System.Drawing.Size(681, 22);
            this.txbSecaoProduto.TabIndex = 628;
            this.txbSecaoProduto.Text = "PRODUTO";
            this.txbSecaoProduto.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dgvProduto
            // 
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProduto.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduto.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Itens,
            this.CodProd,
            this.Produto,
            this.Un,
            this.PrecoUnit,
            this.Qtd,
            this.PrecoTotal,
            this.PrecoCusto,
            this.PrecoUnitOriginal});
            this.dgvProduto.Location = new System.Drawing.Point(715, 124);
            this.dgvProduto.MultiSelect = false;
            this.dgvProduto.Name = "dgvProduto";
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersVisible = false;
            this.dgvProduto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.Size = new System.Drawing.Size(533, 369);
            this.dgvProduto.TabIndex = 629;
            this.dgvProduto.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvProduto_RowsRemoved);
            // 
            // Itens
            // 
            this.Itens.HeaderText = "Itens";
            this.Itens.Name = "Itens";
            this.Itens.ReadOnly = true;
            this.Itens.Width = 55;
            // 
            // CodProd
            // 
            this.CodProd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodProd.HeaderText = "Cod";
            this.CodProd.Name = "CodProd";
            this.CodProd.ReadOnly = true;
            this.CodProd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CodProd.Width = 50;
            // 
            // Produto
            // 
            this.Produto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Produto.HeaderText = "Produto";
            this.Produto.Name = "Produto";
            this.Produto.ReadOnly = true;
            this.Produto.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Produto.Width = 200;
            // 
            // Un
            // 
            this.Un.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Un.HeaderText = "UN";
            this.Un.Name = "Un";
            this.Un.ReadOnly = true;
            this.Un.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Un.Width = 30;
            // 
            // PrecoUnit
            // 
            this.PrecoUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoUnit.HeaderText = "Pr Unit";
            this.PrecoUnit.Name = "PrecoUnit";
            this.PrecoUnit.ReadOnly = true;
            this.PrecoUnit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PrecoUnit.Width = 70;
            // 
            // Qtd
            // 
            this.Qtd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Qtd.HeaderText = "Qtd";
            this.Qtd.Name = "Qtd";
            this.Qtd.ReadOnly = true;
            this.Qtd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Qtd.Width = 50;
            // 
            // PrecoTotal
            // 
            this.PrecoTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PrecoTotal.HeaderText = "Total";
            this.PrecoTotal.Name = "PrecoTotal";
            this.PrecoTotal.ReadOnly = true;
            this.PrecoTotal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PrecoTotal.Width = 70;
            // 
            // PrecoCusto
            // 
            this.PrecoCusto.HeaderText = "PrecoCusto";
            this.PrecoCusto.Name = "PrecoCusto";
            this.PrecoCusto.ReadOnly = true;
            this.PrecoCusto.Visible = false;
            this.PrecoCusto.Width = 87;
            // 
            // PrecoUnitOriginal
            // 
            this.PrecoUnitOriginal.HeaderText = "PrecoUnitOriginal";
            this.PrecoUnitOriginal.Name = "PrecoUnitOriginal";
            this.PrecoUnitOriginal.ReadOnly = true;
            this.PrecoUnitOriginal.Width = 114;
            // 
            // flowProdutos
            // 
            this.flowProdutos.AutoScroll = true;
            this.flowProdutos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowProdutos.Location = new System.Drawing.Point(12, 34);
            this.flowProdutos.Name = "flowProdutos";
            this.flowProdutos.Size = new System.Drawing.Size(681, 514);
            this.flowProdutos.TabIndex = 630;
            this.flowProdutos.Click += new System.EventHandler(this.flowProdutos_Click);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.btnConfirmar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirmar.ForeColor = System.Drawing.Color.White;
            this.btnConfirmar.Location = new System.Drawing.Point(715, 499);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(194, 49);
            this.btnConfirmar.TabIndex = 631;
            this.btnConfirmar.Text = "Confirmar";
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // txbTotal
            // 
            this.txbTotal.BackColor = System.Drawing.Color.White;
            this.txbTotal.Enabled = false;
            this.txbTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbTotal.Location = new System.Drawing.Point(1055, 499);
            this.txbTotal.Multiline = true;
            this.txbTotal.Name = "txbTotal";
            this.txbTotal.Size = new System.Drawing.Size(193, 49);
            this.txbTotal.TabIndex = 632;
            this.txbTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(1000, 515);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 20);
            this.label1.TabIndex = 633;
            this.label1.Text = "Total";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.txbBuscaProduto);
            this.panel1.Controls.Add(this.txbNomeProduto);
            this.panel1.Controls.Add(this.btnInserir);
            this.panel1.Controls.Add(this.txbPrecoVendaTotal);
            this.panel1.Controls.Add(this.txbPrecoVenda);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txbQuantidade);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txbCodProduto);
            this.panel1.Location = new System.Drawing.Point(715, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(533, 112);
            this.panel1.TabIndex = 0;
            // 
            // txbBuscaProduto
            // 
            this.txbBuscaProduto.BackColor = System.Drawing.SystemColors.Window;
            this.txbBuscaProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbBuscaProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbBuscaProduto.Location = new System.Drawing.Point(83, 17);
            this.txbBuscaProduto.Name = "txbBuscaProduto";
            this.txbBuscaProduto.Size = new System.Drawing.Size(312, 20);
            this.txbBuscaProduto.TabIndex = 1;
            this.txbBuscaProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbBuscaProduto_KeyDown);
            // 
            // txbNomeProduto
            // 
            this.txbNomeProduto.BackColor = System.Drawing.Color.White;
            this.txbNomeProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeProduto.Enabled = false;
            this.txbNomeProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeProduto.Location = new System.Drawing.Point(83, 43);
            this.txbNomeProduto.Name = "txbNomeProduto";
            this.txbNomeProduto.Size = new System.Drawing.Size(313, 20);
            this.txbNomeProduto.TabIndex = 4;
            // 
            // btnInserir
            // 
            this.btnInserir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInserir.ForeColor = System.Drawing.Color.White;
            this.btnInserir.Location = new System.Drawing.Point(406, 17);
            this.btnInserir.Name = "btnInserir";
            this.btnInserir.Size = new System.Drawing.Size(106, 74);
            this.btnInserir.TabIndex = 2;
            this.btnInserir.Text = "Inserir";
            this.btnInserir.UseVisualStyleBackColor = true;
            this.btnInserir.Click += new System.EventHandler(this.btnInserir_Click);
            // 
            // txbPrecoVendaTotal
            // 
            this.txbPrecoVendaTotal.BackColor = System.Drawing.Color.White;
            this.txbPrecoVendaTotal.Enabled = false;
            this.txbPrecoVendaTotal.Location = new System.Drawing.Point(329, 71);
            this.txbPrecoVendaTotal.Name = "txbPrecoVendaTotal";
            this.txbPrecoVendaTotal.Size = new System.Drawing.Size(66, 20);
            this.txbPrecoVendaTotal.TabIndex = 104;
            // 
            // txbPrecoVenda
            // 
            this.txbPrecoVenda.BackColor = System.Drawing.Color.White;
            this.txbPrecoVenda.Enabled = false;
            this.txbPrecoVenda.Location = new System.Drawing.Point(186, 71);
            this.txbPrecoVenda.Name = "txbPrecoVenda";
            this.txbPrecoVenda.Size = new System.Drawing.Size(68, 20);
            this.txbPrecoVenda.TabIndex = 104;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.Control;
            this.label9.Location = new System.Drawing.Point(265, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 13);
            this.label9.TabIndex = 100;
            this.label9.Text = "Preço Total";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.Control;
            this.label4.Location = new System.Drawing.Point(131, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 100;
            this.label4.Text = "Preço UN";
            // 
            // txbQuantidade
            // 
            this.txbQuantidade.BackColor = System.Drawing.Color.White;
            this.txbQuantidade.Enabled = false;
            this.txbQuantidade.Location = new System.Drawing.Point(79, 70);
            this.txbQuantidade.Name = "txbQuantidade";
            this.txbQuantidade.Size = new System.Drawing.Size(49, 20);
            this.txbQuantidade.TabIndex = 5;
            this.txbQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Location = new System.Drawing.Point(15, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 100;
            this.label2.Text = "Quantidade";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(33, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 100;
            this.label3.Text = "Produto";
            // 
            // txbCodProduto
            // 
            this.txbCodProduto.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodProduto.Enabled = false;
            this.txbCodProduto.Location = new System.Drawing.Point(14, 43);
            this.txbCodProduto.Name = "txbCodProduto";
            this.txbCodProduto.Size = new System.Drawing.Size(73, 20);
            this.txbCodProduto.TabIndex = 4;
            // 
            // AgregaProdutos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(1260, 572);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txbTotal);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.flowProdutos);
            this.Controls.Add(this.dgvProduto);
            this.Controls.Add(this.txbSecaoProduto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AgregaProdutos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Agrega Produtos";
            this.Load += new System.EventHandler(this.AgregaProdutos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AgregaProdutos_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AgregaProdutos_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txbSecaoProduto;
        /// <summary>
        /// The grid is read-only and does not allow users to add rows, so its rows come only from
        /// insereGrid and its totals are always recomputed by code.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvProduto;
        /// <summary>
        /// Holds one button per product in the section, each named with its product code.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowProdutos;
        private System.Windows.Forms.Button btnConfirmar;
        /// <summary>
        /// Disabled and display-only. atualizaTotais writes the sum of the row totals into it.
        /// </summary>
        private System.Windows.Forms.TextBox txbTotal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Itens;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodProd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Produto;
        private System.Windows.Forms.DataGridViewTextBoxColumn Un;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Qtd;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoTotal;
        /// <summary>
        /// Hidden. It holds the full unit price of each row, and atualizaTotais sums it into
        /// valortotaloriginal.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoCusto;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrecoUnitOriginal;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Its CharacterCasing is Upper, so the name search always sends uppercase text.
        /// </summary>
        private System.Windows.Forms.TextBox txbBuscaProduto;
        private System.Windows.Forms.TextBox txbNomeProduto;
        private System.Windows.Forms.Button btnInserir;
        private Principal.txtValor txbPrecoVendaTotal;
        private Principal.txtValor txbPrecoVenda;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Disabled. It only shows the quantity that the search handler or limpaCampos wrote into
        /// it.
        /// </summary>
        private Principal.txtQtd txbQuantidade;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Disabled and filled only by code. btnInserir treats an empty value as no product
        /// selected.
        /// </summary>
        private System.Windows.Forms.TextBox txbCodProduto;
    }
}
