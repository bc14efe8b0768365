/*
 * Loads, saves and deletes a product for one company on the product form, moving data between SQL
 * Server tables and the form's text boxes, check boxes and grids. BuscaProduto reads the product
 * together with its price and stock rows for the company, then fills the supplier, EAN,
 * last-entry, surcharge/discount and tax-class parts of the screen. gravaAcrescimoDesconto,
 * atualizaPreco and insereProdutoFornecedor write grid and price values back. The delete menu
 * handler refuses while any of the tables VendaD, OrcamentoD, CondicionalD, EntradaD, NotaFiscalD,
 * DevolucaoD or CRMProdutos holds the product code; otherwise it removes the product's rows from
 * every related table. Several methods share the comando field, so each clears its parameters
 * before adding its own, and grid values typed with a comma decimal separator are rewritten with a
 * dot before being sent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using Principal.Dados;
using Principal.Variaveis;


namespace Principal
{
    public partial class Produto : Form
    {

        private Principal.Etiquetas1_print impEtiq1 = null;
        private Principal.EtiquetasBalanca_Print impEtBal = null;

        int notificao = 0;
        
        /// <summary>
        /// Replaces the surcharge/discount rows of one product in one company with the lines of
        /// dgvDescontoAcrescimo. It first deletes every stored row for that product and company,
        /// then inserts one row per filled grid line. A line removed from the grid therefore
        /// disappears from the table, and an empty grid leaves no rows at all. Every statement runs
        /// on the shared comando, with the conn helper disconnected and reconnected around it.
        /// </summary>
        private void gravaAcrescimoDesconto(string codigoProduto, int codigoEmpresa)
        {
            conn.desconectar();
            conn.conectar();
            comando.Parameters.Clear();
            comando.Parameters.AddWithValue("@CodProduto", codigoProduto ?? "");
            comando.Parameters.AddWithValue("@CodEmp", codigoEmpresa.ToString());
            comando.CommandText = "DELETE FROM ProdutoAcrescimoDesconto where CodProduto = @CodProduto" + " and CodEmp = @CodEmp";
            comando.ExecuteNonQuery();
            conn.desconectar();
            // Rows are read by index: column 0 holds the payment method and column 1 the value.
            for (int i = 0; i < dgvDescontoAcrescimo.RowCount; i++)
            {
                // Rows with an empty payment or value cell, such as one the user cleared in the
                // grid, are skipped, so Cells[0] and Cells[1] are non-null below.
                if (Convert.ToString(dgvDescontoAcrescimo.Rows[i].Cells[0].Value) == "" || Convert.ToString(dgvDescontoAcrescimo.Rows[i].Cells[1].Value) == "")
                    continue;
                string valor = dgvDescontoAcrescimo.Rows[i].Cells[1].Value.ToString();

                // Turns comma-decimal grid text into dot-decimal text for SQL: "1.234,56" first
                // loses its thousands dot to become "1234,56", then the comma becomes a dot,
                // giving "1234.56". The order matters, since swapping the two replaces would also
                // strip the new decimal point.
                valor = valor.Replace(".", "");
                valor = valor.Replace(',', '.');

                conn.desconectar();
                conn.conectar();
                // Parameters are cleared on every pass because comando keeps them between
                // executions; without this the names added for the previous row would still be
                // attached.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@FormaPagamento", dgvDescontoAcrescimo.Rows[i].Cells[0].Value.ToString());
                comando.Parameters.AddWithValue("@CodProduto", codigoProduto ?? "");
                comando.Parameters.AddWithValue("@Valor", valor);
                comando.Parameters.AddWithValue("@CodEmp", codigoEmpresa.ToString());
                comando.CommandText = "insert into ProdutoAcrescimoDesconto (FormaPagamento, CodProduto, Valor, CodEmp) values (@FormaPagamento, " +
                    "@CodProduto, @Valor, @CodEmp)";
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            // Leaves comando empty for the next user; with an empty grid this runs straight after
            // the delete.
            comando.Parameters.Clear();
        }

        /// <summary>
        /// Writes the price fields of one product for one company with a single UPDATE on
        /// ProdutoPreco. Only valorDescontoMultiplo is converted from comma to dot decimal here.
        /// The other price and date strings are sent exactly as passed, and a null among them
        /// becomes an empty string. If no ProdutoPreco row matches the product and company, nothing
        /// changes and no error appears. Any exception, including a null valorDescontoMultiplo
        /// failing at its first Replace, is caught and shown in a message box, so the caller
        /// carries on.
        /// </summary>
        private void atualizaPreco(string custo, string precovenda, string precoprazo, string precopromocao, string datainiciopromocao, string datafimpromocao, string diferencagelado, string codigopromocao, int codigoproduto, int codigoempresa, int multiplo, string valorDescontoMultiplo) {
            try
            {
                string valorDesconto = valorDescontoMultiplo;
                // Same conversion as in gravaAcrescimoDesconto: "12,50" becomes "12.50".
                valorDesconto = valorDesconto.Replace(".", "");
                valorDesconto = valorDesconto.Replace(',', '.');

                conn.desconectar();
                conn.conectar();
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@PrecoCusto", custo ?? "");
                comando.Parameters.AddWithValue("@PrecoVenda", precovenda ?? "");
                comando.Parameters.AddWithValue("@PrecoVendaPrazo", precoprazo ?? "");
                comando.Parameters.AddWithValue("@PrecoPromocao", precopromocao ?? "");
                comando.Parameters.AddWithValue("@DataInicioPromocao", datainiciopromocao ?? "");
                comando.Parameters.AddWithValue("@DataFimPromocao", datafimpromocao ?? "");
                comando.Parameters.AddWithValue("@DiferencaGelado", diferencagelado ?? "");
                comando.Parameters.AddWithValue("@CodPromocaoC", codigopromocao ?? "");
                // The integer arguments are sent as text like the rest, so SQL Server's own
                // conversion to each column's type applies.
                comando.Parameters.AddWithValue("@Multiplo", multiplo.ToString());
                comando.Parameters.AddWithValue("@ValorDescontoMultiplo", valorDesconto);
                comando.Parameters.AddWithValue("@CodProduto", codigoproduto.ToString());
                comando.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                comando.CommandText = "update ProdutoPreco set  PrecoCusto = @PrecoCusto, PrecoVenda = @PrecoVenda, " +
                    "PrecoVendaPrazo = @PrecoVendaPrazo, PrecoPromocao = @PrecoPromocao, " +
                    "DataInicioPromocao = @DataInicioPromocao, DataFimPromocao = @DataFimPromocao, " +
                    "DiferencaGelado = @DiferencaGelado, CodPromocaoC = @CodPromocaoC, " +
                    "Multiplo = @Multiplo, ValorDescontoMultiplo = @ValorDescontoMultiplo " +
                    "where CodProduto = @CodProduto and CodEmp = @CodEmp";
                comando.ExecuteNonQuery();
                // Parameters are cleared only on success; after an exception they stay on comando
                // until the next method clears them.
                comando.Parameters.Clear();
                conn.desconectar();
            }
            catch (Exception err) {
                MessageBox.Show("Não atualizou preço! " + err.Message);
            }
        }

        /// <summary>
        /// Inserts one ProdutoFornecedor row for each line of dgvProdutoFornecedor, under the
        /// product code currently in txbCodigo. It deletes nothing, so rows already stored for the
        /// product stay as they are. Column 0, which BuscaProduto fills with the stored row's
        /// Codigo, is not sent. Each line gets its own SqlCommand on the connection that
        /// conn.conectar() returns. The first failure stops the loop and shows its message, leaving
        /// the lines inserted before it in place.
        /// </summary>
        public void insereProdutoFornecedor()
        {
            conn.desconectar(); 
            string query = "insert into ProdutoFornecedor" +
            "(CodProduto, " +
            "CodProdutoFornecedor, " +
            "CodFornecedor, " +
            "NomeFornecedor, " +
            "QuantidadeEmbalagem) " +
            "values (@CodProduto, @CodProdutoFornecedor, " +
            "@CodFornecedor, " +
            "@NomeFornecedor, " +
            "@QuantidadeEmbalagem)";

            try
            {
                conn.conectar(); 

                for (int i = 0; i < dgvProdutoFornecedor.RowCount; i++)
                {
                    SqlCommand Comandoprod = new SqlCommand(query, conn.conectar());

                    // Convert.ToString turns a null or DBNull cell into an empty string, so an
                    // empty quantity passes the replaces without error; "1.000,500" becomes
                    // "1000.500".
                    string valor = Convert.ToString(dgvProdutoFornecedor.Rows[i].Cells[4].Value);

                    valor = valor.Replace(".", "");
                    valor = valor.Replace(',', '.');

                    Comandoprod.Parameters.AddWithValue("@CodProduto", txbCodigo.Text);
                    // Cell values go in as the objects the grid holds; for rows loaded by
                    // BuscaProduto, column 2 holds an int. A null cell gives a parameter whose
                    // value SqlClient does not send, so that insert fails and the loop stops at
                    // that line.
                    Comandoprod.Parameters.AddWithValue("@CodProdutoFornecedor", dgvProdutoFornecedor.Rows[i].Cells[1].Value);
                    Comandoprod.Parameters.AddWithValue("@CodFornecedor", dgvProdutoFornecedor.Rows[i].Cells[2].Value);
                    Comandoprod.Parameters.AddWithValue("@NomeFornecedor", dgvProdutoFornecedor.Rows[i].Cells[3].Value);
                    Comandoprod.Parameters.AddWithValue("@QuantidadeEmbalagem", valor);
                    Comandoprod.CommandText = query;
                    Comandoprod.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Counts the rows of Empresa. A COUNT query returns one row, so the loop runs once and
        /// quantidade ends as that count; it stays 0 only if the reader has no rows.
        /// </summary>
        private int buscaQuantidadeEmpresa()
        {
            conn.desconectar();
            string sql = "select count(Codigo) as Codigo from Empresa";
            // This local comando hides the shared comando field, so the count leaves the field's
            // text and parameters untouched.
            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            conn.conectar();
            SqlDataReader registro = comando.ExecuteReader();
            int quantidade = 0;
            if (registro.HasRows)
            {
                while (registro.Read())
                {
                    quantidade = Convert.ToInt32(registro[0]);
                }
            }
            return quantidade;
        }

        /// <summary>
        /// Escape (key value 27) either closes the form or clears it, depending on whether
        /// txbCodigo can take focus. Focus() returns false while the box is disabled, as
        /// BuscaProduto leaves it after a load. In that case limpatela is called instead of closing
        /// the form.
        /// </summary>
        private void Produto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {
                if (txbCodigo.Focus())
                    this.Close();
                else
                    limpatela();
            }

            // Enter acts like Tab and Shift+Enter like Shift+Tab, by sending that keystroke on to
            // the active control.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+{TAB}" : "{TAB}"));
            }
        }

        /// <summary>
        /// Deletes the loaded product after a Yes answer, but only when no checked table holds its
        /// code.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult confirmacao = MessageBox.Show("Deseja realmente excluir?",
                                                      "Excluir",
                                                      MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Question,
                                                      MessageBoxDefaultButton.Button1);
            // DialogResult.Yes.ToString() is "Yes", so upper-casing the result and comparing it
            // with "YES" is how Yes is detected.
            if (confirmacao.ToString().ToUpper() == "YES")
            {
                //Caso encontre algum registro, não apagar
                VericaRegistro registro = new VericaRegistro();
                // The checks run one at a time, and the chain stops at the first table for which
                // buscaRegistro returns true. The warning text is the same for every table, so it
                // does not say which one held the code.
                if (registro.buscaRegistro("CodProduto", "VendaD", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Produto não pode ser excluido, pois já existe registro!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (registro.buscaRegistro("CodProduto", "OrcamentoD", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Produto não pode ser excluido, pois já existe registro!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (registro.buscaRegistro("CodProduto", "CondicionalD", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Produto não pode ser excluido, pois já existe registro!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (registro.buscaRegistro("CodProduto", "EntradaD", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Produto não pode ser excluido, pois já existe registro!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (registro.buscaRegistro("CodProduto", "NotaFiscalD", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Produto não pode ser excluido, pois já existe registro!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (registro.buscaRegistro("CodProduto", "DevolucaoD", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Produto não pode ser excluido, pois já existe registro!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (registro.buscaRegistro("CodProduto", "CRMProdutos", txbCodigo.Text, ""))
                {
                    MessageBox.Show("Produto não pode ser excluido, pois já existe registro!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    // One @CodProduto parameter serves every DELETE below, because only
                    // CommandText changes between them. Estoque, ProdutoComponentes, ProdutoPreco,
                    // EtiquetaD and ProdutoFornecedor rows go before the Produto row, and EAN and
                    // ProdutoAcrescimoDesconto rows after it. ProdutoComponentes is matched on
                    // CodProdutoBase and Produto on Codigo. No statement filters by company, so
                    // the product's rows for every company are removed.
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@CodProduto", txbCodigo.Text);

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from Estoque where CodProduto = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from ProdutoComponentes where CodProdutoBase = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from ProdutoPreco where CodProduto = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // DELETAR ETIQUETAD
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from EtiquetaD where CodProduto = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "delete from ProdutoFornecedor where CodProduto = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "delete from Produto where Codigo = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "DELETE FROM EAN where CodProduto = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "DELETE FROM ProdutoAcrescimoDesconto where CodProduto = @CodProduto";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    // Clears the shared parameter so later users of comando do not inherit
                    // @CodProduto.
                    comando.Parameters.Clear();

                    // The log takes the description text as it stands before limpatela runs,
                    // passing it in two argument positions.
                    Principal.Variaveis.InsereLog log = new Principal.Variaveis.InsereLog();
                    log.insereLog(txbDescricao.Text, "PRODUTO", "DELETE", txbDescricao.Text);

                    limpatela();

                    MessageBox.Show("Cadastro Excluido com Sucesso!", "Cadastro",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // Answering No still shows this caution, then leaves without deleting anything.
                MessageBox.Show("Cuidado, você pode perder informações", "Aviso",
                      MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the BuscaProduto search dialog for the current company and puts the chosen code
        /// into txbCodigo. parametros.codigo is set to 0 first and serves as the sentinel. If it is
        /// still 0 when the modal dialog closes, nothing was picked and the form is left as it was.
        /// limpatela runs before the code is written, so the box ends holding the new code.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.codigo = 0;
            BuscaProduto busca = new BuscaProduto(codigoempresa);
            busca.ShowDialog();

            if (parametros.codigo != 0)
            {
                limpatela();
                txbCodigo.Text = parametros.codigo.ToString();
            }

        }

        /// <summary>
        /// Marking Enter as handled keeps the character from reaching the focused control; the
        /// focus move itself happens in Produto_KeyDown.
        /// </summary>
        private void Produto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Loads one product of the company in codigoempresa into every part of the form. The main
        /// query inner-joins Produto with ProdutoPreco and ProdutoEstoque, both filtered on that
        /// company. A product lacking either row for the company therefore counts as not found: the
        /// form is cleared, a message appears and the method returns. After the main fields, up to
        /// five further queries fill the supplier grid, the EAN grid, the last-entry boxes, the
        /// surcharge/discount grid and the tax-class description. Errors in that later part show
        /// their message and still leave txbCodigo disabled.
        /// </summary>
        private void BuscaProduto(string codigoprod)
        {
            try
            {
                // The promotion fields are reset first, so when no row is found they stay empty
                // instead of holding the previous product's promotion.
                txbEstoque.Enabled = false;
                precopromocao = "";
                datainiciopromocao = "";
                datafimpromocao = "";
                conn.desconectar();
                // Prices come back as text with the decimal point swapped for a comma, and a null
                // price comes back as 0. This lets float.Parse, which follows the current culture,
                // read them where that culture uses a comma separator. Dates use style 103
                // (dd/mm/yyyy), the last-save time keeps style 14 cut to hh:mi:ss, and a null
                // Multiplo reads as 2.
                string sql = ("select prd.Codigo, prd.Imagem, Descricao, CodSecao, NomeSecao, Unidade, Estoque, " +
                    "REPLACE(isnull(PrecoCusto,0), '.', ',') as PrecoCusto, REPLACE(isnull(PrecoVenda,0), '.', ',') as PrecoVenda, " +
                    " NCM, DescricaoNCM, ProdutoBal, TipoBalanca, CodigoBalanca, Ativo, " +
                    " CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as " +
                    "DataHoraUltimaGravacao, UsuarioUltimaGravacao, CodTributacao, NomeTributacao, DescricaoBalanca, " +
                    "PermiteDecimal, convert(varchar, DataInicioPromocao, 103) as DataInicioPromocao, " +
                    "convert(varchar, DataFimPromocao, 103) as DataFimPromocao, isnull(REPLACE(isnull(PrecoPromocao,0), '.', ','),0) as PrecoPromocao, " +
                    "REPLACE(isnull(PrecoVendaPrazo,0), '.', ',') as PrecoVendaPrazo, DescricaoResumida, " +
                    "isnull(REPLACE(DiferencaGelado, '.', ','),0) as DiferencaGelado, BotaoConsumer, DescricaoConsumer, " +
                    "isnull(est.EstoqueAtual,0) EstoqueAtual, isnull(est.EstoqueMinimo,0) as EstoqueMinimo, isnull(est.EstoqueMaximo,0) as EstoqueMaximo, " +
                    "CodFabricante, UtilizaComponentes, UtilizaUsoContinuo, DiasUsoContinuo, CodFamilia, CodPromocaoC, " +
                    "DescricaoCompleta, CSTPisCofins, CodPontoImpressao, CodVasilhame, isnull(prd.QuantidadeEmbalagem,0) QuantidadeEmbalagem, " +
                    "isnull(EnviaForcaVendas, 'N') EnviaForcaVendas, isnull(est.MediaVendas,0) as MediaVendas, est.EstoqueCongelado, " +
                    "CodProdutoANP, DescricaoProdutoANP, TipoProduto, isnull(ValidadeBalanca, 0) ValidadeBalanca, isnull(pre.Multiplo,2) Multiplo, isnull(pre.ValorDescontoMultiplo,0) ValorDescontoMultiplo, " +
                    "Corredor, Prateleira, prd.CodCSTIBSCBC, prd.CodClassificacaoTributaria, isnull(ImprimirFicha,'N') ImprimirFicha, prd.CEST " +
                    "FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo inner join ProdutoEstoque as est on prd.Codigo = est.CodProduto " +
                    "WHERE prd.codigo = @CodProduto and pre.CodEmp = @CodEmp and est.CodEmp = @CodEmp");
                SqlCommand comando1 = new SqlCommand(sql, conn.conectar());
                conn.conectar();
                // Carries @CodProduto and @CodEmp; a null codigoprod is sent as an empty string.
                SqlCommand busca_produto = new SqlCommand(sql, conn.conectar());
                busca_produto.Parameters.AddWithValue("@CodProduto", codigoprod ?? "");
                busca_produto.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                conn.conectar();
                SqlDataReader registro = busca_produto.ExecuteReader();
                if (!registro.HasRows)
                {
                    limpatela();
                    MessageBox.Show("Nenhum dado foi encontrado!", "Aviso",
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Information);
                    conn.desconectar();
                    return;
                }



                try
                {
                    // If more than one row matched, each pass would overwrite the boxes and the
                    // last row read would win.
                    if (registro.HasRows)
                    {
                        
                        while (registro.Read())
                        {
                            txbCodigo.Text = registro["Codigo"].ToString();
                            txbCEST.Text = registro["CEST"].ToString();
            txbDescricao.Text = registro["Descricao"].ToString();
                            txbProd.Text = registro["Descricao"].ToString();
                            txbCodSecao.Text = registro["CodSecao"].ToString();
                            txbCodFabricante.Text = registro["CodFabricante"].ToString();
                            txbCodFamilia.Text = registro["CodFamilia"].ToString();
                            // The names for family, section, print point, container and tax class
                            // are looked up by code through campo.buscaCampoTabela, one call per
                            // field.
                            txbNomeFamilia.Text = campo.buscaCampoTabela("Descricao", "Familia", txbCodFamilia.Text);
                            txbSecao.Text = campo.buscaCampoTabela("Descricao", "Secao", txbCodSecao.Text);
                            txbUnidade.Text = registro["Unidade"].ToString();
                            txbEstoque.Text = registro["Estoque"].ToString();

                            // float.Parse throws on text it cannot read in the current culture;
                            // that exception goes to the inner catch and leaves the form only
                            // partly filled.
                            float custo = float.Parse(registro["PrecoCusto"].ToString());
                            float venda = float.Parse(registro["PrecoVenda"].ToString());

                            txbPrecoCusto.Text = custo.ToString("N2");
                            txbPrecoVenda.Text = venda.ToString("N2");
                            txbNCM.Text = registro["NCM"].ToString();
                            // ncmAtual, cstPisCofinsAtual and codTributacaoAtual keep the values
                            // as loaded, apart from the boxes the user can edit.
                            ncmAtual = registro["NCM"].ToString();
                            txbDescricaoNCM.Text = registro["DescricaoNCM"].ToString();
                            cmbCSTPISCOFINS.Text = registro["CSTPisCofins"].ToString();
                            cstPisCofinsAtual = registro["CSTPisCofins"].ToString();
                            txbDescricaoCompleta.Text = registro["DescricaoCompleta"].ToString();
                            txbCodPontoImpressao.Text = registro["CodPontoImpressao"].ToString();
                            txbNomePontoImpressao.Text = campo.buscaCampoTabela("Descricao", "PontoImpressao", txbCodPontoImpressao.Text);
                            txbCodVasilhame.Text = registro["CodVasilhame"].ToString();
                            txbNomeVasilhame.Text = campo.buscaCampoTabela("Descricao", "Vasilhame", txbCodVasilhame.Text);
                            float qtdeemb = float.Parse(registro["QuantidadeEmbalagem"].ToString());
                            txbQuantidadeEmbalagem.Text = qtdeemb.ToString("N3");
                            txbCodProdutoANP.Text = registro["CodProdutoANP"].ToString();
                            txbDescricaoProdutoANP.Text = registro["DescricaoProdutoANP"].ToString();
                            txbDiasValidade.Text = registro["ValidadeBalanca"].ToString();
                            cmbMultiplo.Text = registro["Multiplo"].ToString();
                            float valordesconto = float.Parse(registro["ValorDescontoMultiplo"].ToString());
                            txbDescontoMultiplo.Text = valordesconto.ToString("N2");


                            
                            // A code other than 1 to 4 leaves cmbTipoProduto with whatever text it
                            // already had.
                            if (registro["TipoProduto"].ToString() == "1")
                                cmbTipoProduto.Text = "1-FINAL";
                            else if (registro["TipoProduto"].ToString() == "2")
                                cmbTipoProduto.Text = "2-MATERIA PRIMA";
                            else if (registro["TipoProduto"].ToString() == "3")
                                cmbTipoProduto.Text = "3-RECEITA";
                            else if (registro["TipoProduto"].ToString() == "4")
                                cmbTipoProduto.Text = "4-DESMEMBRAMENTO";

                            float mediavendas = float.Parse(registro["MediaVendas"].ToString());
                            txbMediaVendas.Text = mediavendas.ToString("N3");

                            if (registro["ProdutoBal"].ToString() == "S")
                            {
                                chkProdutoBalanca.Checked = true;
                            }
                            else
                            {
                                chkProdutoBalanca.Checked = false;
                            }

                            if (registro["ImprimirFicha"].ToString() == "S")
                            {
                                chkImprimirFicha.Checked = true;
                            }
                            else
                            {
                                chkImprimirFicha.Checked = false;
                            }

                            if (registro["EnviaForcaVendas"].ToString() == "S")
                            {
                                chkEnviaForcaVendas.Checked = true;
                            }
                            else
                            {
                                chkEnviaForcaVendas.Checked = false;
                            }

                            // Any TipoBalanca other than "P", null included, selects unit rather
                            // than weight.
                            if (registro["TipoBalanca"].ToString() == "P")
                            {
                                radioPeso.Checked = true;
                            }
                            else
                            {
                                radioUnidade.Checked = true;
                            }

                            txbCodigoBal.Text = registro["CodigoBalanca"].ToString();


                            // The box shows inactivity, so only "N" ticks it; a null Ativo counts
                            // as active.
                            if (registro["Ativo"].ToString() == "N")
                            {
                                chkInativo.Checked = true;
                            }
                            else
                            {
                                chkInativo.Checked = false;
                            }

                            toolUsuariodata.Text = registro["UsuarioUltimaGravacao"].ToString() + " " +
                                registro["DataHoraUltimaGravacao"].ToString();
                            txbCodTributacao.Text = registro["CodTributacao"].ToString();
                            codTributacaoAtual = registro["CodTributacao"].ToString();
                            txbNomeTributacao.Text = campo.buscaCampoTabela("Descricao", "TributacaoC", txbCodTributacao.Text);
                            txbDescricaoBalanca.Text = registro["DescricaoBalanca"].ToString();

                            if (registro["PermiteDecimal"].ToString() == "S")
                            {
                                chkPermiteDecimal.Checked = true;
                            }
                            else
                            {
                                chkPermiteDecimal.Checked = false;
                            }
                            if (registro["BotaoConsumer"].ToString() == "S")
                            {
                                chkBotaoConsumer.Checked = true;
                            }
                            else
                            {
                                chkBotaoConsumer.Checked = false;
                            }

                            // A null Imagem reads as DBNull, whose text is empty, so the cast to
                            // byte[] runs only when a value exists; otherwise picImagemProduto is
                            // not assigned here.
                            if (registro["Imagem"].ToString() != "")
                            {
                                byte[] img = null;
                                img = (byte[])registro["Imagem"];
                                Image logo = null;

                                if (img != null)
                                    logo = edit.ByteParaImagem(img);
                                picImagemProduto.Image = logo;
                            }

                            txbDataInicialPromocao.Text = registro["DataInicioPromocao"].ToString();
                            datainiciopromocao = registro["DataInicioPromocao"].ToString();
                            txbDataFinalPromocao.Text = registro["DataFimPromocao"].ToString();
                            datafimpromocao = registro["DataFimPromocao"].ToString();
                            // The local float precopromocao hides the field of the same name, so
                            // this.precopromocao is needed to store the N2 text on the form.
                            float precopromocao = float.Parse(registro["PrecoPromocao"].ToString());
                            float precoprazo = float.Parse(registro["PrecoVendaPrazo"].ToString());
                            txbPrecoPromocao.Text = precopromocao.ToString("N2");
                            this.precopromocao = precopromocao.ToString("N2");
                            txbPrecoPrazo.Text = precoprazo.ToString("N2");
                            txbDescricaoResumida.Text = registro["DescricaoResumida"].ToString();
                            txbDescricaoConsumer.Text = registro["DescricaoConsumer"].ToString();

                            // The value is tested as a number. Anything above zero ticks the box
                            // and shows the query's comma text unformatted, while zero shows
                            // "0,00" and locks the box.
                            if (float.Parse(registro["DiferencaGelado"].ToString()) > 0)
                            {
                                chkDiferenciaGelado.Checked = true;
                                txbPrecoDiferenciaGelado.Text = registro["DiferencaGelado"].ToString();
                                txbPrecoDiferenciaGelado.Enabled = true;
                            }
                            else
                            {
                                chkDiferenciaGelado.Checked = false;
                                txbPrecoDiferenciaGelado.Text = "0,00";
                                txbPrecoDiferenciaGelado.Enabled = false;
                            }

                            // Computes markup over cost and margin over sale price from the same
                            // two values. Cost 10,00 and sale 15,00 give (15 - 10) / 10 * 100 =
                            // 50,00 in txbMargem and (15 - 10) / 15 * 100 = 33,33 % in
                            // txbMargemRealVenda. These are float divisions, so a zero cost gives
                            // infinity instead of an exception, and zero cost with zero sale gives
                            // NaN.
                            float margem = float.Parse(registro["PrecoCusto"].ToString());
                            float margemreal = float.Parse(registro["PrecoVenda"].ToString());
                            float calculominus = margemreal - margem;
                            float calculotecnica = (calculominus / margem) * 100;
                            float calculoempirica = (calculominus / margemreal) * 100;

                            txbMargem.Text = calculotecnica.ToString("N2");
                            txbMargemRealVenda.Text = calculoempirica.ToString("N2") + " %";


                            // The same two formulas with the installment price: cost 10,00 and
                            // PrecoVendaPrazo 20,00 give 100,00 and 50,00 %.
                            float margemprazo = float.Parse(registro["PrecoCusto"].ToString());
                            float margemrealprazo = float.Parse(registro["PrecoVendaPrazo"].ToString());
                            float calculominusprazo = margemrealprazo - margemprazo;
                            float calculotecnicaprazo = (calculominusprazo / margemprazo) * 100;
                            float calculoempiricaprazo = (calculominusprazo / margemrealprazo) * 100;

                            txbMargemPrazo.Text = calculotecnicaprazo.ToString("N2");
                            txbMargemRealVendaPrazo.Text = calculoempiricaprazo.ToString("N2") + " %";

                            float estoque = float.Parse(registro["EstoqueAtual"].ToString());
                            txbEstoque.Text = estoque.ToString("N3");

                            // Only ticks the box; any other value leaves chkUsoContinuo as it was.
                            if (registro["UtilizaUsoContinuo"].ToString() == "S")
                                chkUsoContinuo.Checked = true;

                            txbDiasUsoContinuo.Text = registro["DiasUsoContinuo"].ToString();
                            txbCodPromocao.Text = registro["CodPromocaoC"].ToString();

                            float EstMin = float.Parse(registro["EstoqueMinimo"].ToString());
                            float EstMax = float.Parse(registro["EstoqueMaximo"].ToString());
                            txbEstoqueMinimo.Text = EstMin.ToString("N3");
                            txbEstoqueMaximo.Text = EstMax.ToString("N3");

                            if (registro["EstoqueCongelado"].ToString() == "S") lblEstoqueCongelado.Visible = true;
                            else  lblEstoqueCongelado.Visible = false;

                            txbCorredor.Text = registro["Corredor"].ToString();
                            txbPrateleira.Text = registro["Prateleira"].ToString();

                            txbCodCSTIBSCBS.Text = registro["CodCSTIBSCBC"].ToString();
                            txbDescricaoCSTIBSCBS.Text = campo.buscaCampoTabela("Descricao", "CSTIBSCBS", txbCodCSTIBSCBS.Text);
                            txbCodClassTrib.Text = registro["CodClassificacaoTributaria"].ToString();
                        }
                        conn.desconectar();

                        // The grid is emptied before rows are added, so loading a product twice
                        // does not stack its supplier lines.
                        dgvProdutoFornecedor.DataSource = null;
                        dgvProdutoFornecedor.Rows.Clear();
                        dgvProdutoFornecedor.Refresh();

                        conn.desconectar();
                        /////BUSCAS PRODUTO FORNECEDOR        
                        string sql3 = "select Codigo, CodProdutoFornecedor, CodFornecedor, NomeFornecedor, QuantidadeEmbalagem " +
                                      "from ProdutoFornecedor where CodProduto = @CodProduto";
                        // Each later query gets its own SqlCommand and parameters, so none of them
                        // touches the comando field.
                        SqlCommand comando3 = new SqlCommand(sql3, conn.conectar());
                        comando3.Parameters.AddWithValue("@CodProduto", txbCodigo.Text);
                        conn.conectar();
                        SqlDataReader registro3 = comando3.ExecuteReader();
                        if (registro3.HasRows)
                        {
                            while (registro3.Read())
                            {
                                // Column 0 keeps the table's Codigo and column 2 keeps
                                // CodFornecedor as an int; the quantity is shown as N2 here, while
                                // the main QuantidadeEmbalagem box uses N3.
                                float qtdeEmb = float.Parse(registro3["QuantidadeEmbalagem"].ToString());
                                dgvProdutoFornecedor.Rows.Add(new object[] {registro3["Codigo"].ToString(),
                                                                             registro3["CodProdutoFornecedor"].ToString(),
                                                                             Convert.ToInt32(registro3["CodFornecedor"]),
                                                                             registro3["NomeFornecedor"].ToString(),
                                                                             qtdeEmb.ToString("N2")});
                                dgvProdutoFornecedor.ClearSelection();
                            }
                        }

                        conn.desconectar();

                        /////BUSCAS EAN        
                        dgvEAN.DataSource = null;
                        dgvEAN.Rows.Clear();
                        dgvEAN.Refresh();

                        conn.desconectar();

                        string sql4 = "select EAN from EAN where CodProduto = @CodProduto";
                        SqlCommand comando4 = new SqlCommand(sql4, conn.conectar());
                        comando4.Parameters.AddWithValue("@CodProduto", txbCodigo.Text);
                        conn.conectar();
                        SqlDataReader registro4 = comando4.ExecuteReader();
                        if (registro4.HasRows)
                        {
                            while (registro4.Read())
                            {
                                // Adds one grid row per EAN stored for the product.
                                dgvEAN.Rows.Add(new object[] { registro4["EAN"].ToString() });
                                dgvEAN.ClearSelection();
                            }
                        }

                        conn.desconectar();

                        conn.desconectar();

                        /////BUSCAS ULTIMA ENTRADA     

                        string sql5 = "select distinct max(c.DataEntrada), convert(varchar, DataEntrada, 103) as DataEntrada , convert(varchar(5), c.CodFornecedor) + ' - ' + c.NomeFornecedor as Fornecedor, c.Usuario, d.PrecoCusto " +
                                        "from EntradaC c inner join EntradaD d on c.Codigo = d.CodigoEntradaC where d.CodProduto = @CodProduto " +
                                        "and c.DataEntrada = (select MAX(c.DataEntrada) from EntradaC c " +
                                        "inner join EntradaD d on d.CodigoEntradaC = c.Codigo where CodProduto = @CodProduto and c.CodEmp = @CodEmp)" +
                                        " and c.CodEmp = @CodEmp" +
                                        " group by c.CodFornecedor, c.NomeFornecedor, c.DataEntrada, c.Usuario, d.PrecoCusto";
                        // The subquery finds the latest DataEntrada among this company's entries
                        // that contain the product, and the outer query keeps entries of that date
                        // grouped by supplier, user and cost. If several share the date, the loop
                        // leaves the last one read in the boxes; if none exist, the four boxes
                        // keep their text. The company here comes from parametros.CodEmpresa,
                        // while the other queries use codigoempresa.
                        SqlCommand comando5 = new SqlCommand(sql5, conn.conectar());
                        comando5.Parameters.AddWithValue("@CodProduto", txbCodigo.Text);
                        comando5.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader registro5 = comando5.ExecuteReader();
                        if (registro5.HasRows)
                        {
                            while (registro5.Read())
                            {
                                float contCusto = float.Parse(registro5["PrecoCusto"].ToString());

                                txbDataUltimaEntrada.Text = registro5["DataEntrada"].ToString();
                                txbFornecedorUltimaEntrada.Text = registro5["Fornecedor"].ToString();
                                txbUsuarioUltimaEntrada.Text = registro5["Usuario"].ToString();
                                txbCustoUltimaEntrada.Text = contCusto.ToString("N2");
                            }
                        }

                        conn.desconectar();

                        /////BUSCAS ACRESCIMO DESCONTO        

                        dgvDescontoAcrescimo.DataSource = null;
                        dgvDescontoAcrescimo.Rows.Clear();
                        dgvDescontoAcrescimo.Refresh();

                        conn.desconectar();

                        string sql6 = "select FormaPagamento, Valor from ProdutoAcrescimoDesconto where CodProduto = @CodProduto" +
                                        " and CodEmp = @CodEmp";
                        SqlCommand comando6 = new SqlCommand(sql6, conn.conectar());
                        comando6.Parameters.AddWithValue("@CodProduto", txbCodigo.Text);
                        comando6.Parameters.AddWithValue("@CodEmp", codigoempresa.ToString());
                        conn.conectar();
                        SqlDataReader registro6 = comando6.ExecuteReader();
                        if (registro6.HasRows)
                        {
                            while (registro6.Read())
                            {
                                // Values are parsed and shown as N2 text, the comma form that
                                // gravaAcrescimoDesconto turns back into dot form when saving.
                                float contDescAcresc = float.Parse(registro6["Valor"].ToString());
                                dgvDescontoAcrescimo.Rows.Add(new object[] { registro6["FormaPagamento"].ToString(), contDescAcresc.ToString("N2") });
                                dgvDescontoAcrescimo.ClearSelection();
                            }
                        }

                        conn.desconectar();

                        // The description is looked up only when a classification code was loaded;
                        // otherwise txbDescricaoClassTrib is not touched here.
                        if (txbCodClassTrib.Text != "")
                        {
                            conn.desconectar();
                            string sql7 = "select Nome_cClassTrib from ClassTributacao where cClassTrib = @cClassTrib";
                            SqlCommand comando7 = new SqlCommand(sql7, conn.conectar());
                            comando7.Parameters.AddWithValue("@cClassTrib", txbCodClassTrib.Text);
                            conn.conectar();
                            SqlDataReader registro7 = comando7.ExecuteReader();
                            if (registro7.HasRows)
                            {
                                while (registro7.Read())
                                {
                                    txbDescricaoClassTrib.Text = registro7["Nome_cClassTrib"].ToString();
                                }
                            }
                            conn.desconectar();
                        }
                    }
                }
                catch (Exception busca)
                {
                    MessageBox.Show(busca.Message);
                }

                // A disabled code box marks a loaded product. Produto_KeyDown relies on this,
                // since Focus() then fails and Escape clears the form instead of closing it. This
                // line runs even after an error in the inner block.
                txbCodigo.Enabled = false;


            }
            catch (Exception carrega)
            {
                // Reached when preparing or running the main query throws; the form is cleared and
                // focus goes back to the code box.
                limpatela();
                MessageBox.Show(carrega.Message + "Registro Não Encontrado !!!", "Aviso",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                txbCodigo.Focus();
            }
            // Runs after a normal load and after either catch, but not after the not-found return
            // above.
            conn.desconectar();
        }

    }
}
