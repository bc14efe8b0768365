/*
 * Turns the rows of the product grid into printed labels, PDF sheets, report previews or posters,
 * depending on the label model chosen in a combo box. The click handler saves the model, checks
 * for rows and a model, saves the printer grid when it is shown, clears the static
 * Etiquetas.Configuracoes fields and opens the settings dialog. Only after that dialog confirms
 * does a chain of separate name checks pick the layout. The layouts share form state: the grid
 * read by fixed cell index, the indexImpressao field read by page handlers, the conn helper, and
 * the acbrEtq component.
 */
namespace Principal
{
    using Microsoft.Toolkit.Uwp.Notifications;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Media;
    using System.Windows.Forms;
    using ETQ = ACBrLib.Core.ETQ;

    public partial class EmissaoEtiqueta : Form
    {
        /// <summary>
        /// Handles the print button. The model is always written to the ini file first. A missing
        /// row or model ends the method with a message, and a settings dialog closed without
        /// confirming ends it silently. Grid cells have fixed meanings in the layouts below: 1 is
        /// the product code, 2 the description, 3 the text line most thermal layouts print, 4 the
        /// unit, 5 to 7 the three price types, 9 a number of days and 10 a credit price.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // The chosen model is saved before any validation, so it is remembered even when the
            // checks below stop the print.
            ini.IniWriteValue("ETIQUETA", "MODELOPADRAO", cmbModeloEtiqueta.Text);

            // At least one product row is required; every layout below reads rows from this grid
            // by fixed cell index.
            if (!(dgvProduto.Rows.Count > 0))
            {
                // With no rows the handler stops here. It does not save the printer grid or open
                // the settings dialog, but the model has already been saved to the ini file.
                MessageBox.Show("É necessário inserir pelo menos um produto para continuar!");
                // Focus goes to the product name box, where the user starts adding a product to
                // the grid.
                txbNomeProduto.Focus();
            }
            else if (cmbModeloEtiqueta.Text == "")
            {
                // When the model text is empty, the empty string has already been written as
                // MODELOPADRAO, so the next run also starts with no default model.
                MessageBox.Show("Deve ser escolhido um modelo de etiqueta para continuar!");
                // Focus moves to the model combo so the user can pick a model and click again.
                cmbModeloEtiqueta.Focus();
            }
            else
            {
                // The printer grid is written to the database only while it is on screen.
                if (dgvConfiguracaoImpressora.Visible)
                {
                    // gravaImpressoraBanco runs before the settings dialog, so the printer rows
                    // are stored even if the user later cancels that dialog.
                    gravaImpressoraBanco();
                }

                // These shared settings are cleared before the dialog opens. Values from an
                // earlier run must not carry into this one.
                Etiquetas.Configuracoes.peso = "";
                // tipodepreco is read by most thermal layouts to choose cell 5, 6 or 7. If the
                // dialog leaves it empty, their price text stays an empty string and an empty
                // price line is sent.
                Etiquetas.Configuracoes.tipodepreco = "";
                Etiquetas.Configuracoes.datafabricacao = "";
                Etiquetas.Configuracoes.datavalidade = "";
                // The settings dialog sets this flag only when the user confirms. If it stays
                // false, nothing is printed.
                Etiquetas.Configuracoes.gravouconfiguracao = false;

                // The dialog gets only the model text. Its choices come back through the static
                // Etiquetas.Configuracoes fields, which are read after it closes, not through a
                // return value.
                Etiquetas.ConfiguracaoEtiqueta apl = new Etiquetas.ConfiguracaoEtiqueta(cmbModeloEtiqueta.Text);
                // ShowDialog blocks until the dialog closes. Its DialogResult is not checked; only
                // the gravouconfiguracao flag below decides whether printing goes on.
                apl.ShowDialog();

                // If the dialog was closed without confirming, the method returns here and no
                // layout runs.
                if (!Etiquetas.Configuracoes.gravouconfiguracao)
                    return;

                #region PIMACO 6180

                // Each model name below is checked with its own if, not else-if, so only the block
                // whose name matches exactly runs.
                if (cmbModeloEtiqueta.Text == "PIMACO-6180")
                {
                    // gerarDados is called only inside the branches that need a DataTable, so the
                    // thermal and PDF layouts never build one.
                    DataTable dt = gerarDados();
                    // The using block disposes the report form once its modal window is closed.
                    using (Relatorios.frmPimaco6180 frm = new Relatorios.frmPimaco6180(dt))
                    {
                        // ShowDialog keeps the click handler waiting until the report window is
                        // closed. The blocks below then run their own name checks, which fail for
                        // this model.
                        frm.ShowDialog();
                    }
                }
                #endregion

                #region GONDOLA_BOBINA_TERMICA - Impressão de Etiquetas BARRAS 1 Coluna
                // This bobbin layout sends one print job per product row, using the printer name
                // stored in the ini file.
                if (cmbModeloEtiqueta.Text == "GONDOLA_BOBINA_TERMICA")
                {
                    // A new PrintDocument is created on every click, so the PrintPage handler
                    // below is attached once to this document and is not stacked from earlier
                    // runs.
                    System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

                    // The printer name comes from the IMPRESSORA key in the ini file, not from the
                    // printer grid saved to the database above.
                    string impre = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                    string vali = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                    // Setting PrinterName picks the target printer for every job sent by this
                    // document.
                    pd.PrinterSettings.PrinterName = impre;
                    // DocumentName is the job name shown in the print queue. Each row becomes its
                    // own job under this same name.
                    pd.DocumentName = "Cupom";

                    // tamanho is the total row count, not the row being printed, so every job gets
                    // the same page height. With 3 rows, each of the 3 jobs uses a page 450
                    // hundredths of an inch tall.
                    int tamanho = dgvProduto.Rows.Count;
                    // The page height grows with the row count. PaperSize is in hundredths of an
                    // inch, so 5 rows give 285 x 490, a 2.85 x 4.9 inch page. Outside 1..1000 rows
                    // the printer's default size is kept.
                    if (tamanho > 0 && tamanho <= 1000)
                    {
                        // The width is fixed at 285. Only the height depends on the row count.
                        pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 390 + tamanho * 20);
                    }

                    // The handler is attached once, before the loop, so each Print call below
                    // raises it for the same document.
                    pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(ImpressaoCrediario_PrintPage);
                    // Each iteration sends a separate job. N rows mean N jobs, and the handler
                    // draws the row chosen by the index.
                    for (int i = 0; i < dgvProduto.Rows.Count; i++)
                    {
                        // The page handler reads indexImpressao to know which row to draw, so it
                        // is set before each Print call.
                        indexImpressao = i;
                        // PrintDocument.Print raises the page events on this thread before it
                        // returns. The index is therefore stable for the whole job and changes
                        // only on the next iteration.
                        pd.Print();
                    }
                }

