/*
 * Builds a profitability report of closed service orders for one company over a closing-date
 * range, shown in a grid and optionally exported to PDF. A search runs two parameterized queries,
 * first over order products and then over order services, and adds one grid row per item with
 * cost, sale and profit. After each set it appends a subtotal row, then a grand-total row. The
 * grid is the only state shared with the PDF export, which reads its cells back as text, so a
 * search must come before exporting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Principal.Relatorios;

namespace Principal
{
    /// <summary>
    /// Its constructor takes the company code that every query filters on; layout and columns are
    /// built in InitializeComponent.
    /// </summary>
    public class RelatorioLucratividadeOrdemServico : Form
    {
        /// <summary>
        /// Static so the static CriarCelulaTexto can use it; Helvetica with CP1252 encoding covers
        /// the Portuguese accented letters, and false means it is not embedded.
        /// </summary>
        private static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        public int codigovenda, codigo = 0;
        public string CodigoCaixa, formapagto;

        /// <summary>
        /// Compared against OrdemServicoC.CodEmp in both queries, so only this company's orders
        /// appear.
        /// </summary>
        int codigoempresa = 0;

        public RelatorioLucratividadeOrdemServico(int codempresa)
        {
            InitializeComponent();
            codigoempresa = codempresa;
        }

        #region Load...

        /// <summary>
        /// Both date fields start at today, so a first search covers a single day.
        /// </summary>
        private void RelatorioLucratividadeOrdemServico_Load(object sender, EventArgs e)
        {
            comando.Connection = conn.conectar();
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();
        }
        #endregion

        #region Buscar
        /// <summary>
        /// Bound to F2 in the menu; it goes straight to BuscaVenda without the date checks done in
        /// btnBuscar_Click.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BuscaVenda();
        }
        #endregion

        #region Atalhos do Teclado
        /// <summary>
        /// Works because KeyPreview is true, so the form sees keys before the focused control;
        /// Escape closes, and Return becomes Tab (Shift+Return becomes Shift+Tab) to move focus
        /// between fields.
        /// </summary>
        private void RelatorioLucratividadeOrdemServico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks Enter handled so the focused control does not also process the character after
        /// KeyDown has turned it into a Tab.
        /// </summary>
        private void RelatorioLucratividadeOrdemServico_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region BuscarButao
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            DateTime dataIni;
            DateTime dataFim;
            // Checked here because BuscaVenda uses DateTime.Parse, which throws on text that is
            // not a date.
            if (!DateTime.TryParse(dateInicio.Text, out dataIni) || !DateTime.TryParse(dateFim.Text, out dataFim))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Only a start later than the end is rejected; equal dates are allowed and search one
            // day.
            if (DateTime.Compare(dataIni, dataFim) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string dataI = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                string dataF = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

                BuscaVenda();
            }
        }
        #endregion

        #region FuncoesBusca

        private void BuscaVenda()
        {
            // DataSource is cleared first because Rows.Clear is not allowed while the grid is
            // data-bound.
            dgvVendas.DataSource = null;
            dgvVendas.Rows.Clear();
            dgvVendas.Refresh();
            string dataI = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            string dataF = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

            conn.desconectar();
            // Only orders with status 'F' in the range count. Cost is PrecoCusto times Quantidade,
            // and profit is PrecoTotal minus that cost, with nulls as 0; e.g. cost 10, quantity 3
            // and total 45 give cost 30, sale 45 and profit 15. Style 103 returns the date as
            // dd/mm/yyyy.
            string sSql = "select CodOrdemServicoC, CodProduto, NomeProduto, convert(varchar, DataFechamento, 103) as DataFechamento, " +
                "isnull(PrecoCusto,0) * isnull(Quantidade,0) as Custo, ISNULL(PrecoTotal, 0) as Venda, " +
                "isnull(PrecoTotal,0) - isnull(PrecoCusto,0) * isnull(Quantidade,0) as Lucro from OrdemServicoP as p " +
                "inner join OrdemServicoC as c on p.CodOrdemServicoC = c.Codigo " +
                "where c.Status = 'F' and c.DataFechamento between @dataI and @dataF " +
                "and c.CodEmp = @codEmp";
            
            SqlCommand consulta = new SqlCommand(sSql, conn.conectar());
            consulta.Parameters.AddWithValue("@dataI", dataI);
            consulta.Parameters.AddWithValue("@dataF", dataF);
            consulta.Parameters.AddWithValue("@codEmp", codigoempresa.ToString());
            conn.conectar();

            SqlDataReader reader = consulta.ExecuteReader();

            #region Lista Produtos Vendidos

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // Each value goes through text into a float and back to "N2" text, so grid
                    // cells hold formatted strings, not numbers.
                    float custo = float.Parse(reader["Custo"].ToString());
                    float venda = float.Parse(reader["Venda"].ToString());
                    float lucro = float.Parse(reader["Lucro"].ToString());

                    // The argument order must match the grid columns: OS, code, name, closing
                    // date, cost, sale and profit.
                    dgvVendas.Rows.Add(Convert.ToInt32(reader["CodOrdemServicoC"]), Convert.ToInt32(reader["CodProduto"]),
                        reader["NomeProduto"].ToString(), reader["DataFechamento"].ToString(), custo.ToString("N2"),
                        venda.ToString("N2"), lucro.ToString("N2"));
                    this.dgvVendas.ClearSelection();
                }
            }
            #endregion

            #region Produto Soma Geral

            // Sums by column Name, so it depends on the names set in InitializeComponent;
            // Convert.ToDecimal reads the "N2" strings back in the current culture, and ?? 0
            // covers empty cells. At this point the grid holds only product rows.
            string totalVenda = dgvVendas.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells["TotalVenda"].Value ?? 0)).ToString("N2");
            string totalCusto = dgvVendas.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells["TotalCusto"].Value ?? 0)).ToString("N2");
            string totalLucro = dgvVendas.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells["Lucro"].Value ?? 0)).ToString("N2");

            // The ">>>" texts fill the code and date cells so no cell is null when the PDF export
            // calls ToString on it.
            dgvVendas.Rows.Add(">>>", ">>>", "TOTAL PRODUTOS", ">>>", totalCusto, totalVenda, totalLucro);
            this.dgvVendas.ClearSelection();
            // Counted after the product total row, so Skip(inicioServicos) passes both the
            // products and their total; e.g. 3 products plus total give 4, and summing starts at
            // the first service row.
            int inicioServicos = dgvVendas.Rows.Count;
            #endregion

            conn.desconectar();


            // Same calculation over OrdemServicoS. DataFechamento is not converted here, so the
            // grid shows the value's default string form for the client culture.
            string sSql5 = "select CodOrdemServicoC, CodServico, NomeServico, DataFechamento, " +
                "isnull(PrecoCusto,0) * isnull(Quantidade,0) as Custo, ISNULL(PrecoTotal, 0) as Venda, " +
                "isnull(PrecoTotal,0) - isnull(PrecoCusto,0) * isnull(Quantidade,0) as Lucro from OrdemServicoS as p " +
                "inner join OrdemServicoC as c on p.CodOrdemServicoC = c.Codigo " +
                "where c.Status = 'F' and c.DataFechamento between @dataI and @dataF " +
                "and c.CodEmp = @codEmp";
            SqlCommand consulta5 = new SqlCommand(sSql5, conn.conectar());
            consulta5.Parameters.AddWithValue("@dataI", dataI);
            consulta5.Parameters.AddWithValue("@dataF", dataF);
            consulta5.Parameters.AddWithValue("@codEmp", codigoempresa.ToString());
            conn.conectar();

            SqlDataReader reader5 = consulta5.ExecuteReader();

            #region Lista Serviços Vendidos

            // With no rows, the matching total row is still added and shows 0.00.
            if (reader5.HasRows)
            {
                while (reader5.Read())
                {
                    float custoS = float.Parse(reader5["Custo"].ToString());
                    float vendaS = float.Parse(reader5["Venda"].ToString());
                    float lucroS = float.Parse(reader5["Lucro"].ToString());

                    dgvVendas.Rows.Add(Convert.ToInt32(reader5["CodOrdemServicoC"]), Convert.ToInt32(reader5["CodServico"]),
                        reader5["NomeServico"].ToString(), reader5["DataFechamento"].ToString(), custoS.ToString("N2"),
                        vendaS.ToString("N2"), lucroS.ToString("N2"));
                    this.dgvVendas.ClearSelection();
                }
            }
            #endregion

            #region Serv Soma Geral

            string totalVendaS = dgvVendas.Rows.Cast<DataGridViewRow>().Skip(inicioServicos).Sum(i => Convert.ToDecimal(i.Cells["TotalVenda"].Value ?? 0)).ToString("N2");
            string totalCustoS = dgvVendas.Rows.Cast<DataGridViewRow>().Skip(inicioServicos).Sum(i => Convert.ToDecimal(i.Cells["TotalCusto"].Value ?? 0)).ToString("N2");
            string totalLucroS = dgvVendas.Rows.Cast<DataGridViewRow>().Skip(inicioServicos).Sum(i => Convert.ToDecimal(i.Cells["Lucro"].Value ?? 0)).ToString("N2");

            dgvVendas.Rows.Add(">>>", ">>>", "TOTAL SERVIÇOS", ">>>", totalCustoS, totalVendaS, totalLucroS);
            this.dgvVendas.ClearSelection();
            #endregion

            #region Geral

            // The grand total re-parses the two subtotal strings; both were produced with "N2" in
            // the same culture, so decimal.Parse reads them back.
            decimal totalVendaGeral = decimal.Parse(totalVenda) + decimal.Parse(totalVendaS);
            decimal totalCustoGeral = decimal.Parse(totalCusto) + decimal.Parse(totalCustoS);
            decimal totalLucroGeral = decimal.Parse(totalLucro) + decimal.Parse(totalLucroS);

            dgvVendas.Rows.Add(">>>", ">>>", "TOTAL GERAL", ">>>", totalCustoGeral.ToString("N2"), totalVendaGeral.ToString("N2"), totalLucroGeral.ToString("N2"));
            this.dgvVendas.ClearSelection();
            #endregion

            conn.desconectar();
        }


        #endregion

        #region PDF
        private void gerarRelatorioPDF()
        {
            // valida se não tiver nenhum dado na tabela!
            if (dgvVendas.RowCount < 1)
            {
                MessageBox.Show("Não é possível gerar PDF sem dados!");
                dateInicio.Focus();
                return;
            }

            int paginas = 1;
            int linhas = dgvVendas.RowCount;

            // Estimates 24 rows on the first page and 29 on each later page; e.g. 60 rows give 1 +
            // ceil(36 / 29) = 3 pages. The count is handed to EventosDePagina.
            if (linhas > 24) paginas = paginas + (int)Math.Ceiling((linhas - 24) / 29f);

            // One point is about 0.35 mm, so margins given in millimetres become points; 15
            // becomes about 42.9.
            float scaleFactor = 1f / 0.35f;

            Document doc = new Document(PageSize.A4, 15 * scaleFactor, 15 * scaleFactor, 15 * scaleFactor, 20 * scaleFactor);

            string arquivo = "Lucratividade_Ordem_Servico." + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss") + ".pdf";

            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.Filter = "pdf|*.pdf";
            saveFile.Title = "Salvar Relatório PDF";
            saveFile.FileName = arquivo;
            // Cancelling returns before any file is written.
            if (saveFile.ShowDialog() != DialogResult.OK) return;


            // OpenFile creates the chosen file. It is closed at once and only its full path in
            // Name is used, and the Create mode below truncates it again.
            FileStream fileStream = (FileStream)saveFile.OpenFile();
            fileStream.Close();

            FileStream stream = new FileStream(fileStream.Name, FileMode.Create);
            PdfWriter writer = PdfWriter.GetInstance(doc, stream);
            EventosDePagina eventosDePagina = new EventosDePagina(paginas);
            writer.PageEvent = eventosDePagina;

            doc.Open();

            Font fonte20Negrito = new Font(fonteBase, 17f, 0, BaseColor.Black);
            Paragraph tituloTexto = new Paragraph("Relatório de OS com Lucratividade.\n  ", fonte20Negrito);
            tituloTexto.Alignment = Element.ALIGN_CENTER;
            tituloTexto.SpacingAfter = 2f;
            doc.Add(tituloTexto);

            Font fonte12Normal = new Font(fonteBase, 12f, 0, BaseColor.Black);
            Paragraph dadosTexto = new Paragraph("Período de " + dateInicio.Text + " até " + dateFim.Text +
                "\n Empresa: " + parametros.empresa +
                "\n\n", fonte12Normal);
            dadosTexto.Alignment = Element.ALIGN_LEFT;
            dadosTexto.SpacingAfter = 4f;
            doc.Add(dadosTexto);

            // Six relative widths totalling 7.1; e.g. the name column gets 2 / 7.1, about 28% of
            // the page width.
            PdfPTable listaTabela = new PdfPTable(6);
            float[] larguraColunas = new float[] { 0.6f, 2f, 1.5f, 1f, 1f, 1f };
            listaTabela.SetWidths(larguraColunas);
            listaTabela.DefaultCell.BorderWidth = 0;
            listaTabela.WidthPercentage = 100;

            #region Escreve table

            // A PdfPTable row completes every six cells, so the header and each grid row take
            // exactly six calls in column order.
            CriarCelulaTexto(listaTabela, "Cod", PdfPCell.ALIGN_CENTER, true, false, 8, 25);
            CriarCelulaTexto(listaTabela, "Produto / Serviço", PdfPCell.ALIGN_LEFT, true, false, 8, 25);
            CriarCelulaTexto(listaTabela, "Fechamento", PdfPCell.ALIGN_CENTER, true, false, 8, 25);
            CriarCelulaTexto(listaTabela, "Custo", PdfPCell.ALIGN_CENTER, true, false, 8, 25);
            CriarCelulaTexto(listaTabela, "Venda", PdfPCell.ALIGN_CENTER, true, false, 8, 25);
            CriarCelulaTexto(listaTabela, "Lucro", PdfPCell.ALIGN_CENTER, true, false, 8, 25);

            for (int i = 0; i < dgvVendas.RowCount; i++)
            {
                // Reads cells 1 to 6, so the PDF's "Cod" column holds the product or service code
                // and the grid's OS column is not exported; total rows come out with their ">>>"
                // texts.
                CriarCelulaTexto(listaTabela, dgvVendas.Rows[i].Cells[1].Value.ToString(), PdfPCell.ALIGN_CENTER, false, false, 8, 25);
                CriarCelulaTexto(listaTabela, dgvVendas.Rows[i].Cells[2].Value.ToString(), PdfPCell.ALIGN_CENTER, false, false, 8, 25);
                CriarCelulaTexto(listaTabela, dgvVendas.Rows[i].Cells[3].Value.ToString(), PdfPCell.ALIGN_CENTER, false, false, 8, 25);
                CriarCelulaTexto(listaTabela, dgvVendas.Rows[i].Cells[4].Value.ToString(), PdfPCell.ALIGN_CENTER, false, false, 8, 25);
                CriarCelulaTexto(listaTabela, dgvVendas.Rows[i].Cells[5].Value.ToString(), PdfPCell.ALIGN_CENTER, false, false, 8, 25);
                CriarCelulaTexto(listaTabela, dgvVendas.Rows[i].Cells[6].Value.ToString(), PdfPCell.ALIGN_CENTER, false, false, 8, 25);
            }
            #endregion

            doc.Add(listaTabela);
            // Closing the document finishes the PDF before its stream is closed.
            doc.Close();
            stream.Close();

            string caminhoArquivo = Path.Combine(fileStream.Name, arquivo);
            // UseShellExecute opens the saved file with the application Windows associates with
            // PDF files.
            if (File.Exists(fileStream.Name))
            {
                Process processo = new Process();
                processo.StartInfo = new ProcessStartInfo() { Arguments = "/c start " + fileStream.Name, FileName = fileStream.Name, CreateNoWindow = true };
                processo.StartInfo.UseShellExecute = true;
                processo.Start();
            }
        }


        #endregion

        private void btnGerarPDF_Click(object sender, EventArgs e)
        {
            gerarRelatorioPDF();
        }

        #region Células da tabela PDF
        /// <summary>
        /// Each call appends one cell to the table; row breaks come from the column count and not
        /// from this method.
        /// </summary>
        static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = PdfPCell.ALIGN_LEFT,
            bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 25)
        {
            #region Propriedades da célula

            int style = 0;
            if (negrito && italico) style = iTextSharp.text.Font.BOLDITALIC;
            else if (negrito) style = iTextSharp.text.Font.BOLD;
            else if (italico) style = iTextSharp.text.Font.ITALIC;

            Font fonte = new Font(fonteBase, tamanhoFonte, style, BaseColor.Black);

            BaseColor corFundo = BaseColor.White;
            // Rows counts only completed rows, so the header (row 0) is white, the first data row
            // is grey and later rows alternate.
            if (tabela.Rows.Count % 2 == 1)
                corFundo = new BaseColor(0.95F, 0.95F, 0.95F);

            PdfPCell celula = new PdfPCell(new Phrase(texto, fonte));

            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = Element.ALIGN_BOTTOM;
            celula.Border = 0;
            celula.BorderWidthBottom = 1;
            // A fixed height keeps every row at the given size, 25 by default, whatever the text
            // length.
            celula.FixedHeight = alturaCelula;
            celula.PaddingBottom = 5;
            celula.BackgroundColor = corFundo;

            #endregion

            tabela.AddCell(celula);
        }
        #endregion

        private SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvVendas;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clienteToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnGerarPDF;
        private System.Windows.Forms.Button btnBuscar;
        private txtData dateInicio;
        private txtData dateFim;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container and then lets the base Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here, "TotalCusto", "TotalVenda" and "Lucro", are the keys
        /// BuscaVenda sums by, so renaming a column breaks the totals. KeyPreview = true is what
        /// lets the form's key handlers run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelatorioLucratividadeOrdemServico));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvVendas = new System.Windows.Forms.DataGridView();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnGerarPDF = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.Cod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodProduto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Produto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Movimento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalCusto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalVenda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Lucro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateInicio = new txtData();
            this.dateFim = new txtData();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendas)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(132, 14);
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
            // dgvVendas
            // 
            this.dgvVendas.AllowUserToAddRows = false;
            this.dgvVendas.AllowUserToDeleteRows = false;
            this.dgvVendas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvVendas.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvVendas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvVendas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVendas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Cod,
            this.CodProduto,
            this.Produto,
            this.Movimento,
            this.TotalCusto,
            this.TotalVenda,
            this.Lucro});
            this.dgvVendas.Location = new System.Drawing.Point(12, 91);
            this.dgvVendas.MultiSelect = false;
            this.dgvVendas.Name = "dgvVendas";
            this.dgvVendas.ReadOnly = true;
            this.dgvVendas.RowHeadersVisible = false;
            this.dgvVendas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvVendas.Size = new System.Drawing.Size(712, 415);
            this.dgvVendas.TabIndex = 168;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clienteToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.clienteToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.clienteToolStripMenuItem.Text = "Buscar";
            this.clienteToolStripMenuItem.Click += new System.EventHandler(this.clienteToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Navy;
            this.panel1.Controls.Add(this.btnGerarPDF);
            this.panel1.Controls.Add(this.btnBuscar);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(12, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(712, 52);
            this.panel1.TabIndex = 167;
            // 
            // btnGerarPDF
            // 
            this.btnGerarPDF.Location = new System.Drawing.Point(374, 15);
            this.btnGerarPDF.Name = "btnGerarPDF";
            this.btnGerarPDF.Size = new System.Drawing.Size(75, 23);
            this.btnGerarPDF.TabIndex = 131;
            this.btnGerarPDF.Text = "PDF";
            this.btnGerarPDF.UseVisualStyleBackColor = true;
            this.btnGerarPDF.Click += new System.EventHandler(this.btnGerarPDF_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new System.Drawing.Point(288, 15);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(75, 23);
            this.btnBuscar.TabIndex = 3;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dateFim);
            this.groupBox2.Controls.Add(this.dateInicio);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.groupBox2.Location = new System.Drawing.Point(14, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(257, 36);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período de Fechamento";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 522);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(747, 22);
            this.statusStrip1.TabIndex = 169;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(747, 24);
            this.menuStrip1.TabIndex = 170;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // Cod
            // 
            this.Cod.HeaderText = "OS";
            this.Cod.Name = "Cod";
            this.Cod.ReadOnly = true;
            this.Cod.Width = 47;
            // 
            // CodProduto
            // 
            this.CodProduto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodProduto.HeaderText = "Cod";
            this.CodProduto.Name = "CodProduto";
            this.CodProduto.ReadOnly = true;
            this.CodProduto.Width = 70;
            // 
            // Produto
            // 
            this.Produto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Produto.FillWeight = 300F;
            this.Produto.HeaderText = "Produto / Serv";
            this.Produto.Name = "Produto";
            this.Produto.ReadOnly = true;
            this.Produto.Width = 230;
            // 
            // Movimento
            // 
            this.Movimento.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Movimento.HeaderText = "Fechamento";
            this.Movimento.Name = "Movimento";
            this.Movimento.ReadOnly = true;
            this.Movimento.Width = 80;
            // 
            // TotalCusto
            // 
            this.TotalCusto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TotalCusto.HeaderText = "Custo";
            this.TotalCusto.Name = "TotalCusto";
            this.TotalCusto.ReadOnly = true;
            this.TotalCusto.Width = 80;
            // 
            // TotalVenda
            // 
            this.TotalVenda.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TotalVenda.HeaderText = "Venda";
            this.TotalVenda.Name = "TotalVenda";
            this.TotalVenda.ReadOnly = true;
            this.TotalVenda.Width = 80;
            // 
            // Lucro
            // 
            this.Lucro.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Lucro.HeaderText = "Lucro";
            this.Lucro.Name = "Lucro";
            this.Lucro.ReadOnly = true;
            this.Lucro.Width = 80;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new System.Drawing.Point(33, 13);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new System.Drawing.Size(84, 20);
            this.dateInicio.TabIndex = 1;
            // 
            // dateFim
            // 
            this.dateFim.Location = new System.Drawing.Point(161, 12);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new System.Drawing.Size(84, 20);
            this.dateFim.TabIndex = 2;
            // 
            // RelatorioLucratividadeOrdemServico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 544);
            this.Controls.Add(this.dgvVendas);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "RelatorioLucratividadeOrdemServico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lucrativade de Ordem de Serviço";
            this.Load += new System.EventHandler(this.RelatorioLucratividadeOrdemServico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RelatorioLucratividadeOrdemServico_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RelatorioLucratividadeOrdemServico_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendas)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Declared in display order. BuscaVenda adds rows positionally and the PDF export reads
        /// cells by index, so reordering these columns shifts both.
        /// </summary>
        private DataGridViewTextBoxColumn Cod;
        private DataGridViewTextBoxColumn CodProduto;
        private DataGridViewTextBoxColumn Produto;
        private DataGridViewTextBoxColumn Movimento;
        private DataGridViewTextBoxColumn TotalCusto;
        private DataGridViewTextBoxColumn TotalVenda;
        private DataGridViewTextBoxColumn Lucro;
    }
}
