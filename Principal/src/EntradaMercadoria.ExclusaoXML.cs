/*
 * Manages the goods-receipt screen: it clears, locks and unlocks the screen, reverses a saved
 * entry, recomputes cost totals and profit margin, and starts an import from an electronic invoice
 * XML. A delete goes through a Yes/No prompt, a credential dialog and a permission check before
 * excluirentrada runs. excluirentrada posts reversing stock movements, reverses bank movements of
 * linked payables, then deletes payables, detail lines and the header, in that order. Cost and
 * quantity fields feed calculaPrecoUnitario or Quantidade, which fill the total fields, and
 * calculaPrecoUnitario then calls margemLucro. entradaporxml finds an XML file, either chosen by
 * the user, found locally by its access key or downloaded after a confirmation event. It
 * deserializes the file into NfeProc and passes it to criaEntrada. The parametros fields carry
 * values between the dialogs and this form.
 */
using Principal.Classes;
using Principal.Classes.Nfe;
using Principal.Classes.SAT;
using Principal.Variaveis;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using NFeB = Principal.Classes.Nfe;
using Unimake.Unidanfe;
using System.Web;
using System.Threading;
using System.Reflection.Emit;
using System.Xml.XPath;

namespace Principal
{
    public partial class EntradaMercadoria : Form
    {
        /// <summary>
        /// Returns the screen to a blank entry: iten goes back to 1, produtoconsumo to "N", the
        /// money fields to the text "0,00" with a comma decimal separator, and focus moves to
        /// txbCodigo.
        /// </summary>
        private void limpatela()
        {
            iten = 1;
            txbCodigo.Enabled = true;
            txbSerie.Text = "";
            txbFrete.Text = "0,00";
            txbSubstituicao.Text = "0,00";
            txbIPI.Text = "0,00";
            txbOutrasDespesas.Text = "0,00";
            produtoconsumo = "N";
            txbCodigo.Text = "";
            txbPrecoCustoTotal.Text = "";
            txbChaveXML.Enabled = true;
            lblProdutoConsumo.Visible = false;
            txbBuscaProduto.Text = "";
            txbChaveXML.Text = "";
            dgvProduto.Rows.Clear();
            txbCodFornecedor.Text = "";
            txbNomeProduto.Text = "";
            txbCodigoEntrada.Text = "";
            txbCodProduto.Text = "";
            txbNomeProduto.Text = "";
            txbQuantidade.Text = "";
            txbPrecoCusto.Text = "";
            txbPrecoVenda.Text = "";
            lblQntEntrada.Text = "0";
            lblQuantidade.Text = "0";
            txbValorTotalVenda.Text = "0,00";
            txbCodigo.Focus();
            txbFornecedor.Text = "";
            txbNovoPrecoCusto.Text = "";
            txbPrecoVendaVista.Text = "";
            txbMargem.Text = "";
            txbDataEntrada.Text = "";
            toolUsuariodata.Text = "";
            txbNumeroNota.Text = "";
            txbNCM.Text = "";
            txbDescricaoNCM.Text = "";
            txbCodTributacao.Text = "";
            txbNomeTributacao.Text = "";
        }
        /// <summary>
        /// Puts a loaded entry into read-only mode by disabling the edit fields, the insert button
        /// and the save menu item; txbCodigo is left as it is, so another code can still be typed.
        /// </summary>
        private void bloqueacampos()
        {
            txbBuscaProduto.Enabled = false;
            txbFrete.Enabled = false;
            txbSubstituicao.Enabled = false;
            txbIPI.Enabled = false;
            txbOutrasDespesas.Enabled = false;
            txbNumeroNota.Enabled = false;
            txbChaveXML.Enabled = false;
            txbFornecedor.Enabled = false;
            txbNomeProduto.Enabled = false;
            txbQuantidade.Enabled = false;
            txbCodigo.Focus();
            btnInserir.Enabled = false;
            txbQuantidade.Enabled = false;
            txbPrecoCusto.Enabled = false;
            txbPrecoVendaVista.Enabled = false;
            salvarToolStripMenuItem.Enabled = false;
        }
        /// <summary>
        /// Reverses bloqueacampos, also enabling txbCodigo and emptying it; toolLimpar and
        /// excluirentrada both call it right after limpatela.
        /// </summary>
        private void liberacampos()
        {
            txbNumeroNota.Enabled = true;
            txbChaveXML.Enabled = true;

            txbFrete.Enabled = true;
            txbSubstituicao.Enabled = true;
            txbIPI.Enabled = true;
            txbOutrasDespesas.Enabled = true;

            txbCodigo.Enabled = true;
            txbFornecedor.Enabled = true;
            txbBuscaProduto.Enabled = true;
            txbQuantidade.Enabled = true;
            txbCodigo.Focus();
            btnInserir.Enabled = true;
            txbQuantidade.Enabled = true;
            txbPrecoCusto.Enabled = true;
            txbPrecoVendaVista.Enabled = true;
            salvarToolStripMenuItem.Enabled = true;
            txbCodigo.Text = "";
        }
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zeroing the code first means a search dialog closed without a choice leaves 0, and
            // the code field is then left unchanged.
            parametros.codigo = 0;
            BuscaEntrada formulario = new BuscaEntrada();
            formulario.ShowDialog();
            if (parametros.codigo != 0)
            {
                txbCodigo.Text = parametros.codigo.ToString();
                txbCodigo.Focus();
            }
        }
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The DialogResult name is compared as text, so only the Yes button continues.
            if (MessageBox.Show("Deseja Excluir a Entrada de Mercadoria?", "Entrada de Mercadoria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                // The credentials are cleared before the dialog opens, so an earlier prompt's
                // values can't be reused; if both are still empty afterwards, the dialog was left
                // without input and the delete stops.
                parametros.permissaousuario = "";
                parametros.permissaosenha = "";
                UsuarioSenha form = new UsuarioSenha("Excluir Entrada de Mercadoria");
                form.ShowDialog();
                string permissaousuario = parametros.permissaousuario;
                string permissaosenha = parametros.permissaosenha;
                if (permissaousuario == "" && permissaosenha == "") return;

                buscaPermissaoUsuario permission = new buscaPermissaoUsuario();
                // The check returns "N" when the user is not found or lacks the permission; any
                // other value lets the deletion run.
                if (permission.permissaoUsuario("PermiteCancelarEntradaMercadoria", "PERMISSAO", "CANCELA_ENTRADA_MERCADORIA", permissaousuario, permissaosenha, "ESTOQUE", "PERMITE CANCELAR ENTRADA DE MERCADORIA") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    excluirentrada();
                }
            }
        }