                // This 90x30 layout is shown in a preview window first, and printed only from the
                // window's own button.
                if (cmbModeloEtiqueta.Text == "GONDOLA_BOBINA_TERMICA_2")
                {
                    // Rendering starts at the first row. The page handler advances this index as
                    // pages are drawn.
                    indexImpressao = 0;

                    // This document is shared by the preview control and by the toolbar buttons'
                    // lambdas, which capture it along with the preview and the form.
                    System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                    // The page handler is attached once, before the page size is set and before
                    // the preview first renders.
                    pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(ImpressaoCrediario_PrintPage_2);

                    // Configurar o tamanho da página para 90x30mm
                    ConfigurarEtiqueta90x30(pd);

                    // Janela de visualização com zoom ampliado
                    Form frm = new Form
                    {
                        Text = "Visualização da Etiqueta",
                        Width = 900,
                        Height = 500,
                        StartPosition = FormStartPosition.CenterScreen
                    };

                    // AutoZoom is turned off so the fixed 2.5 zoom is used and the zoom buttons
                    // can change it.
                    PrintPreviewControl preview = new PrintPreviewControl
                    {
                        Document = pd,
                        Dock = DockStyle.Fill,
                        Zoom = 2.5,
                        AutoZoom = false
                    };

                    // The toolbar holds the print, printer choice, zoom and close buttons, and it
                    // is docked at the top further down.
                    ToolStrip ts = new ToolStrip();
                    // The print button sends the same document the preview shows, to whichever
                    // printer the document holds at that moment.
                    ToolStripButton btnImprimirEtiqueta = new ToolStripButton("Imprimir");
                    btnImprimirEtiqueta.Click += (s, evt) =>
                    {
                        // Printing errors are caught inside the button handler, so a failed print
                        // shows a message and leaves the preview window open.
                        try
                        {
                            // The preview has already moved the index while drawing pages. It is
                            // reset so the printed job starts at the first row again.
                            indexImpressao = 0;
                            // Print uses pd.PrinterSettings. That is the default printer until a
                            // different one is chosen with the printer button.
                            pd.Print();
                        }
                        catch (System.Drawing.Printing.InvalidPrinterException ex)
                        {
                            // InvalidPrinterException is raised when the printer settings do not
                            // name a valid printer. Its message is shown under its own title.
                            MessageBox.Show(ex.Message, "Erro ao imprimir", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (Exception ex)
                        {
                            // Any other failure while printing is shown with a generic title. The
                            // preview stays open, so the user can retry or pick another printer.
                            MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    };

                    // The printer button lets the user switch printers without leaving the
                    // preview.
                    ToolStripButton btnSelecionarImpressora = new ToolStripButton("Escolher impressora");
                    btnSelecionarImpressora.Click += (s, evt) =>
                    {
                        // The using block disposes the dialog when the lambda ends, whatever the
                        // user chose.
                        using (PrintDialog pdlg = new PrintDialog())
                        {
                            // UseEXDialog selects the newer style of the Windows print dialog.
                            pdlg.UseEXDialog = true;
                            // Linking the document makes the dialog open with the document's
                            // current printer settings.
                            pdlg.Document = pd;

                            // The document changes only when the dialog returns OK. Cancelling
                            // keeps the current printer and page size.
                            if (pdlg.ShowDialog() == DialogResult.OK)
                            {
                                // Copying the chosen printer settings can bring in that printer's
                                // paper, so the 90x30 size is applied again right after.
                                pd.PrinterSettings = pdlg.PrinterSettings;
                                ConfigurarEtiqueta90x30(pd);
                                // The index is reset and the preview invalidated, so the redrawn
                                // preview starts at the first row on the new printer.
                                indexImpressao = 0;
                                preview.InvalidatePreview();
                            }
                        }
                    };

                    // Each zoom button changes the preview's zoom directly, which works because
                    // AutoZoom was set to false.
                    ToolStripButton btnZoomIn = new ToolStripButton("Zoom +");
                    btnZoomIn.Click += (s, evt) =>
                    {
                        // Each click adds 0.2 to the zoom, up to 10.0. For example, 2.5 becomes
                        // 2.7.
                        preview.Zoom = Math.Min(preview.Zoom + 0.2, 10.0);
                        // InvalidatePreview asks the control to build the page images again at the
                        // new zoom.
                        preview.InvalidatePreview();
                    };

                    // This button works like the zoom-in button, but the zoom falls toward the
                    // lower limit.
                    ToolStripButton btnZoomOut = new ToolStripButton("Zoom -");
                    btnZoomOut.Click += (s, evt) =>
                    {
                        // Each click subtracts 0.2 from the zoom, down to 0.1, so the zoom never
                        // reaches zero or below.
                        preview.Zoom = Math.Max(preview.Zoom - 0.2, 0.1);
                        // The preview is rebuilt after each change, as with the zoom-in button.
                        preview.InvalidatePreview();
                    };

                    // The Right alignment places the close button at the far right end of the
                    // toolbar, apart from the other buttons.
                    ToolStripButton btnFechar = new ToolStripButton("Fechar") { Alignment = ToolStripItemAlignment.Right };
                    // Closing the form ends the modal ShowDialog call below, and the click handler
                    // goes on to the remaining name checks.
                    btnFechar.Click += (s, evt) => frm.Close();

                    // Items appear left to right in the order they are added: print, printer
                    // choice, a separator, the two zoom buttons, another separator, then close.
                    ts.Items.Add(btnImprimirEtiqueta);
                    ts.Items.Add(btnSelecionarImpressora);
                    ts.Items.Add(new ToolStripSeparator());
                    ts.Items.Add(btnZoomIn);
                    ts.Items.Add(btnZoomOut);
                    ts.Items.Add(new ToolStripSeparator());
                    ts.Items.Add(btnFechar);
                    // Docking at the top makes the toolbar take a strip across the window's full
                    // width.
                    ts.Dock = DockStyle.Top;

                    // Add order matters for docking. The toolbar, added last, takes the top strip,
                    // and the preview fills the rest.
                    frm.Controls.Add(preview);
                    frm.Controls.Add(ts);

                    // The window is modal, so the click handler does not return until the preview
                    // is closed.
                    frm.ShowDialog();
                }

                #endregion

                #region GONDOLA_BOBINA_TERMICA - Impressão de Etiquetas BARRAS 1 Coluna Vista a Prazo
                // Same flow as GONDOLA_BOBINA_TERMICA, but the page handler used is
                // ImpressaoBobinaVistaPrazo.
                if (cmbModeloEtiqueta.Text == "GONDOLA_BOBINA_TERMICA_VISTA_PRAZO")
                {
                    // Like the plain bobbin layout, this one builds a fresh document on each
                    // click, so its handler is attached only once.
                    System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

                    // This layout reads the same IMPRESSORA ini key as the plain bobbin layout, so
                    // both print to the same printer.
                    string impre = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                    string vali = ini.IniReadValue("IMPRESSORA", "VISUALIZA");

                    // Every per-row job below goes to this printer.
                    pd.PrinterSettings.PrinterName = impre;
                    // The queue shows each job as "Cupom", as in the plain bobbin layout.
                    pd.DocumentName = "Cupom";

                    // The total row count sets the page height. For example, 10 rows give 390 +
                    // 200 = 590 hundredths of an inch for every job.
                    int tamanho = dgvProduto.Rows.Count;
                    // Same sizing rule as the bobbin layout above: 390 plus 20 hundredths of an
                    // inch per row, only for 1..1000 rows.
                    if (tamanho > 0 && tamanho <= 1000)
                    {
                        // The width stays fixed at 285 hundredths of an inch. Only the height
                        // follows the row count.
                        pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Cupom", 285, 390 + tamanho * 20);
                    }

                    // ImpressaoBobinaVistaPrazo draws the page for the row that indexImpressao
                    // points to.
                    pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(ImpressaoBobinaVistaPrazo);
                    // One job per row, in grid order from the first row to the last.
                    for (int i = 0; i < dgvProduto.Rows.Count; i++)
                    {
                        // The index is set before Print, because the handler reads it while the
                        // job runs.
                        indexImpressao = i;
                        // Each call is a complete job for one row.
                        pd.Print();
                    }
                }
                #endregion

                #region PIMACO-6089 - 4 COLUNAS
                // This writes a 4-column PDF label sheet to a fixed folder and then opens it. Any
                // failure, such as a missing folder or a file locked by a viewer, is shown in a
                // message box.
                if (cmbModeloEtiqueta.Text == "PIMACO-6089")
                {
                    // Both PDF layouts write a file with the same name in the same folder.
                    // FileMode.Create replaces the output of the previous run, for either layout.
                    try
                    {
                        // Definindo o nome do arquivo PDF de saída
                        string arquivoPDF = ("estiqueta.pdf");

                        // Criando o documento 
                        iTextSharp.text.Document document = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(612, 792));

                        // Abrindo o fluxo para o arquivo 
                        System.IO.FileStream fs = new System.IO.FileStream("C:\\ObvaNo\\" + arquivoPDF, System.IO.FileMode.Create);

                        // Configurando o escritor PDF
                        iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);

                        // Abrindo o documento para escrita
                        document.Open();

                        // Criando a tabela para as etiquetas (4 colunas por linha)
                        iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(4);
                        // The table spans the full width between the page margins. The four equal
                        // weights below split that width evenly.
                        table.WidthPercentage = 100;

                        // Definindo as larguras das colunas (em pontos)
                        table.SetWidths(new float[] { 1f, 1f, 1f, 1f });

                        // Definindo a altura das células (em pontos)
                        float alturaCelula = iTextSharp.text.Utilities.MillimetersToPoints(16.93f);
                        // The sheet is 612 x 792 points, which is 8.5 x 11 inches. A 16.93 mm cell
                        // is about 48 points tall.
                        float larguraColuna = iTextSharp.text.Utilities.MillimetersToPoints(44.45f);

                        // 7 pt Helvetica is used for the leading blank line and the description.
                        // The price and code chunk below uses the library's default font.
                        iTextSharp.text.Font fonte = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 7, iTextSharp.text.Font.NORMAL); // Tamanho da fonte

                        // Adicionando as células (etiquetas) na tabela
                        for (int i = 0; i < dgvProduto.Rows.Count; i++)
                        {
                            // Criando a célula
                            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell();
                            // A fixed height keeps each label cell the same size, however long the
                            // description is.
                            cell.FixedHeight = alturaCelula;
                            // Text starts at the left edge of each label cell.
                            cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                            // Top alignment, together with the leading newline chunk, places the
                            // first text line one blank line below the cell's top edge.
                            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_TOP;

                            // Conteúdo da célula
                            iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase();
                            // This newline chunk creates the blank first line inside each label.
                            phrase.Add(new iTextSharp.text.Chunk("\n", fonte));
                            // Cell 2 holds the description and cell 5 the price. A null cell value
                            // throws here and the catch below reports it.
                            phrase.Add(new iTextSharp.text.Chunk("   " + dgvProduto.Rows[i].Cells[2].Value.ToString() + "\n", fonte));
                            // This last chunk has no font argument, so it uses the library's
                            // default font instead of the 7 pt Helvetica above.
                            phrase.Add(new iTextSharp.text.Chunk("  R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString() + "\n  Cód: " + dgvProduto.Rows[i].Cells[1].Value.ToString()));

                            // The phrase replaces any content of the cell, so each cell holds only
                            // this product's text.
                            cell.Phrase = phrase;
                            table.AddCell(cell);
                        }

                        // Completando a última linha com células vazias caso o número de produtos não seja múltiplo de 4
                        int linhaCompleta = dgvProduto.Rows.Count % 4;
                        // When the count is a multiple of 4, the remainder is 0 and no padding is
                        // needed.
                        if (linhaCompleta > 0)
                        {
                            // PdfPTable leaves out a final row that has fewer cells than columns,
                            // so the padding keeps the last products on the sheet. With 6 products
                            // the remainder is 2, and cells 2 and 3 of the second line are filled
                            // with empty cells.
                            for (int i = linhaCompleta; i < 4; i++)
                            {
                                // The padding cells hold an empty phrase, so they show only their
                                // borders.
                                iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(""));
                                // The padding cells get the same fixed height as the product
                                // cells, so the last line keeps its height.
                                cell.FixedHeight = alturaCelula;
                                // Adding the empty cells completes the last line of 4.
                                table.AddCell(cell);
                            }
                        }

                        // Adicionando a tabela ao documento
                        document.Add(table);

                        // The document is closed before the stream so the PDF is fully written
                        // before the file is opened below.
                        document.Close();
                        // The file stream is closed after the document. File.Exists below then
                        // sees the finished file.
                        fs.Close();

                        string path = System.IO.Path.Combine("C:\\ObvaNo\\" + arquivoPDF, arquivoPDF);

                        // The file is opened only if it exists, which it does after a successful
                        // write.
                        if (System.IO.File.Exists("C:\\ObvaNo\\" + arquivoPDF))
                        {
                            // The start info is set up so the shell opens the file.
                            ProcessStartInfo info = new ProcessStartInfo();

                            info.Arguments = "/c start C:\\ObvaNo\\" + arquivoPDF;
                            // The PDF itself is the FileName, so the shell opens it with whatever
                            // program is associated with .pdf files.
                            info.FileName = "C:\\ObvaNo\\" + arquivoPDF;
                            // CreateNoWindow is set before the start call below.
                            info.CreateNoWindow = true;

                            // Process.Start returns once the viewer is launched. The handler does
                            // not wait for the viewer to close.
                            System.Diagnostics.Process.Start(info);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is shown. Any part of the PDF written before
                        // the failure may still be on disk.
                        MessageBox.Show(ex.Message);
                    }
                }
                #endregion

                #region A4 4 COLUNAS PREÇO À PRAZO
                // Same sheet as PIMACO-6089, but the price is the credit price read from
                // ProdutoPreco for each row, and no code line is printed.
                if (cmbModeloEtiqueta.Text == "A4_4COLUNAS_PRECO_PRAZO")
                {
                    // File, database and PDF errors in this block all end in the message box in
                    // the catch below.
                    try
                    {

                        // Definindo o nome do arquivo PDF de saída
                        string arquivoPDF = ("estiqueta.pdf");

                        // Criando o documento 
                        iTextSharp.text.Document document = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(612, 792));

                        // Abrindo o fluxo para o arquivo 
                        System.IO.FileStream fs = new System.IO.FileStream("C:\\ObvaNo\\" + arquivoPDF, System.IO.FileMode.Create);

                        // Configurando o escritor PDF
                        iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);

                        // Abrindo o documento para escrita
                        document.Open();

                        // Criando a tabela para as etiquetas (4 colunas por linha)
                        iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(4);
                        // As on the other 4-column sheet, the table spans the full width between
                        // the page margins.
                        table.WidthPercentage = 100;

                        // Definindo as larguras das colunas (em pontos)
                        table.SetWidths(new float[] { 1f, 1f, 1f, 1f });

                        // Definindo a altura das células (em pontos)
                        float alturaCelula = iTextSharp.text.Utilities.MillimetersToPoints(16.93f);
                        float larguraColuna = iTextSharp.text.Utilities.MillimetersToPoints(44.45f);

                        // The font is used for the blank first line and the description. The price
                        // chunk below has no font argument.
                        iTextSharp.text.Font fonte = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 7, iTextSharp.text.Font.NORMAL); // Tamanho da fonte

                        // Adicionando as células (etiquetas) na tabela
                        for (int i = 0; i < dgvProduto.Rows.Count; i++)
                        {
                            // Criando a célula
                            iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell();
                            // Every cell has the same fixed height, so a long description cannot
                            // make a label taller.
                            cell.FixedHeight = alturaCelula;
                            // Text is aligned to the left edge of the cell.
                            cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                            // Text is aligned to the top of the cell, and the newline chunk below
                            // adds one blank line above it.
                            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_TOP;

                            // The price defaults to 0 when ProdutoPreco has no row for this
                            // company and product. The query also turns a null price into 0.
                            decimal precoprazo = 0;
                            // The connection is closed before the command is built, so each row's
                            // query starts on a fresh connection.
                            conn.desconectar();
                            // This runs once per grid row. A sheet with 40 products runs 40
                            // queries, each on the connection that conectar returns.
                            SqlCommand comandoPrecoPrazo = new SqlCommand("select isnull(PrecoVendaPrazo,0) PrecoVendaPrazo from ProdutoPreco where CodEmp = @CodEmp and CodProduto = @CodProduto", conn.conectar());
                            // The company code comes from the shared parametros object and is sent
                            // as a string parameter.
                            comandoPrecoPrazo.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            // The product code is the raw value of cell 1, without the zero
                            // padding the thermal layouts apply.
                            comandoPrecoPrazo.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value.ToString());
                            conn.conectar();
                            // The reader is read at most once before the connection is closed
                            // below.
                            SqlDataReader lerPrecoPrazo = comandoPrecoPrazo.ExecuteReader();
                            // HasRows is false when this product has no price row for the company,
                            // and the price then stays 0.
                            if (lerPrecoPrazo.HasRows)
                            {
                                // Read moves to the first row. Any further matches are ignored.
                                lerPrecoPrazo.Read();
                                // Only the first matching row is read. The value is parsed with
                                // the current culture.
                                precoprazo = decimal.Parse(lerPrecoPrazo["PrecoVendaPrazo"].ToString());
                            }
                            // The connection is closed after every row. The reader is not reused
                            // across iterations.
                            conn.desconectar();

                            // Conteúdo da célula
                            iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase();
                            // This newline leaves the same blank first line as the other 4-column
                            // sheet.
                            phrase.Add(new iTextSharp.text.Chunk("\n", fonte));
                            // The description from cell 2 uses the 7 pt font, as on the other
                            // sheet.
                            phrase.Add(new iTextSharp.text.Chunk("   " + dgvProduto.Rows[i].Cells[2].Value.ToString() + "\n", fonte));
                            // N2 prints two decimals with the current culture's separators, for
                            // example 1234.5 becomes 1.234,50 under pt-BR.
                            phrase.Add(new iTextSharp.text.Chunk("  R$ " + precoprazo.ToString("N2")));

                            // The phrase becomes the whole content of the cell.
                            cell.Phrase = phrase;
                            // Cells fill 4 per line, in grid order.
                            table.AddCell(cell);
                        }

