/*
 * A modal dialog for changing a product's prices during goods entry from an XML file. The
 * constructor fills the fields from the caller's values. Load reads parameters that decide which
 * fields show or can be edited. Leaving or confirming a price or margin field recalculates markup
 * and real margin in both directions. Enter in the NCM or taxation field looks the value up in the
 * database, falling back to a search dialog when several rows match. Saving writes NCM and
 * taxation to the Produto row, returns the prices through the shared parametros members and public
 * fields, and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal.Classes;

namespace Principal
{
    public partial class AlteraPrecoEntradaMercadoria : Form
    {
        /// <summary>
        /// Output flags read by the caller once the dialog closes: cancelou is set only by the
        /// cancel button, custoRetornado, lote and datavalidade only by a successful save.
        /// </summary>
        public bool cancelou = false;
        public decimal custoRetornado = 0;
        public string lote, datavalidade;
        Conexao conn = new Conexao();
        /// <summary>
        /// One command whose connection is set in Load and reused by the save step. The lookup
        /// handlers build their own commands instead.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        BuscaCampoTabela campo = new BuscaCampoTabela();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        BuscaParametros parametro = new BuscaParametros();
        /// <summary>
        /// "S" when credit-price sales are enabled by parameter, "N" otherwise. It controls which
        /// fields are visible and whether the credit price is validated on save.
        /// </summary>
        string precovendaprazo = "N";
        /// <summary>
        /// Value of the dynamic parameter that allows editing the cost; only "S" enables the cost
        /// box.
        /// </summary>
        string pdAlteraCusto = "";

        /// <summary>
        /// Prices arrive as decimals and are shown formatted: cost with three decimals (N3), sale
        /// prices and margin with two (N2). The quantity is shown as given.
        /// </summary>
        public AlteraPrecoEntradaMercadoria(int codigoproduto, string nomeproduto, decimal custo, decimal venda, decimal margem, string quantidade_entrada, string ncm, string codTributacao, string ncmXML, decimal precoVendaPrazo)
        {
            InitializeComponent();
            txbCodProdutoXML.Text = codigoproduto.ToString();
            txbNomeProdutoXML.Text = nomeproduto;
            txbPrecoCusto.Text = custo.ToString("N3");
            txbPrecoVendaVista.Text = venda.ToString("N2");
            txbMargemVendaVista.Text = margem.ToString("N2");
            txbQuantidadeEntrada.Text = quantidade_entrada;
            txbPrecoVendaPrazo.Text = precoVendaPrazo.ToString("N2");

            // The product's own NCM has priority; the NCM from the XML is used only when the
            // product has none. In both branches the description is fetched for whichever code
            // ends up in the box.
            if (ncm != "")
            {
                txbNCM.Text = ncm;
                txbDescricaoNCM.Text = campo.buscaCampoTabelaCondicao("Descricao", "NCM", "NCM", txbNCM.Text);
                if (ncm == "")
                    txbNCM.Text = ncmXML;
            }
            else
            {
                txbNCM.Text = ncmXML;
                txbDescricaoNCM.Text = campo.buscaCampoTabelaCondicao("Descricao", "NCM", "NCM", txbNCM.Text);
            }
            // The taxation name is looked up only when a code was supplied, so an empty code
            // leaves both taxation boxes blank.
            if (codTributacao != "")
            {
                txbCodTributacao.Text = codTributacao;
                txbNomeTributacao.Text = campo.buscaCampoTabela("Descricao", "TributacaoC", txbCodTributacao.Text);
            }
        }

        /// <summary>
        /// The order matters: the price-mode flag must be settled before margemLucro runs.
        /// Otherwise the credit-price fields would be hidden or shown inconsistently with the
        /// values computed for them.
        /// </summary>
        private void AlteraPrecoEntradaMercadoria_Load(object sender, EventArgs e)
        {            
            comando.Connection = conn.conectar();

            if (parametro.buscaParamentros("PrecoPrazoVendas"))
                precovendaprazo = "S";

            if (precovendaprazo == "S")
            {
                lblPrecoVendaVista.Text = parametro.buscaParamentrosString("DescricaoPrecoVista");
                lblPrecoVendaPrazo.Text = parametro.buscaParamentrosString("DescricaoPrecoPrazo");
            }

            // With credit prices off, all six credit-price controls are hidden. margemLucro still
            // computes their values, but the user never sees them.
            if (precovendaprazo == "N")
            {
                txbPrecoVendaPrazo.Visible = false;
                lblPrecoVendaPrazo.Visible = false;
                lblMargemVendaPrazo.Visible = false;

                txbMargemVendaPrazo.Visible = false;
                lblMargemRealPrazo.Visible = false;
                txbMargemRealVendaPrazo.Visible = false;
            }

            // Fills the margin boxes from the prices the constructor set, because the margin
            // passed in is overwritten here.
            margemLucro();

            // The last argument is the default "N", so the validity/lot group stays hidden unless
            // the company parameter is set to "S".
            if (pd.buscaParametroDinamico("UTILIZA_CONTROLE_VALIDADE_LOTE_PRODUTO", parametros.CodEmpresa, "PRODUTO", "UTILIZA CONTROLE DE DATA DE VALIDADE E LOTE DO PRODUTO. S=SIM N=NÃO. PADRÃO=N", "N") == "N")
            {
                groupValidade.Visible = false;
            }

            //verificar parametro dinâmico para alteração de preço de custo
            pdAlteraCusto = pd.buscaParametroDinamico("PERMITE_ALTERAR_CUSTO_PRODUTO_ENTRADA_MERCADORIA_XML", parametros.CodEmpresa, "ENTRADA_MERCADORIA", "PERMITE ALTERAR O CAMPO DE CUSTO NA ENTRADA DE MERCADORIA QUANDO REALIZAR A IMPORTAÇÃO DO XML. S=SIM N=NÃO. PADRÃO=N", "N");
            // Cost is disabled in the designer; it becomes editable only when this parameter is
            // "S". Focus moves to it, and margins are recomputed once more.
            if (pdAlteraCusto == "S")
            {
                txbPrecoCusto.Enabled = true;
                txbPrecoCusto.Focus();
                margemLucro();
            }

        }
        /// <summary>
        /// Recomputes four derived values from the cost and the two sale prices. Markup is (sale −
        /// cost) / cost × 100; real margin is (sale − cost) / sale × 100. Example: cost 10,00 and
        /// sale 15,00 give markup 50,00 and real margin 33,33 %. Any parse or division error is
        /// swallowed by the empty catch, leaving the boxes as they were.
        /// </summary>
        private void margemLucro()
        {
            try
            {
                // Empty boxes are set to the text "0,00", with a comma as decimal separator. The
                // exact-text comparisons below rely on that form.
                if (txbPrecoCusto.Text == "")
                    txbPrecoCusto.Text = "0,00";
                if (txbPrecoVendaVista.Text == "")
                    txbPrecoVendaVista.Text = "0,00";
                if (txbPrecoVendaPrazo.Text == "")
                    txbPrecoVendaPrazo.Text = "0,00";

                // validapreco only warns and moves focus; it does not stop the calculation that
                // follows.
                validapreco(txbPrecoVendaVista.Text, txbPrecoVendaVista);
                validapreco(txbPrecoCusto.Text, txbPrecoCusto);
                validapreco(txbPrecoVendaPrazo.Text, txbPrecoVendaPrazo);

                // A zero cash price gives a zero markup; the method returns here without touching
                // the credit or real-margin boxes.
                if (txbPrecoVendaVista.Text == "0,00")
                {
                    txbMargemVendaVista.Text = "0,00";
                    return;
                }

                // A zero cost avoids dividing by zero by forcing the markup to 100,00 and
                // returning early.
                if (txbPrecoCusto.Text == "0,00")
                {
                    txbMargemVendaVista.Text = "100,00";
                    return;
                }



                if (txbPrecoVendaVista.Text == "0")
                {
                    txbMargemVendaVista.Text = "0,00";
                    return;
                }

                // The default step above already replaced an empty credit price with "0,00", so
                // this copy of the cash price does not happen at this point.
                if (txbPrecoVendaPrazo.Text == "")
                {
                    txbPrecoVendaPrazo.Text = txbPrecoVendaVista.Text;
                }


                //calcula margem markup venda à vista

                if (txbPrecoCusto.Text != "" && txbPrecoVendaVista.Text != "")
                {
                    decimal custo = decimal.Parse(txbPrecoCusto.Text);
                    decimal venda = decimal.Parse(txbPrecoVendaVista.Text);


                    decimal subtr = venda - custo;
                    // Markup is based on cost: cost 8,00 and sale 10,00 give (2 / 8) × 100 =
                    // 25,00.
                    decimal divisao = (subtr / custo) * 100;


                    txbMargemVendaVista.Text = divisao.ToString("N2");
                }



                //calcula margem markup venda a prazo

                if (txbPrecoCusto.Text != "" && txbPrecoVendaPrazo.Text != "")
                {
                    decimal custo = decimal.Parse(txbPrecoCusto.Text);
                    decimal venda = decimal.Parse(txbPrecoVendaPrazo.Text);

                    decimal subtr = venda - custo;
                    // Same markup formula applied to the credit price. When credit prices are
                    // hidden, the result is stored but not shown.
                    decimal divisao = (subtr / custo) * 100;

                    txbMargemVendaPrazo.Text = divisao.ToString("N2");

                }


                //margem real venda áa vista

                if (txbPrecoCusto.Text != "" && txbPrecoVendaVista.Text != "")
                {
                    decimal custo = decimal.Parse(txbPrecoCusto.Text);
                    decimal venda = decimal.Parse(txbPrecoVendaVista.Text);

                    decimal subtr = venda - custo;
                    // Real margin divides by the sale price instead of the cost: cost 8,00 and
                    // sale 10,00 give (2 / 10) × 100 = 20,00 %. A " %" suffix is appended, so this
                    // box holds display text rather than a plain number.
                    decimal divisao = (subtr / venda) * 100;

                    txbMargemRealVenda.Text = divisao.ToString("N2") + " %";

                }

                //margem real venda a prazo

                if (txbPrecoCusto.Text != "" && txbPrecoVendaPrazo.Text != "")
                {
                    decimal custo = decimal.Parse(txbPrecoCusto.Text);
                    decimal venda = decimal.Parse(txbPrecoVendaPrazo.Text);

                    decimal subtr = venda - custo;
                    decimal divisao = (subtr / venda) * 100;

                    txbMargemRealVendaPrazo.Text = divisao.ToString("N2") + " %";

                }

            }
            catch
            {
                
            }

        }
        /// <summary>
        /// Checks one price only when it is not empty. A negative value shows a message and focuses
        /// the box, but the caller keeps going. A value that does not parse throws to the caller's
        /// catch.
        /// </summary>
        private void validapreco(string preco, TextBox texto)
        {

            if (preco != "")
            {
                if (decimal.Parse(preco) < 0)
                {
                    MessageBox.Show("Valor não pode ser negativo");
                    texto.Focus();
                }
            }
        }

        /// <summary>
        /// Enter in the cash price recalculates margins immediately. The form-level KeyDown then
        /// also moves focus to the next control.
        /// </summary>
        private void txbPrecoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                margemLucro();
            }
        }

        private void txbPrecoVenda_Leave(object sender, EventArgs e)
        {
            margemLucro();
        }

        /// <summary>
        /// With KeyPreview on, the form sees every key first. Enter is turned into Tab, and
        /// Shift+Enter into Shift+Tab, so the user moves between fields with Enter.
        /// </summary>
        private void AlteraPrecoEntradaMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : string.Empty) + "{TAB}");
            }
        }

        /// <summary>
        /// Marking Enter as handled in KeyPress keeps the Return character from reaching the
        /// focused control.
        /// </summary>
        private void AlteraPrecoEntradaMercadoria_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shared by the save button and the F3 menu shortcut. Checks run in this order: cash price
        /// not empty, credit price (only when enabled) not empty or zero, cost not empty, cash
        /// price non-zero, cost non-zero. Only when all pass are the product row updated and the
        /// values handed back. Any failure shows a message, focuses the offending box and leaves
        /// the form open.
        /// </summary>
        private void btnGravar_Click(object sender, EventArgs e)
        {
            decimal valor;
            
            if (txbPrecoVendaVista.Text == "")
            {
                MessageBox.Show("Preco de Venda não pode ser zerado"); txbPrecoVendaVista.Focus();

            }
            else
            {
                // The credit price is required only when credit-price sales are enabled; otherwise
                // its hidden value is returned without checks.
                if (precovendaprazo == "S")
                {
                    if (txbPrecoVendaPrazo.Text == "")
                    {
                        MessageBox.Show("Preco de Venda não pode ser zerado"); txbPrecoVendaPrazo.Focus();
                        return;
                    }
                    else if (!decimal.TryParse(txbPrecoVendaPrazo.Text, out valor) || valor == 0)
                    {
                        MessageBox.Show("Preco de Venda não pode ser zerado"); txbPrecoVendaPrazo.Focus();
                        return;
                    }
                }



                if (txbPrecoCusto.Text == "")
                {
                    MessageBox.Show("Preco de Custo não pode ser zerado"); txbPrecoCusto.Focus();
                }
                else if (!decimal.TryParse(txbPrecoVendaVista.Text, out valor) || valor == 0)
                {
                    MessageBox.Show("Preco de Venda não pode ser zerado"); txbPrecoVendaVista.Focus();
                }

                else if (!decimal.TryParse(txbPrecoCusto.Text, out valor) || valor == 0)
                {
                    MessageBox.Show("Preco de Custo não pode ser zerado"); txbPrecoCusto.Focus();
                }

                else
                {

                    // Refreshes the NCM description from the code now in the box, so a code typed
                    // without pressing Enter still gets its description saved.
                    if (txbNCM.Text != "")
                    {
                        txbDescricaoNCM.Text = campo.buscaDescricaoNCM(txbNCM.Text);
                    }

                    // A lot number requires an expiry date, but only when the validity group is
                    // shown. A date without a lot is accepted.
                    if (groupValidade.Visible)
                    {
                        if (txbLote.Text != "")
                        {
                            if (txbDataValidade.Text == "")
                            {
                                MessageBox.Show("Quando possui lote a data de validade não pode ficar em branco"); txbDataValidade.Focus();
                                return;
                            }
                        }
                    }
                    try
                    {
                        string descNCM = txbDescricaoNCM.Text;
                        // The description is cut to its first 150 characters before saving;
                        // shorter text is saved as it is.
                        if (descNCM.Length >= 150)
                            descNCM = descNCM.Substring(0, 150);

                        // Reconnecting gives the shared command a fresh open connection before
                        // ExecuteNonQuery; the lookup handlers may have closed it.
                        conn.desconectar();
                        conn.conectar();
                        //salvar ncm
                        comando.CommandText = ("update Produto set NCM = @ncm, DescricaoNCM = @descricaoNCM, CodTributacao = @codTributacao, NomeTributacao = @nomeTributacao where Codigo = @codigo");
                        comando.Parameters.Clear();
                        comando.Parameters.AddWithValue("@ncm", txbNCM.Text);
                        comando.Parameters.AddWithValue("@descricaoNCM", descNCM);
                        comando.Parameters.AddWithValue("@codTributacao", txbCodTributacao.Text);
                        comando.Parameters.AddWithValue("@nomeTributacao", txbNomeTributacao.Text);
                        comando.Parameters.AddWithValue("@codigo", txbCodProdutoXML.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception em)
                    {
                        // A failed update only shows the error; the code below still returns the
                        // prices and closes the form.
                        MessageBox.Show("Não atualizou o NCM e tributação do produto! : " + em.Message);
                    }

                    // Prices and margin go back through the shared parametros members rather than
                    // return values. alterouprecoentrada tells the caller they were changed.
                    custoRetornado = decimal.Parse(txbPrecoCusto.Text);

                    parametros.precodevendaentradamercadoria = decimal.Parse(txbPrecoVendaVista.Text);
                    parametros.margementradamercadoria = decimal.Parse(txbMargemVendaVista.Text);
                    parametros.precodevendaprazoentradamercadoria = decimal.Parse(txbPrecoVendaPrazo.Text);

                    parametros.alterouprecoentrada = true;
                    lote = txbLote.Text;
                    datavalidade = txbDataValidade.Text;
                    Close();
                }
            }
        }

        /// <summary>
        /// Enter in the NCM box resolves the text. A leading digit means an exact code lookup;
        /// anything else means a search on the description.
        /// </summary>
        private void txbNCM_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (txbNCM.Text == "")
                    {
                        txbDescricaoNCM.Text = "";
                        return;
                    }

                    // Only the first character is checked, so "84abc" is still treated as a code.
                    if (char.IsDigit(txbNCM.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();

                            string sql = "SELECT NCM, Descricao FROM NCM WHERE NCM = @ncm";

                            SqlCommand comand = new SqlCommand(sql, conn.conectar());
                            comand.Parameters.AddWithValue("@ncm", txbNCM.Text);
                            conn.conectar();

                            using (var reader = comand.ExecuteReader())
                            {

                                // With no matching row, Read returns false and reader[0] throws.
                                // The catch then clears both boxes and shows "not found" after the
                                // exception text.
                                reader.Read();
                                txbNCM.Text = reader[0].ToString();
                                txbDescricaoNCM.Text = reader[1].ToString();
                            }
                        }
                        catch (Exception x)
                        {
                            txbNCM.Focus();
                            txbNCM.Text = "";
                            txbDescricaoNCM.Text = "";
                            MessageBox.Show(x.Message + "Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        // The description search matches anywhere in the text, because the
                        // parameter is wrapped in % wildcards.
                        string sql = "SELECT NCM, Descricao FROM NCM WHERE descricao like '%' + @descricao + '%'";
                        SqlCommand comand = new SqlCommand(sql, conn.conectar());
                        comand.Parameters.AddWithValue("@descricao", txbNCM.Text);
                        conn.conectar();
                        SqlDataReader dr = comand.ExecuteReader();
                        if (!dr.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbDescricaoNCM.Text = "";
                            txbNCM.Text = "";
                            conn.desconectar();
                            return;
                        }

                        // FieldCount is the number of columns, two for this query. This branch
                        // therefore runs whenever there are rows: the typed text goes to
                        // PesquisaNCM through parametros.pesquisa, and the chosen code and
                        // description come back on the dialog's properties.
                        if (dr.FieldCount != 1)
                        {
                            conn.desconectar();
                            parametros.pesquisa = txbNCM.Text;
                            PesquisaNCM p = new PesquisaNCM();
                            p.ShowDialog();
                            // An empty returned code means nothing was chosen, and the boxes keep
                            // what the user typed.
                            if (p.codigoncmretornado != "")
                            {
                                txbDescricaoNCM.Text = p.descricaoncmretornado;
                                txbNCM.Text = p.codigoncmretornado;
                                SendKeys.Send((e.Shift ? "+" : string.Empty) + "{TAB}");
                            }
                        }
                        else
                        {
                            txbDescricaoNCM.Text = dr[1].ToString();
                            txbNCM.Text = Convert.ToString(dr[0]);
                            return;
                        }
                    }
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Enter in the taxation name box resolves it to a code and description. Text that begins
        /// with a digit is tried first as an exact description and then as a code. Other text is
        /// searched by partial description.
        /// </summary>
        private void txbNomeTributacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (txbNomeTributacao.Text == "")
                    {
                        txbCodTributacao.Text = "";
                        return;
                    }

                    if (char.IsDigit(txbNomeTributacao.Text[0]))
                    {

                        bool encontrou = false;
                        try
                        {
                            conn.desconectar();
                            string sql = "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao = @descricao ";

                            SqlCommand comand = new SqlCommand(sql, conn.conectar());
                            comand.Parameters.AddWithValue("@descricao", txbNomeTributacao.Text);
                            conn.conectar();

                            using (var reader = comand.ExecuteReader())
                            {

                                // When no row matches, reading reader[0] throws and the empty
                                // catch leaves encontrou false. That is what sends the lookup on to the
                                // search by code below.
                                reader.Read();
                                txbCodTributacao.Text = reader[0].ToString();
                                txbNomeTributacao.Text = reader[1].ToString();
                                encontrou = true;
                            }

                        }
                        catch (Exception)
                        {


                        }

                        // Reached when the exact-description lookup matched nothing. The same text
                        // is then tried as the Codigo, so typing "10" finds taxation code 10.
                        if (!encontrou)
                        {
                            try
                            {
                                conn.desconectar();
                                string sql = "SELECT Codigo, Descricao FROM TributacaoC WHERE codigo = @codigo ";

                                SqlCommand comand = new SqlCommand(sql, conn.conectar());
                                comand.Parameters.AddWithValue("@codigo", txbNomeTributacao.Text);
                                conn.conectar();

                                using (var reader = comand.ExecuteReader())
                                {

                                    reader.Read();
                                    txbCodTributacao.Text = reader[0].ToString();
                                    txbNomeTributacao.Text = reader[1].ToString();
                                }


                            }
                            catch (Exception)
                            {
								
                                // Neither lookup matched: both boxes are cleared, focus returns,
                                // and the user is told the record was not found.
                                txbNomeTributacao.Focus();
                                txbCodTributacao.Text = "";
                                txbNomeTributacao.Text = "";
                                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }

                    else
                    {
                        // Wildcard search on the description. The rows are counted below so that a
                        // single match can be taken without opening the search dialog.
                        string sql = "SELECT Codigo, Descricao FROM TributacaoC WHERE Descricao like '%' + @descricao + '%' ";
                        SqlCommand comand = new SqlCommand(sql, conn.conectar());
                        comand.Parameters.AddWithValue("@descricao", txbNomeTributacao.Text);
                        conn.conectar();
                        SqlDataReader dr = comand.ExecuteReader();
                        if (!dr.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbNomeTributacao.Text = "";
                            txbCodTributacao.Text = "";
                            conn.desconectar();
                            return;
                        }

                        int quantidade = 0;
                        int codigo = 0;
                        string descricao = "";
                        // Reads every row, keeping the last code and description and counting
                        // rows. Only with a count of one are the kept values used directly.
                        while (dr.Read())
                        {
                            codigo = Convert.ToInt32(dr[0].ToString());
                            descricao = dr[1].ToString();
                            quantidade++;
                        }

                        if (quantidade != 1)
                        {
                            conn.desconectar();
                            // parametros.codigo is reset to 0 before the dialog opens. A non-zero
                            // value afterwards means the user picked an entry, with its
                            // description returned in parametros.pesquisa.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeTributacao.Text;
                            PesquisaTributacao tr = new PesquisaTributacao();
                            tr.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbNomeTributacao.Text = parametros.pesquisa;
                                txbCodTributacao.Text = parametros.codigo.ToString();
                                SendKeys.Send((e.Shift ? "+" : string.Empty) + "{TAB}");
                            }
                            else
                                txbCodTributacao.Text = "";
                        }
                        else
                        {
                            txbNomeTributacao.Text = descricao;
                            txbCodTributacao.Text = codigo.ToString();
                        }
                    }
                    // Closes the connection for the digit path and for the single-match and dialog
                    // cases. The "no rows" case closes it itself before returning.
                    conn.desconectar();
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// The DialogResult is compared through its upper-cased name. Only "Yes" sets cancelou and
        /// closes; "No" leaves the form open with nothing changed.
        /// </summary>
        private void btnCancelarEntrada_Click(object sender, EventArgs e)
        {
           if(MessageBox.Show("Tem certeza que deseja cancelar a entrada de mercadoria?",
                                        "Entrada de Mercadoria", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper()
                                     == "YES")
            {
                cancelou = true;
                Close();
            }

        }

        /// <summary>
        /// Leaving the cash margin box works in the reverse direction, rebuilding the cash price
        /// from cost and markup.
        /// </summary>
        private void txbMargemVendaVista_Leave(object sender, EventArgs e)
        {
            calculaVendaMargem();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Leaving the credit margin box rebuilds the credit price from cost and that margin.
        /// </summary>
        private void txbMargemVendaPrazo_Leave(object sender, EventArgs e)
        {
            calculaVendaPrazoMargem();
        }

        /// <summary>
        /// Computes the credit price as cost × (1 + margin / 100): cost 10,00 and margin 30 give
        /// 13,00. The real-margin boxes are not refreshed here; they update on the next margemLucro
        /// call, for example when the price box is left. Errors are swallowed.
        /// </summary>
        private void calculaVendaPrazoMargem()
        {
            try
            {
                if (txbPrecoCusto.Text == "")
                    txbPrecoCusto.Text = "0,00";
                if (txbPrecoVendaVista.Text == "")
                    txbPrecoVendaVista.Text = "0,00";
                if (txbPrecoVendaPrazo.Text == "")
                    txbPrecoVendaPrazo.Text = "0,00";
                if (txbMargemVendaPrazo.Text == "")
                    txbMargemVendaPrazo.Text = "0,00";

                validapreco(txbPrecoVendaVista.Text, txbPrecoVendaVista);
                validapreco(txbPrecoCusto.Text, txbPrecoCusto);
                validapreco(txbPrecoVendaPrazo.Text, txbPrecoVendaPrazo);

                decimal custo = decimal.Parse(txbPrecoCusto.Text);
                decimal margem = decimal.Parse(txbMargemVendaPrazo.Text);

                decimal calculo = custo + (custo * margem / 100);

                txbPrecoVendaPrazo.Text = calculo.ToString("N2");

            }
            catch
            {

            }
        }

        /// <summary>
        /// Leaving the credit price recomputes all margins, including the credit markup, from the
        /// new price.
        /// </summary>
        private void txbPrecoVendaPrazo_Leave(object sender, EventArgs e)
        {
            margemLucro();
        }

        /// <summary>
        /// Computes the cash price from cost and markup: cost 20,00 with margin 25 gives 20 + 5 =
        /// 25,00. Empty boxes default to "0,00", so a zero margin returns the cost itself, and any
        /// parse error leaves the price unchanged.
        /// </summary>
        private void calculaVendaMargem()
        {
            try
            {
                if (txbPrecoCusto.Text == "")
                    txbPrecoCusto.Text = "0,00";
                if (txbPrecoVendaVista.Text == "")
                    txbPrecoVendaVista.Text = "0,00";
                if (txbPrecoVendaPrazo.Text == "")
                    txbPrecoVendaPrazo.Text = "0,00";
                if (txbMargemVendaVista.Text == "")
                    txbMargemVendaVista.Text = "0,00";

                validapreco(txbPrecoVendaVista.Text, txbPrecoVendaVista);
                validapreco(txbPrecoCusto.Text, txbPrecoCusto);
                validapreco(txbPrecoVendaPrazo.Text, txbPrecoVendaPrazo);

                decimal custo = decimal.Parse(txbPrecoCusto.Text);
                decimal margem = decimal.Parse(txbMargemVendaVista.Text);

                decimal calculo = custo + (custo * margem / 100);

                txbPrecoVendaVista.Text = calculo.ToString("N2");

            }
            catch
            {

            }
        }
    }
}