        /// <summary>
        /// Reverses the loaded entry: stock first, then bank movements, then payables, detail lines
        /// and header, and finally resets the screen.
        /// </summary>
        private void excluirentrada()
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve buscar uma entrada para excluir!");
                txbCodigo.Focus();
                return;
            }
            else
            {
                // Every stock row tied to the entry is collected into the list before any
                // reversing insert is issued.
                List<produtosExcluir> prod = new List<produtosExcluir>();
                conn.desconectar();
                string sqlProdutos = "select CodProduto, Quantidade from Estoque where Entrada = @Entrada";
                SqlCommand comandoProdutos = new SqlCommand(sqlProdutos, conn.conectar());
                comandoProdutos.Parameters.AddWithValue("@Entrada", txbCodigo.Text);
                conn.conectar();
                SqlDataReader readerProdutos = comandoProdutos.ExecuteReader();
                if (readerProdutos.HasRows)
                {
                    while (readerProdutos.Read())
                    {
                        produtosExcluir produto = new produtosExcluir();
                        produto.codigoProduto = readerProdutos["CodProduto"].ToString();
                        produto.quantidade = decimal.Parse(readerProdutos["Quantidade"].ToString());
                        prod.Add(produto);
                    }
                }
                // Only the stock reversal is inside this block, so an entry with no stock rows
                // still has its payables, bank movements and lines removed.
                if (prod.Count > 0)
                {
                    conn.desconectar();
                    // Stock is reversed by adding a new movement per product with TipoMovimento
                    // "S" and the same quantity, instead of deleting the original rows; the
                    // observation records the entry code and DataHora comes from the server clock.
                    string strsql = "insert into Estoque (CodProduto, TipoMovimento, Quantidade, Entrada, Venda, CodEmp, Data, Observacao, DataHora, Usuario) values (@CodProduto, " +
                        "@TipoMovimento, @Quantidade, @Entrada, @Venda, @CodEmp, @Data, @Observacao, getdate(), @Usuario)";
                    try
                    {
                        string Data = txbDataAtual.Text;
                        // The screen date is reparsed and sent as yyyy-MM-dd text.
                        Data = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd");
                        conn.conectar();
                        for (int i = 0; i < prod.Count; i++)
                        {
                            SqlCommand cmd = new SqlCommand(strsql, conn.conectar());
                            string quantidade;
                            // The quantity is turned into dot-decimal text: for example, under a
                            // culture with "." grouping and "," decimals, 1234.5 becomes
                            // "1.234,500", then "1234,500", then "1234.500".
                            quantidade = prod[i].quantidade.ToString("N3");
                            quantidade = quantidade.Replace(".", "");
                            quantidade = quantidade.Replace(',', '.');
                            cmd.Parameters.AddWithValue("@CodProduto", prod[i].codigoProduto);
                            cmd.Parameters.AddWithValue("@TipoMovimento", "S");
                            cmd.Parameters.AddWithValue("@Quantidade", quantidade);
                            cmd.Parameters.AddWithValue("@Entrada", txbCodigo.Text);
                            cmd.Parameters.AddWithValue("@Venda", "");
                            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                            cmd.Parameters.AddWithValue("@Data", Data);
                            cmd.Parameters.AddWithValue("@Observacao", "EXCLUSÃO DA ENTRADA: " + txbCodigo.Text);
                            cmd.Parameters.AddWithValue("@Usuario", parametros.usuario);
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    catch (Exception erro)
                    {
                        // After an insert error the method returns before touching payables or
                        // entry rows; inserts made by earlier iterations stay in place.
                        MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        conn.desconectar();
                        return;
                    }
                }
                    conn.desconectar();
                    //estorna financeiro
                    string sqlContaPagar = "select Codigo from ContaPagar where CodigoEntradaC = @CodigoEntradaC";
                    // Each payable created by this entry is looked up so any bank movement linked
                    // to it can be reversed before the payable row is deleted.
                    SqlCommand comandoContaPagar = new SqlCommand(sqlContaPagar, conn.conectar());
                    comandoContaPagar.Parameters.AddWithValue("@CodigoEntradaC", txbCodigo.Text);
                    conn.conectar();
                    SqlDataReader readerContaPagar = comandoContaPagar.ExecuteReader();
                    if (readerContaPagar.HasRows)
                    {
                        while (readerContaPagar.Read())
                        {
                            // The lookup returns 0 when the payable has no bank movement, and then
                            // nothing is reversed for it.
                            int codmovimentacaobancaria = movimentacaobancaria.verificaMovimentacaoBancaria(readerContaPagar["Codigo"].ToString());
                            if (codmovimentacaobancaria != 0)
                            {
                                movimentacaobancaria.estornaMovimentacaoBancaria(codmovimentacaobancaria);
                            }
                        }
                    }
                    conn.desconectar();
                    conn.desconectar();

                    conn.conectar();
                    // The form-level comando is reused for all three deletes with one @Codigo
                    // parameter added here; the order payables, detail lines, header removes the
                    // rows that reference the header before the header itself.
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    comando.CommandText = "delete from ContaPagar where CodigoEntradaC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from EntradaD where CodigoEntradaC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from EntradaC where Codigo = @Codigo";
                    comando.ExecuteNonQuery();
                    // Clearing the parameters afterwards leaves the shared command empty for its
                    // next use.
                    comando.Parameters.Clear();
                    conn.desconectar();
                    InsereLog fun = new InsereLog();
                    // The log call receives the supplier name twice and is made only after all
                    // deletes have run.
                    fun.insereLog(txbFornecedor.Text, "ENTRADA", "DELETE", txbFornecedor.Text);
                    limpatela();
                    liberacampos();
            }
        }

        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void txbNomeProduto_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Computes the line total: an empty cost becomes "0,00", quantity times cost goes to both
        /// total fields, and the cost is copied to txbNovoPrecoCusto for margemLucro. For example,
        /// quantity 3 and cost 2,50 give 7,50. Any parse error, such as an empty quantity, shows
        /// the "Sem produto" notice.
        /// </summary>
        private void calculaPrecoUnitario()
        {
            try
            {
                if (txbPrecoCusto.Text == "") txbPrecoCusto.Text = "0,00";
                if (txbPrecoCusto.Text != "")
                {
                    decimal quantidade = decimal.Parse(txbQuantidade.Text);
                    decimal PrecoCusto = decimal.Parse(txbPrecoCusto.Text);
                    decimal total = quantidade * PrecoCusto;
                    txbPrecoCustoTotal.Text = total.ToString("N2");
                    txbCustoTotal.Text = total.ToString("N2");
                    txbNovoPrecoCusto.Text = PrecoCusto.ToString("N2");
                    margemLucro();
                }
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Recomputes the totals the same way when the quantity changes, but leaves
        /// txbNovoPrecoCusto and the margin untouched; parse errors are thrown to the caller.
        /// </summary>
        private void Quantidade()
        {
            if (txbQuantidade.Text != "")
            {
                decimal quantidade = 0;
                if (txbQuantidade.Text == "") MessageBox.Show("Quantidade não pode ficar em brando", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else quantidade = decimal.Parse(txbQuantidade.Text);
                // An empty cost field counts as zero here, without being replaced as it is in
                // calculaPrecoUnitario.
                decimal PrecoCusto = txbPrecoCusto.Text == "" ? 0 : decimal.Parse(txbPrecoCusto.Text);
                decimal total = quantidade * PrecoCusto;
                txbPrecoCustoTotal.Text = total.ToString("N2");
                txbCustoTotal.Text = total.ToString("N2");
            }
        }
        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            // Only FormatException is caught here, which covers non-numeric text in either field.
            try
            {
                Quantidade();
            }
            catch (FormatException Ex)
            {
                MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads the highest entry code, with isnull giving 0 for an empty table, into both
        /// txbCodigoEntrada and codigoentrada; the aggregate always returns one row.
        /// </summary>
        private void BuscaCodigoEntrada()
        {
            string strsql = "select isnull(max(codigo),0) as Codigo from EntradaC";
            // This local comando hides the form-level comando used by excluirentrada.
            SqlCommand comando = new SqlCommand(strsql, conn.conectar());
            conn.conectar();
            SqlDataReader dr = comando.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    txbCodigoEntrada.Text = Convert.ToString((dr["Codigo"]));
                    codigoentrada = Convert.ToInt32((dr["Codigo"]));
                }
            }
            conn.desconectar();
        }
        private void buscarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void toolLimpar_Click(object sender, EventArgs e)
        {
            limpatela();
            liberacampos();
        }
        private void txbPrecoCusto_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter or leaving the cost field both run the same total and margin
            // recalculation.
            if (e.KeyCode == Keys.Enter)
            {
                calculaPrecoUnitario();
            }
        }
        private void txbPrecoCusto_Leave(object sender, EventArgs e)
        {
            calculaPrecoUnitario();
        }
        /// <summary>
        /// The margin is a markup over cost: (sale − cost) / cost × 100. Cost 10,00 with sale 15,00
        /// gives 5 / 10 × 100 = 50,00. A sale of "0,00" or "0" gives 0,00, a zero cost gives
        /// 100,00, and an empty cost or sale leaves the margin as it was.
        /// </summary>
        private void margemLucro()
        {
            validapreco(txbPrecoVendaVista.Text, txbPrecoVendaVista);
            if (txbPrecoVendaVista.Text == "0,00")
            {
                txbMargem.Text = "0,00";
            }
            else if (txbPrecoVendaVista.Text == "0")
            {
                txbMargem.Text = "0,00";
            }
            else if (txbNovoPrecoCusto.Text != "" && txbPrecoVendaVista.Text != "")
            {
                decimal NPC = decimal.Parse(txbNovoPrecoCusto.Text);
                decimal PV = decimal.Parse(txbPrecoVendaVista.Text);
                if (NPC == 0)
                {
                    txbMargem.Text = "100,00";
                }
                else
                {
                    decimal resultado = PV - NPC;
                    decimal resultado1 = resultado / NPC;
                    decimal MG = resultado1 * 100;
                    txbMargem.Text = MG.ToString("N2");
                }
            }
        }
        /// <summary>
        /// Returns nothing: a negative value only triggers a warning and moves focus back to the
        /// box, and non-numeric text makes decimal.Parse throw.
        /// </summary>
        private void validapreco(string preco, TextBox texto)
        {
            if (preco != "")
            {
                if (decimal.Parse(preco) < 0)
                {
                    MessageBox.Show("Valor não pode ser negativo");
                    texto.Focus();
                    return;
                }
            }
        }
        private void txbNovoPrecoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            // Despite the handler names, both recalculate the margin from the current cost and
            // sale fields.
            if (e.KeyCode == Keys.Enter)
            {
                margemLucro();
            }
        }
        private void txbNovoPrecoVenda_Leave(object sender, EventArgs e)
        {
            margemLucro();
        }
        /// <summary>
        /// Gets an invoice XML path in one of three ways and, if parsing works, creates the entry
        /// from it.
        /// </summary>
        private void entradaporxml()
        {
            // The certificate is replaced only on the download path; the other paths never use it.
            X509Certificate2 certificado = new X509Certificate2();
            string servidor = ini.IniReadValue("CONEXAO", "Servidor");
            string pastaxml = @"C:\ObvaNo\Documentos Eletronicos\XML Fornecedor";
            string filepath = "";
            // The key dialog leaves "XML" to choose a file, an access key to look one up, or an
            // empty value to cancel.
            parametros.chavenfeentradamercadoria = "";
            ChaveNFEEntradaMercadoria formchave = new ChaveNFEEntradaMercadoria();
            formchave.ShowDialog();
            continuaimportando = true;
            string UF = "";
            if (parametros.chavenfeentradamercadoria == "XML")
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "XML (*.XML)|*.XML|All files (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    filepath = dialog.FileName;
                }
                // A cancelled file dialog leaves the path empty, so the import stops with a
                // message.
                if (filepath == "")
                {
                    MessageBox.Show("Deve escolher um arquivo para continuar");
                    return;
                }
            }
            else
            {
                if (parametros.chavenfeentradamercadoria == "")
                {
                    MessageBox.Show("Deve escolher um arquivo para continuar");
                    return;
                }
                // A previously saved file is looked for as <key>-procNFe.xml in the local XML
                // folder before anything is requested from SEFAZ.
                if (File.Exists(pastaxml + "//" + parametros.chavenfeentradamercadoria + "-procNFe.xml"))
                {
                    filepath = pastaxml + "//" + parametros.chavenfeentradamercadoria + "-procNFe.xml";
                }
                else
                {
                    //não existe o arquivo na máquina, deve baixar da SEFAZ
                    string certificadodigital = "";
                    conn.desconectar();
                    // isnull turns a missing certificate into "0", which stops the import; the
                    // company's state is kept for the download request.
                    string strsqlCNPJCertificado = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital, Estado FROM Empresa WHERE Codigo = @Codigo";
                    SqlCommand comandoCNPJCertificado = new SqlCommand(strsqlCNPJCertificado, conn.conectar());
                    comandoCNPJCertificado.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
                    conn.conectar();
                    SqlDataReader dr = comandoCNPJCertificado.ExecuteReader();
                    if (dr.Read())
                    {
                        if (dr["CertificadoDigital"].ToString() == "0")
                        {
                            MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                            return;
                        }
                        certificadodigital = dr["CertificadoDigital"].ToString();
                        UF = dr["Estado"].ToString();
                    }
                    conn.desconectar();

                    //Agora baixar o XML da SEFAZ
                    var config1 = certificadodigital;
                    // The stored certificate value is passed to the library to load the X509
                    // certificate used for both web service calls.
                    Unimake.Security.Platform.CertificadoDigital certDig = new Unimake.Security.Platform.CertificadoDigital();
                    certificado = certDig.BuscarCertificadoDigital(config1);
                    //Primeiro confirmar a operação.
                    var eventoOperacao = new Unimake.Business.DFe.Xml.NFe.EnvEvento
                    {
                        Versao = "1.00",
                        IdLote = "0000000001",
                        Evento = new System.Collections.Generic.List<Unimake.Business.DFe.Xml.NFe.Evento> {
                            new Unimake.Business.DFe.Xml.NFe.Evento {
                            // A confirmation-of-operation event for the key is built first, sent
                            // to the national environment with sequence 1, the company's CNPJ and
                            // the environment from buscaAmbiente.
                            Versao = "1.00",
                            InfEvento = new Unimake.Business.DFe.Xml.NFe.InfEvento(new Unimake.Business.DFe.Xml.NFe.DetEventoManif {
                                Versao = "1.00",
                                DescEvento = "Confirmacao da Operacao",
                                XJust = "Reconheço a nota fiscal!"
                            }) {
                                COrgao = Unimake.Business.DFe.Servicos.UFBrasil.AN,
                                ChNFe = parametros.chavenfeentradamercadoria,
                                CNPJ = cnpjemitente,
                                DhEvento = (DateTimeOffset.Now),
                                TpEvento = Unimake.Business.DFe.Servicos.TipoEventoNFe.ManifestacaoConfirmacaoOperacao,
                                NSeqEvento = 1,
                                VerEvento = "1.00",
                                TpAmb = buscaAmbiente()
                            }}
                        }
                    };

                    // The event configuration declares the NFe document type along with the
                    // certificate.
                    var config = new Unimake.Business.DFe.Servicos.Configuracao
                    {
                        TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFe,
                        CertificadoDigital = certificado
                    };

                    var recepcaoEvento = new Unimake.Business.DFe.Servicos.NFe.RecepcaoEvento(eventoOperacao, config);
                    // Files are saved only when the batch status is 128 and the event status is
                    // 135; any other event status shows XMotivo. Neither outcome stops the
                    // download attempt below.
                    recepcaoEvento.Executar();
                    if (recepcaoEvento.Result.CStat == 128)
                    {
                        switch (recepcaoEvento.Result.RetEvento[0].InfEvento.CStat)
                        {
                            case 135:
                                //salvar os arquivos
                                recepcaoEvento.GravarXmlDistribuicao(pastaxml);
                                break;

                            default:
                                MessageBox.Show("Evento rejeitado, motivo: " + recepcaoEvento.Result.RetEvento[0].InfEvento.XMotivo);
                                break;
                        }
                    }

                    //Precisa aguardar um tempinho para o XML ficar disponivel para download.
                    System.Threading.Thread.Sleep(5000);

                    //Agora fazendo o download do XML

                    Unimake.Business.DFe.Xml.NFe.DistDFeInt conDistDFe = new Unimake.Business.DFe.Xml.NFe.DistDFeInt
                    {
                        Versao = "1.01",
                        TpAmb = buscaAmbiente(),
                        CNPJ = cnpjemitente,
                        CUFAutor = UFEmitente(UF),
                        ConsChNFe = new Unimake.Business.DFe.Xml.NFe.ConsChNFe
                        {
                            ChNFe = parametros.chavenfeentradamercadoria
                        }
                    };
                    // The download configuration carries only the certificate.
                    var conf = new Unimake.Business.DFe.Servicos.Configuracao
                    {
                        CertificadoDigital = certificado
                    };
                    // xmlretorno is emptied first so a failed download can't leave an earlier
                    // response in it.
                    xmlretorno = "";
                    var distribuicaoDFe = new Unimake.Business.DFe.Servicos.NFe.DistribuicaoDFe(conDistDFe, conf);
                    distribuicaoDFe.Executar();
                    // Status 138 writes the returned documents into the folder and sets the path
                    // to the expected file name; the raw response is kept in xmlretorno. Any other
                    // status shows XMotivo and ends the import.
                    if (distribuicaoDFe.Result.CStat.Equals(138))
                    {
                        //a consulta voltou está ok baixar o arquivo
                        distribuicaoDFe.GravarXMLDocZIP(pastaxml, false, false);
                        filepath = pastaxml + "//" + parametros.chavenfeentradamercadoria + "-procNFe.xml";
                        xmlretorno = distribuicaoDFe.RetornoWSString;
                    }
                    else
                    {
                        //Se chegar aqui o arquivo não foi baixado corretamente
                        MessageBox.Show("Não foi possível baixar: " + distribuicaoDFe.Result.XMotivo);
                        return;
                    }
                }
            }
            //sair sem fazer nada
            if (filepath == "") return;
            //se chegar até aqui, finalmente pode-se ler os dados
            NFeB.NfeProc nota = new NFeB.NfeProc();
            // The file text is read once as raw text for criaEntrada and once more inside the try
            // for deserialization.
            string xmlnew = File.ReadAllText(filepath);
            try
            {
                string xml = File.ReadAllText(filepath);
                // NfeProc is filled by XmlSerializer, so its XML mapping decides which parts of
                // the invoice are read.
                XmlSerializer serializer = new XmlSerializer(typeof(NFeB.NfeProc));
                using (var sr = new StringReader(xml))
                {
                    nota = (NFeB.NfeProc)serializer.Deserialize(sr);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A deserialization error sets nota to null, so criaEntrada is not called.
                nota = null;
            }
            if (nota != null)
            {
                // criaEntrada receives both the parsed invoice and its raw XML text.
                criaEntrada(nota, xmlnew);
            }
        }
    }
}