                        // Completando a última linha com células vazias caso o número de produtos não seja múltiplo de 4
                        int linhaCompleta = dgvProduto.Rows.Count % 4;
                        // With 9 products the remainder is 1, so 3 empty cells finish the third
                        // line. With 8 products nothing is added.
                        if (linhaCompleta > 0)
                        {
                            for (int i = linhaCompleta; i < 4; i++)
                            {
                                // The empty padding cells carry no text.
                                iTextSharp.text.pdf.PdfPCell cell = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(""));
                                // Padding cells use the label height, so the last line is as tall
                                // as the others.
                                cell.FixedHeight = alturaCelula;
                                // Each padding cell completes one more position in the final line.
                                table.AddCell(cell);
                            }
                        }

                        // Adicionando a tabela ao documento
                        document.Add(table);

                        // The document must be closed before the file is opened, or the PDF would
                        // not be complete.
                        document.Close();
                        // The stream is closed after the document, in the same order as on the
                        // other sheet.
                        fs.Close();

                        string path = System.IO.Path.Combine("C:\\ObvaNo\\" + arquivoPDF, arquivoPDF);

                        // The file is opened only if it is on disk after writing.
                        if (System.IO.File.Exists("C:\\ObvaNo\\" + arquivoPDF))
                        {
                            // The start info is set up in the same way as for the other PDF sheet.
                            ProcessStartInfo info = new ProcessStartInfo();

                            info.Arguments = "/c start C:\\ObvaNo\\" + arquivoPDF;
                            // Opening the PDF through its own path uses the program associated
                            // with .pdf files.
                            info.FileName = "C:\\ObvaNo\\" + arquivoPDF;
                            // CreateNoWindow is set as in the other sheet.
                            info.CreateNoWindow = true;

                            // The viewer is started, and the handler goes on without waiting.
                            System.Diagnostics.Process.Start(info);
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure in this block, including the per-row price lookup, shows
                        // only its message.
                        MessageBox.Show(ex.Message);
                    }

                }
                #endregion

                #region GONDOLA-A4
                // This layout is rendered by a separate form from the generated table, not by
                // commands sent from here.
                if (cmbModeloEtiqueta.Text == "GONDOLA-A4")
                {
                    // The table is built only when this model is chosen.
                    DataTable dt = gerarDados();
                    // The using block disposes the form after its modal window closes.
                    using (Etiquetas.GONDOLA_A4 frm = new Etiquetas.GONDOLA_A4(dt))
                    {
                        // The handler waits here until the user closes this window.
                        frm.ShowDialog();
                    }
                }
                #endregion

                #region PIMACO-A4351

                // Like GONDOLA-A4, this model hands the generated table to its own form.
                if (cmbModeloEtiqueta.Text == "PIMACO-A4351")
                {
                    // The data comes from gerarDados, not from reading grid cells here.
                    DataTable dt = gerarDados();
                    // The form is disposed when the using block ends.
                    using (Etiquetas.PIMACO_A4351 frm = new Etiquetas.PIMACO_A4351(dt))
                    {
                        // This window is modal, so nothing else in the handler runs until it
                        // closes.
                        frm.ShowDialog();
                    }
                }
                #endregion

                #region TERMICA_1COLUNA - Imprimi uma etiqueta com uma coluna que inclui informações da Empresa
                // Thermal single-column label that includes company name, phone, manufacture date
                // and expiry date.
                if (cmbModeloEtiqueta.Text == "TERMICA_1COLUNA")
                {
                    // The configuration is saved before activation, so the component starts with
                    // the current printer settings.
                    SaveConfig();
                    // Ativar must come before the ImprimirTexto and ImprimirBarras calls below.
                    // Desativar at the end of the block ends the session.
                    acbrEtq.Ativar();

                    // The connection is closed first, so the conectar call below starts from a
                    // closed connection.
                    conn.desconectar();
                    // These three fields hold the company data. They are empty strings when no
                    // company row matches.
                    string fantasia = "";
                    string cnpj = "";
                    string telefone = "";
                    // Company data is read once before the loop. If no row matches, the fields
                    // stay empty strings.
                    SqlCommand cmd = new SqlCommand("select Fantasia, Cnpj, Telefone from Empresa where Codigo = @Codigo", conn.conectar()); conn.conectar();
                    // The company code is taken from the shared parametros object, as a string.
                    cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
                    // The reader is read to the end in the loop below.
                    SqlDataReader rdr = cmd.ExecuteReader();
                    // When HasRows is false, the name and phone lines are printed empty.
                    if (rdr.HasRows)
                    {
                        // If more than one row matched, the last row read wins.
                        while (rdr.Read())
                        {
                            // fantasia is printed at the top of every label in this layout.
                            fantasia = rdr["Fantasia"].ToString();
                            cnpj = rdr["Cnpj"].ToString();
                            // The phone number is printed on the second line, after the prefix
                            // "Telefone: ".
                            telefone = rdr["Telefone"].ToString();
                        }
                    }
                    // The connection is closed before printing starts, so it is not held open
                    // while labels print.
                    conn.desconectar();

                    // Selected index 1 or 2 uses the first coordinate set. Every other index uses
                    // the second set below.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        // The try covers the whole loop, so the first failing row stops all the
                        // labels after it. Labels already sent stay printed.
                        try
                        {
                            // One label is produced per grid row.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // The code from cell 1 is padded below before it is encoded as
                                    // a CODE128 barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    // Product codes shorter than 4 characters are left-padded with
                                    // zeros to 4: "7" becomes "0007" and "123" becomes "0123".
                                    // Longer codes are unchanged.
                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;

                                    // The price text stays empty when the settings dialog gave no
                                    // known price type.
                                    string precoit = "";
                                    // The price shown depends on the price type confirmed in the
                                    // settings dialog: cell 5 for VENDA, 6 for PROMOCAO, 7 for
                                    // GELADO. Any other value leaves the price text empty.
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The manufacture date printed is always today's date.
                                    string dia = DateTime.Now.ToString("dd/MM/yyyy");
                                    // diaValidade is overwritten right away by the date computed
                                    // from cell 9.
                                    string diaValidade = "";
                                    // Cell 9 must hold a whole number of days. For example, 30
                                    // gives an expiry date 30 days from today. A non-integer value
                                    // throws and ends the loop through the catch.
                                    int dia2 = int.Parse(dgvProduto.Rows[i].Cells[9].Value.ToString());
                                    // AddDays also takes negative or zero values, so 0 prints
                                    // today's date as the expiry date.
                                    DateTime dias = DateTime.Now.AddDays(dia2);
                                    // The expiry date uses the same dd/MM/yyyy format as the
                                    // manufacture date.
                                    diaValidade = dias.ToString("dd/MM/yyyy");

                                    // In the calls below, the fifth and sixth numbers are the
                                    // vertical and horizontal positions. Rows count down from 400
                                    // to 30 on this label.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 400, 70, fantasia, 0, false);
                                    // The phone line sits 60 units below the company name, at the
                                    // same horizontal position of 70.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 340, 70, "Telefone: " + telefone, 0, false);
                                    // The dashed separator starts at horizontal position 5,
                                    // further left than the other lines.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 280, 5, "-------------------------------------------------", 0, false);
                                    // The product description comes from cell 2 in this branch.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 240, 70, dgvProduto.Rows[i].Cells[2].Value.ToString(), 0, false);
                                    // The manufacture label and its date share horizontal position
                                    // 70, at heights 170 and 110.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 170, 70, "Fabricação: ", 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 110, 70, dia, 0, false);
                                    // The expiry label and its date sit at horizontal position
                                    // 350, level with the manufacture pair.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 170, 350, "Validade: ", 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 1, 2, 110, 350, diaValidade, 0, false);

                                    // The price line differs from the lines above in its third
                                    // number, 2 instead of 1, and sits lowest on the label, at 30.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "2", 2, 2, 30, 420, precoit, 0, false);
                                    // The padded code is printed as a CODE128 barcode. becSIM
                                    // prints the code text with it.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 10, 3, 20, 50, codigo, 40, ETQ.ETQBarraExibeCodigo.becSIM);
                                }
                                // One print command per product. Copies and label advance come
                                // from the two numeric fields on the form.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text, not which row failed.
                            MessageBox.Show(ex.Message);
                            // On error the component is deactivated here, and deactivated again
                            // after the if/else.
                            acbrEtq.Desativar();
                        }
                    }
                    else
                    {
                        // The else branch covers every other SelectedIndex, including -1 when no
                        // model is selected in that combo.
                        try
                        {
                            // In this branch the label has no company data, although the company
                            // was read above.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Code padding works as in the first branch.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;

                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // This layout uses cell 3 for the text line, not the
                                    // description in cell 2 used above.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "5", 5, 24, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The price sits 37 units below the text line at the same
                                    // horizontal position.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "5", 10, 24, 40, 30, precoit, 0, false);
                                    // The barcode is printed at vertical position 130, below the
                                    // price.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                }
                                // One print command follows each product, as in the first branch.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the error message is shown to the user.
                            MessageBox.Show(ex.Message);
                            // The session is closed here on failure, and again by the call after
                            // the branches.
                            acbrEtq.Desativar();
                        }
                    }
                    // This final Desativar runs after both branches, whether they finished or
                    // failed.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_2COLUNAS - Imprimi etiqueta com 2 colunas 
                // Two-column thermal label. Each print command carries row i on the left and row
                // i+1 on the right.
                if (cmbModeloEtiqueta.Text == "TERMICA_2COLUNAS")
                {
                    // Saving the configuration before Ativar gives the component the current
                    // settings, as in the one-column layout.
                    SaveConfig();
                    // The component is active from here until the Desativar call at the end of
                    // this block.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 uses the first set of positions. Any other index,
                    // including -1, uses the second.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // The loop's own i++ and the i += 1 below advance two rows per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // Primeira coluna
                                if (i < dgvProduto.RowCount)
                                {
                                    // The left column encodes row i.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;

                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The text line from cell 3 sits at vertical position 180 in
                                    // the left column.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 2, 5, 180, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The price is printed 80 units below the text line.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 5, 5, 100, 30, precoit, 0, false);
                                    // The left column sits at horizontal position 30, the right
                                    // one at 460.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 30, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // Segunda coluna
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // The right column reads row i + 1. With an odd row count,
                                        // the last label has this side blank.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;


                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // The right column uses the same heights as the left one,
                                        // shifted to horizontal position 460.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 2, 5, 180, 460, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        // The second price is at height 100, like the first.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 5, 5, 100, 460, precoit2, 0, false);
                                        // The second barcode is at height 30, matching the left
                                        // one.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 30, 460, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);

                                    }
                                }
                                // Together with the loop's own increment, this steps i by 2 per
                                // label. With 5 rows the labels print rows 0-1, 2-3 and 4.
                                i += 1;
                                // One print command covers both columns, so each printed label
                                // carries two products.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing row stops the rest, and the labels already sent stay
                            // printed.
                            MessageBox.Show(ex.Message);
                            // The session is closed here and again after the branches.
                            acbrEtq.Desativar();
                        }
                    }
                    else
                    {
                        try
                        {
                            // This branch also steps two rows per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Left column code from row i, padded to at least 4
                                    // characters.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;



                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The left column uses the same positions as the single-column
                                    // else branch.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "5", 5, 24, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "5", 10, 24, 40, 30, precoit, 0, false);
                                    // The barcode is at height 130 and horizontal position 30.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // The right column exists only when row i + 1 exists.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // The right column's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;



                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // In this branch the right column uses different fonts and
                                        // sizes from the left one, at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        // The right column's price sits at height 40, like the
                                        // left column's.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 380, precoit2, 0, false);
                                        // The right column's barcode is at height 130, matching
                                        // the left column.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // This skips row i + 1, which the right column has already
                                // printed.
                                i += 1;
                                // One print command is sent per two-product label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                            acbrEtq.Desativar();
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3COLUNAS - Imprimi etiqueta com 3 colunas e nível de exibição de parcelamento
                // Three-column label with an interest-free installment line worked out from the
                // sale price.
                if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_PARCELAS")
                {
                    // The order is the same as the other thermal layouts: save the configuration,
                    // activate, then send commands.
                    SaveConfig();
                    // The component stays active until Desativar at the end of this block.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 picks the fixed-text branch. Any other index uses the
                    // grid.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // For index 1 or 2, every iteration prints the same fixed texts and
                            // EAN-13 code, not the grid's values. One label is printed per row.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 3, "BISCOITO REC 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 3, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 3, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 32, "BISCOITO RECH 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 32, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 32, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 61, "BISCOITO RECH 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 61, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 61, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                // One print command is sent per grid row, so N rows give N
                                // identical labels.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // This catch does not deactivate. The Desativar after the branches
                            // still runs, because the exception is handled here.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // This branch packs three grid rows into each label and adds an
                        // installment line.
                        try
                        {
                            // The loop steps three rows per label, through i += 2 and the loop's
                            // own increment.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one uses row i. Its code is padded before it is
                                    // encoded as a barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;

                                    // The price type chooses which cell is shown. The installment
                                    // line below always uses cell 5.
                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();


                                    // Installments are always based on cell 5 (the sale price),
                                    // even when promotional or GELADO prices are printed above.
                                    double preco = double.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                                    // The count starts at 1. Prices of 60 or less, including 0 and
                                    // negatives, print as 1 x the price.
                                    double prestacao = 1;

                                    // Above 60 and below 700, the count is the whole number of 60s
                                    // in the price. 150 gives 2 x 75.00, and 650 gives 10 x 65.00.
                                    // A price of 60 or less stays as 1 x the full price.
                                    if (preco > 60 && preco < 700)
                                    {
                                        // The price is divided by 60 and rounded down. Just below
                                        // 700 the count can reach 11: 690 / 60 = 11.5, rounded
                                        // down to 11, giving 11 x 62.73.
                                        prestacao = preco / 60;
                                        prestacao = Math.Floor(prestacao);
                                        // The value per installment keeps full precision. N2
                                        // rounds it only when it is printed.
                                        preco = preco / prestacao;
                                    }
                                    else if (preco >= 700)
                                    {
                                        // From 700 upward the count is fixed at 10. For example,
                                        // 900 gives 10 x 90.00. The Floor call leaves 10
                                        // unchanged.
                                        prestacao = 10;
                                        prestacao = Math.Floor(prestacao);
                                        // For 1200 this gives 10 x 120.00.
                                        preco = preco / prestacao;
                                    }

                                    // The text from cell 3 is on top, at vertical position 3,
                                    // horizontal 20.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 3, 20, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // Cell 8 is printed on the second line, at height 35.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 35, 20, dgvProduto.Rows[i].Cells[8].Value.ToString(), 0, false);
                                    // The chosen price text is at height 65.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 65, 20, precoit, 0, false);
                                    // The installment count is a double, but it is always a whole
                                    // number here, so it prints as for example "2 X R$ 75,00
                                    // S/Juros".
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 100, 20, prestacao + " X R$ " + preco.ToString("N2") + " S/Juros", 0, false);
                                    // The CODE128 barcode for the padded code sits at height 130,
                                    // horizontal position 15.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 15, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // The raw code from cell 1 is printed beside the barcode
                                    // without the zero padding used for the barcode itself.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 130, 200, dgvProduto.Rows[i].Cells[1].Value.ToString(), 0, false);

                                    // Each column is filled only when its row exists. The third
                                    // column starts at horizontal position 740.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two takes row i + 1 and pads its code in the same
                                        // way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();


                                        // double.Parse uses the current culture. A value that does
                                        // not parse throws, and the catch stops the remaining
                                        // labels.
                                        double preco2 = double.Parse(dgvProduto.Rows[i + 1].Cells[5].Value.ToString());
                                        // Column two's installment count also starts at 1.
                                        double prestacao2 = 1;

                                        // The same 60 and 700 limits apply to column two's price.
                                        if (preco2 > 60 && preco2 < 700)
                                        {
                                            prestacao2 = preco2 / 60;
                                            prestacao2 = Math.Floor(prestacao2);
                                            preco2 = preco2 / prestacao2;
                                        }
                                        else if (preco2 >= 700)
                                        {
                                            prestacao2 = 10;
                                            prestacao2 = Math.Floor(prestacao2);
                                            preco2 = preco2 / prestacao2;
                                        }

                                        // Column two repeats column one's heights at horizontal
                                        // position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 35, 380, dgvProduto.Rows[i + 1].Cells[8].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 65, 380, precoit2, 0, false);
                                        // The installment line is built in the same way as column
                                        // one's.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 100, 380, prestacao2 + " X R$ " + preco2.ToString("N2") + " S/Juros", 0, false);
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                        // Column two's unpadded code is printed at horizontal
                                        // position 565.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 130, 565, dgvProduto.Rows[i + 1].Cells[1].Value.ToString(), 0, false);
                                    }

                                    // Column three is printed only when row i + 2 exists. With 8
                                    // rows, the last label has two columns filled.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three takes row i + 2 and pads its code in the
                                        // same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;


                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();


                                        // Column three also parses cell 5 with the current
                                        // culture.
                                        double preco3 = double.Parse(dgvProduto.Rows[i + 2].Cells[5].Value.ToString());
                                        double prestacao3 = 1;

                                        // The same limits apply: above 60 and below 700 uses price
                                        // / 60 rounded down.
                                        if (preco3 > 60 && preco3 < 700)
                                        {
                                            prestacao3 = preco3 / 60;
                                            prestacao3 = Math.Floor(prestacao3);
                                            preco3 = preco3 / prestacao3;
                                        }
                                        else if (preco3 >= 700)
                                        {
                                            // At 700 and above the count is 10, as for the other
                                            // columns.
                                            prestacao3 = 10;
                                            prestacao3 = Math.Floor(prestacao3);
                                            preco3 = preco3 / prestacao3;
                                        }

                                        // Column three is at horizontal position 740.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 3, 740, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 35, 740, dgvProduto.Rows[i + 2].Cells[8].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 65, 740, precoit3, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 100, 740, prestacao3 + " X R$ " + preco3.ToString("N2") + " S/Juros", 0, false);
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 740, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                        // Column three's unpadded code is printed at 920.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 1, 130, 920, dgvProduto.Rows[i + 2].Cells[1].Value.ToString(), 0, false);
                                    }
                                }
                                // Together with the loop's own increment, this steps i by 3 per
                                // label. With 7 rows the labels print rows 0-2, 3-5 and 6.
                                i += 2;
                                // One print command is sent for each three-product label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text. Labels already sent are
                            // not undone.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The component is deactivated after either branch, including after a caught
                    // error.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3COLUNAS_SEM_PRECO - Imprimi etiqueta com 3 colunas e sem nível de exibição de parcelamento
                // The model name checked here contains "Ç", so it must match the combo text
                // exactly, accent included.
                if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_SEM_PREÇO")
                {
                    // Configuration and activation come first, as in the other thermal layouts.
                    SaveConfig();
                    // The component is active until the Desativar call at the end of this block.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 selects the fixed-text branch, the same as
                    // TERMICA_3COLUNAS_PARCELAS.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // One print command per grid row, so the row count sets how many
                            // identical labels print.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 3, "BISCOITO REC 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 3, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 3, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 32, "BISCOITO RECH 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 32, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 32, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 61, "BISCOITO RECH 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 61, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 61, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                // Each iteration prints one label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text. Deactivation happens
                            // after the branches.
                            MessageBox.Show(ex.Message);
                        }

                    }
                    else
                    {
                        // This branch places up to three grid rows on each label.
                        try
                        {
                            // The loop advances three rows per label, through i += 2 and the
                            // loop's own increment.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded to at least 4 characters.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;

                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // This layout prints only the text line and the barcode. The
                                    // price strings are built but not printed.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The barcode is at height 130, below the text line.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);

                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        // Column two's barcode is level with column one's, at
                                        // height 130.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three needs row i + 2. With 4 rows, the second label
                                    // prints only its first column.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 710, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        // Column three's barcode is also at height 130.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 710, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // The two rows just printed in columns two and three are skipped.
                                i += 2;
                                // One print command is sent per three-column label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure stops the remaining labels and shows only its message.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The component is deactivated in every case.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3COLUNAS_ARGOX - Imprimi etiqueta com 3 colunas com desenho Argox 
                // Three-column layout. The first line combines the unpadded code and cell 3, as in
                // "12-TEXT".
                if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX")
                {
                    // As in the other thermal layouts, the configuration is saved before
                    // activation.
                    SaveConfig();
                    // Activation starts the session that the Desativar at the end of this block
                    // closes.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 picks this layout's own positions. Any other index uses
                    // the plain 3-column positions.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // Three rows per label, through i += 2 and the loop's own increment.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // The padded code is used only for the barcode. The text line
                                    // uses the raw cell 1 value.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;



                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // For code 7 the line reads "7-" followed by cell 3, while the
                                    // barcode encodes 0007.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 3, 100, 30, dgvProduto.Rows[i].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The price is printed at height 60, between the text line and
                                    // the barcode.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 60, 30, precoit, 0, false);
                                    // The barcode is at vertical position 5, below the price at 60
                                    // and the text at 100. Columns are at 30, 330 and 630.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 5, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);

                                    // Column two is printed only when row i + 1 exists.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;


                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two uses the same heights, at horizontal position
                                        // 330.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 3, 100, 330, dgvProduto.Rows[i + 1].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 60, 330, precoit2, 0, false);
                                        // Column two's barcode is at height 5, like column one's.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 5, 330, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three is printed only when row i + 2 exists.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 630, 300 units
                                        // after column two.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 1, 3, 100, 630, dgvProduto.Rows[i + 2].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 60, 630, precoit3, 0, false);
                                        // Column three's barcode is also at height 5.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 5, 630, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // The rows already printed in columns two and three are skipped.
                                i += 2;
                                // One print command per label of up to three products.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text. Labels already printed
                            // stay printed.
                            MessageBox.Show(ex.Message);
                        }

                    }
                    else
                    {
                        // This branch prints the plain 3-column layout, without the combined code
                        // and text line.
                        try
                        {
                            // This loop also steps three rows per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;


                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The text from cell 3 is printed alone, without the code in
                                    // front.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 30, precoit, 0, false);
                                    // The barcode is at height 130 with its code shown.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 380, precoit2, 0, false);
                                        // Column two's barcode is level with column one's.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 710, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 710, precoit3, 0, false);
                                        // Column three's barcode is level with the others.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 710, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // Skips the rows already placed in columns two and three.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3COLUNAS_ARGOX_FANTASIA - Imprimi etiqueta com 3 colunas com desenho Argox e nome de Fantasia da empresa
                // Same three-column layout with the company's trade name above each column. The
                // company is read once before printing.
                if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX_FANTASIA")
                {
                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // Activation comes before the company query, so the component is active while
                    // the database is read.
                    acbrEtq.Ativar();

                    // The connection is closed first, so conectar below starts from a closed
                    // connection.
                    conn.desconectar();
                    // fantasia stays empty if no company row matches, and each column's top line
                    // is then blank.
                    string fantasia = "";
                    string cnpj = "";
                    string telefone = "";
                    SqlCommand cmd = new SqlCommand("select Fantasia, Cnpj, Telefone from Empresa where Codigo = @Codigo", conn.conectar()); conn.conectar();
                    // The same company code from parametros is used as in the other layouts.
                    cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
                    // The reader is read to the end before the connection is closed.
                    SqlDataReader rdr = cmd.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        // When more than one row matches, fantasia ends with the value from the
                        // last row read.
                        while (rdr.Read())
                        {
                            fantasia = rdr["Fantasia"].ToString();
                            cnpj = rdr["Cnpj"].ToString();
                            telefone = rdr["Telefone"].ToString();
                        }
                    }
                    // The connection is closed before any label is sent.
                    conn.desconectar();

                    // SelectedIndex 1 or 2 prints the trade name. Any other index uses the plain
                    // 3-column layout without it.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // Three products per label, through i += 2 and the loop's own
                            // increment.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;



                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The trade name is the top line, at height 103, horizontal
                                    // 20.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 103, 20, fantasia, 0, false);
                                    // The combined code and text line is at height 70.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 70, 20, dgvProduto.Rows[i].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The price is at height 36, above the barcode at height 2.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 36, 20, precoit, 0, false);
                                    // becNAO hides the code under the barcode. The "code-text"
                                    // line above already shows the code.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 2, 20, codigo, 30, ETQ.ETQBarraExibeCodigo.becNAO);

                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;


                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two repeats the trade name at horizontal position
                                        // 320.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 103, 320, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 70, 320, dgvProduto.Rows[i + 1].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 36, 320, precoit2, 0, false);
                                        // Column two's barcode also hides its code text.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 2, 320, codigo2, 30, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 620.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 103, 620, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 70, 620, dgvProduto.Rows[i + 2].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 36, 620, precoit3, 0, false);
                                        // Column three's barcode is at height 2, like the others.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 2, 620, codigo3, 30, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }
                                }
                                // Skips the rows already printed in columns two and three.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }

                    }
                    else
                    {
                        // This branch prints no trade name, even though the company was read
                        // above.
                        try
                        {
                            // Three rows per label, as in the first branch.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;


                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The plain layout's text line at height 3, horizontal 30.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 30, precoit, 0, false);
                                    // Barcode with visible code, at height 130.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 380, precoit2, 0, false);
                                        // Column two's barcode is at height 130.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 710, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 710, precoit3, 0, false);
                                        // Column three's barcode is level with the others.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 710, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // Skips the two rows already printed.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3COLUNAS_ARGOX_FANTASIA_2 - Imprimi etiqueta com 3 colunas com desenho Argox e nome de Fantasia da empresa (Modelo 2.0)
                // Same as ARGOX_FANTASIA with taller positions (150/117/83/49) and columns at 30,
                // 380 and 750.
                if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX_FANTASIA_2")
                {
                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // The component is active from here until the end of this block.
                    acbrEtq.Ativar();

                    // The connection is closed first, so the company query starts from a closed
                    // connection.
                    conn.desconectar();
                    // fantasia stays empty when the company is not found.
                    string fantasia = "";
                    string cnpj = "";
                    string telefone = "";
                    // This uses the same company query as the other trade-name layouts.
                    SqlCommand cmd = new SqlCommand("select Fantasia, Cnpj, Telefone from Empresa where Codigo = @Codigo", conn.conectar()); conn.conectar();
                    // The company code comes from parametros.
                    cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
                    // The reader is read to the end below.
                    SqlDataReader rdr = cmd.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        // If several rows match, the last one's trade name is kept.
                        while (rdr.Read())
                        {
                            fantasia = rdr["Fantasia"].ToString();
                            cnpj = rdr["Cnpj"].ToString();
                            telefone = rdr["Telefone"].ToString();
                        }
                    }
                    // The connection is closed before printing.
                    conn.desconectar();

                    // SelectedIndex 1 or 2 uses the taller trade-name positions. Other indexes use
                    // the plain 3-column layout.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // Three products per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;



                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The trade name is at height 150, horizontal 30.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 30, fantasia, 0, false);
                                    // The code and text line is 33 units below, at 117.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 117, 30, dgvProduto.Rows[i].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The price is at height 83.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 83, 30, precoit, 0, false);
                                    // The barcode is at height 49, with its code text hidden.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 49, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becNAO);

                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;


                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 380, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 117, 380, dgvProduto.Rows[i + 1].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 83, 380, precoit2, 0, false);
                                        // Column two's barcode is at height 49, like column one's.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 49, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 750, 370 units
                                        // after column two.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 750, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 117, 750, dgvProduto.Rows[i + 2].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 83, 750, precoit3, 0, false);
                                        // Column three's barcode is at height 49 as well.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 49, 750, codigo3, 30, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }
                                }
                                // Skips the rows already printed in columns two and three.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }

                    }
                    else
                    {
                        // This branch prints the plain 3-column layout, without the trade name.
                        try
                        {
                            // Three rows per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;


                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The plain text line is at height 3, horizontal 30.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 30, precoit, 0, false);
                                    // The barcode shows its code text.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 380, precoit2, 0, false);
                                        // Column two's barcode is level with column one's.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 710, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 710, precoit3, 0, false);
                                        // Column three's barcode is at height 130.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 710, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // Skips the rows already printed.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3COLUNAS_ARGOX_FANTASIA_2 - Imprimi etiqueta com 3 colunas com desenho Argox e nome de Fantasia da empresa (Modelo 2.0) A Prazo
                // The credit-price version takes the price from cell 10 and prints it exactly as
                // it appears in the grid, with no "R$ " prefix and no price-type choice.
                if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS_ARGOX_FANTASIA_2_PRECO_PRAZO")
                {
                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // The component is active until the Desativar at the end of this block.
                    acbrEtq.Ativar();

                    // The connection is closed first, so the company query starts from a closed
                    // connection.
                    conn.desconectar();
                    // fantasia stays empty if the company is not found.
                    string fantasia = "";
                    string cnpj = "";
                    string telefone = "";
                    // This uses the same company query as the other trade-name layouts.
                    SqlCommand cmd = new SqlCommand("select Fantasia, Cnpj, Telefone from Empresa where Codigo = @Codigo", conn.conectar()); conn.conectar();
                    // The company code comes from parametros.
                    cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
                    // The reader is read to the end below.
                    SqlDataReader rdr = cmd.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        // With several matches, the last row's trade name is kept.
                        while (rdr.Read())
                        {
                            fantasia = rdr["Fantasia"].ToString();
                            cnpj = rdr["Cnpj"].ToString();
                            telefone = rdr["Telefone"].ToString();
                        }
                    }
                    // The connection is closed before printing.
                    conn.desconectar();

                    // SelectedIndex 1 or 2 prints the trade-name layout. Other indexes use the
                    // plain positions, with the credit price.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // Three products per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;

                                    // Cell 10 must not be null. A null value throws, and the catch
                                    // below stops the remaining labels.
                                    string precoit = dgvProduto.Rows[i].Cells[10].Value.ToString();

                                    // The trade name is at height 150, as in the other taller
                                    // layout.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 30, fantasia, 0, false);
                                    // The code and text line is at height 117.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 117, 30, dgvProduto.Rows[i].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The credit price text is printed at height 83, exactly as
                                    // the grid holds it.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 83, 30, precoit, 0, false);
                                    // The barcode is at height 49, with its code text hidden.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 49, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becNAO);

                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;


                                        // Column two's credit price also comes from cell 10. A
                                        // null value throws.
                                        string precoit2 = dgvProduto.Rows[i + 1].Cells[10].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 380, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 117, 380, dgvProduto.Rows[i + 1].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 83, 380, precoit2, 0, false);
                                        // Column two's barcode is at height 49.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 49, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        // Column three's credit price is read from cell 10 of row
                                        // i + 2.
                                        string precoit3 = dgvProduto.Rows[i + 2].Cells[10].Value.ToString();

                                        // Column three is at horizontal position 750.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 750, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 117, 750, dgvProduto.Rows[i + 2].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 83, 750, precoit3, 0, false);
                                        // Column three's barcode is level with the others.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 49, 750, codigo3, 30, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }
                                }
                                // Skips the rows already printed.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }

                    }
                    else
                    {
                        // This branch uses the plain 3-column positions with the credit price.
                        try
                        {
                            // Three rows per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;


                                    // Cell 10 is printed as it is, with no "R$ " prefix added.
                                    string precoit = dgvProduto.Rows[i].Cells[10].Value.ToString();

                                    // The plain text line is at height 3, horizontal 30.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The credit price is at height 40.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 30, precoit, 0, false);
                                    // The barcode is at height 130, with its code shown.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        // Column two's credit price is read from cell 10.
                                        string precoit2 = dgvProduto.Rows[i + 1].Cells[10].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 380, precoit2, 0, false);
                                        // Column two's barcode is at height 130.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        // Column three's credit price is read from cell 10.
                                        string precoit3 = dgvProduto.Rows[i + 2].Cells[10].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 710, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 710, precoit3, 0, false);
                                        // Column three's barcode is level with the others.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 710, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // Skips the rows already printed.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3_COLUNAS_21X32 - Imprimi etiqueta com 3 colunas com desenho 21x32 e nome de Fantasia da empresa (Modelo 2.0)
                // The 21x32 layout uses 60-dot barcodes and columns at 5, 350 and 710.
                if (cmbModeloEtiqueta.Text == "TERMICA_3_COLUNAS_21X32")
                {
                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // The component is active until the end of this block.
                    acbrEtq.Ativar();

                    // The connection is closed first, so the company query starts from a closed
                    // connection.
                    conn.desconectar();
                    // fantasia stays empty if the company is not found.
                    string fantasia = "";
                    string cnpj = "";
                    string telefone = "";
                    // This uses the same company query as the other trade-name layouts.
                    SqlCommand cmd = new SqlCommand("select Fantasia, Cnpj, Telefone from Empresa where Codigo = @Codigo", conn.conectar()); conn.conectar();
                    // The company code comes from parametros.
                    cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
                    // The reader is read to the end below.
                    SqlDataReader rdr = cmd.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        // With several matches, the last row's values are kept.
                        while (rdr.Read())
                        {
                            fantasia = rdr["Fantasia"].ToString();
                            cnpj = rdr["Cnpj"].ToString();
                            telefone = rdr["Telefone"].ToString();
                        }
                    }
                    // The connection is closed before printing.
                    conn.desconectar();

                    // SelectedIndex 1 or 2 prints the 21x32 positions. Other indexes use the plain
                    // 3-column layout.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // Three products per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;


                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The trade name is at height 150, horizontal 5, near the left
                                    // edge.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 5, fantasia, 0, false);
                                    // The code and text line is at height 115.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 115, 5, dgvProduto.Rows[i].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    // The price is at height 80.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 80, 5, precoit, 0, false);
                                    // The barcode is at height 2, with the value 60 in place of
                                    // the 30 the other layouts pass, and its code text hidden.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 2, 5, codigo, 60, ETQ.ETQBarraExibeCodigo.becNAO);

                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;


                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 350.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 350, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 115, 350, dgvProduto.Rows[i + 1].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 80, 350, precoit2, 0, false);
                                        // Column two's barcode uses the same 60 value as column
                                        // one's.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 2, 350, codigo2, 60, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 150, 710, fantasia, 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "1", 1, 2, 115, 710, dgvProduto.Rows[i + 2].Cells[1].Value.ToString() + "-" + dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 3, 3, 80, 710, precoit3, 0, false);
                                        // Column three's barcode also uses 60.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 2, 710, codigo3, 60, ETQ.ETQBarraExibeCodigo.becNAO);
                                    }
                                }
                                // Skips the rows already printed.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // This branch uses the plain 3-column positions.
                        try
                        {
                            // Three rows per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;


                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The plain text line is at height 3, horizontal 30.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 30, precoit, 0, false);
                                    // The barcode is at height 130, with its code shown.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 380, precoit2, 0, false);
                                        // Column two's barcode is at height 130.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three needs row i + 2.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 710, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 710, precoit3, 0, false);
                                        // Column three's barcode is level with the others.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 710, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // Skips the rows already printed.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region TERMICA_3COLUNAS - Imprimi etiqueta com 3 colunas
                // Plain three-column layout. For index 1 or 2 it prints the fixed texts once per
                // row, like TERMICA_3COLUNAS_PARCELAS.
                if (cmbModeloEtiqueta.Text == "TERMICA_3COLUNAS")
                {
                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // The component is active until the end of this block.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 picks the fixed-text branch. Any other index reads the
                    // grid.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // One label per grid row, each with the same content.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 3, "BISCOITO REC 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 3, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 3, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 32, "BISCOITO RECH 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 32, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 32, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 2, 2, 61, "BISCOITO RECH 33G", 0, false);
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 1, 1, 6, 61, "CHOC BRANCO", 0, false);
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barEAN13, 2, 2, 8, 61, "7896003701685", 10, ETQ.ETQBarraExibeCodigo.becPadrao);

                                // Each iteration sends its own print command.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text. Deactivation happens
                            // after the branches.
                            MessageBox.Show(ex.Message);
                        }

                    }
                    else
                    {
                        // This branch places up to three grid rows on each label.
                        try
                        {
                            // The loop steps three rows per label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                if (i < dgvProduto.RowCount)
                                {
                                    // Column one's code is padded for its barcode.
                                    string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                    if (codigo.Length == 1)
                                        codigo = "000" + codigo;
                                    else if (codigo.Length == 2)
                                        codigo = "00" + codigo;
                                    else if (codigo.Length == 3)
                                        codigo = "0" + codigo;


                                    string precoit = "";
                                    if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                    else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                        precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                    // The text from cell 3 is at height 3, horizontal 30.
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 30, dgvProduto.Rows[i].Cells[3].Value.ToString(), 0, false);
                                    acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 30, precoit, 0, false);
                                    // The barcode is at height 130, with its code shown.
                                    acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 30, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    // Column two needs row i + 1.
                                    if (i + 1 < dgvProduto.RowCount)
                                    {
                                        // Column two's code is padded in the same way.
                                        string codigo2 = dgvProduto.Rows[i + 1].Cells[1].Value.ToString();

                                        if (codigo2.Length == 1)
                                            codigo2 = "000" + codigo2;
                                        else if (codigo2.Length == 2)
                                            codigo2 = "00" + codigo2;
                                        else if (codigo2.Length == 3)
                                            codigo2 = "0" + codigo2;

                                        string precoit2 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit2 = "R$ " + dgvProduto.Rows[i + 1].Cells[7].Value.ToString();

                                        // Column two is at horizontal position 380.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 380, dgvProduto.Rows[i + 1].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 380, precoit2, 0, false);
                                        // Column two's barcode is at height 130.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 380, codigo2, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }

                                    // Column three needs row i + 2. With 5 rows, the second label
                                    // holds rows 3 and 4 only.
                                    if (i + 2 < dgvProduto.RowCount)
                                    {
                                        // Column three's code is padded in the same way.
                                        string codigo3 = dgvProduto.Rows[i + 2].Cells[1].Value.ToString();

                                        if (codigo3.Length == 1)
                                            codigo3 = "000" + codigo3;
                                        else if (codigo3.Length == 2)
                                            codigo3 = "00" + codigo3;
                                        else if (codigo3.Length == 3)
                                            codigo3 = "0" + codigo3;

                                        string precoit3 = "";
                                        if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[5].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[6].Value.ToString();
                                        else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                            precoit3 = "R$ " + dgvProduto.Rows[i + 2].Cells[7].Value.ToString();

                                        // Column three is at horizontal position 710.
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 20, 30, 3, 710, dgvProduto.Rows[i + 2].Cells[3].Value.ToString(), 0, false);
                                        acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, "0", 40, 60, 40, 710, precoit3, 0, false);
                                        // Column three's barcode is level with the others.
                                        acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 130, 710, codigo3, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                    }
                                }
                                // Skips the rows already printed.
                                i += 2;
                                // One print command per label.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region GONDOLA-9X3 - Imprimi etiqueta 9x3 modelo gôndola
                // Gondola 9x3 prints one label per row, so i is not advanced inside the loop.
                if (cmbModeloEtiqueta.Text == "GONDOLA-9X3")
                {
                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // The component is active until the end of this block.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 uses the IniciarEtiqueta form. Other indexes send
                    // commands without it.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // Each row is read directly, with no extra bounds check, because every
                            // label holds one product.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // The code from cell 1 is padded before it is encoded as a
                                // barcode.
                                string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                if (codigo.Length == 1)
                                    codigo = "000" + codigo;
                                else if (codigo.Length == 2)
                                    codigo = "00" + codigo;
                                else if (codigo.Length == 3)
                                    codigo = "0" + codigo;

                                // The price type from the settings dialog picks the price cell.
                                string precoit = "";
                                if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                // Each label is opened with IniciarEtiqueta and closed with
                                // FinalizarEtiqueta before the print command. The copies value is
                                // passed to both calls.
                                acbrEtq.IniciarEtiqueta();
                                // The description from cell 2 is at height 230, horizontal 30.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 3, 1, 0, 230, 30, dgvProduto.Rows[i].Cells[2].Value.ToString(), 0, false);
                                // The barcode is at height 13, horizontal 140.
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 3, 2, 13, 140, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                // The price is at height 70, with the larger values 4, 4 in the
                                // third and fourth places.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 3, 4, 4, 70, 50, precoit, 0, false);
                                // FinalizarEtiqueta closes the label opened above, with the copies
                                // and advance values from the form.
                                acbrEtq.FinalizarEtiqueta((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                                // The print command follows each label's FinalizarEtiqueta.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing row stops the rest. Only its message is shown.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        try
                        {
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // The code is padded for the barcode, as in the first branch.
                                string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                if (codigo.Length == 1)
                                    codigo = "000" + codigo;
                                else if (codigo.Length == 2)
                                    codigo = "00" + codigo;
                                else if (codigo.Length == 3)
                                    codigo = "0" + codigo;

                                // The price text depends on the confirmed price type.
                                string precoit = "";
                                if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                // This branch prints the unit from cell 4 beside the barcode and
                                // uses no IniciarEtiqueta call.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 1, 3, 5, 5, 13, dgvProduto.Rows[i].Cells[2].Value.ToString(), 2, false);
                                // The barcode is at height 200, horizontal 50.
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 200, 50, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                // The unit from cell 4 is printed at height 200, horizontal 30.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 1, 2, 2, 200, 30, dgvProduto.Rows[i].Cells[4].Value.ToString(), 0, false);
                                // The price is at height 90, horizontal 10.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 3, 4, 90, 10, precoit, 0, false);
                                // FinalizarEtiqueta is called even though this branch has no
                                // IniciarEtiqueta.
                                acbrEtq.FinalizarEtiqueta((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                                // One print command per product.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region CARTAZ_OFERTA_A4_FOLHA_INTEIRA
                // Offer posters always use the sale price in cell 5 and the unit in cell 4,
                // whatever price type was confirmed.
                if (cmbModeloEtiqueta.Text == "CARTAZ_OFERTA_A4_FOLHA_INTEIRA")
                {
                    // The list collects one entry per grid row for the poster form.
                    List<baixaReceber.produtosCartaz> produtosCarticas = new List<baixaReceber.produtosCartaz>();

                    // Every row becomes one poster entry, in grid order.
                    for (int i = 0; i < dgvProduto.Rows.Count; i++)
                    {
                        // The entry type is declared inside baixaReceber and carries description,
                        // price and unit as text.
                        baixaReceber.produtosCartaz dados = new baixaReceber.produtosCartaz();
                        // The description comes from cell 2. A null cell throws here, and no catch
                        // surrounds this loop.
                        dados.Descricao = dgvProduto.Rows[i].Cells[2].Value.ToString();
                        // The price keeps the grid's text form, so the poster shows it as the grid
                        // holds it.
                        dados.Preco = dgvProduto.Rows[i].Cells[5].Value.ToString();
                        // The unit comes from cell 4.
                        dados.Unidade = dgvProduto.Rows[i].Cells[4].Value.ToString();
                        // Entries keep the grid's row order.
                        produtosCarticas.Add(dados);
                    }

                    // The earlier row check means this list always has at least one item. The
                    // poster form receives the whole list at once.
                    if (produtosCarticas.Count > 0)
                    {
                        // The full-sheet poster form gets the whole list at once.
                        Aplicacoes.CartazFolhaInteira frm = new Aplicacoes.CartazFolhaInteira(produtosCarticas);
                        // The poster window is modal. The handler waits until it is closed.
                        frm.ShowDialog();
                    }
                }
                #endregion

                #region CARTAZ_OFERTA_A4_MEIA_FOLHA
                // This model builds the same list as the full-sheet poster but hands it to the
                // half-sheet form.
                if (cmbModeloEtiqueta.Text == "CARTAZ_OFERTA_A4_MEIA_FOLHA")
                {
                    // One entry per grid row, as for the full-sheet poster.
                    List<baixaReceber.produtosCartaz> produtosCarticas = new List<baixaReceber.produtosCartaz>();

                    // Every row is included, in grid order.
                    for (int i = 0; i < dgvProduto.Rows.Count; i++)
                    {
                        // Each entry is filled from fixed cells 2, 5 and 4.
                        baixaReceber.produtosCartaz dados = new baixaReceber.produtosCartaz();
                        // The description comes from cell 2.
                        dados.Descricao = dgvProduto.Rows[i].Cells[2].Value.ToString();
                        // The sale price from cell 5 is used whatever price type was confirmed.
                        dados.Preco = dgvProduto.Rows[i].Cells[5].Value.ToString();
                        // The unit comes from cell 4.
                        dados.Unidade = dgvProduto.Rows[i].Cells[4].Value.ToString();
                        // Entries keep the grid's row order.
                        produtosCarticas.Add(dados);
                    }

                    // With at least one row guaranteed above, this check always passes here.
                    if (produtosCarticas.Count > 0)
                    {
                        // The half-sheet poster form gets the list.
                        Aplicacoes.CartazMeiaFolha frm = new Aplicacoes.CartazMeiaFolha(produtosCarticas);
                        // The window is modal.
                        frm.ShowDialog();
                    }
                }
                #endregion


                #region 10 X 3 - Imprimi etiqueta 10x3 para produtos pesáveis em GRAMAS  
                // For index 1 or 2, this weighed-goods label asks for a quantity per product in a
                // modal dialog before that product's label is printed.
                if (cmbModeloEtiqueta.Text == "GONDOLA-9X3_GRAMAS")
                {
                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // The component is active until the end of this block.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 asks for a quantity per product. Other indexes use a
                    // fixed layout with no prompt.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // Each row opens its own quantity dialog, so 5 rows mean 5 prompts,
                            // each followed by one label.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // The dialog is given the description from cell 2.
                                Aplicacoes.EtiquetaQuantidadeGramas aplGramas = new Aplicacoes.EtiquetaQuantidadeGramas(dgvProduto.Rows[i].Cells[2].Value.ToString());
                                // ShowDialog waits for the user before the label for this row is
                                // built.
                                aplGramas.ShowDialog();
                                // The dialog's value is used as-is. Closing the dialog without
                                // entering a value leaves whatever value the dialog holds.
                                decimal quantidadegramas = aplGramas.gramas;

                                // The code is padded, as in the other layouts.
                                string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                if (codigo.Length == 1)
                                    codigo = "000" + codigo;
                                else if (codigo.Length == 2)
                                    codigo = "00" + codigo;
                                else if (codigo.Length == 3)
                                    codigo = "0" + codigo;

                                // decimal.Parse uses the current culture. A value that does not
                                // parse throws and stops the remaining labels.
                                decimal preco = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                                // The total is the unit price times the quantity entered. A price
                                // of 40.00 with 0.250 gives R$ 10.00.
                                decimal total = preco * quantidadegramas;

                                // The connection is closed before each row's lookup, so every
                                // row's query starts from a closed connection.
                                conn.desconectar();
                                // codigobal stays empty when the product has no matching row.
                                string codigobal = "";
                                // The scale code is looked up per row by product code. If there is
                                // no match it stays empty, and the label shows "Cod Bal: ".
                                string sql = "select CodigoBalanca from Produto where Codigo = @Codigo";
                                // The lookup uses the raw code from cell 1, not the padded one.
                                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                                // The product code is passed as a string parameter.
                                cmd.Parameters.AddWithValue("@Codigo", dgvProduto.Rows[i].Cells[1].Value.ToString());
                                conn.conectar();
                                // The reader is read to the end below.
                                SqlDataReader rdr = cmd.ExecuteReader();
                                if (rdr.HasRows)
                                {
                                    // With several matches, the last scale code read is kept.
                                    while (rdr.Read())
                                    {
                                        codigobal = rdr["CodigoBalanca"].ToString();
                                    }
                                }
                                // The connection is closed before the label commands are sent.
                                conn.desconectar();

                                // The price text is built from the confirmed price type.
                                string precoit = "";
                                if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                // The quantity is shown in grams. 0.250 becomes 250, and N0 prints
                                // it without decimals.
                                decimal gramas = quantidadegramas * 1000;

                                // IniciarEtiqueta opens the label that FinalizarEtiqueta closes
                                // below.
                                acbrEtq.IniciarEtiqueta();
                                // The description is at height 230, horizontal 30, as on
                                // GONDOLA-9X3.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 3, 1, 0, 230, 30, dgvProduto.Rows[i].Cells[2].Value.ToString(), 0, false);
                                // The scale code is printed at height 13, horizontal 140, where
                                // GONDOLA-9X3 puts its barcode.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 3, 1, 0, 13, 140, "Cod Bal: " + codigobal, 0, false);
                                // For 0.5 the line reads "Cada 500 Gramas".
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 3, 1, 0, 15, 580, "Cada " + gramas.ToString("N0") + " Gramas", 0, false);
                                // The printed price is the computed total, not the price-type text
                                // built above.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 3, 4, 4, 70, 50, "R$ " + total.ToString("N2"), 0, false);
                                // The label is closed with the copies and advance values from the
                                // form.
                                acbrEtq.FinalizarEtiqueta((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);

                                // One print command per product.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // This branch prints a fixed layout with no quantity prompt and no
                        // database lookup.
                        try
                        {
                            // One label per row.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // The code is padded for the barcode.
                                string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                if (codigo.Length == 1)
                                    codigo = "000" + codigo;
                                else if (codigo.Length == 2)
                                    codigo = "00" + codigo;
                                else if (codigo.Length == 3)
                                    codigo = "0" + codigo;

                                // The price text depends on the confirmed price type.
                                string precoit = "";
                                if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                // The description is at height 5, horizontal 15, with 2 in the
                                // eighth place, as on GONDOLA-9X3.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 1, 3, 5, 5, 15, dgvProduto.Rows[i].Cells[2].Value.ToString(), 2, false);
                                // The barcode is at height 200, horizontal 50.
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 200, 50, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                // The unit from cell 4 is at height 200, horizontal 30.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 1, 2, 2, 200, 30, dgvProduto.Rows[i].Cells[4].Value.ToString(), 0, false);
                                // The price is at height 90, horizontal 0.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 3, 4, 90, 0, precoit, 0, false);
                                // FinalizarEtiqueta takes the copies and advance values.
                                acbrEtq.FinalizarEtiqueta((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);

                                // One print command per product.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region GONDOLA-9X3-2 - Imprimi etiqueta 9x3
                // Another 9x3 gondola layout. The price is at horizontal position 300, to the
                // right of the description and the barcode.
                if (cmbModeloEtiqueta.Text == "GONDOLA-9X3-2")
                {

                    // The configuration is saved before activation, as in the other thermal
                    // layouts.
                    SaveConfig();
                    // The component is active until the end of this block.
                    acbrEtq.Ativar();
                    // SelectedIndex 1 or 2 uses this model's own positions. Other indexes use the
                    // same layout as the no-prompt branch of GONDOLA-9X3_GRAMAS.
                    if (new[] { 1, 2 }.Contains(comboBoxModelo.SelectedIndex))
                    {
                        try
                        {
                            // One label per row.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // The code is padded for the barcode.
                                string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                if (codigo.Length == 1)
                                    codigo = "000" + codigo;
                                else if (codigo.Length == 2)
                                    codigo = "00" + codigo;
                                else if (codigo.Length == 3)
                                    codigo = "0" + codigo;


                                // The price text depends on the confirmed price type.
                                string precoit = "";
                                if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                // The label is opened here and closed by FinalizarEtiqueta below.
                                acbrEtq.IniciarEtiqueta();
                                // The description is at height 200, horizontal 30, with 4 as the
                                // second argument.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 4, 1, 1, 200, 30, dgvProduto.Rows[i].Cells[2].Value.ToString(), 0, false);
                                // The barcode is at height 13, horizontal 80.
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 5, 2, 13, 80, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                // The price is at height 10, horizontal 300.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 3, 4, 4, 10, 300, precoit, 0, false);
                                // The label is closed with the copies and advance values.
                                acbrEtq.FinalizarEtiqueta((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);

                                // One print command per product.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    else
                    {
                        // This branch sends the same commands as the no-prompt branch of
                        // GONDOLA-9X3_GRAMAS.
                        try
                        {
                            // One label per row.
                            for (int i = 0; i < dgvProduto.Rows.Count; i++)
                            {
                                // The code is padded for the barcode.
                                string codigo = dgvProduto.Rows[i].Cells[1].Value.ToString();

                                if (codigo.Length == 1)
                                    codigo = "000" + codigo;
                                else if (codigo.Length == 2)
                                    codigo = "00" + codigo;
                                else if (codigo.Length == 3)
                                    codigo = "0" + codigo;

                                // The price text depends on the confirmed price type.
                                string precoit = "";
                                if (Etiquetas.Configuracoes.tipodepreco == "VENDA")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[5].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "PROMOCAO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[6].Value.ToString();
                                else if (Etiquetas.Configuracoes.tipodepreco == "GELADO")
                                    precoit = "R$ " + dgvProduto.Rows[i].Cells[7].Value.ToString();

                                // The description is at height 5, horizontal 15.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 1, 3, 5, 5, 15, dgvProduto.Rows[i].Cells[2].Value.ToString(), 2, false);
                                // The barcode is at height 200, horizontal 50.
                                acbrEtq.ImprimirBarras(ETQ.ETQOrientacao.orNormal, ETQ.TipoCodBarra.barCODE128, 2, 2, 200, 50, codigo, 30, ETQ.ETQBarraExibeCodigo.becSIM);
                                // The unit from cell 4 is at height 200, horizontal 30.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 1, 2, 2, 200, 30, dgvProduto.Rows[i].Cells[4].Value.ToString(), 0, false);
                                // The price is at height 90, horizontal 0.
                                acbrEtq.ImprimirTexto(ETQ.ETQOrientacao.orNormal, 2, 3, 4, 90, 0, precoit, 0, false);
                                // FinalizarEtiqueta takes the copies and advance values.
                                acbrEtq.FinalizarEtiqueta((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);

                                // One print command per product.
                                acbrEtq.Imprimir((int)numericUpDownCopias.Value, (int)numericUpDownAvancoEtq.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows only the exception text.
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // The session ends whichever branch ran.
                    acbrEtq.Desativar();
                }
                #endregion

                #region PESO_FANTASIA_VALIDADE
                // Weight, trade-name and expiry layout. Its form receives the generated data and
                // the company code, so it can look up company details itself.
                if (cmbModeloEtiqueta.Text == "PESO_FANTASIA_VALIDADE")
                {

                    // The table is built only when this model is chosen.
                    DataTable dt = gerarDados();
                    // The form gets the table and the company code as a string. The using block
                    // disposes it afterward.
                    using (Etiquetas.PESO_FANTASIA_VALIDADE frm = new Etiquetas.PESO_FANTASIA_VALIDADE(dt, parametros.CodEmpresa.ToString()))
                    {
                        // The window is modal. The handler ends once it is closed, since no later
                        // name check matches.
                        frm.ShowDialog();
                    }
                }
                #endregion

                #region DESCRICAO_CODIGO_PRECO_3COLUNAS
                // A three-column description, code and price sheet, rendered by its own form from
                // the generated data.
                if (cmbModeloEtiqueta.Text == "DESCRICAO_CODIGO_PRECO_3COLUNAS")
                {
                    // The table is built only when this model is chosen.
                    DataTable dt = gerarDados();

                    // The form gets only the table. The using block disposes it when the window
                    // closes.
                    using (Etiquetas.DESCRICAO_CODIGO_PRECO_3COLUNAS frm = new Etiquetas.DESCRICAO_CODIGO_PRECO_3COLUNAS(dt))
                    {
                        // The window is modal. This is the last name check, so the handler returns
                        // after it closes.
                        frm.ShowDialog();
                    }
                }
                #endregion
            }


        }
    }
}
