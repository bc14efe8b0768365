/*
 * Builds a PDF report of the products linked to one supplier, showing unit cost, current stock and
 * stock value for the current company. The supplier is resolved from txbFornecedor when focus
 * leaves it. Text starting with a digit is looked up as a code. Other text is searched as part of
 * a name: one match fills both boxes, while several open PesquisaFornecedor, with values exchanged
 * through Principal.parametros. btnImprimir_Click calls gerarRelatorioPDF only when
 * txbCodFornecedor is not empty, so the lookup has to run first. The report rows and totals are
 * written with iTextSharp through insereLinha and CriarCelulaTexto, and the finished file is then
 * launched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Diagnostics;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;

namespace Principal.Relatorios
{
    public partial class RelProdutosFornecedor : Form
    {
        public RelProdutosFornecedor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shared by every font in the report: Helvetica with CP1252 encoding, not embedded, which
        /// covers the accented Latin characters in the labels.
        /// </summary>
        static BaseFont fonteBase = BaseFont.CreateFont("Helvetica", BaseFont.CP1252, false);

        /// <summary>
        /// One connection helper is used by both the lookup and the report, and each of them calls
        /// desconectar before building its command.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        Classes.BuscaCampoTabela campo = new Classes.BuscaCampoTabela();

        private void RelProdutosFornecedor_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns whatever was typed into a supplier code and name when focus leaves the box. Any
        /// error outside the inner code lookup is shown in an error box.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (this.txbFornecedor.Text == "")
                {
                    // Clearing the code here makes btnImprimir_Click refuse to print until a
                    // supplier is chosen again.
                    this.txbCodFornecedor.Text = "";

                    return;
                }


                // Only the first character decides the path: "15" goes to the code lookup and
                // "ACME" to the name search.
                if (char.IsDigit(this.txbFornecedor.Text[0]))
                {
                    try
                    {                        
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and codigo = @codigo";

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbFornecedor.Text);
                        conn.conectar();
                        using (IDataReader rd = cmd.ExecuteReader())
                        {
                            // If no row matches, Read returns false and reading rd[0] throws,
                            // which lands in the catch below as "not found".
                            rd.Read();
                            txbCodFornecedor.Text = rd[0].ToString();
                            txbFornecedor.Text = rd[1].ToString();
                        }

                    }
                    catch (Exception)
                    {
                        // Any exception during the code lookup is reported as record not found,
                        // and both boxes are cleared so no stale code remains.
                        this.txbFornecedor.Focus();
                        txbCodFornecedor.Text = "";
                        txbFornecedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.txbFornecedor.Focus();
                    }

                }

                else
                {
                    conn.desconectar();
                    string sql = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and nome like @nome";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    // The % on both sides matches the text anywhere in the name: "silva" also
                    // finds "Jose Silva Ltda".
                    cmd.Parameters.AddWithValue("@nome", "%" + txbFornecedor.Text + "%");
                    conn.conectar();
                    SqlDataReader dr;

                    dr = cmd.ExecuteReader();

                    // With no matches the connection is closed here, because the return skips the
                    // desconectar at the end of the method.
                    if (!dr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbFornecedor.Text = "";
                        txbCodFornecedor.Text = "";
                        conn.desconectar();
                        this.txbFornecedor.Focus();
                        return;
                    }

                    int cont = 0;
                    int cod = 0;
                    string forn = "";

                    // Every match is read, but only the last code and name are kept along with a
                    // count; they are used only when exactly one row came back.
                    while (dr.Read())
                    {

                        cod = Convert.ToInt32(dr[0].ToString());
                        forn = dr[1].ToString();
                        cont++;
                    }

                    if (cont == 1)
                    {

                        txbFornecedor.Text = forn;
                        txbCodFornecedor.Text = cod.ToString();

                    }
                    else
                    {

                        // Two or more matches: the connection is closed before the modal search
                        // opens. Setting codigo to 0 beforehand lets a cancelled dialog be told
                        // apart from a pick, since a nonzero codigo afterwards means pesquisa
                        // holds the chosen name.
                        conn.desconectar();
                        Principal.parametros.codigo = 0;
                        Principal.parametros.pesquisa = this.txbFornecedor.Text;

                        Principal.PesquisaFornecedor pesquisaForn = new Principal.PesquisaFornecedor();
                        pesquisaForn.ShowDialog();

                        if (Principal.parametros.codigo != 0)
                        {
                            txbFornecedor.Text = Principal.parametros.pesquisa;
                            txbCodFornecedor.Text = Principal.parametros.codigo.ToString();

                        }

                        else
                        {
                            // Nothing was picked, so focus returns to the box for a new attempt.
                            this.txbFornecedor.Focus();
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
        /// Writes the report to a fixed file and then launches it. FileMode.Create fails while
        /// another program holds the file, which is why the catch asks the user to close an open
        /// PDF. The finally closes the stream on every path.
        /// </summary>
        private void gerarRelatorioPDF()
        {
            FileStream file = null;
            try
            {
                int totalPaginas = 1;

                int quantidadeItens = 1;

                // The first page holds 49 items and each further page 29: 100 items gives 1 +
                // ceil(51 / 29) = 3 pages.
                if (quantidadeItens > 49)
                    totalPaginas += (int)Math.Ceiling((quantidadeItens - 49) / 29f);

                // Each margin is 8 × 20/7 ≈ 22.9 points.
                float fator = 20f / 7f;

                Document doc = new Document(PageSize.A4, 8 * fator, 8 * fator, 8 * fator, 8 * fator);

                string nomeArquivo = "ProdutosFornecedor.pdf";

                file = new FileStream("C:\\ObvaNo\\" + nomeArquivo, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(doc, file);
                // The page event handler receives the page total computed above.
                writer.PageEvent = new Principal.Relatorios.EventosDePagina(totalPaginas);

                //Abrir
                doc.Open();

                //Título
                Font titulo = new Font(fonteBase, 17, (int)FontStyle.Regular, BaseColor.Black);
                Paragraph tituloParagrafo = new Paragraph("Produtos por Fornecedor", titulo);
                tituloParagrafo.Alignment = Element.ALIGN_LEFT;
                tituloParagrafo.SpacingAfter = 1f;
                doc.Add(tituloParagrafo);

                Font fonteCabecalho = new Font(fonteBase, 9, (int)FontStyle.Regular, BaseColor.Black);

                Paragraph paragrafoEmpresa = new Paragraph("Empresa: " + parametros.empresa, fonteCabecalho);
                paragrafoEmpresa.Alignment = Element.ALIGN_LEFT;
                paragrafoEmpresa.SpacingAfter = 4f;
                doc.Add(paragrafoEmpresa);

                // This one-column table is replaced below only when the query returns rows;
                // otherwise it is the table that gets added.
                PdfPTable tabela = new PdfPTable(1);

                //Conteúdo
                this.conn.desconectar();
                // Joins each product of the supplier to its stock and price rows for the current
                // company. The inner joins drop any product lacking either row for that company.
                string sql = "select prd.Codigo, prd.Descricao, pre.PrecoCusto, est.EstoqueAtual from Produto prd " +
                    "inner join ProdutoEstoque est on est.CodProduto = prd.Codigo" +
                    " inner join ProdutoFornecedor pfor on pfor.CodProduto = prd.Codigo" +
                    " inner join ProdutoPreco pre on pre.CodProduto = prd.Codigo" +
                    " where est.CodEmp = '" + Principal.parametros.CodEmpresa.ToString() + "'" +
                    " and pre.CodEmp = '" + Principal.parametros.CodEmpresa.ToString() + "'" +
                    " and pfor.CodFornecedor = @codFornecedor";

                SqlCommand cmd = new SqlCommand(sql, this.conn.conectar());
                cmd.Parameters.AddWithValue("@codFornecedor", this.txbCodFornecedor.Text);
                this.conn.conectar();
                SqlDataReader dr;
                dr = cmd.ExecuteReader();

                if (dr.HasRows)
                {
                    tabela = new PdfPTable(5);
                    // Relative widths 1:3:1:1:1 give the description column 3/7 of the table width
                    // and each other column 1/7.
                    float[] largura = { 1, 3, 1, 1, 1 };
                    tabela.SetWidths(largura);
                    tabela.DefaultCell.BorderWidth = 0;
                    tabela.WidthPercentage = 100;
                    
                    // The header cells are bold and form the table's first row.
                    CriarCelulaTexto(tabela, "CodProduto", PdfPCell.ALIGN_CENTER, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Produto", PdfPCell.ALIGN_LEFT, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Custo UN", PdfPCell.ALIGN_CENTER, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Estoque Atual", PdfPCell.ALIGN_CENTER, true, false, 8, 15);
                    CriarCelulaTexto(tabela, "Custo Total", PdfPCell.ALIGN_CENTER, true, false, 8, 15);          
                }

                //Totalizadores
                decimal custo = 0, custoTotal = 0;
                decimal estoqueAtual = 0;

                while (dr.Read())
                {
                    // Each line's stock value is stock × unit cost, for example 12 × 3.50 = 42.00.
                    // All three values are summed for the total line.
                    decimal custoProduto = decimal.Parse(dr["PrecoCusto"].ToString());
                    decimal estoqueProduto = decimal.Parse(dr["EstoqueAtual"].ToString());
                    decimal custoTotalProduto = (estoqueProduto * custoProduto);

                    custo += custoProduto;
                    custoTotal += custoTotalProduto;
                    estoqueAtual += estoqueProduto;


                    // N2 prints two decimals using the current culture's separators.
                    insereLinha(tabela, dr["Codigo"].ToString(), dr["Descricao"].ToString(), custoProduto.ToString("N2"), 
                        estoqueProduto.ToString("N2"), custoTotalProduto.ToString("N2"), false);
                }

                // The bold total line, with blank code and description, is added only when the
                // summed unit costs are above zero.
                if (custo > 0)
                {
                    insereLinha(tabela, "", "", custo.ToString("N2"), estoqueAtual.ToString("N2"), 
                        custoTotal.ToString("N2"), true);
                }

                this.conn.desconectar();

                doc.Add(tabela);

                // The document is closed before the stream so the PDF is complete before the file
                // is released and checked.
                doc.Close();
                file.Close();
                string caminho = System.IO.Path.Combine("C:\\ObvaNo\\" + nomeArquivo, nomeArquivo);

                if (System.IO.File.Exists("C:\\ObvaNo\\" + nomeArquivo))
                {
                    // Starts the generated file by its path so the report opens for viewing.
                    System.Diagnostics.Process pg = new Process();
                    pg.StartInfo.FileName = "C:\\ObvaNo\\" + nomeArquivo;
                    pg.StartInfo.CreateNoWindow = true;
                    pg.StartInfo.Arguments = "/c start " + "C:\\ObvaNo\\" + nomeArquivo;
                    pg.Start();

                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Appends one five-column row whose cells all share the same bold flag; the flag is set
        /// only for the total line.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string codigoProduto, string descricaoProduto, string custoUN, string estoqueAtual, 
            string custoTotal, bool negrito)
        {            
            CriarCelulaTexto(tabela, codigoProduto, PdfPCell.ALIGN_CENTER, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, descricaoProduto, PdfPCell.ALIGN_LEFT, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, custoUN, PdfPCell.ALIGN_CENTER, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, estoqueAtual, PdfPCell.ALIGN_CENTER, negrito, false, 8, 15);
            CriarCelulaTexto(tabela, custoTotal, PdfPCell.ALIGN_CENTER, negrito, false, 8, 15);
        }

        /// <summary>
        /// Builds one cell and appends it to the table, which starts a new row once the column
        /// count is filled. The bold and italic flags combine into a single iTextSharp style.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT,
                                    bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            int estilo = iTextSharp.text.Font.NORMAL;
            if (negrito && italico)
            {
                estilo = iTextSharp.text.Font.BOLDITALIC;
            }
            else if (negrito)
            {
                estilo = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                estilo = iTextSharp.text.Font.ITALIC;
            }

            Font fonte = new Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);

            var corFundo = BaseColor.White;

            // Rows holds only completed rows, so all cells of a row see the same count. The header
            // (0) is white, the first data row (1) grey, the next white, and so on.
            if (tabela.Rows.Count % 2 == 1) corFundo = new BaseColor(242, 242, 242);

            PdfPCell cel = new PdfPCell(new Phrase(texto, fonte));
            cel.HorizontalAlignment = alinhamentoHorz;
            cel.VerticalAlignment = Element.ALIGN_MIDDLE;
            cel.Border = Rectangle.NO_BORDER;
            cel.BorderWidthBottom = 1f;
            // The fixed height keeps every row at 15 points instead of letting long descriptions
            // grow the row.
            cel.FixedHeight = alturaCelula;
            cel.PaddingBottom = 5;
            cel.BackgroundColor = corFundo;
            tabela.AddCell(cel);
        }


        /// <summary>
        /// Clicking the button moves focus off txbFornecedor, so its Leave lookup runs before this
        /// check.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if(this.txbCodFornecedor.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Escolha um fornecedor para continuar!");
                this.txbFornecedor.Focus();
            }
            else
            {
                this.gerarRelatorioPDF();
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys before its controls. Escape closes the form, Enter
        /// moves to the next field as Tab does, and Shift+Enter moves back.
        /// </summary>
        private void RelProdutosFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : String.Empty) + "{TAB}");
            }
        }

        /// <summary>
        /// Marking Enter as handled stops the focused control from also reacting to it, such as a
        /// single-line TextBox beeping.
        /// </summary>
        private void RelProdutosFornecedor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return) //Enter
            {
                e.Handled = true;
            }
        }
    }
}
