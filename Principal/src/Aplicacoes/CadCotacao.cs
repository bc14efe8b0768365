/*
 * Manages a supplier price-quotation ("cotação") as a header plus two grids: suppliers in
 * dgvFornecedor and products with quantities in dgvProduto. Typing into the search boxes resolves
 * suppliers and products from the main database, and the Inserir buttons add them to the grids.
 * Saving writes the header to CotacaoC on the connection held by conn, then rewrites the child
 * tables CotacaoFornecedor, CotacaoProduto and CotacaoLancamento. It then repeats that data on the
 * connection held by connCotacao, tagged with the company CNPJ loaded at startup. Loading an
 * existing quotation runs when txbCodigo loses focus, refills both grids and locks the code box
 * until LimpaTela unlocks it.
 */
using Microsoft.Reporting.WinForms;
using Principal.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class CadCotacao : Form
    {
        /// <summary>
        /// Connection to the main database; comando below is bound to it on load and reused for
        /// header and delete statements.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command for the main database, so its Parameters must be cleared before each new
        /// statement that adds its own.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Looks up display names by code when a stored quotation is reloaded.
        /// </summary>
        BuscaCampoTabela campo = new BuscaCampoTabela();
        /// <summary>
        /// Connection for the CNPJ-tagged copy written by the methods ending in Nuvem; if it cannot
        /// be opened on load, the form closes.
        /// </summary>
        ConexaoCotacao connCotacao = new ConexaoCotacao();
        /// <summary>
        /// Shared command for the connectar/desconectar pair on connCotacao, used for the delete
        /// and header statements of the copy.
        /// </summary>
        SqlCommand comandoCotacao = new SqlCommand();
        /// <summary>
        /// Filled on load from the Empresa row of parametros.CodEmpresa and passed into every Nuvem
        /// method as the CNPJ filter and column value; it stays empty if no row matched.
        /// </summary>
        string cnpjEmpresa = "";
        string nomeEmpresa = "";

        /// <summary>
        /// Only builds the controls; database work waits for the Load event.
        /// </summary>
        public CadCotacao()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the shared commands to their connections, sets the default quantity and reads the
        /// company's CNPJ and trade name for later writes.
        /// </summary>
        private void CadCotacao_Load(object sender, EventArgs e)
        {
            // This must run before any save or delete, because those use comando without assigning
            // a connection themselves.
            comando.Connection = conn.conectar();

            try
            {
                // A failure here is treated as the second server being down; the form closes, so
                // no later code ever runs with an unbound comandoCotacao.
                comandoCotacao.Connection = connCotacao.conectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " O servidor está fora do ar!");
                this.Close();
                return;
            }

            // Default quantity text, written with a comma as decimal separator; button1_Click and
            // txbQuantidade_Leave reset the box to the same value.
            txbQuantidade.Text = "1,000";
            conn.desconectar();

            // Codigo is unique per company in intent, but the loop below keeps the last row read
            // if several come back.
            string sql = "select CNPJ, Fantasia from Empresa where Codigo = @Codigo";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                // With no matching row, cnpjEmpresa and nomeEmpresa stay "" and the copy is
                // written with an empty CNPJ.
                while (reader.Read())
                {
                    cnpjEmpresa = reader["CNPJ"].ToString();
                    nomeEmpresa = reader["Fantasia"].ToString();
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// On Enter, resolves the product search text to a code and name in txbCodProduto and
        /// txbNomeProduto. Text starting with a digit is looked up by code or EAN, and other text
        /// by description. The form's own KeyDown, seen first because of KeyPreview, also queues a
        /// Tab for the same Enter.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == (Keys.Return))
            {
                try
                {
                    // An empty search clears the chosen code and returns before the search box is
                    // cleared at the end.
                    if (txbBuscaProduto.Text == "")
                    {
                        txbCodProduto.Text = "";
                        return;
                    }
                    else
                    {
                        // Only the first character decides the mode, so "7UP" is searched as a
                        // code or EAN while "UP7" is searched by description.
                        if (Char.IsDigit(txbBuscaProduto.Text[0]))
                        {
                            try
                            {
                                String busca = "";

                                int tamanho = txbBuscaProduto.Text.Length;

                                // Length picks the column: "123456" (6 characters) is matched
                                // against EAN, while "42" (2 characters) is matched against the
                                // internal Codigo.
                                if (tamanho >= 6)
                                    busca = " prd.EAN = @Busca";
                                else
                                    busca = " prd.Codigo = @Busca";

                                conn.desconectar();
                                // Joins the per-company price row, so a product with no
                                // ProdutoPreco row for parametros.CodEmpresa, or with Ativo other
                                // than 'S', is not found. REPLACE turns the prices into
                                // comma-decimal text for float.Parse.
                                string sqlProduto = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE " + busca + " and Ativo = 'S' and pre.CodEmp = @CodEmp ";
                                SqlCommand cmdProduto = new SqlCommand(sqlProduto, conn.conectar());
                                cmdProduto.Parameters.AddWithValue("@Busca", txbBuscaProduto.Text);
                                cmdProduto.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                conn.conectar();
                                using (IDataReader rd = cmdProduto.ExecuteReader())
                                {
                                    // With no row, Read returns false and the reads below throw,
                                    // so "not found" is reported through the catch below rather
                                    // than by a test.
                                    rd.Read();

                                    // Only the first row is used, and only its code and
                                    // description reach the form; the parsed prices are not
                                    // stored.
                                    int CodProduto = Convert.ToInt32(rd[0].ToString());
                                    float PrecoVenda = float.Parse(rd[3].ToString());
                                    float PrecoCusto = float.Parse(rd[2].ToString());
                                    string Produto = rd[1].ToString();
                                    
                                    txbCodProduto.Text = rd[0].ToString();
                                    txbNomeProduto.Text = Produto;
                                }
                            }
                            catch (Exception)
                            {
                                // Clears both result boxes and returns focus to the search box so
                                // the user can retype.
                                txbNomeProduto.Focus();
                                txbCodProduto.Text = "";
                                txbNomeProduto.Text = "";
                                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txbBuscaProduto.Focus();
                            }
                        }
                        else
                        {
                            conn.desconectar();
                            // The description search asks for at most 3 rows, which is enough to
                            // tell "exactly one" from "several" below without reading the whole
                            // match set.
                            string sql2 = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like  '%' + @Busca + '%' and Ativo = 'S' and pre.CodEmp = @CodEmp";
                            SqlCommand cmd2 = new SqlCommand(sql2, conn.conectar());
                            cmd2.Parameters.AddWithValue("@Busca", txbBuscaProduto.Text);
                            cmd2.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            SqlDataReader read = cmd2.ExecuteReader();
                            if (read.HasRows)
                            {
                                int conta = 0;
                                int CodProduto = 0;
                                string Produto = "";
                                float PrecoCusto = 0;
                                float PrecoVenda = 0;
                                // After the loop the locals hold the last row read; they are only
                                // used when conta ends at 1.
                                while (read.Read())
                                {
                                    CodProduto = Convert.ToInt32(read[0].ToString());
                                    Produto = read[1].ToString();
                                    PrecoCusto = float.Parse(read[2].ToString());
                                    PrecoVenda = float.Parse(read[3].ToString());
                                    conta++;
                                }

                                // Two or three matches open the PesquisaProduto dialog. The
                                // exchange with it goes through static fields on parametros:
                                // codigo is reset to 0 first, pesquisa carries the search text,
                                // and on return a non-zero codigo means a product was picked, with
                                // its name in pesquisa.
                                if (conta != 1)
                                {
                                    conn.desconectar();
                                    parametros.codigo = 0;
                                    parametros.pesquisa = txbBuscaProduto.Text;
                                    PesquisaProduto PesPd = new PesquisaProduto(parametros.CodEmpresa, false);
                                    PesPd.ShowDialog();

                                    if (parametros.codigo != 0)
                                    {
                                        // These parses throw if the dialog left precovendanota or
                                        // precocusto unparsable, which lands in the outer catch
                                        // with an error box.
                                        float precovenda = float.Parse(parametros.precovendanota);
                                        float precocusto = float.Parse(parametros.precocusto);
                                        txbNomeProduto.Text = parametros.pesquisa;
                                        txbCodProduto.Text = parametros.codigo.ToString();
                                        // Moves focus onward (Shift+Tab if Shift was held),
                                        // normally toward the quantity box.
                                        SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                                    }
                                    else
                                        txbBuscaProduto.Focus();
                                }
                                else
                                {
                                    // Exactly one match: it is taken directly without showing the
                                    // picker.
                                    txbNomeProduto.Text = Produto;
                                    txbCodProduto.Text = CodProduto.ToString();
                                }
                            }
                            else
                            {
                                // No match for the description: clears the result boxes and
                                // returns before the search text is wiped, so the user can correct
                                // it.
                                MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txbCodProduto.Text = "";
                                txbNomeProduto.Text = "";
                                conn.desconectar();
                                txbBuscaProduto.Focus();
                                return;
                            }
                        }
                    }
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // Any other failure, such as a connection error, is shown here; the search box
                    // is still cleared below.
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after every Enter that did not return early, so the box is emptied for the
                // next search whether the lookup succeeded or not.
                txbBuscaProduto.Text = "";
            }
        }

        /// <summary>
        /// Adds the resolved product with its quantity as a new dgvProduto row. The checks run in
        /// order: description, product, empty quantity, then a quantity that is not a positive
        /// number; the first failure shows a message and focuses its field.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            float quantidadeInformada;
            if (txbDescricao.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco!");
                txbDescricao.Focus();
            }
            else

            if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco!");
                txbBuscaProduto.Focus();
            }
            else
            if (txbQuantidade.Text == "")
            {
                MessageBox.Show("Quantidade não pode ficar em branco!");
                txbQuantidade.Focus();
            }
            else
            if (!float.TryParse(txbQuantidade.Text, out quantidadeInformada) || quantidadeInformada <= 0)
            {
                MessageBox.Show("Quantidade não pode ser menor ou igual a zero!");
                txbQuantidade.Focus();
            }
            else
            {
                // The product code is compared as text against column 0, so a product can appear
                // at most once per quotation.
                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    if (dgvProduto.Rows[i].Cells[0].Value.ToString() == txbCodProduto.Text)
                    {
                        MessageBox.Show("Já existe um lançamento para esse produto nesse incentivo!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbBuscaProduto.Focus();
                        return;
                    }
                }

                // The grid stores the quantity as culture-formatted text with three decimals via
                // N3, for example 2.5 is shown as "2,500" under a comma-decimal culture; the
                // insert methods convert that text back.
                float quantidade = float.Parse(txbQuantidade.Text);
                dgvProduto.Rows.Add(txbCodProduto.Text, txbNomeProduto.Text, quantidade.ToString("N3"));
                dgvProduto.ClearSelection();
                // Scrolls so the row just added is visible at the bottom.
                dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;
                conn.desconectar();
                txbCodProduto.Text = "";
                txbNomeProduto.Text = "";
                txbBuscaProduto.Text = "";
                // Resets the quantity to the same default used on load, ready for the next
                // product.
                txbQuantidade.Text = "1,000";
                txbBuscaProduto.Focus();
            }
        }

        private void CadCotacao_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the focused control. With a code
            // entered, Escape clears the screen; on an empty code it closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                if (txbCodigo.Text != "")
                    LimpaTela();
                else
                    this.Close();
            }
            // Enter acts like Tab across the whole form (Shift+Enter like Shift+Tab), which is how
            // fields advance after a value is typed.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Enter character as handled at form level, so single-line text boxes do not
        /// also receive it after KeyDown has already turned it into a Tab.
        /// </summary>
        private void CadCotacao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
                e.Handled = true;
        }

        /// <summary>
        /// Saves on F3 or the Gravar button. A closed quotation is refused, and a blank
        /// description, no supplier or no product stops the save. A blank code inserts a new
        /// header; otherwise the existing header is updated. Both paths then rewrite every child
        /// table on both databases, clear the screen and open CotacaoEnvioFornecedor for the saved
        /// code.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // "FECHADA" is only ever set by buscaCotacao, from a stored Situacao other than 'A'.
            if (txbSituacao.Text == "FECHADA")
            {
                MessageBox.Show("Não pode alterar uma cotação fechada");

            }
            else 
            if (txbDescricao.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco");
                txbDescricao.Focus();
            }
            else
            if (dgvFornecedor.Rows.Count <= 0)
            {
                MessageBox.Show("Deve ser lançado pelo menos um fornecedor para continuar");
            }
            else
            if (dgvProduto.Rows.Count <= 0)
            {
                MessageBox.Show("Deve ser lançado pelo menos um produto para continuar");
            }
            else
            if (txbCodigo.Text == "")
            {
                int codigoNovo = 0;
                try
                {
                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // New headers always start with Situacao 'A'. SCOPE_IDENTITY returns the
                    // identity generated by this insert, and ExecuteScalar reads it as the new
                    // code.
                    comando.CommandText = "INSERT INTO CotacaoC(Descricao, Situacao, DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodEmp) VALUES " + "(@Descricao, 'A', getdate(), @Usuario, @CodEmp); SELECT SCOPE_IDENTITY()";
                    comando.Parameters.AddWithValue("@Descricao", txbDescricao.Text);
                    comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                    comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                    codigoNovo = Convert.ToInt32(comando.ExecuteScalar());
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // If the header insert fails nothing else is written, because the child tables
                    // need the new code.
                    MessageBox.Show(ex.Message);
                    return;
                }

                // The new header's code is the Codigo returned by the insert above. The child
                // rows below are keyed by it.
                int codigocotacao = codigoNovo;
                // Order matters. The local child methods each delete their own rows first.
                // GravaNuvemCabecalho must run before the two Nuvem inserts that follow it,
                // because it is the step that deletes the old CotacaoFornecedor and CotacaoProduto
                // copies. Each step catches its own errors, so a failure in one does not stop the
                // next.
                insereCotacaoFornecedor(codigocotacao);
                insereCotacaoProduto(codigocotacao);
                InsereCotacaoLancamento(codigocotacao);
                GravaNuvemCabecalho(codigocotacao, cnpjEmpresa, nomeEmpresa);
                InsereCotacaoFornecedorNuvem(codigocotacao, cnpjEmpresa);
                InsereCotacaoProdutoNuvem(codigocotacao, cnpjEmpresa);
                InsereCotacaoLancamentoNuvem(codigocotacao, cnpjEmpresa);

                LimpaTela();

                // Modal, so the screen is already cleared when the send dialog opens and stays
                // that way after it closes.
                CotacaoEnvioFornecedor cEF = new CotacaoEnvioFornecedor(codigocotacao.ToString());
                cEF.ShowDialog();
            }
            else
            {
                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                // Only the description and audit columns change; Situacao is not touched on
                // update.
                comando.CommandText = "update CotacaoC set Descricao = @Descricao, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario where Codigo = @Codigo";
                comando.Parameters.AddWithValue("@Descricao", txbDescricao.Text);
                comando.Parameters.AddWithValue("@Usuario", parametros.usuario ?? "");
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();
                // Throws if txbCodigo holds non-numeric text; buscaCotacao has then already failed
                // and cleared the code, so in practice it holds a loaded quotation code.
                int codigocotacao = Convert.ToInt32(txbCodigo.Text);
                insereCotacaoFornecedor(codigocotacao);
                insereCotacaoProduto(codigocotacao);
                InsereCotacaoLancamento(codigocotacao);
                GravaNuvemCabecalho(codigocotacao, cnpjEmpresa, nomeEmpresa);
                InsereCotacaoFornecedorNuvem(codigocotacao, cnpjEmpresa);
                InsereCotacaoProdutoNuvem(codigocotacao, cnpjEmpresa);
                InsereCotacaoLancamentoNuvem(codigocotacao, cnpjEmpresa);

                LimpaTela();

                CotacaoEnvioFornecedor cEF = new CotacaoEnvioFornecedor(codigocotacao.ToString());
                cEF.ShowDialog();
            }
        }

        /// <summary>
        /// Resets the copy of one quotation on the second database for this CNPJ. It deletes the
        /// header, supplier and product rows there, then inserts a fresh header marked 'ABERTA'.
        /// Lancamento rows are left for InsereCotacaoLancamentoNuvem, which deletes its own.
        /// </summary>
        public void GravaNuvemCabecalho(int codigoCotacaoC, string cnpjEmpresa, string nomeEmpresa)
        {
            // The three parameters are added once and shared by all four statements below; each
            // statement uses only the ones it names.
            comandoCotacao.Parameters.Clear();
            comandoCotacao.Parameters.AddWithValue("@CNPJ", cnpjEmpresa ?? "");
            comandoCotacao.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            comandoCotacao.Parameters.AddWithValue("@NomeEmpresa", nomeEmpresa ?? "");

            connCotacao.desconectar();
            connCotacao.conectar();
            // Every delete is scoped by both code and CNPJ, so quotations of other companies with
            // the same code are left alone.
            comandoCotacao.CommandText = "delete from CotacaoC where Codigo = '" + codigoCotacaoC.ToString() + "' and CNPJ = @CNPJ";
            comandoCotacao.ExecuteNonQuery();
            connCotacao.desconectar();

            connCotacao.desconectar();
            connCotacao.conectar();
            comandoCotacao.CommandText = "delete from CotacaoFornecedor where CodCotacaoC = '" + codigoCotacaoC.ToString() + "' and CNPJ = @CNPJ";
            comandoCotacao.ExecuteNonQuery();
            connCotacao.desconectar();

            connCotacao.desconectar();
            connCotacao.conectar();
            comandoCotacao.CommandText = "delete from CotacaoProduto where CodCotacaoC = '" + codigoCotacaoC.ToString() + "' and CNPJ = @CNPJ";
            comandoCotacao.ExecuteNonQuery();
            connCotacao.desconectar();

            connCotacao.desconectar();
            connCotacao.conectar();
            // The header copy stores Situacao as the word 'ABERTA', unlike the local 'A' code, and
            // takes the quotation code explicitly instead of generating one.
            comandoCotacao.CommandText = "insert into CotacaoC(Codigo, Situacao, CodEmp, CNPJ, NomeEmpresa) values ('" + codigoCotacaoC.ToString() + "','ABERTA' , @CodEmp, @CNPJ, @NomeEmpresa )";
            comandoCotacao.ExecuteNonQuery();
            connCotacao.desconectar();
        }

        /// <summary>
        /// Replaces the local supplier list of a quotation: deletes all its rows, then inserts one
        /// row per dgvFornecedor row with Finalizado 'N'.
        /// </summary>
        public void insereCotacaoFornecedor(int codigocotacao)
        {
            conn.desconectar();
            conn.conectar();
            // The code is an int, so concatenating it yields a plain number in quotes, for example
            // '15'.
            comando.CommandText = "delete from CotacaoFornecedor where CodCotacaoC = '" + codigocotacao.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();
            
            conn.desconectar();

            string insere = "insert into CotacaoFornecedor(CodCotacaoC, CodFornecedor, NomeFornecedor, Finalizado) values (@CodCotacaoC, @CodFornecedor, @NomeFornecedor, @Finalizado)";

            try
            {
                conn.conectar();

                // A fresh command is built per row so its parameter list never carries values from
                // the previous row.
                for (int i = 0; i < dgvFornecedor.RowCount; i++)
                {
                    SqlCommand inserecmd = new SqlCommand(insere, conn.conectar());

                    inserecmd.Parameters.AddWithValue("@CodCotacaoC", codigocotacao);
                    // Column 0 holds the supplier code and column 1 the name, as added by
                    // btnInserir_Click or buscaCotacao.
                    inserecmd.Parameters.AddWithValue("@CodFornecedor", dgvFornecedor.Rows[i].Cells[0].Value);
                    inserecmd.Parameters.AddWithValue("@NomeFornecedor", dgvFornecedor.Rows[i].Cells[1].Value);
                    inserecmd.Parameters.AddWithValue("@Finalizado", "N");

                    inserecmd.CommandText = insere;
                    inserecmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Adds one CNPJ-tagged supplier row per grid row to the second database. It deletes
        /// nothing itself, relying on GravaNuvemCabecalho having just removed the old rows for this
        /// code and CNPJ.
        /// </summary>
        public void InsereCotacaoFornecedorNuvem(int codigocotacao, string cnpjEmpresa)
        {
            connCotacao.desconectar();

            string insere = "insert into CotacaoFornecedor(CodCotacaoC, CodFornecedor, NomeFornecedor, CNPJ, Finalizado) values (@CodCotacaoC, @CodFornecedor, @NomeFornecedor, @CNPJ, @Finalizado)";

            try
            {
                conn.conectar();

                for (int i = 0; i < dgvFornecedor.RowCount; i++)
                {
                    // Each row's command runs on the connection that connCotacao.conectar returns.
                    SqlCommand inserecmd = new SqlCommand(insere, connCotacao.conectar());

                    inserecmd.Parameters.AddWithValue("@CodCotacaoC", codigocotacao);
                    inserecmd.Parameters.AddWithValue("@CodFornecedor", dgvFornecedor.Rows[i].Cells[0].Value);
                    inserecmd.Parameters.AddWithValue("@NomeFornecedor", dgvFornecedor.Rows[i].Cells[1].Value);
                    inserecmd.Parameters.AddWithValue("@CNPJ", cnpjEmpresa);
                    inserecmd.Parameters.AddWithValue("@Finalizado", "N");

                    inserecmd.CommandText = insere;
                    inserecmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Replaces the local product list of a quotation: deletes all its rows, then inserts one
        /// row per dgvProduto row.
        /// </summary>
        public void insereCotacaoProduto(int codigocotacao)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "delete from CotacaoProduto where CodCotacaoC = '" + codigocotacao.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();

            conn.desconectar();

            string insere = "insert into CotacaoProduto(CodCotacaoC, CodProduto, NomeProduto, Quantidade) values (@CodCotacaoC, @CodProduto, @NomeProduto, @Quantidade)";

            try
            {
                conn.conectar();

                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    SqlCommand inserecmd = new SqlCommand(insere, conn.conectar());

                    // Turns the grid's culture-formatted quantity into dot-decimal text:
                    // "1.234,500" loses the group dot to give "1234,500", then the comma becomes a
                    // dot for "1234.500".
                    string quantidade = dgvProduto.Rows[i].Cells[2].Value.ToString();
                    quantidade = quantidade.Replace(".", "");
                    quantidade = quantidade.Replace(',', '.');

                    inserecmd.Parameters.AddWithValue("@CodCotacaoC", codigocotacao);
                    inserecmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[0].Value);
                    inserecmd.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[1].Value);
                    inserecmd.Parameters.AddWithValue("@Quantidade", quantidade);

                    inserecmd.CommandText = insere;
                    inserecmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Replaces the local price lines: deletes all lines of the quotation, then inserts one
        /// line per supplier-product pair with unit and total price 0. For example, 2 suppliers and
        /// 3 products give 6 lines.
        /// </summary>
        public void InsereCotacaoLancamento(int codigocotacao)
        {
            conn.desconectar();
            conn.conectar();
            comando.CommandText = "delete from CotacaoLancamento where CodCotacaoC = '" + codigocotacao.ToString() + "'";
            comando.ExecuteNonQuery();
            conn.desconectar();

            // The outer loop walks suppliers and the inner loop walks products, so lines come out
            // grouped by supplier.
            for (int i = 0; i < dgvFornecedor.Rows.Count; i++)
            {
                conn.desconectar();

                string insere = "insert into CotacaoLancamento(CodCotacaoC, CodProduto, CodFornecedor, Quantidade, PrecoUnitario, PrecoTotal) values (@CodCotacaoC, @CodProduto, @CodFornecedor, @Quantidade, @PrecoUnitario, @PrecoTotal)";

                try
                {
                    conn.conectar();

                    for (int j = 0; j < dgvProduto.RowCount; j++)
                    {
                        SqlCommand inserecmd = new SqlCommand(insere, conn.conectar());

                        // Same quantity text conversion as in insereCotacaoProduto, so every
                        // supplier's line carries the product's requested quantity.
                        string quantidade = dgvProduto.Rows[j].Cells[2].Value.ToString();
                        quantidade = quantidade.Replace(".", "");
                        quantidade = quantidade.Replace(',', '.');

                        inserecmd.Parameters.AddWithValue("@CodCotacaoC", codigocotacao);
                        inserecmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[j].Cells[0].Value);
                        inserecmd.Parameters.AddWithValue("@CodFornecedor", dgvFornecedor.Rows[i].Cells[0].Value);
                        inserecmd.Parameters.AddWithValue("@Quantidade", quantidade);
                        // Prices start at zero, to be filled in later per supplier.
                        inserecmd.Parameters.AddWithValue("@PrecoUnitario", 0);
                        inserecmd.Parameters.AddWithValue("@PrecoTotal", 0);

                        inserecmd.CommandText = insere;
                        inserecmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Rebuilds the CNPJ-tagged price lines on the second database. Unlike the other Nuvem
        /// inserts, it deletes its own old lines for this code and CNPJ first, then writes the same
        /// supplier-product grid as InsereCotacaoLancamento with zero prices and the CNPJ.
        /// </summary>
        public void InsereCotacaoLancamentoNuvem(int codigocotacao, string cnpjEmpresa)
        {
            connCotacao.desconectar();
            connCotacao.conectar();
            // Clearing here drops the parameters GravaNuvemCabecalho left on the shared command
            // before @CNPJ is added again.
            comandoCotacao.Parameters.Clear();
            comandoCotacao.CommandText = "delete from CotacaoLancamento where CodCotacaoC = '" + codigocotacao.ToString() + "' and CNPJ = @CNPJ";
            comandoCotacao.Parameters.AddWithValue("@CNPJ", cnpjEmpresa ?? "");
            comandoCotacao.ExecuteNonQuery();
            connCotacao.desconectar();

            for (int i = 0; i < dgvFornecedor.Rows.Count; i++)
            {
                conn.desconectar();

                string insere = "insert into CotacaoLancamento(CodCotacaoC, CodProduto, CodFornecedor, Quantidade, PrecoUnitario, PrecoTotal, CNPJ) values (@CodCotacaoC, @CodProduto, @CodFornecedor, @Quantidade, @PrecoUnitario, @PrecoTotal, @CNPJ)";

                try
                {
                    conn.conectar();

                    for (int j = 0; j < dgvProduto.RowCount; j++)
                    {
                        // Each line's insert runs on the connection that connCotacao.conectar
                        // returns.
                        SqlCommand inserecmd = new SqlCommand(insere, connCotacao.conectar());

                        string quantidade = dgvProduto.Rows[j].Cells[2].Value.ToString();
                        quantidade = quantidade.Replace(".", "");
                        quantidade = quantidade.Replace(',', '.');

                        inserecmd.Parameters.AddWithValue("@CodCotacaoC", codigocotacao);
                        inserecmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[j].Cells[0].Value);
                        inserecmd.Parameters.AddWithValue("@CodFornecedor", dgvFornecedor.Rows[i].Cells[0].Value);
                        inserecmd.Parameters.AddWithValue("@Quantidade", quantidade);
                        inserecmd.Parameters.AddWithValue("@PrecoUnitario", 0);
                        inserecmd.Parameters.AddWithValue("@PrecoTotal", 0);
                        inserecmd.Parameters.AddWithValue("@CNPJ", cnpjEmpresa);

                        inserecmd.CommandText = insere;
                        inserecmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        

        /// <summary>
        /// Adds one CNPJ-tagged product row per grid row to the second database, with the quantity
        /// converted to dot-decimal text as in the local insert. Old rows were removed earlier by
        /// GravaNuvemCabecalho.
        /// </summary>
        public void InsereCotacaoProdutoNuvem(int codigocotacao, string cnpjEmpresa)
        {
            connCotacao.desconectar();

            string insere = "insert into CotacaoProduto(CodCotacaoC, CodProduto, NomeProduto, Quantidade, CNPJ) values (@CodCotacaoC, @CodProduto, @NomeProduto, @Quantidade, @CNPJ)";

            try
            {
                conn.conectar();

                for (int i = 0; i < dgvProduto.RowCount; i++)
                {
                    SqlCommand inserecmd = new SqlCommand(insere, connCotacao.conectar());

                    string quantidade = dgvProduto.Rows[i].Cells[2].Value.ToString();
                    quantidade = quantidade.Replace(".", "");
                    quantidade = quantidade.Replace(',', '.');

                    inserecmd.Parameters.AddWithValue("@CodCotacaoC", codigocotacao);
                    inserecmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[0].Value);
                    inserecmd.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[1].Value);
                    inserecmd.Parameters.AddWithValue("@Quantidade", quantidade);
                    inserecmd.Parameters.AddWithValue("@CNPJ", cnpjEmpresa);

                    inserecmd.CommandText = insere;
                    inserecmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the form to an empty new-quotation state. The code box is re-enabled and focused
        /// so a code can be typed or a new quotation started; the search and entry boxes on the
        /// tabs keep their text.
        /// </summary>
        public void LimpaTela()
        {
            // Undoes the lock that buscaCotacao sets once a quotation is loaded.
            txbCodigo.Enabled = true;
            dgvFornecedor.Rows.Clear();
            dgvProduto.Rows.Clear();
            txbCodigo.Text = "";
            txbCodigo.Focus();
            txbDescricao.Text = "";
            txbSituacao.Text = "";
            toolUsuariodata.Text = "";
        }

        /// <summary>
        /// Leaving a filled code box is the only trigger that loads a quotation, including after
        /// the Buscar dialog fills the box.
        /// </summary>
        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
                buscaCotacao();
        }

        /// <summary>
        /// Loads the quotation whose code is in txbCodigo: the header first, then the suppliers,
        /// then the products. Supplier and product names are looked up fresh by code rather than
        /// taken from the stored name columns. Any failure clears the screen and shows the error.
        /// </summary>
        private void buscaCotacao()
        {
            conn.desconectar();

            try
            {
                // The grids are emptied first so a reload never appends to rows from a previous
                // quotation.
                dgvFornecedor.Rows.Clear();
                dgvProduto.Rows.Clear();

                conn.desconectar();
                // Builds the last-save timestamp as text: style 103 gives dd/mm/yyyy and style 14
                // cut to 8 characters gives hh:mi:ss, for example "05/03/2024 14:07:09".
                string sqlCabecalho = "select Descricao, Situacao, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, UsuarioUltimaGravacao from CotacaoC WHERE codigo = @Codigo";
                SqlCommand cmdCabecalho = new SqlCommand(sqlCabecalho, conn.conectar());
                cmdCabecalho.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                using (IDataReader rd = cmdCabecalho.ExecuteReader())
                {
                    // For a code with no header row, Read returns false and the column reads below
                    // throw, which ends in the catch with the screen cleared.
                    rd.Read();
                    this.txbDescricao.Text = rd["Descricao"].ToString();
                    this.toolUsuariodata.Text = rd["UsuarioUltimaGravacao"].ToString() + " " + rd["DataHoraUltimaGravacao"].ToString();
                    string situacao = rd["Situacao"].ToString();
                    // Only 'A' reads as open; any other stored value is shown as FECHADA, which
                    // then blocks saving.
                    if (situacao == "A")
                        situacao = "ABERTA";
                    else
                        situacao = "FECHADA";
                    txbSituacao.Text = situacao;
                }

                string sqlFornecedores = "select CodFornecedor, NomeFornecedor  FROM CotacaoFornecedor WHERE CodCotacaoC  = @Codigo";
                SqlCommand cmdFornecedores = new SqlCommand(sqlFornecedores, conn.conectar());
                cmdFornecedores.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader drFornecedores = cmdFornecedores.ExecuteReader();

                while (drFornecedores.Read())
                {
                    // The name column is filled from the Fornecedor table by code via
                    // buscaCampoTabela.
                    dgvFornecedor.Rows.Add(drFornecedores["CodFornecedor"].ToString(), campo.buscaCampoTabela("Nome", "Fornecedor", drFornecedores["CodFornecedor"].ToString()));
                    dgvFornecedor.ClearSelection();
                }
                conn.desconectar();
                // Locks the code once a quotation is loaded, so saves keep going to this code
                // until LimpaTela.
                txbCodigo.Enabled = false;

                string sqlProdutos = "select CodProduto, NomeProduto, Quantidade FROM CotacaoProduto WHERE CodCotacaoC  = @Codigo";
                SqlCommand cmdProdutos = new SqlCommand(sqlProdutos, conn.conectar());
                cmdProdutos.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                conn.conectar();
                SqlDataReader drProdutos = cmdProdutos.ExecuteReader();

                while (drProdutos.Read())
                {
                    // Parses the stored quantity with the current culture and reformats it with
                    // N3, the same text form button1_Click puts in the grid.
                    float quantidade = float.Parse(drProdutos["Quantidade"].ToString());
                    dgvProduto.Rows.Add(drProdutos["CodProduto"].ToString(), campo.buscaCampoTabela("Descricao", "Produto", drProdutos["CodProduto"].ToString()), quantidade.ToString("N3"));
                    dgvProduto.ClearSelection();
                }

                conn.desconectar();
            }
            catch (Exception ex)
            {
                LimpaTela();
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodigo.Focus();
            }
            conn.desconectar();
        }

        private void toolLimpar_Click(object sender, EventArgs e)
        {
            LimpaTela();
        }

        /// <summary>
        /// Deletes the quotation in txbCodigo from the main database after a Yes/No confirmation:
        /// product rows, then supplier rows, then the header, then a log entry.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The DialogResult name is compared as upper-case text, so only Yes proceeds.
            if (MessageBox.Show("Confirma Exclusão da Cotação?", "Cotação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                // The single @Codigo parameter is added once and reused by all three deletes
                // below.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);

                conn.conectar();
                // Child rows go before the header that owns them.
                comando.CommandText = "delete from CotacaoProduto where CodCotacaoC = @Codigo";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "delete from CotacaoFornecedor where CodCotacaoC = @Codigo";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                comando.CommandText = "delete from CotacaoC where Codigo = @Codigo";
                comando.ExecuteNonQuery();
                conn.desconectar();
                Principal.Variaveis.InsereLog inseriFun = new Variaveis.InsereLog();
                // The log records the code and description, which are read before LimpaTela
                // empties them.
                inseriFun.insereLog(txbDescricao.Text, "COTACAO", "DELETE", "DELETOU COTAÇÃO: " + txbCodigo.Text + " DA DESCRICAO: " + txbDescricao.Text);

                LimpaTela();
                MessageBox.Show("Cotação Excluida com Sucesso!", "Cotação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Cuidado, você pode perder a cotação", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the quotation search on F2 or the Buscar button. A non-zero codigoCotacao means a
        /// pick: the screen is cleared and the code placed in txbCodigo. The data itself loads when
        /// that box next loses focus.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Aplic_Busca.BuscaCotacao busca = new Aplic_Busca.BuscaCotacao(false);
            busca.ShowDialog();
            if (busca.codigoCotacao != 0)
            {
                LimpaTela();
                txbCodigo.Text = busca.codigoCotacao.ToString();
            }
        }

        /// <summary>
        /// Resolves the supplier search text on leaving the box, with the same rules as the product
        /// search: digits as first character mean a code lookup; otherwise a name search fills
        /// directly on exactly one match or opens PesquisaFornecedor through parametros.codigo and
        /// parametros.pesquisa.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {

                if (txbFornecedor.Text == "")
                {
                    txbCodFornecedor.Text = "";
                    return;
                }
                else
                {
                    // Only the first character decides code versus name search.
                    if (Char.IsDigit(txbFornecedor.Text[0]))
                    {
                        try
                        {

                            conn.desconectar();
                            string sql = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and codigo = @Codigo";
                            // This local comando hides the shared field of the same name inside
                            // this block.
                            SqlCommand comando = new SqlCommand(sql, conn.conectar());
                            comando.Parameters.AddWithValue("@Codigo", txbFornecedor.Text);
                            conn.conectar();

                            using (IDataReader rd = comando.ExecuteReader())
                            {
                                // With no active supplier of that code, Read returns false and the
                                // reads throw, so the catch reports "not found".
                                rd.Read();
                                txbCodFornecedor.Text = rd[0].ToString();
                                txbFornecedor.Text = rd[1].ToString();
                            }
                        }
                        catch (Exception)
                        {
                            txbFornecedor.Focus();
                            txbCodFornecedor.Text = "";
                            txbFornecedor.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbFornecedor.Focus();
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        // Unlike the product search, this name search has no row limit, so the
                        // loop below counts every match.
                        string sql2 = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and nome like  '%' + @Nome + '%'";
                        SqlCommand cmd2 = new SqlCommand(sql2, conn.conectar());
                        cmd2.Parameters.AddWithValue("@Nome", txbFornecedor.Text);
                        conn.conectar();
                        SqlDataReader read = cmd2.ExecuteReader();
                        if (!read.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbFornecedor.Text = "";
                            txbCodFornecedor.Text = "";
                            conn.desconectar();
                            txbFornecedor.Focus();
                            return;
                        }
                        int conta = 0;
                        int codigo = 0;
                        string nome = "";
                        while (read.Read())
                        {
                            codigo = Convert.ToInt32(read[0].ToString());
                            nome = read[1].ToString();
                            conta++;
                        }

                        // Zero is ruled out above, so this branch means two or more matches.
                        if (conta != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = txbFornecedor.Text;
                            PesquisaFornecedor pf = new PesquisaFornecedor();
                            pf.ShowDialog();
                            // parametros.codigo was set to 0 before the dialog, so non-zero here
                            // means a supplier was picked.
                            if (parametros.codigo != 0)
                            {
                                txbFornecedor.Text = parametros.pesquisa;
                                txbCodFornecedor.Text = parametros.codigo.ToString();
                            }
                            else
                            {
                                txbCodFornecedor.Text = "";
                                txbFornecedor.Focus();
                            }
                        }
                        else
                        {
                            txbFornecedor.Text = nome;
                            txbCodFornecedor.Text = codigo.ToString();
                        }
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the resolved supplier to dgvFornecedor after checking that a description and a
        /// supplier code are present, and that the supplier is not already listed.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (txbDescricao.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco!");
                txbDescricao.Focus();
            }
            else

            if (txbCodFornecedor.Text == "")
            {
                MessageBox.Show("Fornecedor não pode ficar em branco!");
                txbCodFornecedor.Focus();
            }
            else
            {
                for (int i = 0; i < dgvFornecedor.RowCount; i++)
                {
                    // Codes are compared as text against column 0, so each supplier can appear at
                    // most once.
                    if (dgvFornecedor.Rows[i].Cells[0].Value.ToString() == txbCodFornecedor.Text)
                    {
                        MessageBox.Show("Já existe um lançamento para esse fornecedor nessa cotação!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbBuscaProduto.Focus();
                        return;
                    }
                }

                dgvFornecedor.Rows.Add(txbCodFornecedor.Text, txbFornecedor.Text);
                dgvFornecedor.ClearSelection();
                // Scrolls to the row just added so it stays visible as the list grows.
                dgvFornecedor.FirstDisplayedScrollingRowIndex = dgvFornecedor.RowCount - 1;
                conn.desconectar();
                txbCodFornecedor.Text = "";
                txbFornecedor.Text = "";
                txbFornecedor.Focus();
            }
        }

        /// <summary>
        /// An emptied quantity box falls back to the default "1,000" instead of staying blank, so
        /// the empty check in button1_Click only sees blank text if focus never left the box.
        /// </summary>
        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            if (txbQuantidade.Text == "")
                txbQuantidade.Text = "1,000";
        }
    }
}
