/*
 * Builds a PDF report of stock movements for a date range, optionally limited to one movement
 * type, and then opens the file. The movement field is resolved when focus leaves it. Text that
 * starts with a digit is looked up as an exact code, and other text is matched as part of a
 * description; several matches open a search dialog. The resolved code goes into the disabled code
 * box, and whether that box is filled decides if the report query filters by movement type.
 * Printing first checks both dates, then runs one query for the movement headers and one query per
 * header for its items.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Principal.Aplic_Busca;
using Principal.Classes;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Principal.Relatorios
{
    public class RelMovimentacaoEstoque : Form
    {
        private Button btnImprimir;
        private TextBox txbDescricaoMovimentacao;
        private TextBox txbCodMovimentacao;
        private Label label17;
        private GroupBox groupBox2;
        private txtData dateFim;
        private txtData dateInicio;
        private Label label2;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared by the lookup and the report. Each query calls desconectar before building its
        /// command on the connection returned by conectar().
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Used while building the report to fetch each movement type's description by its code.
        /// </summary>
        private BuscaCampoTabela campo = new BuscaCampoTabela();

        public RelMovimentacaoEstoque()
        {
            InitializeComponent();
        }

        private void RelMovimentacaoEstoque_Load(object sender, EventArgs e)
        {
            // Both dates start as today, so printing without editing them gives a one-day report.
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// Turns whatever is in the description box into a matching code and description pair in
        /// the two boxes. An empty box clears the code, which removes the movement filter from the
        /// report.
        /// </summary>
        private void txbDescricaoMovimentacao_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoMovimentacao.Text == "")
                {
                    txbCodMovimentacao.Text = "";
                    return;
                }
                // Only the first character picks the path: "12" and "1A" take the code lookup,
                // while "A1" takes the description search.
                if (Char.IsDigit(txbDescricaoMovimentacao.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Descricao FROM MovimentacaoEstoque WHERE codigo = @codigo";
                        SqlCommand sqlComando = new SqlCommand(sql, conn.conectar());
                        sqlComando.Parameters.AddWithValue("@codigo", txbDescricaoMovimentacao.Text);
                        conn.conectar();
                        using (var reader = sqlComando.ExecuteReader())
                        {
                            // If nothing matches, reading a column with no current row throws. The
                            // catch below reports that as not found.
                            reader.Read();
                            txbCodMovimentacao.Text = reader[0].ToString();
                            txbDescricaoMovimentacao.Text = reader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the code lookup, including a missing row, clears both
                        // boxes and keeps focus in the description box.
                        txbDescricaoMovimentacao.Focus();
                        txbCodMovimentacao.Text = "";
                        txbDescricaoMovimentacao.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbDescricaoMovimentacao.Focus();
                        return;
                    }
                }
                else
                {
                    conn.desconectar();
                    // The wildcards make this a "contains" search, so "PARAF" matches any
                    // description containing it. The box forces upper case on typed text.
                    string sql = "SELECT Codigo, Descricao FROM MovimentacaoEstoque WHERE Descricao like  '%' + @descricao + '%'";
                    SqlCommand sqlComando = new SqlCommand(sql, conn.conectar());
                    sqlComando.Parameters.AddWithValue("@descricao", txbDescricaoMovimentacao.Text);
                    conn.conectar();
                    SqlDataReader reader = sqlComando.ExecuteReader();
                    // No match clears both boxes and returns focus, so no stale code is left
                    // behind for the report.
                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbDescricaoMovimentacao.Text = "";
                        txbCodMovimentacao.Text = "";
                        conn.desconectar();
                        txbDescricaoMovimentacao.Focus();
                        return;
                    }
                    // Every row is read just to count them, keeping the last code and name. Those
                    // values are used only when exactly one row matched.
                    int quantidadeRegistros = 0;
                    int codigo = 0;
                    string nome = "";
                    while (reader.Read())
                    {
                        codigo = Convert.ToInt32(reader[0].ToString());
                        nome = reader[1].ToString();
                        quantidadeRegistros += 1;
                    }
                    // Zero rows returned earlier, so this branch means two or more matches. The
                    // search dialog opens with the typed text. An empty codigo from it is taken as
                    // no choice: the boxes are left as they are and focus goes back to the
                    // description.
                    if (quantidadeRegistros != 1)
                    {
                        conn.desconectar();
                        PesquisaMovimentacaoEstoque localizar = new PesquisaMovimentacaoEstoque(txbDescricaoMovimentacao.Text);
                        localizar.ShowDialog();
                        if (localizar.codigo != "")
                        {
                            txbDescricaoMovimentacao.Text = localizar.nome;
                            txbCodMovimentacao.Text = localizar.codigo;
                        }
                        else
                        {
                            txbDescricaoMovimentacao.Focus();
                        }
                        return;
                    }
                    else
                    {
                        // With a single match, the typed fragment is replaced by the full stored
                        // description and its code.
                        txbDescricaoMovimentacao.Text = nome;
                        txbCodMovimentacao.Text = codigo.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors on the description path end up here; the code path has its own catch
                // above.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks that both dates parse and that the start is not after the end before building the
        /// report. Equal dates are allowed, since Compare returns 0 for them.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            DateTime dataI;
            DateTime dataF;
            if (!DateTime.TryParse(dateInicio.Text, out dataI) || !DateTime.TryParse(dateFim.Text, out dataF))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Example: a start of the 10th and an end of the 9th makes Compare return a positive
            // value, so a message is shown and no PDF is written.
            if (DateTime.Compare(dataI, dataF) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
                gerarRelatorioPDF();
        }

        /// <summary>
        /// One row of the header query. Codigo is the key used to fetch that header's items. The
        /// movement code, its description and the type go into the heading printed above the item
        /// table.
        /// </summary>
        public class MoviEstoqueC
        {
            public string Codigo
            {
                get;
                set;
            }

            public string CodMovimentacaoEstoque
            {
                get;
                set;
            }

            public string DescricaoMovimentacaoEstoque
            {
                get;
                set;
            }

            public string TipoMovimentacao
            {
                get;
                set;
            }
        }

        /// <summary>
        /// A single static font shared by every paragraph and cell of the report: Helvetica with
        /// the Cp1252 encoding, not embedded.
        /// </summary>
        private static BaseFont fonteBase = BaseFont.CreateFont("Helvetica", "Cp1252", false);
        /// <summary>
        /// Writes the report in this order: open the document, add the title and company lines,
        /// read all headers into a list, then for each header query its items and add a heading and
        /// table. Finally it closes the document and the stream, and opens the file if it exists.
        /// </summary>
        private void gerarRelatorioPDF()
        {
            FileStream stream = null;
            try
            {
                //numero de paginas - necessario para contabilizar o rodape das paginas
                int numeroPaginas = 1;
                // With 1 the page count stays 1. As a worked case, 100 would give 1 + ceil(51 /
                // 29) = 3. The result is handed to EventosDePagina.
                int quantItensRegistrados = 1;

                if (quantItensRegistrados > 49)
                    numeroPaginas += (int)Math.Ceiling((float)(quantItensRegistrados - 49) / 29);
                // Each margin is 8 times this factor, about 22.86 units.
                float fatorConversao = 2.8571427f;
                //cria o documento tamanho A4
                Document doc = new Document(PageSize.A4, 8 * fatorConversao, 8 * fatorConversao, 8 * fatorConversao, 8 * fatorConversao);
                //cria a instancia do arquivo PDF, usando o documento criado e local para gravar o arquivo
                string nomeArquivo = "MovimentacaoEstoque.pdf";
                // FileMode.Create overwrites an earlier report. If the file is held open
                // elsewhere, opening it throws and the catch message asks the user to close it.
                stream = new FileStream(@"C:\ObvaNo\" + nomeArquivo, FileMode.Create);
                PdfWriter pdfw = PdfWriter.GetInstance(doc, stream);

                //adiciona o manipulador de eventos, necessario para formatar o cabeçalho e rodapé das páginas
                pdfw.PageEvent = new EventosDePagina(numeroPaginas);

                //abre o documento
                doc.Open();

                Font fontePadrao = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph titulo = new Paragraph("Listagem de Movimentação de Estoque", fontePadrao);
                titulo.Alignment = Element.ALIGN_LEFT;
                titulo.SpacingAfter = 1;
                doc.Add(titulo);

                fontePadrao = new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph empresaCabecalho = new Paragraph("Empresa: " + parametros.empresa, fontePadrao);
                empresaCabecalho.Alignment = Element.ALIGN_LEFT;
                empresaCabecalho.SpacingAfter = 4;
                doc.Add(empresaCabecalho);

                List<MoviEstoqueC> lista = new List<MoviEstoqueC>();
                // The filter text and its parameter are added under the same condition, so the SQL
                // and its parameters always stay in step.
                string comparaCodMov = "";
                if (txbCodMovimentacao.Text != "")
                    comparaCodMov = " and CodMovimentacaoEstoque = @codMovimentacao ";

                // The dates are parsed again from the boxes, which btnImprimir_Click has already
                // checked, and are passed to the query as formatted strings.
                string dataConvI = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                string dataConvF = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");
                conn.desconectar();
                // BETWEEN includes both ends, so movements dated on the start or end day are
                // listed.
                string sql = "select Codigo, CodMovimentacaoEstoque, DescricaoMovimentacaoEstoque, TipoMovimentacao from MoviEstoqueC where DataMovimentacao between @dataInicio and @dataFim " + comparaCodMov;
                SqlCommand sqlComando = new SqlCommand(sql, conn.conectar());
                sqlComando.Parameters.AddWithValue("@dataInicio", dataConvI);
                sqlComando.Parameters.AddWithValue("@dataFim", dataConvF);
                if (txbCodMovimentacao.Text != "")
                    sqlComando.Parameters.AddWithValue("@codMovimentacao", txbCodMovimentacao.Text);
                conn.conectar();
                SqlDataReader reader = sqlComando.ExecuteReader();
                while (reader.Read())
                {
                    MoviEstoqueC moviEstoqueC = new MoviEstoqueC();
                    moviEstoqueC.Codigo = reader["Codigo"].ToString();
                    moviEstoqueC.CodMovimentacaoEstoque = reader["CodMovimentacaoEstoque"].ToString();
                    // The description does not come from this row. It is fetched separately for
                    // each header through campo, by movement code, from the MovimentacaoEstoque
                    // table.
                    moviEstoqueC.DescricaoMovimentacaoEstoque = campo.buscaCampoTabela("Descricao", "MovimentacaoEstoque", reader["CodMovimentacaoEstoque"].ToString());
                    moviEstoqueC.TipoMovimentacao = reader["TipoMovimentacao"].ToString();
                    lista.Add(moviEstoqueC);
                }
                // All header rows are held in lista before any item query runs against the shared
                // connection.
                conn.desconectar();
                if (lista.Count > 0)
                {
                    // A one-column placeholder. Each header that has items replaces it with its
                    // own two-column table.
                    PdfPTable tableLista = new PdfPTable(new float[] { 1f });
                    for (int i = 0; i < lista.Count; i++)
                    {
                        // Adds up the quantities of every item line of the current header and is
                        // printed as that table's last row. For example, items of 2.5 and 1 give
                        // 3.5, shown as "3.500".
                        float totalPorProduto = 0;
                        conn.desconectar();
                        string sqlItens = "select CodProduto, NomeProduto, Quantidade from MoviEstoqueD where CodMoviEstoqueC = @codMoviEstoqueC ";
                        SqlCommand sqlComandoItens = new SqlCommand(sqlItens, conn.conectar());
                        sqlComandoItens.Parameters.AddWithValue("@codMoviEstoqueC", lista[i].Codigo);
                        conn.conectar();
                        SqlDataReader readerItens = sqlComandoItens.ExecuteReader();
                        // A header with no items gets no heading, no table and no total, because
                        // this flag stays false.
                        bool podeMontarTabela = false;
                        if (readerItens.HasRows)
                        {
                            // A new table for each header: two columns at a 3:1 width ratio across
                            // the full page width, starting with a bold title row.
                            tableLista = new PdfPTable(new float[] { 3f, 1f });
                            tableLista.WidthPercentage = 100;
                            tableLista.DefaultCell.BorderWidth = 0;

                            CriarCelulaTexto(tableLista, "Produto", tamanhoFonte: 8, alturaCelula: 15, negrito: true);
                            CriarCelulaTexto(tableLista, "Quantidade", tamanhoFonte: 8, alturaCelula: 15, negrito: true);

                            podeMontarTabela = true;

                            fontePadrao = new Font(fonteBase, 9, iTextSharp.text.Font.BOLD, BaseColor.Black);
                            // The leading "\n" adds a blank line above each header heading. The
                            // line shows the header code, then the movement-type code and
                            // description, then the type.
                            Paragraph infPag = new Paragraph("\nMovimentação: " + lista[i].Codigo + "   Descrição: " + lista[i].CodMovimentacaoEstoque + "-" + lista[i].DescricaoMovimentacaoEstoque + " Tipo: " + lista[i].TipoMovimentacao, fontePadrao);
                            infPag.Alignment = Element.ALIGN_LEFT;
                            infPag.SpacingAfter = 4;
                            doc.Add(infPag);
                        }

                        while (readerItens.Read())
                        {
                            // The quantity is parsed with the current culture, and N3 prints it
                            // with three decimals in that culture's format.
                            float quantidade = float.Parse(readerItens["Quantidade"].ToString());
                            totalPorProduto += quantidade;
                            insereLinha(tableLista, readerItens["CodProduto"].ToString() + "-" + readerItens["NomeProduto"].ToString(), quantidade.ToString("N3"));
                        }
                        conn.desconectar();

                        if (podeMontarTabela)
                            insereLinha(tableLista, "", totalPorProduto.ToString("N3"));

                        if (podeMontarTabela)
                            doc.Add(tableLista);
                    }
                }
                //fecha o documento
                doc.Close();

                //fecha o manipulador de arquivos
                stream.Close();

                // The file is only launched if it was actually written. The process is started
                // with the PDF path itself as FileName.
                if (System.IO.File.Exists(@"C:\ObvaNo\" + nomeArquivo))
                {
                    var processo = new Process();
                    var pi = new ProcessStartInfo();
                    pi.Arguments = @"/c start C:\ObvaNo\" + nomeArquivo;
                    pi.FileName = @"C:\ObvaNo\" + nomeArquivo;
                    pi.CreateNoWindow = true;
                    processo.StartInfo = pi;
                    processo.Start();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including database errors, shows this message followed by the
                // exception text.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente! " + ex.Message);
            }
            finally
            {
                // Closing a FileStream that is already closed has no effect, so this can run after
                // the normal close.
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Adds a product cell and a quantity cell. On the report's two-column tables, each call
        /// fills exactly one row.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string produto, string quantidade)
        {

            CriarCelulaTexto(tabela, produto, tamanhoFonte: 8, alturaCelula: 15);
            CriarCelulaTexto(tabela, quantidade, tamanhoFonte: 8, alturaCelula: 15);

        }

        /// <summary>
        /// Chooses the font style from the two flags and shades the cell by row parity. Rows.Count
        /// counts only finished rows, so both cells of one row see the same value. Row 0, the title
        /// row, stays white, and row 1, the first item row, is light gray.
        /// </summary>
        static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            int estilo = iTextSharp.text.Font.NORMAL;

            // The non-short-circuit & gives the same result as && for two bools.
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
            Font fontePadrao = new Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);
            BaseColor cordeFundo = BaseColor.White;
            if (tabela.Rows.Count % 2 == 1) cordeFundo = new BaseColor(0.95f, 0.95f, 0.95f);
            PdfPCell novaCelula = new PdfPCell(new Phrase(texto, fontePadrao));
            novaCelula.HorizontalAlignment = alinhamentoHorz;
            novaCelula.VerticalAlignment = Element.ALIGN_MIDDLE;
            novaCelula.Border = 0;
            novaCelula.BorderWidthBottom = 1;
            // A fixed height keeps every row equally tall, whatever the text length.
            novaCelula.FixedHeight = alturaCelula;
            novaCelula.PaddingBottom = 5;
            novaCelula.BackgroundColor = cordeFundo;
            tabela.AddCell(novaCelula);
        }

        /// <summary>
        /// Builds the cell with the same style choice and parity shading as CriarCelulaTexto.
        /// </summary>
        static void CriarCelulaMesclada(PdfPTable tabela, string texto, int alinhamentoHorz = Element.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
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
            Font fontePadrao = new Font(fonteBase, tamanhoFonte, estilo, BaseColor.Black);
            BaseColor cordeFundo = BaseColor.White;
            if (tabela.Rows.Count % 2 == 1) cordeFundo = new BaseColor(0.95f, 0.95f, 0.95f);
            PdfPCell novaCelula = new PdfPCell(new Phrase(texto, fontePadrao));
            novaCelula.HorizontalAlignment = alinhamentoHorz;
            novaCelula.VerticalAlignment = Element.ALIGN_MIDDLE;
            novaCelula.Border = 0;
            novaCelula.BorderWidthBottom = 1;
            novaCelula.FixedHeight = alturaCelula;
            novaCelula.PaddingBottom = 5;
            novaCelula.BackgroundColor = cordeFundo;
            tabela.AddCell(novaCelula);
        }

        private void RelMovimentacaoEstoque_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form. KeyPreview lets the form see it before the focused control
            // does.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // In SendKeys a "+" prefix means Shift, so Enter moves focus forward and
                // Shift+Enter moves it back.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks Enter as handled so the focused control does not also act on a key that KeyDown
        /// already turned into a Tab.
        /// </summary>
        private void RelMovimentacaoEstoque_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// KeyPreview is set here, which the key handlers above depend on. The code box is
        /// disabled, so only the description lookup ever fills it, and the description box forces
        /// upper case.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelMovimentacaoEstoque));
            this.btnImprimir = new Button();
            this.txbDescricaoMovimentacao = new TextBox();
            this.txbCodMovimentacao = new TextBox();
            this.label17 = new Label();
            this.groupBox2 = new GroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(114, 104);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(252, 38);
            this.btnImprimir.TabIndex = 4;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new EventHandler(this.btnImprimir_Click);
            // 
            // txbDescricaoMovimentacao
            // 
            this.txbDescricaoMovimentacao.BackColor = System.Drawing.SystemColors.Window;
            this.txbDescricaoMovimentacao.CharacterCasing = CharacterCasing.Upper;
            this.txbDescricaoMovimentacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbDescricaoMovimentacao.Location = new System.Drawing.Point(167, 36);
            this.txbDescricaoMovimentacao.Name = "txbDescricaoMovimentacao";
            this.txbDescricaoMovimentacao.Size = new System.Drawing.Size(199, 20);
            this.txbDescricaoMovimentacao.TabIndex = 0;
            this.txbDescricaoMovimentacao.Leave += new EventHandler(this.txbDescricaoMovimentacao_Leave);
            // 
            // txbCodMovimentacao
            // 
            this.txbCodMovimentacao.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodMovimentacao.CharacterCasing = CharacterCasing.Upper;
            this.txbCodMovimentacao.Enabled = false;
            this.txbCodMovimentacao.Location = new System.Drawing.Point(114, 36);
            this.txbCodMovimentacao.Name = "txbCodMovimentacao";
            this.txbCodMovimentacao.Size = new System.Drawing.Size(53, 20);
            this.txbCodMovimentacao.TabIndex = 115;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label17.Location = new System.Drawing.Point(34, 38);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 13);
            this.label17.TabIndex = 116;
            this.label17.Text = "Movimentação";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(114, 62);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 36);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Movimento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(126, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "De";
            // 
            // dateFim
            // 
            this.dateFim.Location = new System.Drawing.Point(155, 13);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new System.Drawing.Size(84, 20);
            this.dateFim.TabIndex = 3;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(33, 13);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 2;
            // 
            // RelMovimentacaoEstoque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(480, 210);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.txbDescricaoMovimentacao);
            this.Controls.Add(this.txbCodMovimentacao);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.btnImprimir);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RelMovimentacaoEstoque";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Relatório de Movimentação de Estoque";
            this.Load += new EventHandler(this.RelMovimentacaoEstoque_Load);
            this.KeyDown += new KeyEventHandler(this.RelMovimentacaoEstoque_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.RelMovimentacaoEstoque_KeyPress);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
