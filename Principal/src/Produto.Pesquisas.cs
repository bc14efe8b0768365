/*
 * Event handlers for the product form: lookup boxes that turn a typed code or text into a
 * code/description pair, buttons and menu items that open modal child forms for the current
 * product, a discount/surcharge grid and the product image. Four lookup handlers (print point,
 * container, CST IBS/CBS and tax classification) follow one path: empty text clears the code, a
 * leading digit runs an exact code query, and anything else runs a LIKE search. With that search,
 * one hit fills both boxes and several hits open a search dialog. Most dialogs exchange the term
 * and the choice through shared `parametros` fields. Each query is preceded by
 * `conn.desconectar()`, built on `conn.conectar()`, and followed by another `desconectar` on the
 * paths that run to the end.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Toolkit.Uwp.Notifications;
using System.Text.Json;
using System.Net.Http;
using Principal;
using Principal.Classes;

namespace Principal
{
    public partial class Produto : Form
    {
        /// <summary>
        /// Resolves the print point when the name box loses focus. Typing "12" takes the digit
        /// branch and looks for codigo 12. Typing "cozinha" takes the text branch; a single
        /// matching row fills both boxes, while two or more open the search dialog.
        /// </summary>
        private void txbNomePontoImpressao_Leave(object sender, EventArgs e)
        {
            try
            {
                // Blank input clears the code box so no code is left from an earlier choice; the
                // early return skips the final desconectar.
                if (txbNomePontoImpressao.Text == "")
                {
                    this.txbCodPontoImpressao.Text = "";
                    return;
                }
                else if (char.IsDigit(this.txbNomePontoImpressao.Text[0]))
                {
                    // The inner try turns any failure of the exact lookup into a "not found"
                    // message, including a value the database cannot match or compare.
                    try
                    {
                        // Every lookup here keeps the same order: desconectar first, then a
                        // command built on conectar().
                        conn.desconectar();
                        string cmdText = "SELECT Codigo, Descricao FROM PontoImpressao WHERE codigo = @codigo";
                        SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                        sqlCommand.Parameters.AddWithValue("@codigo", this.txbNomePontoImpressao.Text);
                        this.conn.conectar();
                        using (IDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            // The result of Read is not checked: when no row matches, the indexer
                            // below throws and control goes to the catch, which is how a missing
                            // code is reported.
                            dataReader.Read();
                            this.txbCodPontoImpressao.Text = dataReader[0].ToString();
                            this.txbNomePontoImpressao.Text = dataReader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Focus first goes to the code box and ends on the name box, with both
                        // boxes emptied, so the user types again.
                        this.txbCodPontoImpressao.Focus();
                        this.txbCodPontoImpressao.Text = "";
                        this.txbNomePontoImpressao.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txbNomePontoImpressao.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // The wildcards are joined inside SQL, so the typed text stays a parameter; a
                    // "%" or "_" typed by the user still acts as a LIKE wildcard.
                    string cmdText = "SELECT Codigo, Descricao FROM PontoImpressao WHERE descricao like  '%' + @descricao + '%'";
                    SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                    sqlCommand.Parameters.AddWithValue("@descricao", this.txbNomePontoImpressao.Text);
                    this.conn.conectar();
                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                    // With no match, both boxes are cleared and the connection is closed here
                    // because the return skips the desconectar at the end.
                    if (!sqlDataReader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.txbNomePontoImpressao.Text = "";
                        this.txbCodPontoImpressao.Text = "";
                        this.conn.desconectar();
                        this.txbNomePontoImpressao.Focus();
                        return;
                    }
                    else
                    {
                        // The loop counts the rows and keeps only the last one's values; those
                        // values are used only when the count is exactly 1.
                        int quantidadeRegistros = 0;
                        int codigoEncontrado = 0;
                        string descricaoEncontrada = "";
                        while (sqlDataReader.Read())
                        {
                            // The code is converted to int, so a non-numeric code in the table
                            // throws, and the outer catch shows that error.
                            codigoEncontrado = Convert.ToInt32(sqlDataReader[0].ToString());
                            descricaoEncontrada = sqlDataReader[1].ToString();
                            ++quantidadeRegistros;
                        }

                        // Zero rows returned earlier, so this branch means two or more matches and
                        // needs the user to choose.
                        if (quantidadeRegistros != 1)
                        {
                            conn.desconectar();
                            // The code is reset to 0 before the dialog opens, so a dialog closed
                            // without a choice is seen as 0 afterwards; the search term goes in
                            // through parametros.pesquisa.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomePontoImpressao.Text;
                            Aplic_Busca.PesquisaPontoImpressao pesquisaPontoImpressao =
                                new Aplic_Busca.PesquisaPontoImpressao();
                            pesquisaPontoImpressao.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                // On a choice, the dialog leaves the chosen description in
                                // parametros.pesquisa and the code in parametros.codigo.
                                this.txbNomePontoImpressao.Text = parametros.pesquisa;
                                this.txbCodPontoImpressao.Text = parametros.codigo.ToString();
                            }
                            else
                            {
                                // With no choice, the code is cleared but the typed text is kept
                                // for editing.
                                this.txbCodPontoImpressao.Text = "";
                                this.txbNomePontoImpressao.Focus();
                            }
                        }
                        else
                        {
                            this.txbNomePontoImpressao.Text = descricaoEncontrada;
                            this.txbCodPontoImpressao.Text = codigoEncontrado.ToString();
                        }
                    }
                }

                // Closes the connection for the paths that did not return early.
                this.conn.desconectar();
            }
            catch (Exception ex)
            {
                // Any other error, in the text search or the dialog, is shown with the exception
                // message.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the container registration form modally; nothing is read back from it.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            Aplicacoes.CadVasilhame cadVasilhame = new Aplicacoes.CadVasilhame();
            cadVasilhame.ShowDialog();
        }

        /// <summary>
        /// Same lookup flow as the print point, against the Vasilhame table. Here the search dialog
        /// gets the term through its constructor and returns codigo and descricao as its own
        /// properties instead of through parametros.
        /// </summary>
        private void txbNomeVasilhame_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeVasilhame.Text == "")
                {
                    this.txbCodVasilhame.Text = "";
                    return;
                }
                else if (char.IsDigit(this.txbNomeVasilhame.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string cmdText = "SELECT Codigo, Descricao FROM Vasilhame WHERE codigo = @codigo";
                        SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                        sqlCommand.Parameters.AddWithValue("@codigo", this.txbNomeVasilhame.Text);
                        this.conn.conectar();
                        using (IDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            // As in the print-point lookup, an unmatched code makes the indexer
                            // throw, and the catch reports it.
                            dataReader.Read();
                            this.txbCodVasilhame.Text = dataReader[0].ToString();
                            this.txbNomeVasilhame.Text = dataReader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        this.txbCodVasilhame.Focus();
                        this.txbCodVasilhame.Text = "";
                        this.txbNomeVasilhame.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.txbNomeVasilhame.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    string cmdText = "SELECT Codigo, Descricao FROM Vasilhame WHERE descricao like  '%' + @descricao + '%'";
                    SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                    sqlCommand.Parameters.AddWithValue("@descricao", this.txbNomeVasilhame.Text);
                    this.conn.conectar();
                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                    if (!sqlDataReader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.txbNomeVasilhame.Text = "";
                        this.txbCodVasilhame.Text = "";
                        this.conn.desconectar();
                        this.txbNomeVasilhame.Focus();
                        return;
                    }
                    else
                    {
                        int quantidadeRegistros = 0;
                        int codigoEncontrado = 0;
                        string descricaoEncontrada = "";
                        while (sqlDataReader.Read())
                        {
                            // A non-numeric code in the table throws here and is reported by the
                            // outer catch.
                            codigoEncontrado = Convert.ToInt32(sqlDataReader[0].ToString());
                            descricaoEncontrada = sqlDataReader[1].ToString();
                            ++quantidadeRegistros;
                        }

                        if (quantidadeRegistros != 1)
                        {
                            conn.desconectar();
                            // The typed text seeds the dialog's search; parametros is not involved
                            // for this lookup.
                            Aplic_Busca.PesquisaVasilhame pesquisaVasilhame =
                                new Aplic_Busca.PesquisaVasilhame(txbNomeVasilhame.Text);
                            pesquisaVasilhame.ShowDialog();
                            // An empty codigo means the dialog closed without a choice.
                            if (pesquisaVasilhame.codigo != "")
                            {
                                this.txbNomeVasilhame.Text = pesquisaVasilhame.descricao;
                                this.txbCodVasilhame.Text = pesquisaVasilhame.codigo;
                            }
                            else
                            {
                                // Unlike the print-point lookup, the code box is left as it was
                                // when nothing is chosen.
                                this.txbNomeVasilhame.Focus();
                            }
                        }
                        else
                        {
                            this.txbNomeVasilhame.Text = descricaoEncontrada;
                            this.txbCodVasilhame.Text = codigoEncontrado.ToString();
                        }
                    }
                }

                this.conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// A blank quantity becomes "0,00", written with a comma decimal separator like the other
        /// default values here.
        /// </summary>
        private void txbQuantidadeEmbalagem_Leave(object sender, EventArgs e)
        {
            if (this.txbQuantidadeEmbalagem.Text == "")
                this.txbQuantidadeEmbalagem.Text = "0,00";
        }

        /// <summary>
        /// Deletes the product image file, named after the product code with ".jpg" (code 150 gives
        /// "150.jpg"), from the ImagensProdutos folder on the share named by Servidor.
        /// </summary>
        private void btnLimparImagem_Click(object sender, EventArgs e)
        {
            string path = "\\\\" + Servidor + "\\\\ObvaNo\\\\ImagensProdutos\\\\" + this.txbCodigo.Text + ".jpg";
            try
            {
                if (File.Exists(path))
                {
                    // The picture is cleared before the file is deleted.
                    this.picImagemProduto.Image = null;
                    File.Delete(path);
                }
            }
            catch (Exception)
            {
                // Any file error (missing share, access denied, file in use) ends the handler
                // silently, with no message.
                return;
            }

            // Clears the picture even when no file existed on the share.
            this.picImagemProduto.Image = null;
        }

        /// <summary>
        /// Manual stock adjustment needs a loaded product and a permission check for the logged-in
        /// user. Only the return value "S" opens the adjustment form; any other value shows the
        /// denial message.
        /// </summary>
        private void btnAcertarEstoque_Click(object sender, EventArgs e)
        {
            if (this.txbCodigo.Text != "")
            {
                buscaPermissaoUsuario permissaoUsuario = new buscaPermissaoUsuario();
                if (permissaoUsuario.permissaoUsuario("PermAcertarEstoque", "PERMISSAO", "ACERTAR_ESTOQUE",
                        parametros.usuario, parametros.senhausuario, "ESTOQUE",
                        "PERMITE ACERTAR ESTOQUE DE FORMA MANUAL") == "S")
                {
                    // Passes the product code, description and user name to the adjustment form.
                    AcertoEstoque acertoEstoque =
                        new AcertoEstoque(this.txbCodigo.Text, this.txbDescricao.Text, parametros.usuario);
                    acertoEstoque.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Adds a payment-method/value row to the discount/surcharge grid after checking that the
        /// value is filled in, parses as a float and is not zero. Negative values pass, so "-5" is
        /// accepted.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (txbValorAcrescimoDesconto.Text == "")
            {
                MessageBox.Show("Valor não pode ficar em branco");
                txbValorAcrescimoDesconto.Focus();
            }
            else if (!float.TryParse(txbValorAcrescimoDesconto.Text, out float valorAcrescimoDesconto))
            {
                MessageBox.Show("Valor inválido");
                txbValorAcrescimoDesconto.Focus();
            }
            else if (valorAcrescimoDesconto == 0)
            {
                MessageBox.Show("Valor não pode ser zero");
                txbValorAcrescimoDesconto.Focus();
            }
            else
            {
                // A method already in the grid cannot be added again.
                for (int i = 0; i < this.dgvDescontoAcrescimo.RowCount; i++)
                {
                    if (dgvDescontoAcrescimo.Rows[i].Cells[0].Value.ToString() == cmbFormaPagamento.Text)
                    {
                        MessageBox.Show("Forma de pagamento já inserida");
                        cmbFormaPagamento.Focus();
                        return;
                    }
                }

                for (int i = 0; i < this.dgvDescontoAcrescimo.RowCount; i++)
                {
                    if (dgvDescontoAcrescimo.Rows[i].Cells[0].Value.ToString() == "TODOS")
                    {
                        MessageBox.Show("Forma de pagamento já inserida como TODOS");
                        cmbFormaPagamento.Focus();
                        return;
                    }
                }

                // The grid stores the typed text, not the parsed float, so "5,50" is kept as
                // written.
                this.dgvDescontoAcrescimo.Rows.Add(cmbFormaPagamento.Text, txbValorAcrescimoDesconto.Text);
                this.dgvDescontoAcrescimo.ClearSelection();
                // Scrolls to the new last row; when it is the first row the index is 0.
                this.dgvDescontoAcrescimo.FirstDisplayedScrollingRowIndex = dgvDescontoAcrescimo.RowCount - 1;
                // Resets the inputs for the next entry, with "DIN" as the default method.
                cmbFormaPagamento.Text = "DIN";
                txbValorAcrescimoDesconto.Text = "";
                txbValorAcrescimoDesconto.Focus();
            }
        }

        /// <summary>
        /// Opens the validity form only when a product is loaded; with no product it does nothing
        /// and shows no message.
        /// </summary>
        private void btnValidade_Click(object sender, EventArgs e)
        {
            if (this.txbCodigo.Text != "")
            {
                Aplicacoes.ValidadeProduto validadeProduto =
                    new Aplicacoes.ValidadeProduto(this.txbCodigo.Text, this.txbDescricao.Text);
                validadeProduto.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the help page in the default browser; UseShellExecute must be true for
        /// Process.Start to open a web address through the shell.
        /// </summary>
        private void toolInformacoes_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = "https://www.obvano.example/blog/como-cadastrar-um-produto-66acd26ce62ea",
                UseShellExecute = true
            });
        }

        /// <summary>
        /// Opens the list of products on promotion; it does not depend on the current product.
        /// </summary>
        private void produtosemPromocaoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscaProdutosPromocao buscaProdutosPromocao = new BuscaProdutosPromocao();
            buscaProdutosPromocao.ShowDialog();
        }

        /// <summary>
        /// The product code reaches the price form through the shared parametros.codigo, not a
        /// constructor argument. int.Parse throws if the code box is not a whole number.
        /// </summary>
        private void preçosPorEmpresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                parametros.codigo = int.Parse(txbCodigo.Text);
                PrecosEmpresas precosEmpresas = new PrecosEmpresas();
                precosEmpresas.ShowDialog();
            }
            else
            {
                MessageBox.Show("Escolha um produto para verificar os preços!");
                txbCodigo.Focus();
            }
        }

        /// <summary>
        /// The stock-by-company form gets the code as text through its constructor.
        /// </summary>
        private void estoquePorEmpresaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                EstoqueEmpresa estoqueEmpresa = new EstoqueEmpresa(txbCodigo.Text);
                estoqueEmpresa.ShowDialog();
            }
            else
            {
                MessageBox.Show("Escolha um produto para verificar os estoques!");
                txbCodigo.Focus();
            }
        }

        /// <summary>
        /// With a product loaded, the entries form is filtered to that product; without one it gets
        /// empty code and description. In both cases it gets the company code from codigoempresa.
        /// </summary>
        private void entradasPorProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                Aplic_Busca.BuscaEntradaProdutos buscaEntradaProdutos = new Aplic_Busca.BuscaEntradaProdutos(
                    codigoempresa.ToString(), txbCodigo.Text, txbDescricao.Text);
                buscaEntradaProdutos.ShowDialog();
            }
            else
            {
                Aplic_Busca.BuscaEntradaProdutos buscaEntradaProdutos = new Aplic_Busca.BuscaEntradaProdutos(
                    codigoempresa.ToString(), "", "");
                buscaEntradaProdutos.ShowDialog();
            }
        }

        /// <summary>
        /// Same permission-gated stock adjustment as the button handler, reached from the menu.
        /// </summary>
        private void acertarEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                buscaPermissaoUsuario permissaoUsuario = new buscaPermissaoUsuario();
                if (permissaoUsuario.permissaoUsuario("PermAcertarEstoque", "PERMISSAO", "ACERTAR_ESTOQUE",
                        parametros.usuario, parametros.senhausuario, "ESTOQUE",
                        "PERMITE ACERTAR ESTOQUE DE FORMA MANUAL") == "S")
                {
                    AcertoEstoque acertoEstoque =
                        new AcertoEstoque(this.txbCodigo.Text, this.txbDescricao.Text, parametros.usuario);
                    acertoEstoque.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão!", "Usuário",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Same validity form as the button handler; with no product loaded, nothing happens.
        /// </summary>
        private void validadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.txbCodigo.Text != "")
            {
                Aplicacoes.ValidadeProduto validadeProduto =
                    new Aplicacoes.ValidadeProduto(this.txbCodigo.Text, this.txbDescricao.Text);
                validadeProduto.ShowDialog();
            }
        }

        /// <summary>
        /// A blank multiple-discount value becomes "0,00".
        /// </summary>
        private void txbDescontoMultiplo_Leave(object sender, EventArgs e)
        {
            if (txbDescontoMultiplo.Text == "")
            {
                txbDescontoMultiplo.Text = "0,00";
            }
        }

        /// <summary>
        /// The statement needs a loaded product; otherwise the user is warned and focus returns to
        /// the code box.
        /// </summary>
        private void extratoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve ser buscado um produto para consultar o extrato!");
                txbCodigo.Focus();
            }
            else
            {
                Aplicacoes.ExtratoProdutos extratoProdutos = new Aplicacoes.ExtratoProdutos(txbCodigo.Text, txbDescricao.Text);
                extratoProdutos.ShowDialog();
            }
        }

        private void txbDescricaoCompleta_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Calls BuscaProduto with the current code, then clears the code, the EAN and supplier
        /// grids and the consumer description. The form keeps the other fields of the product
        /// without its code, barcodes or supplier links, and focus moves to the description for
        /// editing.
        /// </summary>
        private void duplicarProdutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                BuscaProduto(txbCodigo.Text);
                txbCodigo.Text = "";
                dgvEAN.Rows.Clear();
                dgvProdutoFornecedor.Rows.Clear();
                txbDescricaoConsumer.Text = "";
                txbDescricao.Focus();
            }
        }

        private void txbNCM_Leave(object sender, EventArgs e)
        {
        }

        private void Produto_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnSugestaoPreco_Click(object sender, EventArgs e)
        {
            // Abre a tela de sugestão de preço com o valor de custo pré-preenchido
            Aplicacoes.SugestaoPreco FrmSugestaoPreco = new Aplicacoes.SugestaoPreco(txbPrecoCusto.Text);

            // The dialog is modal, so precoVenda is read only after it closes.
            FrmSugestaoPreco.ShowDialog();

            // "0,00" is the value that means no price was chosen. The comparison is on exact text,
            // so any other text, even "0", is copied and the margin is recalculated by
            // margemLucro.
            if (FrmSugestaoPreco.precoVenda != "0,00")
            {
                txbPrecoVenda.Text = FrmSugestaoPreco.precoVenda;
                margemLucro();
            }
        }

        /// <summary>
        /// Builds a Portuguese prompt from the description, the cost box (labelled as the original
        /// price) and the sale price box (labelled as the promotional price). It sends the prompt
        /// to IAssistenteDeVendas.GerarImagemPromocional and writes the outcome only to the
        /// console; nothing on the form changes.
        /// </summary>
        private async Task ChamarGerarImagemPromocionalAsync()
        {
            var ia = new IAssistenteDeVendas();

            string texto = "Crie uma imagem promocional em estilo vitrine digital para varejo. \r\n" +
                           "Deve conter:\r\n" +
                           "- Produto: " + txbDescricao.Text + "\r\n" +
                           "- Preço original: R$ " + txbPrecoCusto.Text + "\r\n" +
                           "- Preço promocional: R$ " + txbPrecoVenda.Text + "\r\n" +
                           "- Fundo colorido vibrante em tons de vermelho e amarelo\r\n" +
                           "- Logotipo da loja 'Loja Exemplo' no canto inferior direito\r\n" +
                           "- Letras grandes e chamativas escritas 'OFERTA IMPERDÍVEL!'";

            // Chamando usando await
            string retorno = await ia.GerarImagemPromocional(texto);

            // Any returned text that contains "Erro" anywhere is taken as a failure; any other
            // text is printed as the generated image result.
            if (retorno.Contains("Erro"))
            {
                Console.WriteLine(retorno);
            }
            else
            {
                Console.WriteLine("Imagem gerada com sucesso: " + retorno);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the chosen file into the picture box and zooms it to fit; this handler does not
        /// copy the file to the image share.
        /// </summary>
        private void btnAdicionarComputador_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "Selecione uma imagem";
                    ofd.Filter = "Arquivos de imagem (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = ofd.FileName;
                        // Image.FromFile throws on unreadable or unsupported files, and the catch
                        // reports them with the exception message.
                        picImagemProduto.Image = Image.FromFile(filePath);
                        picImagemProduto.SizeMode = PictureBoxSizeMode.Zoom; // Ajusta tamanho da imagem
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao carregar imagem: " + ex.Message);
            }
        }

        /// <summary>
        /// Lookup for the IBS/CBS tax situation code. The flow matches the print point, but codes
        /// stay strings (no int conversion), and blank input clears both boxes.
        /// </summary>
        private void txbDescricaoCSTIBSCBS_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoCSTIBSCBS.Text == "")
                {
                    this.txbCodCSTIBSCBS.Text = "";
                    this.txbDescricaoCSTIBSCBS.Text = "";
                    return;
                }
                else if (char.IsDigit(this.txbDescricaoCSTIBSCBS.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string cmdText = "SELECT Codigo, Descricao FROM CSTIBSCBS WHERE codigo = @codigo";
                        SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                        sqlCommand.Parameters.AddWithValue("@codigo", this.txbDescricaoCSTIBSCBS.Text);
                        this.conn.conectar();
                        using (IDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            // An unmatched code makes the indexer throw, and the catch reports it.
                            dataReader.Read();
                            this.txbCodCSTIBSCBS.Text = dataReader[0].ToString();
                            this.txbDescricaoCSTIBSCBS.Text = dataReader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        this.txbDescricaoCSTIBSCBS.Focus();
                        this.txbCodCSTIBSCBS.Text = "";
                        this.txbDescricaoCSTIBSCBS.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.txbDescricaoCSTIBSCBS.Focus();
                        // This return leaves the handler from the catch, skipping the final
                        // desconectar.
                        return;
                    }
                }
                else
                {
                    conn.desconectar();
                    string cmdText = "SELECT Codigo, Descricao FROM CSTIBSCBS WHERE descricao like  '%' + @descricao + '%'";
                    SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                    sqlCommand.Parameters.AddWithValue("@descricao", this.txbDescricaoCSTIBSCBS.Text);
                    this.conn.conectar();
                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                    if (!sqlDataReader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.txbDescricaoCSTIBSCBS.Text = "";
                        this.txbCodCSTIBSCBS.Text = "";
                        this.conn.desconectar();
                        this.txbDescricaoCSTIBSCBS.Focus();
                        return;
                    }
                    else
                    {
                        int quantidadeRegistros = 0;
                        string codigoEncontrado = "";
                        string descricaoEncontrada = "";
                        while (sqlDataReader.Read())
                        {
                            codigoEncontrado = sqlDataReader[0].ToString();
                            descricaoEncontrada = sqlDataReader[1].ToString();
                            ++quantidadeRegistros;
                        }

                        if (quantidadeRegistros != 1)
                        {
                            conn.desconectar();
                            // The dialog's choice comes back in parametros.codigoIBCCBS, which is
                            // reset to "" so an empty value afterwards means nothing was chosen;
                            // the chosen description comes back in parametros.pesquisa.
                            parametros.codigoIBCCBS = "";
                            parametros.pesquisa = txbDescricaoCSTIBSCBS.Text;
                            Aplic_Busca.PesquisaCSTIBSCBS cstibscbs = new Aplic_Busca.PesquisaCSTIBSCBS();
                            cstibscbs.ShowDialog();
                            if (parametros.codigoIBCCBS != "")
                            {
                                this.txbDescricaoCSTIBSCBS.Text = parametros.pesquisa;
                                this.txbCodCSTIBSCBS.Text = parametros.codigoIBCCBS;
                            }
                            else
                            {
                                this.txbDescricaoCSTIBSCBS.Focus();
                            }
                        }
                        else
                        {
                            this.txbDescricaoCSTIBSCBS.Text = descricaoEncontrada;
                            // codigoEncontrado is already a string here, so both boxes get the
                            // table text unchanged.
                            this.txbCodCSTIBSCBS.Text = codigoEncontrado.ToString();
                        }
                    }
                }

                this.conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Lookup for the tax classification, against ClassTributacao's cClassTrib and
        /// Nome_cClassTrib columns, with the same branches as the IBS/CBS lookup. Its dialog uses
        /// the same parametros.codigoIBCCBS and parametros.pesquisa fields for the result.
        /// </summary>
        private void txbDescricaoClassTrib_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoClassTrib.Text == "")
                {
                    this.txbCodClassTrib.Text = "";
                    this.txbDescricaoClassTrib.Text = "";
                    return;
                }
                else if (char.IsDigit(this.txbDescricaoClassTrib.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string cmdText =
                            "SELECT cClassTrib, Nome_cClassTrib FROM ClassTributacao WHERE cClassTrib = @codigo";
                        SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                        sqlCommand.Parameters.AddWithValue("@codigo", this.txbDescricaoClassTrib.Text);
                        this.conn.conectar();
                        using (IDataReader dataReader = sqlCommand.ExecuteReader())
                        {
                            // An unmatched code makes the indexer throw, and the catch reports it.
                            dataReader.Read();
                            this.txbCodClassTrib.Text = dataReader[0].ToString();
                            this.txbDescricaoClassTrib.Text = dataReader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        this.txbDescricaoClassTrib.Focus();
                        this.txbCodClassTrib.Text = "";
                        this.txbDescricaoClassTrib.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txbDescricaoClassTrib.Focus();
                        // This return leaves the handler from the catch, skipping the final
                        // desconectar.
                        return;
                    }
                }
                else
                {
                    conn.desconectar();
                    string cmdText =
                        "SELECT cClassTrib, Nome_cClassTrib FROM ClassTributacao WHERE Nome_cClassTrib like  '%' + @descricao + '%'";
                    SqlCommand sqlCommand = new SqlCommand(cmdText, conn.conectar());
                    sqlCommand.Parameters.AddWithValue("@descricao", this.txbDescricaoClassTrib.Text);
                    this.conn.conectar();
                    SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                    if (!sqlDataReader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txbDescricaoClassTrib.Text = "";
                        this.txbCodClassTrib.Text = "";
                        this.conn.desconectar();
                        this.txbDescricaoClassTrib.Focus();
                        return;
                    }
                    else
                    {
                        int quantidadeRegistros = 0;
                        string codigoEncontrado = "";
                        string descricaoEncontrada = "";
                        while (sqlDataReader.Read())
                        {
                            codigoEncontrado = sqlDataReader[0].ToString();
                            descricaoEncontrada = sqlDataReader[1].ToString();
                            ++quantidadeRegistros;
                        }

                        if (quantidadeRegistros != 1)
                        {
                            conn.desconectar();
                            // Reset before the dialog so an empty value afterwards means no
                            // choice. The field is shared with the IBS/CBS lookup, so the value
                            // from that earlier search is not read here.
                            parametros.codigoIBCCBS = "";
                            parametros.pesquisa = txbDescricaoClassTrib.Text;
                            Aplic_Busca.PesquisaClassificacaoTributaria classificacaoTributaria =
                                new Aplic_Busca.PesquisaClassificacaoTributaria();
                            classificacaoTributaria.ShowDialog();
                            if (parametros.codigoIBCCBS != "")
                            {
                                this.txbDescricaoClassTrib.Text = parametros.pesquisa;
                                this.txbCodClassTrib.Text = parametros.codigoIBCCBS;
                            }
                            else
                            {
                                this.txbDescricaoClassTrib.Focus();
                            }
                        }
                        else
                        {
                            this.txbDescricaoClassTrib.Text = descricaoEncontrada;
                            this.txbCodClassTrib.Text = codigoEncontrado.ToString();
                        }
                    }
                }

                this.conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Releases the designer's component container only on an explicit dispose (disposing true)
        /// and when it exists; the base Form dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
