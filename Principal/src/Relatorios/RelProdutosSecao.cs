/*
 * Builds a PDF listing products grouped by section and lets the user narrow it to one section.
 * Typing in txbSecao and leaving it runs txbSecao_Leave, which looks the section up by code or by
 * description at the depth set in parametros.nivelSecao, resolves several matches through the
 * PesquisaSecao dialog, and stores the chosen code in the disabled txbCodSecao. btnImprimir_Click
 * then calls gerarRelatorioPDF, which reads txbCodSecao to pick one section or all of them,
 * queries each section's products, writes the document to a fixed path and opens it.
 * CriarCelulaTexto gives header and data rows one cell style and alternating row shading. The
 * shared Conexao field serves both the lookup and the report.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;

using System.Data.SqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Principal.Relatorios
{
    public partial class RelProdutosSecao : Form
    {
        /// <summary>
        /// Shared by the lookup and the report; each query below is bracketed by calls to
        /// desconectar before and after its reader is used.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Field command; gerarRelatorioPDF declares its own local comando, so this instance is not
        /// the one it executes.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        // Fonte padrão para todo o PDF, com suporte a caracteres acentuados
        static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

        // ------------------ CLASSES PARA ESTRUTURA -------------------------------
        public class centroCusto
        {
            /// <summary>
            /// Holds one row of Secao (Codigo, Descricao) as text; gerarRelatorioPDF collects
            /// these, using codigo to fetch products and descricao as the section heading.
            /// </summary>
            public string codigo { get; set; }
            public string descricao { get; set; }
        }

        public RelProdutosSecao()
        {
            // Builds the designer controls and wires the Leave, Click, Load and key handlers used
            // below.
            InitializeComponent();
        }

        /// <summary>
        /// No load-time work; the section lookup happens only when txbSecao loses focus.
        /// </summary>
        private void RelProdutosSecao_Load(object sender, EventArgs e)
        {
        }

        //--Botão Imprimir------------------------------
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            gerarRelatorioPDF();
        }

        //---------------------- GERAR RELATÓRIO ---------------------------------------
        private void gerarRelatorioPDF()
        {
            // Declared outside the try so the finally block can close the stream even when a later
            // step throws.
            FileStream fs = null;
            try
            {
                int numeroTotalDePaginas = 1;
                int numeroRegistros = 1; // QUANTIDADE DE REGISTROS

                // CONTA A QUANTIDADE DE PAGINAS
                if (numeroRegistros > 49)
                {
                    // The first page holds 49 records and each further page 29; e.g. 78 records
                    // gives 1 + ceil(29 / 29) = 2 pages. With numeroRegistros at 1 the branch is
                    // skipped and the total stays 1.
                    numeroTotalDePaginas = numeroTotalDePaginas + (int)Math.Ceiling((numeroRegistros - 49) / 29F);
                }

                // TAMANHO DA FOLHA PDF
                float fator = (2F + (6F / 7F));
                // fator is 20/7, so each margin is 8 × 20/7 ≈ 22.86 points on an A4 page.
                Document doc = new Document(PageSize.A4, 8f * fator, 8f * fator, 8f * fator, 8f * fator);

                // NOME E CAMINHO DO ARQUIVO PDF QUE SERÁ SALVO
                string arquivoPdf = "ProdutosSecao.pdf";
                // FileMode.Create replaces any earlier report at this path; if another program
                // holds the file open, opening fails and the catch shows the close-the-PDF
                // message.
                fs = new FileStream(@"C:\ObvaNo\" + arquivoPdf, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                // The page event receives the precomputed page total and is attached before
                // doc.Open, so it is in place when the first page starts.
                writer.PageEvent = new EventosDePagina(numeroTotalDePaginas);
                doc.Open();

                // TÍTULO DO RELATÓRIO
                iTextSharp.text.Font fonteTitulo = new iTextSharp.text.Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph txt_Titulo = new Paragraph("Produtos por Seção", fonteTitulo);
                txt_Titulo.Alignment = Element.ALIGN_LEFT;
                txt_Titulo.SpacingAfter = 1;
                doc.Add(txt_Titulo);

                iTextSharp.text.Font fonteEmpresa = new iTextSharp.text.Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                // parametros.empresa is read at generation time and printed under the title.
                Paragraph txt_Empresa = new Paragraph("Empresa: " + parametros.empresa, fonteEmpresa);
                txt_Empresa.Alignment = Element.ALIGN_LEFT;
                txt_Empresa.SpacingAfter = 4;
                doc.Add(txt_Empresa);

                // CONSULTA PARA PEGAR TODAS AS SEÇÃO // SE ESCOLHIDA APENAS UMA, USAMOS O WHERE //
                string where = "";
                // txbCodSecao is filled only by txbSecao_Leave; when it is empty there is no
                // filter, so every row of Secao is listed, inactive ones included.
                if (txbCodSecao.Text != "") where = " where Codigo = @codigo";

                List<centroCusto> listaSecao = new List<centroCusto>();
                conn.desconectar();
                string sql = "select Codigo, Descricao from Secao " + where;
                SqlCommand comando = new SqlCommand(sql, conn.conectar());
                // The parameter is added only when the WHERE clause is present, so the parameter
                // list always matches the SQL text.
                if (where != "") comando.Parameters.AddWithValue("@codigo", txbCodSecao.Text);
                conn.conectar();
                // All sections are read into listaSecao before any product query runs, so this
                // reader is finished before the product loop opens its own.
                SqlDataReader drSecoes = comando.ExecuteReader();
                while (drSecoes.Read())
                {
                    centroCusto secao = new centroCusto();
                    secao.codigo = drSecoes["Codigo"].ToString();
                    secao.descricao = drSecoes["Descricao"].ToString();
                    listaSecao.Add(secao);
                }
                conn.desconectar();

                // USE A 'listaSecao' PARA BUSCAR OS PRODUTOS DE TODAS AS SECOES
                if (listaSecao.Count > 0)
                {
                    // Placeholder only: it is replaced on each section's first product row and is
                    // added to the document only when temRegistro is set.
                    PdfPTable tabela = new PdfPTable(1);

                    for (int i = 0; i < listaSecao.Count; i++)
                    {
                        conn.desconectar();
                        string sqlProd = "select Codigo, Descricao from Produto where CodSecao = @codSecao";
                        SqlCommand comandoProd = new SqlCommand(sqlProd, conn.conectar());
                        comandoProd.Parameters.AddWithValue("@codSecao", listaSecao[i].codigo);
                        conn.conectar();
                        SqlDataReader prod = comandoProd.ExecuteReader();
                        // temRegistro makes the heading and header row appear only for sections
                        // with at least one product; sections without products leave nothing in
                        // the PDF.
                        bool temRegistro = false;
                        while (prod.Read())
                        {
                            if (!temRegistro)
                            {
                                // A fresh two-column table per section keeps rows of earlier
                                // sections out of this one.
                                tabela = new PdfPTable(2);
                                // Relative widths 0.6 : 3 give the code column 0.6 / 3.6 ≈ 16.7%
                                // of the table width.
                                float[] larguraCelulasEntradas = new float[] { 0.6f, 3f };
                                tabela.SetWidths(larguraCelulasEntradas);
                                tabela.DefaultCell.BorderWidth = 0;
                                tabela.WidthPercentage = 100;
                                // Header cells are added while Rows.Count is 0, so the header row
                                // is white and the first product row gets the grey shade.
                                CriarCelulaTexto(tabela, "CodProduto", Element.ALIGN_LEFT, true, false, 8, 15);
                                CriarCelulaTexto(tabela, "Produto", Element.ALIGN_LEFT, true, false, 8, 15);
                                temRegistro = true;

                                fonteTitulo = new iTextSharp.text.Font(fonteBase, 9, iTextSharp.text.Font.BOLD, BaseColor.Black);
                                // The leading newline separates this heading from the previous
                                // section's table; the heading is added to doc at once, while the
                                // table is added only after all its rows are read, so the heading
                                // lands above it.
                                txt_Titulo = new Paragraph("\nSeção: " + listaSecao[i].descricao, fonteTitulo);
                                txt_Titulo.Alignment = Element.ALIGN_LEFT;
                                txt_Titulo.SpacingAfter = 4;
                                doc.Add(txt_Titulo);
                            }

                            insereLinha(tabela, prod["Codigo"].ToString(), prod["Descricao"].ToString());
                        }
                        conn.desconectar();

                        if (temRegistro) doc.Add(tabela);
                    }
                }

                // doc.Close finishes writing the PDF into fs, so it must come before the stream is
                // closed; finally closes the stream again on every path.
                doc.Close();
                fs.Close();

                if (File.Exists(@"C:\ObvaNo\" + arquivoPdf))
                {
                    // Launches the saved report by its path, and only when the file exists.
                    ProcessStartInfo startInfo = new ProcessStartInfo()
                    {
                        Arguments = @"/c start C:\ObvaNo\" + arquivoPdf,
                        FileName = @"C:\ObvaNo\" + arquivoPdf,
                        CreateNoWindow = true
                    };
                    System.Diagnostics.Process.Start(startInfo);
                }

            }
            catch
            {
                // Any failure in the steps above, database errors included, reaches this same
                // message.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Adds one product as a two-cell row, code then description, matching the column order of
        /// the header.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string codigoProduto, string descricaoProduto)
        {
            CriarCelulaTexto(tabela, codigoProduto, Element.ALIGN_LEFT, false, false, 8, 15);
            CriarCelulaTexto(tabela, descricaoProduto, Element.ALIGN_LEFT, false, false, 8, 15);
        }

        /// <summary>
        /// Builds one cell with only a bottom border in the shared font and appends it; the shade
        /// is chosen from the count of completed rows, so both cells of a row share a colour and
        /// rows alternate white and light grey (0.95 per channel).
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            int estilo = iTextSharp.text.Font.NORMAL;
            // The non-short-circuit & works on bools here; with both flags true the style is
            // BOLDITALIC, otherwise whichever single flag is set decides.
            if (negrito & italico)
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
            iTextSharp.text.Font f = new iTextSharp.text.Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);
            BaseColor corFundo = BaseColor.White;
            if (tabela.Rows.Count % 2 == 1) corFundo = new BaseColor(0.95f, 0.95f, 0.95f);
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new Phrase(texto, f));
            cell.HorizontalAlignment = alinhamentoHorz;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Border = 0;
            cell.BorderWidthBottom = 1;
            cell.FixedHeight = alturaCelula;
            cell.PaddingBottom = 5;
            cell.BackgroundColor = corFundo;
            tabela.AddCell(cell);
        }

        /// <summary>
        /// Same font, shading and border rules as CriarCelulaTexto, appending one cell per call.
        /// </summary>
        private static void CriarCelulaMesclada(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            int estilo = iTextSharp.text.Font.NORMAL;
            if (negrito & italico)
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
            iTextSharp.text.Font f = new iTextSharp.text.Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);
            BaseColor corFundo = BaseColor.White;
            if (tabela.Rows.Count % 2 == 1) corFundo = new BaseColor(0.95f, 0.95f, 0.95f);
            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new Phrase(texto, f));
            cell.HorizontalAlignment = alinhamentoHorz;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Border = 0;
            cell.BorderWidthBottom = 1;
            cell.FixedHeight = alturaCelula;
            cell.PaddingBottom = 5;
            cell.BackgroundColor = corFundo;
            tabela.AddCell(cell);
        }

        /// <summary>
        /// KeyPreview on the form lets this run before the focused control; Escape closes the form
        /// and Return moves focus like Tab, or backwards when Shift is held.
        /// </summary>
        private void RelProdutosSecao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void RelProdutosSecao_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Return handled keeps it from reaching the focused control as a character
            // after KeyDown has turned it into a Tab.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Resolves what was typed in txbSecao into one section code stored in txbCodSecao, which
        /// gerarRelatorioPDF then uses as its filter.
        /// </summary>
        private void txbSecao_Leave(object sender, EventArgs e)
        {
            try
            {
                // Blank input clears the code, so the next report covers all sections.
                if (String.IsNullOrWhiteSpace(txbSecao.Text))
                {
                    txbCodSecao.Text = "";
                    return;
                }

                // Only the first character picks the mode: "12A" is searched as a code, "A12" by
                // description.
                bool ehNumero = Char.IsDigit(txbSecao.Text[0]);

                conn.desconectar();
                string sql = "";
                SqlCommand cmdCodigoNome;

                if (ehNumero)
                {
                    // Busca por código
                    if (parametros.nivelSecao == 1)
                    {
                        // Level 1 accepts only active top-level sections (no parent); level 2
                        // requires the parent to be top-level; level 3 requires the grandparent to
                        // be top-level. The same three rules repeat in the description branch.
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao WHERE Codigo = @codigo AND Inativo = 'N' AND ParentCodigo IS NULL";
                    }
                    else if (parametros.nivelSecao == 2)
                    {
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Codigo = @codigo AND Inativo = 'N'
                    AND EXISTS (SELECT 1 FROM Secao p WHERE p.Codigo = s.ParentCodigo AND p.ParentCodigo IS NULL)";
                    }
                    else if (parametros.nivelSecao == 3)
                    {
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Codigo = @codigo AND Inativo = 'N'
                    AND EXISTS (
                        SELECT 1 FROM Secao p 
                        WHERE p.Codigo = s.ParentCodigo 
                          AND EXISTS (SELECT 1 FROM Secao g WHERE g.Codigo = p.ParentCodigo AND g.ParentCodigo IS NULL)
                    )";
                    }
                    cmdCodigoNome = new SqlCommand(sql, conn.conectar());
                    // The typed text is matched exactly against Codigo.
                    cmdCodigoNome.Parameters.AddWithValue("@codigo", txbSecao.Text);
                }
                else
                {
                    // Busca por descrição (LIKE)
                    if (parametros.nivelSecao == 1)
                    {
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao WHERE Descricao LIKE @descricao AND Inativo = 'N' AND ParentCodigo IS NULL";
                    }
                    else if (parametros.nivelSecao == 2)
                    {
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Descricao LIKE @descricao AND Inativo = 'N'
                    AND EXISTS (SELECT 1 FROM Secao p WHERE p.Codigo = s.ParentCodigo AND p.ParentCodigo IS NULL)";
                    }
                    else if (parametros.nivelSecao == 3)
                    {
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Descricao LIKE @descricao AND Inativo = 'N'
                    AND EXISTS (
                        SELECT 1 FROM Secao p 
                        WHERE p.Codigo = s.ParentCodigo 
                          AND EXISTS (SELECT 1 FROM Secao g WHERE g.Codigo = p.ParentCodigo AND g.ParentCodigo IS NULL)
                    )";
                    }
                    cmdCodigoNome = new SqlCommand(sql, conn.conectar());
                    // Wrapping in % makes a substring match: "CAR" becomes "%CAR%".
                    cmdCodigoNome.Parameters.AddWithValue("@descricao", "%" + txbSecao.Text + "%");
                }
                conn.conectar();
                SqlDataReader lerCodigoNome = cmdCodigoNome.ExecuteReader();

                var resultados = new List<dynamic>();
                while (lerCodigoNome.Read())
                {
                    // Codigo and ParentCodigo are converted to int, a NULL parent becoming a null
                    // int?; a value that is not an integer throws into the catch below. Members
                    // are read back dynamically, since the list holds anonymous objects as
                    // dynamic.
                    resultados.Add(new
                    {
                        Codigo = Convert.ToInt32(lerCodigoNome["Codigo"]),
                        Descricao = lerCodigoNome["Descricao"].ToString(),
                        ParentCodigo = lerCodigoNome["ParentCodigo"] == DBNull.Value ? (int?)null : Convert.ToInt32(lerCodigoNome["ParentCodigo"])
                    });
                }
                lerCodigoNome.Close();
                conn.desconectar();

                // No match clears both boxes and puts focus back so the user can retype.
                if (resultados.Count == 0)
                {
                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbSecao.Text = "";
                    txbCodSecao.Text = "";
                    txbSecao.Focus();
                    return;
                }

                if (resultados.Count > 1)
                {
                    // parametros carries data to and from PesquisaSecao: codigo is reset to 0
                    // first, so a nonzero value after the dialog closes means a section was
                    // chosen, and pesquisa then holds its description.
                    parametros.codigo = 0;
                    parametros.pesquisa = txbSecao.Text;
                    PesquisaSecao pesquisa = new PesquisaSecao();
                    pesquisa.ShowDialog();
                    if (parametros.codigo != 0)
                    {
                        txbSecao.Text = parametros.pesquisa;
                        txbCodSecao.Text = parametros.codigo.ToString();
                    }
                    else
                    {
                        // On cancel, both boxes are cleared, so a later print covers all sections.
                        txbSecao.Text = "";
                        txbCodSecao.Text = "";
                        txbSecao.Focus();
                        return;
                    }
                }
                else
                {
                    // A single match is taken directly, and the typed fragment is replaced by the
                    // stored description.
                    txbCodSecao.Text = resultados[0].Codigo.ToString();
                    txbSecao.Text = resultados[0].Descricao;
                }
            }
            catch (Exception erro)
            {
                // Any lookup failure shows the exception's message and leaves both boxes as they
                // were.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
