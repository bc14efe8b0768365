/*
 * Windows form that takes an optional chart-of-accounts entry, a date field and range, a payment
 * situation and a sort order, then writes a PDF of bills payable grouped by account and opens it.
 * Leaving the description box looks the account up by code or by text and fills the read-only code
 * box, which later filters the report. Printing checks the dates, then gerarRelatorioPDF builds
 * SQL filter fragments from the combo texts, reads the accounts and runs one bills query per
 * account. Each account with bills gets a title, a nine-column table and a subtotal row, and a
 * grand total follows the last account. All SQL goes through the shared Conexao, which is
 * disconnected and reconnected around each reader.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Principal.Relatorios
{
    public class RelPagarPlanoContas : Form
    {
        /// <summary>
        /// One Helvetica base font with Cp1252 encoding, not embedded, shared by every font the
        /// report creates, so accented Portuguese text renders without loading a font per cell.
        /// </summary>
        private static iTextSharp.text.pdf.BaseFont fonteBase = iTextSharp.text.pdf.BaseFont.CreateFont("Helvetica", "Cp1252", false);
        /// <summary>
        /// Shared connection helper: conectar supplies the connection each SqlCommand runs on, and
        /// desconectar is called before and after each query so that no reader is left open on it.
        /// </summary>
        Conexao conn = new Conexao();

        SqlCommand comando = new SqlCommand();

        private Button btnImprimir;
        private PrintPreviewDialog previaImpressao;
        private GroupBox groupBox2;              
        private txtData dateInicio;
        private Label label3;
        private Label label4;
        private Label label1;
        private CheckBox chkDecrescente;
        private MetroFramework.Controls.MetroComboBox cmbOrdenar;
        private Label label2;
        private MetroFramework.Controls.MetroComboBox cmbSituacao;
        private txtData dateFim;
        private MetroFramework.Controls.MetroComboBox cmbData;
        /// <summary>
        /// Disabled in the designer, so it is filled only by the lookup in
        /// txbDescricaoPlanoContas_Leave; a non-empty value limits the report to that one account.
        /// </summary>
        private TextBox txbCodPlanoContas;
        private Label label5;
        private TextBox txbDescricaoPlanoContas;
        private System.ComponentModel.IContainer components = null;

        public RelPagarPlanoContas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default texts must match the exact strings that gerarRelatorioPDF compares against,
        /// or no filter or ordering fragment is chosen.
        /// </summary>
        private void RelPagarPlanoContas_Load(object sender, EventArgs e)
        {
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();
            cmbSituacao.Text = "Todos";
            cmbData.Text = "Vencimento";
            cmbOrdenar.Text = "Fornecedor"; 

        }

        /// <summary>
        /// Both dates are parsed here first because gerarRelatorioPDF re-parses them with
        /// DateTime.Parse, which throws on bad text.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            DateTime data1;
            DateTime data2;
            if (!DateTime.TryParse(dateInicio.Text, out data1) || !DateTime.TryParse(dateFim.Text, out data2))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Only a start strictly after the end is rejected; equal dates give a single-day
            // report.
            if (DateTime.Compare(data1, data2) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            gerarRelatorioPDF();
        }

        /// <summary>
        /// Builds the whole PDF in one pass: the title, the subtitle with the chosen filters, then
        /// one block per account in the order the account query returns them, and finally opens the
        /// file.
        /// </summary>
        private void gerarRelatorioPDF()
        {
            FileStream arquivoGerado = null;
            try
            {
                int numeroRegistros = 0;

                int numeroPaginas = 1;

                // Calcular o número de páginas necessárias
                int registrosPorPrimeiraPagina = 49;
                int registrosPorPaginaSegundaEmDiante = 29;

                numeroRegistros = 1;

                // The first page holds 49 rows and each later page 29; for example, 107 records
                // would give 1 + ceil(58 / 29) = 3 pages, which is passed to the page events.
                if (numeroRegistros > registrosPorPrimeiraPagina)
                    numeroPaginas += (int)Math.Ceiling((double)(numeroRegistros - registrosPorPrimeiraPagina) / registrosPorPaginaSegundaEmDiante);

                float escala = 2.8571427f;

                // A4 page with the same margin of 8 times the scale on all four sides.
                Document documento = new Document(PageSize.A4, 8 * escala, 8 * escala, 8 * escala, 8 * escala);
               
                // Adicionar o documento PDF em uma pasta direferente para visualizacao
                string nomeArquivo = "PagarPlanoContas.pdf";
                arquivoGerado = new FileStream(@"C:\ObvaNo\" + nomeArquivo, FileMode.Create);
                // The writer must be attached before Open so that the page event handler sees
                // every page, the first one included.
                PdfWriter writer = PdfWriter.GetInstance(documento, arquivoGerado);
                
                // Adicionar os eventos de página
                writer.PageEvent = new EventosDePagina(numeroPaginas);

                documento.Open();


                Font fonteTitulo = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph tituloPDF = new Paragraph("Pagar por Plano de Contas", fonteTitulo);
                tituloPDF.Alignment = Element.ALIGN_LEFT;
                tituloPDF.SpacingAfter = 1f;
                documento.Add(tituloPDF);

                Font fonteSubTitulo= new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                // Echoes the chosen company, situation, date field and range so the printed report
                // states which filters produced it.
                Paragraph tituloSubPDF = new Paragraph("Empresa: "+parametros.empresa+ "\nSituação: " + cmbSituacao.Text+ " \nPeríodo de " + cmbData.Text+" "+ dateInicio.Text + " até " + dateFim.Text, fonteSubTitulo);
                tituloSubPDF.Alignment = Element.ALIGN_LEFT;
                tituloSubPDF.SpacingAfter = 4f;
                documento.Add(tituloSubPDF);



                List<centroCusto> listCentroCusto = new List<centroCusto>();


                // Dates are sent to SQL Server as year-month-day text, a form it reads regardless
                // of the UI culture.
                string dataInicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                string dataFinal = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");


                string sqlPlanoContas = "";

                // An empty code leaves the account query without a WHERE clause, so every account
                // is listed and reported.
                if (txbCodPlanoContas.Text != "")
                {
                    sqlPlanoContas = " where Codigo = @codPlanoContas";
                }

                string sqlSituacao = "";

                if(cmbSituacao.Text == "Pagos")
                {
                    sqlSituacao = " and cp.DataPagamento is not null and cp.ValorPago is not null ";
                }
                else if (cmbSituacao.Text == "Não Pagos")
                {
                    sqlSituacao = " and cp.DataPagamento is null and cp.ValorPago is null ";
                }

                string sqlData = "";

                if (cmbData.Text == "Vencimento")
                {
                    sqlData = " and cp.DataVencimento between @dataInicio and @dataFinal ";
                }
                else if (cmbData.Text == "Movimento")
                {
                    sqlData = " and cp.DataMovimento between @dataInicio and @dataFinal ";
                }
                else if (cmbData.Text == "Pagamento")
                {
                    // BETWEEN on DataPagamento already drops rows with no payment date, so the
                    // situation filter is cleared; keeping Não Pagos here would always return
                    // nothing.
                    sqlData = " and cp.DataPagamento between @dataInicio and @dataFinal ";

                    sqlSituacao = "";
                }


                string decrescente = "";
                // The descending keyword is appended to whichever ORDER BY is chosen below; if the
                // sort text matches none of them, no ordering is added and the checkbox has no
                // effect.
                if (chkDecrescente.Checked)
                    decrescente = " desc ";


                string ordenar = "";
                if(cmbOrdenar.Text == "Fornecedor")
                {
                    ordenar = " order by forn.Nome "+decrescente;
                }
                else if (cmbOrdenar.Text == "Valor")
                {
                    ordenar = " order by cp.Valor "+decrescente;
                }
                else if (cmbOrdenar.Text == "Movimento")
                {
                    ordenar = " order by cp.DataMovimento "+decrescente;
                }
                else if (cmbOrdenar.Text == "Vencimento")
                {
                    ordenar = " order by cp.DataVencimento "+decrescente;
                }
                else if (cmbOrdenar.Text == "Pagamento")
                {
                    ordenar = " order by cp.DataPagamento " + decrescente;
                }
                else if (cmbOrdenar.Text == "Valor Pago")
                {
                    ordenar = " order by cp.ValorPago "+decrescente;
                }


                conn.desconectar();
                // sqlPlanoContas is either empty or the fixed WHERE above, and the user's code
                // reaches SQL only as the @codPlanoContas parameter.
                string recuperarPlanoContas = "select Codigo, Descricao from PlanoContas " + sqlPlanoContas;
                SqlCommand cmd = new SqlCommand(recuperarPlanoContas, conn.conectar());
                // The parameter is added even when the WHERE clause is empty; an unreferenced
                // parameter is ignored by the query.
                cmd.Parameters.AddWithValue("@codPlanoContas", txbCodPlanoContas.Text);
                conn.conectar();
                SqlDataReader dr = cmd.ExecuteReader();

                
                // Every account row becomes one centroCusto entry, and each one later drives its
                // own bills query.
                while (dr.Read())
                {                  
                    centroCusto planoContas = new centroCusto();

                    planoContas.codigo = dr["Codigo"].ToString();
                    planoContas.descricao = dr["Descricao"].ToString();

                    listCentroCusto.Add(planoContas);
                }
                conn.desconectar();


                // Grand totals accumulate across all accounts, while the Sub totals restart for
                // each account.
                decimal totalValor = 0;
                decimal totalPago = 0;

                // This single-column table is only a placeholder: it is added to the document only
                // when tituloCon is set, and that always follows a novaTabela replacement.
                PdfPTable tabela = new PdfPTable(1);

                // With no accounts found, the PDF contains just the title and subtitle.
                if (listCentroCusto.Count > 0)
                {
                    for (int tipo = 0; tipo < listCentroCusto.Count; tipo++)
                    {
                        decimal totalValorSub = 0;
                        decimal totalPagoSub = 0;

                        conn.desconectar();
                        // Dates come back as dd/mm/yyyy text (style 103); a null DataPagamento
                        // stays null and prints as an empty cell, while isnull turns a missing
                        // Valor or ValorPago into 0.
                        string sqlContasPagar = "select cp.Codigo, cp.CodFornecedor, forn.Nome, isnull(cp.Valor,0) Valor, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento,103) as DataVencimento, convert(varchar, DataPagamento,103) as DataPagamento, "+
                                                  "isnull(cp.ValorPago,0) as ValorPago, pc.Descricao from ContaPagar cp inner join Fornecedor forn on forn.Codigo = cp.CodFornecedor "+
                                                  "inner join PlanoContas pc on pc.Codigo = cp.CodPlanoContas where cp.CodEmp = @codEmp and cp.CodPlanoContas  = @codPlanoContas "+
                                                  sqlData+" "+sqlSituacao+" "+
                                                  ordenar;
                        SqlCommand cmd2 = new SqlCommand(sqlContasPagar, conn.conectar());
                        // The company code is taken from the shared parametros, so the report
                        // covers only the current company's bills.
                        cmd2.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        cmd2.Parameters.AddWithValue("@codPlanoContas", listCentroCusto[tipo].codigo);
                        cmd2.Parameters.AddWithValue("@dataInicio", dataInicio);
                        cmd2.Parameters.AddWithValue("@dataFinal", dataFinal);
                        conn.conectar();
                        SqlDataReader dr2 = cmd2.ExecuteReader();

                        bool tituloCon = false;
                        // The header row and the account title are produced only for accounts that
                        // have bills; an account without bills adds nothing, apart from the grand
                        // total when it is the last one.
                        if (dr2.HasRows)
                        {

                            tabela = novaTabela();
                            CriarCelulaTexto(tabela, "Pagar", alinhamentoHorz: Element.ALIGN_CENTER, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "CodForn", alinhamentoHorz: Element.ALIGN_LEFT, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "Fornecedor", alinhamentoHorz: Element.ALIGN_LEFT, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "Valor", alinhamentoHorz: Element.ALIGN_CENTER, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "Movimento", alinhamentoHorz: Element.ALIGN_CENTER, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "Vencimento", alinhamentoHorz: Element.ALIGN_CENTER, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "Pagamento", alinhamentoHorz: Element.ALIGN_CENTER, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "Valor Pago", alinhamentoHorz: Element.ALIGN_CENTER, negrito: true, alturaCelula: 15);
                            CriarCelulaTexto(tabela, "Plano de Contas", alinhamentoHorz: Element.ALIGN_LEFT, negrito: true, alturaCelula: 15);


                            tituloCon = true;

                            fonteTitulo = new Font(fonteBase, 9, iTextSharp.text.Font.BOLD, BaseColor.Black);
                            tituloPDF = new Paragraph("\nPlano de Contas: " + listCentroCusto[tipo].descricao, fonteTitulo);
                            tituloPDF.Alignment = Element.ALIGN_LEFT;
                            tituloPDF.SpacingAfter = 4f;
                            // The account title is added to the document now, while its table is
                            // added only after all its rows, so the title prints just above its
                            // table.
                            documento.Add(tituloPDF);
                        }
                       
                        while (dr2.Read())
                        {

                            // isnull(...,0) in the query keeps Valor and ValorPago from being
                            // empty strings, which decimal.Parse would reject. Parsing follows the
                            // current culture, the same one that formats the decimal.
                            decimal valorConvertido = decimal.Parse(dr2["Valor"].ToString());
                            decimal valorPagoConvertido = decimal.Parse(dr2["ValorPago"].ToString());
                            totalValorSub = totalValorSub +  valorConvertido;
                            totalPagoSub = totalPagoSub + valorPagoConvertido; 
                            totalValor += valorConvertido;
                            totalPago += valorPagoConvertido;

                            string valorPago = "";
                            // A zero paid value, including a null turned into 0 by isnull, leaves
                            // the Valor Pago cell blank rather than printing 0,00.
                            if (valorPagoConvertido > 0)
                                valorPago = valorPagoConvertido.ToString("N2");

                            insereLinha(tabela, dr2["Codigo"].ToString(), dr2["CodFornecedor"].ToString(), dr2["Nome"].ToString(), valorConvertido.ToString("N2"), dr2["DataMovimento"].ToString(), dr2["DataVencimento"].ToString(), dr2["DataPagamento"].ToString(), valorPago,  dr2["Descricao"].ToString());
                        }
                        conn.desconectar();
                        // The subtotal row fills only the Valor and Valor Pago columns and leaves
                        // the other seven cells blank.
                        if (tituloCon)
                            insereLinha(tabela, "", "", "", totalValorSub.ToString("N2"), "" , "", "", totalPagoSub.ToString("N2"), "");

                        // The grand total goes under the last account's subtotal; for example,
                        // accounts with subtotals 100,00/40,00 and 50,00/0,00 end with a row of
                        // 150,00 and 40,00.
                        if (tipo == listCentroCusto.Count - 1)
                        {
                            // Without bills in the last account, the total gets a table of its own.
                            if (!tituloCon)
                            {
                                tabela = novaTabela();
                                tituloCon = true;
                            }
                            insereLinha(tabela, "", "", "", totalValor.ToString("N2"), "","", "",totalPago.ToString("N2"), "");
                            
                        }
                        
                        // The table is added after its rows, and at most once per account.
                        if (tituloCon)
                            documento.Add(tabela);



                    }
                }

                // The document must be closed before the stream so that iTextSharp can finish
                // writing the PDF into the file.
                documento.Close();
                arquivoGerado.Close();


                string caminhoPDFCompleto = Path.Combine(@"C:\ObvaNo\" + nomeArquivo, nomeArquivo);
                if (File.Exists(@"C:\ObvaNo\" + nomeArquivo))
                {
                    // The generated PDF's path is passed to Process.Start so the file opens in the
                    // system's viewer once it exists on disk.
                    Process p = new Process();
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.Arguments = "/c start " + @"C:\ObvaNo\" + nomeArquivo;
                    info.FileName = @"C:\ObvaNo\" + nomeArquivo;
                    info.CreateNoWindow = true;
                    p.StartInfo = info;
                    p.Start();
                }

            }
            catch
            {
                // Any failure while building the report, whether database, parsing or file access,
                // ends up here; creating the file fails when another program still holds the
                // previous PDF open.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                // The stream is closed here as well, so the file handle is released even when an
                // exception stopped the work above.
                if (arquivoGerado != null)
                    arquivoGerado.Close();
            }

        }

        /// <summary>
        /// Adds exactly nine cells, one full row. The argument order must match the header columns.
        /// </summary>
        /// <summary>The nine-column table of an account's bills, without its header row.</summary>
        private static PdfPTable novaTabela()
        {
            PdfPTable tabela = new PdfPTable(9);//criar tabela
            // The widths are relative and sum to 10.4; for example, the Fornecedor column gets 2.5
            // / 10.4, about 24% of the page width.
            float[] largura = new float[] { 0.6f, 0.3f, 2.5f, 1f, 1f, 1f, 1f, 1f, 2f };

            tabela.SetWidths(largura);
            // This default affects only cells added without a PdfPCell; cells from
            // CriarCelulaTexto set their own border.
            tabela.DefaultCell.BorderWidth = 0;
            tabela.WidthPercentage = 100;
            return tabela;
        }

        /// <summary>
        /// All nine cells of a call share one background, because the table's row count changes
        /// only once the ninth cell completes the row.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string pagar, string codFornecedor, string fornecedor, string valor, string movimento, string vencimento, string pagamento, string valorPago, string planoContas)
        {
            CriarCelulaTexto(tabela, pagar, alinhamentoHorz: Element.ALIGN_CENTER, alturaCelula: 15);
            CriarCelulaTexto(tabela, codFornecedor, alinhamentoHorz: Element.ALIGN_CENTER, alturaCelula: 15);
            CriarCelulaTexto(tabela, fornecedor, alinhamentoHorz: Element.ALIGN_LEFT, alturaCelula: 15);
            CriarCelulaTexto(tabela, valor, alinhamentoHorz: Element.ALIGN_CENTER, alturaCelula: 15);
            CriarCelulaTexto(tabela, movimento, alinhamentoHorz: Element.ALIGN_CENTER, alturaCelula: 15);
            CriarCelulaTexto(tabela, vencimento, alinhamentoHorz: Element.ALIGN_CENTER, alturaCelula: 15);
            CriarCelulaTexto(tabela, pagamento, alinhamentoHorz: Element.ALIGN_CENTER, alturaCelula: 15);
            CriarCelulaTexto(tabela, valorPago, alinhamentoHorz: Element.ALIGN_CENTER, alturaCelula: 15);
            CriarCelulaTexto(tabela, planoContas, alinhamentoHorz: Element.ALIGN_LEFT, alturaCelula: 15);

        }


        /// <summary>
        /// Builds one cell with the chosen style, size and alignment, fixed height and a bottom
        /// border only, then appends it to the table's current row.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT,
           bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            //Define o estilo da fonte
            int estilo = iTextSharp.text.Font.NORMAL;
            // Bold and italic are bit flags, so both together are combined with OR.
            if (negrito && italico)
            {
                estilo = iTextSharp.text.Font.BOLD | iTextSharp.text.Font.ITALIC;
            }
            else if (negrito)
            {
                estilo = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                estilo = iTextSharp.text.Font.ITALIC;
            }

            //Adicionando a fonte
            Font fonte = new Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);

            //Cor da célula
            BaseColor corCelula = BaseColor.White;
            // Rows.Count counts only completed rows, so the header row (count 0) is white, the
            // first data row (count 1) is light gray, the next is white, and so on.
            if (tabela.Rows.Count % 2 == 1)
                corCelula = new BaseColor(242, 242, 242);

            PdfPCell celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;//centraliza verticalmente
            celula.Border = PdfPCell.NO_BORDER;//tirar todos os bordas da celula.
            celula.BorderWidthBottom = 1;//colocar borda apenas no lado de baixo
            celula.FixedHeight = alturaCelula;//Altura da célula
            celula.PaddingBottom = 5f;//Espaço do texto com a borda abaixo
            celula.BackgroundColor = corCelula;
            tabela.AddCell(celula);

        }

        private static void CriarCelulaMesclada(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT,
           bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            //Define o estilo da fonte
            int estilo = iTextSharp.text.Font.NORMAL;
            if (negrito && italico)
            {
                estilo = iTextSharp.text.Font.BOLD | iTextSharp.text.Font.ITALIC;
            }
            else if (negrito)
            {
                estilo = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                estilo = iTextSharp.text.Font.ITALIC;
            }

            //Adicionando a fonte
            Font fonte = new Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);

            //Cor da célula
            BaseColor corCelula = BaseColor.White;
            if (tabela.Rows.Count % 2 == 1)
                corCelula = new BaseColor(242, 242, 242);

            PdfPCell celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;//centraliza verticalmente
            celula.Border = PdfPCell.NO_BORDER;//tirar todos os bordas da celula.
            celula.BorderWidthBottom = 1;//colocar borda apenas no lado de baixo
            celula.FixedHeight = alturaCelula;//Altura da célula
            celula.PaddingBottom = 5f;//Espaço do texto com a borda abaixo
            celula.BackgroundColor = corCelula;
            tabela.AddCell(celula);

        }



        /// <summary>
        /// KeyPreview is set on the form, so these keys are seen here before the focused control
        /// gets them.
        /// </summary>
        private void RelPagarPlanoContas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus like Tab, and Shift+Enter sends Shift+Tab to move backwards.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void RelPagarPlanoContas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the Enter character handled stops the focused control from also acting on
            // it, leaving only the focus move done in KeyDown.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Resolves the typed text into an account: text starting with a digit is looked up as an
        /// exact code, other text by partial description, and several matches open a search dialog.
        /// </summary>
        private void txbDescricaoPlanoContas_Leave(object sender, EventArgs e)
        {

            try
            {


                // Clearing the description also clears the code, which sends the report back to
                // all accounts.
                if (txbDescricaoPlanoContas.Text == "")
                {
                    txbCodPlanoContas.Text = "";
                    return;
                }
                if (Char.IsDigit(txbDescricaoPlanoContas.Text[0]))
                {

                    try
                    {
                        // Busca pelo código
                        conn.desconectar();
                        // Both lookups keep only rows whose three characters from position 9 of
                        // Codigo are not zero.
                        string sql = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbDescricaoPlanoContas.Text);
                        conn.conectar();
                        using (IDataReader rdr = cmd.ExecuteReader())
                        {
                            // When no row matches, reading rdr[0] throws, and the catch below
                            // turns that into the not-found message with both boxes cleared.
                            rdr.Read();
                            txbCodPlanoContas.Text = rdr[0].ToString();
                            txbDescricaoPlanoContas.Text = rdr[1].ToString();
                        }

                    }
                    catch (Exception)
                    {

                        txbCodPlanoContas.Focus();
                        txbCodPlanoContas.Text = "";
                        txbDescricaoPlanoContas.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbDescricaoPlanoContas.Focus();
                    }
                }
                else
                {
                    //Busca pelo descrição
                    conn.desconectar();
                    string sql = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and Descricao like @descricao";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    // The text is wrapped in % on both sides, so it matches anywhere in the
                    // description.
                    cmd.Parameters.AddWithValue("@descricao", "%" + txbDescricaoPlanoContas.Text + "%");
                    conn.conectar();
                    SqlDataReader rdr = cmd.ExecuteReader();
                    if (!rdr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbDescricaoPlanoContas.Text = "";
                        txbCodPlanoContas.Text = "";
                        conn.desconectar();
                        txbDescricaoPlanoContas.Focus();
                        return;
                    }
                    int cont = 0;
                    string codigo = "";
                    string descricao = "";

                    // Counts the matches and keeps the last one, which is used only when it is the
                    // single match.
                    while (rdr.Read())
                    {
                        codigo = rdr[0].ToString();
                        descricao = rdr[1].ToString();
                        cont++;
                    }

                    // Zero matches already returned above, so this branch means several matches.
                    if (cont != 1)
                    {
                        conn.desconectar();
                        // The dialog exchanges data through the shared parametros fields: the code
                        // is cleared before it opens, and a non-empty code afterwards means the
                        // user chose an account, whose description is read from
                        // parametros.pesquisa.
                        parametros.codigoplanocontas = "";
                        parametros.pesquisa = txbDescricaoPlanoContas.Text;

                        PesquisaPlanoContas pesquisa = new PesquisaPlanoContas();
                        pesquisa.ShowDialog();
                        if (parametros.codigoplanocontas != "")
                        {
                            txbDescricaoPlanoContas.Text = parametros.pesquisa;
                            txbCodPlanoContas.Text = parametros.codigoplanocontas;
                        }
                        else
                            txbDescricaoPlanoContas.Focus();
                    }
                    else
                    {
                        txbDescricaoPlanoContas.Text = descricao;
                        txbCodPlanoContas.Text = codigo;
                    }
                }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                // Errors outside the code lookup, such as a failed description query, are shown
                // with their own message and leave the boxes as they were.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        /// <summary>
        /// Releases the designer components container before the base form disposes itself and its
        /// controls.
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
        /// Designer layout and event wiring; the combo item texts set here are the exact strings
        /// that the Load defaults and gerarRelatorioPDF compare against.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelPagarPlanoContas));
            this.btnImprimir = new System.Windows.Forms.Button();
            this.previaImpressao = new System.Windows.Forms.PrintPreviewDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbData = new MetroFramework.Controls.MetroComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDecrescente = new System.Windows.Forms.CheckBox();
            this.cmbOrdenar = new MetroFramework.Controls.MetroComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSituacao = new MetroFramework.Controls.MetroComboBox();
            this.txbCodPlanoContas = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txbDescricaoPlanoContas = new System.Windows.Forms.TextBox();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(320, 168);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(140, 23);
            this.btnImprimir.TabIndex = 224;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // previaImpressao
            // 
            this.previaImpressao.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.previaImpressao.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.previaImpressao.ClientSize = new System.Drawing.Size(400, 300);
            this.previaImpressao.Enabled = true;
            this.previaImpressao.Icon = ((System.Drawing.Icon)(resources.GetObject("previaImpressao.Icon")));
            this.previaImpressao.Name = "previaImpressao";
            this.previaImpressao.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbData);
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(88, 98);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(372, 58);
            this.groupBox2.TabIndex = 222;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período";
            // 
            // cmbData
            // 
            this.cmbData.FormattingEnabled = true;
            this.cmbData.ItemHeight = 23;
            this.cmbData.Items.AddRange(new object[] {
            "Movimento",
            "Vencimento",
            "Pagamento"});
            this.cmbData.Location = new System.Drawing.Point(6, 17);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(121, 29);
            this.cmbData.TabIndex = 2;
            this.cmbData.UseSelectable = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(247, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 89;
            this.label3.Text = "Até";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(130, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 89;
            this.label4.Text = "De";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 227;
            this.label1.Text = "Situação";
            // 
            // chkDecrescente
            // 
            this.chkDecrescente.AutoSize = true;
            this.chkDecrescente.Location = new System.Drawing.Point(340, 20);
            this.chkDecrescente.Name = "chkDecrescente";
            this.chkDecrescente.Size = new System.Drawing.Size(87, 17);
            this.chkDecrescente.TabIndex = 230;
            this.chkDecrescente.Text = "Decrescente";
            this.chkDecrescente.UseVisualStyleBackColor = true;
            // 
            // cmbOrdenar
            // 
            this.cmbOrdenar.FormattingEnabled = true;
            this.cmbOrdenar.ItemHeight = 23;
            this.cmbOrdenar.Items.AddRange(new object[] {
            "Fornecedor",
            "Valor",
            "Movimento",
            "Vencimento",
            "Pagamento",
            "Valor Pago"});
            this.cmbOrdenar.Location = new System.Drawing.Point(339, 37);
            this.cmbOrdenar.Name = "cmbOrdenar";
            this.cmbOrdenar.Size = new System.Drawing.Size(121, 29);
            this.cmbOrdenar.TabIndex = 228;
            this.cmbOrdenar.UseSelectable = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(289, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 229;
            this.label2.Text = "Ordenar";
            // 
            // cmbSituacao
            // 
            this.cmbSituacao.FormattingEnabled = true;
            this.cmbSituacao.ItemHeight = 23;
            this.cmbSituacao.Items.AddRange(new object[] {
            "Pagos",
            "Não Pagos",
            "Todos"});
            this.cmbSituacao.Location = new System.Drawing.Point(88, 162);
            this.cmbSituacao.Name = "cmbSituacao";
            this.cmbSituacao.Size = new System.Drawing.Size(121, 29);
            this.cmbSituacao.TabIndex = 223;
            this.cmbSituacao.UseSelectable = true;
            // 
            // txbCodPlanoContas
            // 
            this.txbCodPlanoContas.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodPlanoContas.Enabled = false;
            this.txbCodPlanoContas.Location = new System.Drawing.Point(88, 72);
            this.txbCodPlanoContas.Name = "txbCodPlanoContas";
            this.txbCodPlanoContas.Size = new System.Drawing.Size(84, 20);
            this.txbCodPlanoContas.TabIndex = 232;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.Location = new System.Drawing.Point(13, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 233;
            this.label5.Text = "Plano Contas";
            // 
            // txbDescricaoPlanoContas
            // 
            this.txbDescricaoPlanoContas.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoPlanoContas.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbDescricaoPlanoContas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoPlanoContas.Location = new System.Drawing.Point(172, 72);
            this.txbDescricaoPlanoContas.Name = "txbDescricaoPlanoContas";
            this.txbDescricaoPlanoContas.Size = new System.Drawing.Size(288, 20);
            this.txbDescricaoPlanoContas.TabIndex = 0;
            this.txbDescricaoPlanoContas.Leave += new System.EventHandler(this.txbDescricaoPlanoContas_Leave);
            // 
            // dateFim
            // 
            this.dateFim.Location = new System.Drawing.Point(273, 21);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new System.Drawing.Size(84, 20);
            this.dateFim.TabIndex = 4;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(154, 21);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 3;
            // 
            // RelPagarPlanoContas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(494, 218);
            this.Controls.Add(this.txbCodPlanoContas);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txbDescricaoPlanoContas);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkDecrescente);
            this.Controls.Add(this.cmbOrdenar);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbSituacao);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RelPagarPlanoContas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Relatório de Pagar por Plano de Contas";
            this.Load += new System.EventHandler(this.RelPagarPlanoContas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RelPagarPlanoContas_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelPagarPlanoContas_KeyPress);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Holds the code and description of one chart-of-accounts row read by the report; the code
        /// feeds the bills query and the description titles that account's block.
        /// </summary>
        public class centroCusto
        {
            public string codigo { get; set; }
            public string descricao { get; set; }
        }

    }
}
