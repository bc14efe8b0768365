/*
 * Builds a one-page A4 PDF summary of unpaid receivables with payment type 'CRD', split at a base
 * date that the user types into the form. The Imprimir button first checks that the date text
 * parses, then calls gerarRelatorioPDF, which reads the same text again. That method sums the
 * amounts in one SQL query, writes a title, a company and date line, and a table of three totals
 * to ResumoFatura.pdf in a fixed folder, overwriting any earlier file, and then opens that file.
 * The database connection and command are fields that are reused each time a report is made.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Principal;
using System.Data.SqlClient;
using System.Diagnostics;
using Principal.Classes;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using iTextSharp.text.pdf.draw;
using Font = iTextSharp.text.Font;

namespace Principal.Relatorios
{
    public class ResumoFatura : Form
    {
        private GroupBox groupBox2;
        /// <summary>
        /// Holds the base date text, which is read by both the click handler and the report method.
        /// </summary>
        private txtData dateInicio;
        private Label label1;
        private Button btnImprimir;
        /// <summary>
        /// Shared by all fonts in the report. Cp1252 covers Portuguese accented characters.
        /// </summary>
        private static BaseFont fonteBase = BaseFont.CreateFont("Helvetica", "Cp1252", false);

        Conexao conn = new Conexao();
        /// <summary>
        /// Replaced with a new command each time a report is generated.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        Classes.MovimentacaoBancaria movimentacao = new Classes.MovimentacaoBancaria();
        private System.ComponentModel.IContainer components = null;

        public ResumoFatura()
        {
            InitializeComponent();
        }

        private void ResumoFatura_Load(object sender, EventArgs e)
        {
            // Uses the current culture's short date format, the same culture that TryParse and
            // Parse later read with.
            dateInicio.Text = DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// KeyPreview lets the form see keys first: Esc closes, Enter moves focus like Tab,
        /// Shift+Enter moves back.
        /// </summary>
        private void ResumoFatura_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Drops the Enter character so the focused control does not act on it.
        /// </summary>
        private void ResumoFatura_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // A text that is not a date in the current culture stops here, before any file is opened.
            DateTime dataLimite;
            if (!DateTime.TryParse(dateInicio.Text, out dataLimite))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // gerarRelatorioPDF calls DateTime.Parse on the same text, so it depends on this check
            // having passed; calling it with text that is not a date would throw a
            // FormatException.
            gerarRelatorioPDF();

        }

        private void gerarRelatorioPDF()
        {

            // Passed to the page events. With 1 page it stays 1; 78 pages would give 1 +
            // ceil(29/29) = 2.
            int totalPaginas = 1;
            int numeroPaginas = 1;

            if (numeroPaginas > 49)

                totalPaginas += (int)Math.Ceiling(((numeroPaginas - 49) / 29f));


            // Points per millimetre, about 2.857, so the 8-unit margins are about 22.9 points.
            float mm = 72f / 25.2f;


            Document doc = new Document(PageSize.A4, mm * 8f, mm * 8f, mm * 8f, mm * 8f);



            String arq = "ResumoFatura.pdf";

            // FileMode.Create overwrites the previous report at this path.
            FileStream pdfFile = new FileStream(@"C:\ObvaNo\" + arq + "", FileMode.Create);

            PdfWriter escritor = PdfWriter.GetInstance(doc, pdfFile);
            // The handler is attached before doc.Open() so that it receives the document from the
            // moment it opens.
            escritor.PageEvent = new EventosDePagina(totalPaginas);
            doc.Open();

            Font fonteEmpresa = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
            Paragraph p1 = new Paragraph("Resumo Fatura", fonteEmpresa);
            p1.Alignment = Element.ALIGN_LEFT;
            p1.SpacingAfter = 1;
            doc.Add(p1);

            // Sent as year-month-day text rather than the displayed short date.
            string dataBase = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");

            Font fonteNormal = new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);

            // Prints the date exactly as typed, while the query uses the reformatted value held in
            // dataBase.
            Paragraph paragrafo1 = new Paragraph("Empresa: " + parametros.empresa + " Data Base: " + dateInicio.Text, fonteNormal);
            paragrafo1.Alignment = Element.ALIGN_LEFT;
            paragrafo1.SpacingAfter = 4;
            doc.Add(paragrafo1);

            // Three equal columns hold the three totals.
            PdfPTable tablerodape4 = new PdfPTable(3);
            // The widths are relative, so equal values split the full width into thirds.
            float[] widths1 = new float[] { 3f, 3f, 3f };
            tablerodape4.SetWidths(widths1);
            // This default only affects cells that AddCell builds itself; the PdfPCell objects
            // below set their own border width of 1.
            tablerodape4.DefaultCell.BorderWidth = 0f;
            tablerodape4.WidthPercentage = 100;

            decimal vencida = 0;
            decimal vencer = 0;
            decimal total = 0;


            conn.desconectar();

            // Yields three rows in fixed positions: overdue (due on or before the base date),
            // still to fall due (after it), and all unpaid. The read loop maps them by position.
            string sql = "select sum(Valor) Vencida from ContaReceber where TipoPagamento = 'CRD' and DataVencimento <= @data and dataPagamento is null union all " +
              " select sum(Valor) Vencida from ContaReceber where TipoPagamento = 'CRD' and DataVencimento > @data and dataPagamento is null union all " +
             " select sum(Valor) Vencida from ContaReceber where TipoPagamento = 'CRD' and dataPagamento is null ";


            comando = new SqlCommand(sql, conn.conectar());
            // The value is passed as text, so the server converts it when comparing it with
            // DataVencimento.
            comando.Parameters.AddWithValue("@data", dataBase);
            conn.conectar();

            SqlDataReader drFaturas = comando.ExecuteReader();

            // Each aggregate select returns one row even when no rows match, so a successful query
            // yields three rows; if none came back, all three totals would stay 0.
            if (drFaturas.HasRows)
            {
                // Row index. For sums of 100, 50 and 150, row 0 sets vencida and total to 100, row
                // 1 sets vencer to 50, and row 2 sets total to 150.
                int cont = 0;


                while (drFaturas.Read())
                {
                    // SUM over no matching rows gives NULL, which is shown as 0.
                    decimal valor = drFaturas["Vencida"] == DBNull.Value ? 0m : Convert.ToDecimal(drFaturas["Vencida"]);

                    if (cont == 0)
                        vencida = valor;

                    // The first row also goes into total here, but the third row overwrites it.
                    if (cont == 1)
                        vencer = valor;
                    else
                        total = valor;

                    cont++;
                }
            }

            conn.desconectar();
            Font fonteNegrito = new Font(fonteBase, 10, iTextSharp.text.Font.BOLD, BaseColor.Black);

            // N2 follows the current culture, so 1234.5 prints as 1,234.50 in en-US and 1.234,50
            // in pt-BR.
            PdfPCell cell14 = new PdfPCell(new Phrase("Faturas Vencidas:   R$ " + vencida.ToString("N2"), fonteNegrito));
            cell14.Colspan = 5;
            cell14.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell14.Padding = 5.0f;
            cell14.BorderWidth = 1;
            tablerodape4.AddCell(cell14);

            PdfPCell cell15 = new PdfPCell(new Phrase("Faturas a Vencer:   R$ " + vencer.ToString("N2"), fonteNegrito));
            cell15.Colspan = 5;
            cell15.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell15.Padding = 5.0f;
            cell15.BorderWidth = 1;
            tablerodape4.AddCell(cell15);

            PdfPCell cell16 = new PdfPCell(new Phrase("Total das Faturas:  R$ " + total.ToString("N2"), fonteNegrito));
            cell16.Colspan = 5;
            cell16.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell16.Padding = 5.0f;
            cell16.BorderWidth = 1;
            tablerodape4.AddCell(cell16);

            doc.Add(tablerodape4);


            // Closing the document completes the PDF; the file is not valid before this.
            doc.Close();

            pdfFile.Close();

            String path = Path.Combine(@"C:\ObvaNo\" + arq, arq);


            // The file was created above, so this check normally passes. Passing the PDF path as
            // FileName lets the shell choose the viewer.
            if (File.Exists(@"C:\ObvaNo\" + arq))
            {
                // Opens the finished file with its associated program.
                Process.Start(new ProcessStartInfo
                {

                    Arguments = @"/c start C:\ObvaNo\" + arq,
                    FileName = @"C:\ObvaNo\" + arq,
                    CreateNoWindow = true
                });
            }
        }

        /// <summary>
        /// Releases the designer container, if one exists, before the base form disposes its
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
        /// Creates the date box inside the "Data Base" group and places the button below it. It
        /// also attaches the Load, Click, KeyDown and KeyPress handlers, and sets KeyPreview so
        /// that the form-level key handlers run before the focused control's own handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResumoFatura));
            groupBox2 = new GroupBox();
            dateInicio = new txtData();
            label1 = new Label();
            btnImprimir = new Button();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(dateInicio);
            groupBox2.Controls.Add(label1);
            groupBox2.ForeColor = Color.Black;
            groupBox2.Location = new Point(37, 31);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(139, 36);
            groupBox2.TabIndex = 215;
            groupBox2.TabStop = false;
            groupBox2.Text = "Data Base";
            // 
            // dateInicio
            // 
            dateInicio.Location = new System.Drawing.Point(33, 13);
            dateInicio.Name = "dateInicio";
            dateInicio.Size = new System.Drawing.Size(84, 20);
            dateInicio.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(21, 13);
            label1.TabIndex = 89;
            label1.Text = "De";
            // 
            // btnImprimir
            // 
            btnImprimir.FlatStyle = FlatStyle.Flat;
            btnImprimir.Location = new Point(37, 76);
            btnImprimir.Name = "btnImprimir";
            btnImprimir.Size = new System.Drawing.Size(139, 23);
            btnImprimir.TabIndex = 216;
            btnImprimir.Text = "Imprimir";
            btnImprimir.UseVisualStyleBackColor = true;
            btnImprimir.Click += new EventHandler(btnImprimir_Click);
            // 
            // ResumoFatura
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(240, 254, 253);
            ClientSize = new System.Drawing.Size(206, 136);
            Controls.Add(groupBox2);
            Controls.Add(btnImprimir);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ResumoFatura";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Resumo Fatura";
            Load += new EventHandler(ResumoFatura_Load);
            KeyDown += new KeyEventHandler(ResumoFatura_KeyDown);
            KeyPress += new KeyPressEventHandler(ResumoFatura_KeyPress);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
