/*
 * Windows Forms screen that builds PDF fee receipts for the billing month and year chosen in the
 * two combos. The user fills the client grid either by picking a queue, which loads that queue's
 * clients, or by looking a client up by code or name and inserting it. An empty grid instead means
 * every client with charged events in the period. Both generation paths write one A4 PDF with one
 * page per client, holding two copies of the receipt split by a dashed line, while a small
 * progress window updates and per-client failures are appended to a log file next to the PDF. The
 * client's name and address are read through the code held in txbCodCliente, so the batch loops
 * overwrite that box for each client and restore it at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal;
using Principal.Classes;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows;
using System.Diagnostics;
using System.IO;
using ACBrLib.PosPrinter;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;


namespace Financeiro.Aplicacoes
{    
    public partial class ImpressaoRecibo : Form
    {
        public ImpressaoRecibo()
        {
            // Builds the controls and hooks Load, KeyDown, KeyPress, both button clicks, the
            // client box Leave and the queue combo change to the handlers below.
            InitializeComponent();
        }

        #region Variaveis
        /// <summary>
        /// Helper used to fetch a client's name when rows are added to the grid from a queue.
        /// </summary>
        BuscaCampoTabela campo = new BuscaCampoTabela();
        /// <summary>
        /// Shared connection helper for every query on this form; its conectar() result is passed
        /// as the connection of each SqlCommand, and desconectar() is called around the queries.
        /// </summary>
        Principal.Conexao conn = new Principal.Conexao();
        #endregion

        #region Métodos
        /// <summary>
        /// Preselects the current period and fills the queue combo before the user can interact.
        /// </summary>
        private void ImpressaoRecibo_Load(object sender, EventArgs e)
        {
            // The month items are unpadded numbers, so March becomes "3" and matches the item "3";
            // the same text is later sent as the @Mes parameter of the receipt queries.
            cmbMesVencimento.Text = DateTime.Now.Month.ToString();
            cmbAnoVencimento.Text = DateTime.Now.Year.ToString();
            // Loading the queues assigns cmbFila.DataSource, which triggers
            // cmbFila_SelectedIndexChanged and so clears the client grid.
            buscaFila();

        }
        /// <summary>
        /// Loads the queues of the current company into cmbFila, with a blank first entry meaning
        /// no queue.
        /// </summary>
        private void buscaFila()
        {
            // Disconnecting first leaves the shared helper in a known state before conectar() is
            // called for this query.
            conn.desconectar();

            DataTable dt = new DataTable();
            string query = @"SELECT Codigo, Descricao 
                     FROM FilaC 
                     WHERE CodEmp = @CodEmp";

            using (SqlCommand cmd = new SqlCommand(query, conn.conectar()))
            {
                // The company code comes from the shared parametros object, so only queues of that
                // company are listed.
                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }

            conn.desconectar();

            // The inserted row has a DBNull code and an empty description; it sits at index 0, so
            // the combo opens on a blank choice and choosing it leaves the grid empty.
            DataRow dr = dt.NewRow();
            dr["Codigo"] = DBNull.Value;
            dr["Descricao"] = "";
            dt.Rows.InsertAt(dr, 0);

            // DataSource is assigned before DisplayMember and ValueMember; any
            // SelectedIndexChanged raised at this point sees an empty ValueMember, and the handler
            // returns early because of that.
            cmbFila.DataSource = dt;
            cmbFila.DisplayMember = "Descricao";
            cmbFila.ValueMember = "Codigo";
        }

        /// <summary>
        /// KeyPreview is on in the designer, so this handler sees keys before the focused control
        /// does.
        /// </summary>
        private void ImpressaoRecibo_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Enter is turned into Tab and Shift+Enter into Shift+Tab, so Enter moves focus
                // through the fields; leaving txbNomeCliente this way fires its Leave lookup.
                System.Windows.Forms.SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Enter character as handled so focused controls do not also act on it after
        /// KeyDown has already moved focus.
        /// </summary>
        private void ImpressaoRecibo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                e.Handled = true;
        }

        private void txbNomeCliente_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }

                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();

                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                        conn.conectar();

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            dr.Read();
                            txbCodCliente.Text = dr[0].ToString();
                            txbNomeCliente.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        System.Windows.Forms.MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    conn.desconectar();

                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE nome like  '%' + @nome + '%'";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@nome", txbNomeCliente.Text);
                    conn.conectar();
                    SqlDataReader drp = cmd.ExecuteReader();

                    if (!drp.HasRows)
                    {
                        System.Windows.Forms.MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }

                    int cont = 0;
                    int cod = 0;
                    string Nome = "";
                    while (drp.Read())
                    {
                        cod = Convert.ToInt32(drp[0].ToString());
                        Nome = drp[1].ToString();
                        cont++;
                    }

                    if (cont != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;
                        PesquisaCliente pesq = new PesquisaCliente(false, true);
                        pesq.ShowDialog();

                        if (parametros.codigo != 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                        }
                        else
                            txbNomeCliente.Focus();

                    }
                    else
                    {
                        txbNomeCliente.Text = Nome;
                        txbCodCliente.Text = cod.ToString();
                    }
                    
                }
                conn.desconectar();

            }
            catch (Exception erro)
            {
                System.Windows.Forms.MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Entry point of the Generate button: asks for confirmation and then chooses the
        /// all-clients path or the grid path.
        /// </summary>
        private void GerarReciboPDF()
        {
            try
            {
                // Verificar se há algum cliente na lista
                if (dgvCliente.RowCount == 0)
                {
                    // An empty grid is read as a request for every client with charged events in
                    // the chosen month and year; answering No returns without doing anything.
                    DialogResult respostaTodos = System.Windows.Forms.MessageBox.Show("Nenhum cliente selecionado. Deseja gerar recibos para TODOS os clientes do período?",
                    "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (respostaTodos == DialogResult.Yes)
                    {
                        GerarRecibosTodosClientesPeriodo();
                    }
                    return;
                }

                // Perguntar se deseja gerar para os clientes selecionados
                DialogResult resultado = System.Windows.Forms.MessageBox.Show(
                    $"Deseja gerar recibos para {dgvCliente.RowCount} cliente(s) selecionado(s)?",
                    "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // The count shown is the number of rows in the grid, not the number of highlighted
                // rows; every row is processed.
                if (resultado != DialogResult.Yes)
                    return;

                // Any exception from either path that escapes its own handling is reported by the
                // catch below.
                GerarRecibosClientesSelecionados();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erro ao gerar recibo: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds one PDF for every client with charged events in the period, two receipt copies
        /// per page, and then opens the file.
        /// </summary>
        private void GerarRecibosTodosClientesPeriodo()
        {
            try
            {
                // Buscar todos os clientes que têm lançamentos no período
                List<int> clientes = BuscarClientesComLancamentos();

                // The list is also empty when the client query failed, since
                // BuscarClientesComLancamentos shows its own error and returns what it had read.
                if (clientes.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Nenhum lançamento encontrado para o período selecionado!",
                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Definir caminho e nome do arquivo
                string caminhoBase = @"C:\ObvaNo";
                // The output folder is created on demand, so the first run on a machine does not
                // fail when opening the file stream.
                if (!Directory.Exists(caminhoBase))
                {
                    Directory.CreateDirectory(caminhoBase);
                }

                string nomeArquivo = "RECIBO.pdf";
                // The file name is fixed, so each run overwrites the previous receipt PDF in the
                // same folder.
                string arquivoParcial = Path.Combine(caminhoBase, nomeArquivo);

                // Counters feed the final summary: geradosComSucesso counts clients with at least
                // one receipt row, and comErro counts clients whose processing threw.
                int geradosComSucesso = 0;
                int comErro = 0;

                // Criar documento PDF único
                Document document = new Document(PageSize.A4, 20, 20, 20, 20);
                // FileMode.Create replaces any earlier RECIBO.pdf. If that file is still open in a
                // viewer, creating the stream throws and the outer catch reports it.
                // iTextSharp.LGPLv2.Core's document.Close() leaves this stream open; it is closed after.
                FileStream arquivoPdf = new FileStream(arquivoParcial, FileMode.Create);
                // The writer must be bound to the document before Open, and Open must come before
                // any Add or NewPage call below.
                PdfWriter writer = PdfWriter.GetInstance(document, arquivoPdf);
                // From here on, content goes into the open document.
                document.Open();

                // Criar formulário de progresso
                Form formProgresso = CriarFormProgresso(clientes.Count, out ProgressBar progressBar, out Label lblProgresso);
                // The progress form is shown modelessly and the loop runs on the UI thread, so
                // DoEvents calls are what let it repaint between clients.
                formProgresso.Show();
                System.Windows.Forms.Application.DoEvents();

                bool primeirapagina = true;
                // BuscarDadosEmpresa reads the client code from txbCodCliente, so the user's
                // current value is saved here and written back after the loop.
                string codigoBkp = txbCodCliente.Text;
                // Processar cada cliente
                foreach (int codigoCliente in clientes)
                {
                    // Each client has its own try, so one failing client is logged and counted
                    // while the remaining clients are still processed.
                    try
                    {
                        // Inserir código do cliente temporariamente
                        txbCodCliente.Text = codigoCliente.ToString();

                        // Buscar dados do recibo
                        List<listaRecibo> dtRecibos = BuscarDadosRecibo(codigoCliente);

                        // Pular se não houver dados
                        if (dtRecibos.Count > 0)
                        {
                            // Buscar dados da empresa
                            DataTable dtEmpresa = BuscarDadosEmpresa();
                            // The accountant table is built in memory and is the same for every
                            // client.
                            DataTable dtContador = BuscarDadosContador();

                            // Nome do cliente para progresso
                            string nomeCliente = dtEmpresa.Rows.Count > 0 ? dtEmpresa.Rows[0]["Nome"].ToString() : codigoCliente.ToString();
                            // The label shows the successful count plus one as the position, and
                            // the client name cut to at most 40 characters; for example, after 2
                            // successes out of 10 it reads "Gerando recibo 3 de 10: " followed by
                            // the name.
                            lblProgresso.Text = $"Gerando recibo {geradosComSucesso + 1} de {clientes.Count}: {nomeCliente.Substring(0, Math.Min(40, nomeCliente.Length))}...";
                            System.Windows.Forms.Application.DoEvents();

                            // Adicionar nova página se não for o primeiro
                            if (!primeirapagina)
                            {
                                // Every client after the first starts on a new page, so the page
                                // count equals the number of clients that had receipt rows.
                                document.NewPage();
                            }
                            else
                            {
                                primeirapagina = false;
                            }

                            // Gerar recibo no documento
                            GerarReciboIndividual(document, dtRecibos, dtEmpresa, dtContador, 0, 0);
                                                       
                            // Adicionar espaçamento para o pontilhado
                            document.Add(new Paragraph("\n"));
                            document.Add(new Paragraph("\n"));

                            // Adicionar linha pontilhada
                            PdfContentByte cb = writer.DirectContent;
                            cb.SaveState();
                            cb.SetLineDash(3, 3); // 3 points on, 3 points off
                            cb.SetLineWidth(1f);

                            // Calcular posição Y para a linha (espaçamento)
                            float yLine = writer.GetVerticalPosition(false);
                            // The dash runs from the left to the right margin, 5 points below the
                            // current writing position; with A4 at about 595 points wide and
                            // 20-point margins, it spans x = 20 to about x = 575.
                            cb.MoveTo(document.Left, yLine - 5); // Ajustar 5 pontos para baixo
                            cb.LineTo(document.Right, yLine - 5);
                            cb.Stroke();

                            // Restoring the saved state stops the dash pattern and line width from
                            // affecting later drawing on the direct content.
                            cb.RestoreState();

                            // Adicionar espaçamento depois da linha
                            document.Add(new Paragraph("\n"));
                            document.Add(new Paragraph("\n"));

                            // The second call prints an identical copy of the same receipt below
                            // the dashed line on the same page.
                            GerarReciboIndividual(document, dtRecibos, dtEmpresa, dtContador, 0, 0);

                            geradosComSucesso++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log is appended to, not replaced, so entries from earlier runs stay
                        // in the file next to the PDF.
                        comErro++;
                        string logPath = Path.Combine(caminhoBase, "erros_geracao_recibos.log");
                        File.AppendAllText(logPath,
                            $"{DateTime.Now:dd/MM/yyyy HH:mm:ss} - Cliente {codigoCliente}: {ex.Message}\n{ex.StackTrace}\n\n");
                    }

                    // Atualizar barra de progresso
                    progressBar.Value++;
                    // Maximum equals the number of clients and this runs once per client,
                    // including skipped and failed ones, so the bar ends full.
                    System.Windows.Forms.Application.DoEvents();
                }

                // Puts back the code the user had in the box before the batch overwrote it.
                txbCodCliente.Text = codigoBkp;

                // Finalizar documento
                if (geradosComSucesso == 0)
                {
                    // When no client produced a receipt, a single paragraph is added so the
                    // document still has content when it is closed, because iTextSharp will not
                    // close a document with no pages.
                    document.Add(new Paragraph("Nenhum recibo foi gerado para o período selecionado."));
                }
                // Closing the document writes out the PDF; the file stream is closed right after,
                // and only then is the file handed to Process.Start.
                document.Close();
                arquivoPdf.Close();
                formProgresso.Close();

                System.Windows.Forms.MessageBox.Show(
                    $"Processo concluído!\n\n" +
                    $"Recibos gerados: {geradosComSucesso}\n" +
                    $"Erros: {comErro}\n\n" +
                    $"Arquivo salvo em:\n{arquivoParcial}",
                    "Concluído", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Abrir o arquivo
                Process.Start(arquivoParcial);
            }
            catch (Exception ex)
            {
                // Failures outside the per-client loop, such as creating the folder or the file
                // stream, end up here with the stack trace shown to the user.
                System.Windows.Forms.MessageBox.Show("Erro ao gerar recibos de todos os clientes: " + ex.Message + "\n\n" + ex.StackTrace,
                    "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds one PDF for the clients listed in the grid, two receipt copies per page; if none
        /// of them has receipt rows, the file is deleted instead of opened.
        /// </summary>
        private void GerarRecibosClientesSelecionados()
        {
            try
            {
                // Definir caminho e nome do arquivo
                string caminhoBase = @"C:\ObvaNo";
                if (!Directory.Exists(caminhoBase))
                {
                    Directory.CreateDirectory(caminhoBase);
                }

                string nomeArquivo = "RECIBO.pdf";
                string arquivoParcial = Path.Combine(caminhoBase, nomeArquivo);

                int geradosComSucesso = 0;
                int comErro = 0;
                // Set together with geradosComSucesso; after the loop it decides whether the file
                // is kept.
                bool algumRecibo = false;

                // Criar documento PDF único
                Document document = new Document(PageSize.A4, 20, 20, 20, 20);
                // iTextSharp.LGPLv2.Core's document.Close() leaves this stream open; it is closed after.
                FileStream arquivoPdf = new FileStream(arquivoParcial, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(document, arquivoPdf);
                document.Open();

                // Criar formulário de progresso
                Form formProgresso = CriarFormProgresso(dgvCliente.RowCount, out ProgressBar progressBar, out Label lblProgresso);
                // Shown modelessly; the loop's DoEvents calls keep it painted.
                formProgresso.Show();
                System.Windows.Forms.Application.DoEvents();

                bool primeiraPagina = true;
                string codigoBkp = txbCodCliente.Text;

                // Processar cada cliente selecionado
                for (int i = 0; i < dgvCliente.RowCount; i++)
                {
                    try
                    {
                        // Column 0 holds the client code and column 1 the name, in the order
                        // btnInserir_Click and cmbFila_SelectedIndexChanged add them; a code that
                        // is not an integer makes the int.Parse below throw, and that row is
                        // logged as an error.
                        string codigoCliente = dgvCliente.Rows[i].Cells[0].Value.ToString();
                        string nomeCliente = dgvCliente.Rows[i].Cells[1].Value.ToString();

                        // Atualizar progresso
                        lblProgresso.Text = $"Gerando recibo {i + 1} de {dgvCliente.RowCount}: {nomeCliente.Substring(0, Math.Min(40, nomeCliente.Length))}...";
                        System.Windows.Forms.Application.DoEvents();

                        // Inserir código do cliente temporariamente
                        txbCodCliente.Text = codigoCliente;

                        // Buscar dados do recibo
                        List<listaRecibo> dtRecibos = BuscarDadosRecibo(int.Parse(codigoCliente));

                        // Pular se não houver dados
                        if (dtRecibos.Count > 0)
                        {
                            // Buscar dados da empresa
                            DataTable dtEmpresa = BuscarDadosEmpresa();
                            // Fixed accountant data, rebuilt for each client.
                            DataTable dtContador = BuscarDadosContador();

                            // Adicionar nova página se não for o primeiro
                            if (!primeiraPagina)
                            {
                                // Pages are added only for clients that have receipt rows, so
                                // skipped clients leave no blank page.
                                document.NewPage();
                            }
                            else
                            {
                                primeiraPagina = false;
                            }

                            // Gerar recibo no documento
                            GerarReciboIndividual(document, dtRecibos, dtEmpresa, dtContador,0,0);

                            // Adicionar espaçamento para o pontilhado
                            document.Add(new Paragraph("\n"));
                            document.Add(new Paragraph("\n"));

                            // Adicionar linha pontilhada
                            PdfContentByte cb = writer.DirectContent;
                            cb.SaveState();
                            cb.SetLineDash(3, 3); // 3 points on, 3 points off
                            cb.SetLineWidth(1f);

                            // Calcular posição Y para a linha (espaçamento)
                            float yLine = writer.GetVerticalPosition(false);
                            cb.MoveTo(document.Left, yLine - 5); // Ajustar 5 pontos para baixo
                            cb.LineTo(document.Right, yLine - 5);
                            cb.Stroke();

                            cb.RestoreState();

                            // Adicionar espaçamento depois da linha
                            document.Add(new Paragraph("\n"));
                            document.Add(new Paragraph("\n"));

                            // Second identical copy below the dashed line.
                            GerarReciboIndividual(document, dtRecibos, dtEmpresa, dtContador,0, 0);

                            geradosComSucesso++;
                            algumRecibo = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log line identifies the client by the grid cell value.
                        comErro++;
                        string logPath = Path.Combine(caminhoBase, "erros_geracao_recibos.log");
                        File.AppendAllText(logPath,
                            $"{DateTime.Now:dd/MM/yyyy HH:mm:ss} - Cliente {dgvCliente.Rows[i].Cells[0].Value}: {ex.Message}\n{ex.StackTrace}\n\n");
                    }

                    // Atualizar barra de progresso
                    progressBar.Value = i + 1;
                    // Progress is set from the row index, so after row i the bar shows i + 1 of
                    // RowCount.
                    System.Windows.Forms.Application.DoEvents();
                }

                // Restaurar código do cliente original
                txbCodCliente.Text = codigoBkp;

                // Finalizar documento
                if (geradosComSucesso == 0)
                {
                    document.Add(new Paragraph("Nenhum recibo foi gerado para osclientes selecionados."));                    
                }
                // Document first, then the stream; the stream must be closed before the
                // File.Delete below can remove the file.
                document.Close();
                arquivoPdf.Close();
                formProgresso.Close();

                // With no receipts, the PDF holds only the notice paragraph, so it is deleted and
                // the user is told instead of the file being opened.
                if (!algumRecibo)
                {
                    // Excluir o arquivo vazio
                    if (File.Exists(arquivoParcial))
                        File.Delete(arquivoParcial);

                    System.Windows.Forms.MessageBox.Show(
                        "Nenhum recibo foi gerado para os clientes selecionados.",
                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                System.Windows.Forms.MessageBox.Show(
                    $"Processo concluído!\n\n" +
                    $"Recibos gerados: {geradosComSucesso}\n" +
                    $"Erros: {comErro}\n\n" +
                    $"Arquivo salvo em:\n{arquivoParcial}",
                    "Concluído", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Abrir o arquivo
                Process.Start(arquivoParcial);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erro ao gerar recibos: " + ex.Message + "\n\n" + ex.StackTrace,
                    "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds, but does not show, a small fixed dialog with a centred status label and a
        /// progress bar, returning both controls through out parameters so the caller can update
        /// them while it loops.
        /// </summary>
        private Form CriarFormProgresso(int totalClientes, out ProgressBar progressBar, out Label lblProgresso)
        {
            Form form = new Form();
            form.Text = "Gerando Recibos...";
            form.Width = 400;
            form.Height = 120;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Without a control box, the user cannot close the window mid-run; the caller closes
            // it after the document is finished.
            form.ControlBox = false;

            // Label - Centralizado
            lblProgresso = new Label();
            lblProgresso.AutoSize = false;
            lblProgresso.Width = 360;
            lblProgresso.Height = 20;
            lblProgresso.Left = 20;
            lblProgresso.Top = 15;
            lblProgresso.TextAlign = ContentAlignment.MiddleCenter;
            lblProgresso.Text = "Processando...";

            // ProgressBar
            progressBar = new ProgressBar();
            progressBar.Minimum = 0;
            // The range is 0 to the client count, so a caller that advances once per client fills
            // the bar exactly; with 8 clients, 3 done shows 3/8.
            progressBar.Maximum = totalClientes;
            progressBar.Width = 360;
            progressBar.Height = 30;
            progressBar.Left = 20;
            progressBar.Top = 45;

            form.Controls.Add(lblProgresso);
            form.Controls.Add(progressBar);

            return form;
        }

        /// <summary>
        /// Returns the distinct client codes, in ascending order, that have charged events in the
        /// selected month and year.
        /// </summary>
        private List<int> BuscarClientesComLancamentos()
        {
            List<int> clientes = new List<int>();

            try
            {
                string sql = @"SELECT DISTINCT a.CodCliente 
                        FROM ControleLancamentoEventos a  
                        WHERE MesFaturamento = @Mes 
                        AND AnoFaturamento = @Ano 
                        ORDER BY a.CodCliente";

                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                // Month and year are passed as the combo text strings, leaving SQL Server to
                // compare them with the MesFaturamento and AnoFaturamento columns.
                cmd.Parameters.AddWithValue("@Mes", cmbMesVencimento.Text);
                cmd.Parameters.AddWithValue("@Ano", cmbAnoVencimento.Text);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // DISTINCT in the query means each client appears once even if it has
                        // several events in the period.
                        clientes.Add(Convert.ToInt32(dr["CodCliente"]));
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // After an error, the list read so far is returned, often empty, and the caller
                // then reports that no charges were found.
                System.Windows.Forms.MessageBox.Show("Erro ao buscar clientes com lançamentos: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return clientes;
        }

        /// <summary>
        /// Appends one complete receipt to the open document as a single outer one-column table
        /// whose boxed rows are the header, the title, the client block, the item grid and the
        /// footer.
        /// </summary>
        private void GerarReciboIndividual(Document document, List<listaRecibo> dtRecibos, DataTable dtEmpresa, DataTable dtContador, float x, float yInicial)
        {
            // SpacingAfter adds 10 points below the receipt, before the blank paragraphs and
            // dashed line the callers add.
            PdfPTable tableRecibo = new PdfPTable(1);
            tableRecibo.WidthPercentage = 100;
            tableRecibo.DefaultCell.Border = Rectangle.BOX;
            tableRecibo.SpacingAfter = 10;

            PdfPTable tableCabecalho = new PdfPTable(2);
            tableCabecalho.WidthPercentage = 100;
            // A 70/30 split puts the office title on the left and the receipt number on the right.
            tableCabecalho.SetWidths(new float[] { 70f, 30f });

            Font fontTitulo = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 14);
            Font fontNormal = FontFactory.GetFont(FontFactory.HELVETICA, 9);

            PdfPCell cellTitulo = new PdfPCell(new Phrase("EXEMPLO ASSESSORIA CONTABIL", fontTitulo));
            cellTitulo.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTitulo.Border = Rectangle.NO_BORDER;
            cellTitulo.Colspan = 1;

            // The receipt number is the receivable code of the first item only; the callers skip
            // clients with no items, so the fallback text is only used if this method is called
            // with an empty list.
            PdfPCell cellNumeroRecibo = new PdfPCell(new Phrase(dtRecibos.Count > 0 ? dtRecibos[0].CodigoReceber.ToString() : "0000177/26", fontNormal));
            cellNumeroRecibo.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellNumeroRecibo.Border = Rectangle.NO_BORDER;

            tableCabecalho.AddCell(cellTitulo);
            tableCabecalho.AddCell(cellNumeroRecibo);

            // Each accountant field falls back to fixed text when the table has no rows;
            // BuscarDadosContador always returns one row, so the table values are what is printed.
            PdfPCell cellContador = new PdfPCell(new Phrase(
                $"Contador: {(dtContador.Rows.Count > 0 ? dtContador.Rows[0]["Nome"].ToString() : "FULANO DE TAL EXEMPLO")} - CRC: {(dtContador.Rows.Count > 0 ? dtContador.Rows[0]["CRC"].ToString() : "1SP000000/O-0")}\n" +
                $"Fone: {(dtContador.Rows.Count > 0 ? dtContador.Rows[0]["Fone"].ToString() : "0000-0000")}\n" +
                $"CEP: {(dtContador.Rows.Count > 0 ? dtContador.Rows[0]["CEP"].ToString() : "00000-000")} - {(dtContador.Rows.Count > 0 ? dtContador.Rows[0]["Cidade"].ToString() : "Cidade Exemplo - SP")}", fontNormal));
            cellContador.HorizontalAlignment = Element.ALIGN_LEFT;
            cellContador.Border = Rectangle.NO_BORDER;
            cellContador.Colspan = 2;
            tableCabecalho.AddCell(cellContador);

            // Nested tables are wrapped in a boxed cell so each section gets its own border inside
            // the outer one-column table.
            PdfPCell cellCabecalho = new PdfPCell(tableCabecalho);
            cellCabecalho.Border = Rectangle.BOX;
            tableRecibo.AddCell(cellCabecalho);

            PdfPCell cellTitulo2 = new PdfPCell(new Phrase("HONORÁRIOS CONTÁBEIS", FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 10)));
            cellTitulo2.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTitulo2.Border = Rectangle.BOX;
            tableRecibo.AddCell(cellTitulo2);

            PdfPTable tableCliente = new PdfPTable(2);
            tableCliente.WidthPercentage = 100;
            tableCliente.SetWidths(new float[] { 70f, 30f });

            // With no matching client row, the name falls back to the text in txbNomeCliente and
            // the tax ID and address print empty.
            string nomeEmpresa = dtEmpresa.Rows.Count > 0 ? dtEmpresa.Rows[0]["Nome"].ToString() : txbNomeCliente.Text;
            // The cpf column is printed after the CNPJ label.
            string cnpjEmpresa = dtEmpresa.Rows.Count > 0 ? dtEmpresa.Rows[0]["cpf"].ToString() : "";
            string enderecoEmpresa = dtEmpresa.Rows.Count > 0 ? dtEmpresa.Rows[0]["Endereco"].ToString() : "";

            PdfPCell cellCliente = new PdfPCell(new Phrase($"Firma: {nomeEmpresa}\nEnd.: {enderecoEmpresa}", fontNormal));
            cellCliente.Border = Rectangle.NO_BORDER;
            PdfPCell cellCNPJ = new PdfPCell(new Phrase($"CNPJ: {cnpjEmpresa}", fontNormal));
            cellCNPJ.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellCNPJ.Border = Rectangle.NO_BORDER;

            tableCliente.AddCell(cellCliente);
            tableCliente.AddCell(cellCNPJ);

            PdfPCell cellClienteFinal = new PdfPCell(tableCliente);
            cellClienteFinal.Border = Rectangle.BOX;
            tableRecibo.AddCell(cellClienteFinal);

            PdfPTable tableItens = new PdfPTable(3);
            tableItens.WidthPercentage = 100;
            // Column widths are relative: 15/65/20 gives the service code, description and value
            // 15%, 65% and 20% of the receipt width.
            tableItens.SetWidths(new float[] { 15f, 65f, 20f });

            Font fontBold = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 9);
            PdfPCell cellHeader1 = new PdfPCell(new Phrase("ESPEC.", fontBold)) { HorizontalAlignment = Element.ALIGN_CENTER };
            PdfPCell cellHeader2 = new PdfPCell(new Phrase("HISTÓRICO", fontBold)) { HorizontalAlignment = Element.ALIGN_CENTER };
            PdfPCell cellHeader3 = new PdfPCell(new Phrase("VALOR", fontBold)) { HorizontalAlignment = Element.ALIGN_CENTER };
            tableItens.AddCell(cellHeader1);
            tableItens.AddCell(cellHeader2);
            tableItens.AddCell(cellHeader3);

            decimal totalGeral = 0;

            // Adicionar linhas de itens
            Font fontItens = FontFactory.GetFont(FontFactory.HELVETICA, 8);
            foreach (listaRecibo item in dtRecibos)
            {
                tableItens.AddCell(new PdfPCell(new Phrase(item.CodServico.ToString(), fontItens)));
                // The complement is appended only when non-empty; for example, "Folha" with
                // complement "Março" prints "Folha / Março".
                string descricao = item.DescricaoServico.ToString();
                if (!string.IsNullOrEmpty(item.Complemento))
                    descricao += " / " + item.Complemento;

                tableItens.AddCell(new PdfPCell(new Phrase(descricao, fontItens)));

                // The total is summed in decimal, so two items of 150.00 and 75.50 give exactly
                // 225.50.
                decimal valor = item.ValorFaturamento;
                totalGeral += valor;

                // N2 uses the current culture, so the value gets two decimals and that culture's
                // separators.
                PdfPCell cellValor = new PdfPCell(new Phrase(valor.ToString("N2"), fontItens));
                cellValor.HorizontalAlignment = Element.ALIGN_RIGHT;
                tableItens.AddCell(cellValor);
            }

            // Preencher com espaços para completar 5 linhas
            for (int i = dtRecibos.Count; i < 5; i++)
            {
                // Blank rows pad the grid to at least five item rows, each at least 30 points
                // tall; 2 items add 3 blank rows, and 5 or more items add none, so short receipts
                // keep a similar height.
                tableItens.AddCell(new PdfPCell(new Phrase(" ", fontItens)) { MinimumHeight = 30 });
                tableItens.AddCell(new PdfPCell(new Phrase(" ", fontItens)) { MinimumHeight = 30 });
                tableItens.AddCell(new PdfPCell(new Phrase(" ", fontItens)) { MinimumHeight = 30 });
            }

            PdfPCell cellItens = new PdfPCell(tableItens);
            cellItens.Border = Rectangle.BOX;
            tableRecibo.AddCell(cellItens);

            // Tabela de rodapé
            PdfPTable tableRodape = new PdfPTable(2);
            tableRodape.WidthPercentage = 100;
            tableRodape.SetWidths(new float[] { 50f, 50f });

            Font fontRodape = FontFactory.GetFont(FontFactory.HELVETICA, 9);
            Font fontTotal = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 10);


            // Both dates come from the first item and are already formatted as dd/MM/yyyy; when
            // missing, they fall back to ten days from today in the same format.
            string dataVencimento = dtRecibos.Count > 0 && !string.IsNullOrEmpty(dtRecibos[0].DataVencimento)
                            ? dtRecibos[0].DataVencimento
                            : DateTime.Now.AddDays(10).ToString("dd/MM/yyyy");


            string dataMovimento = dtRecibos.Count > 0 && !string.IsNullOrEmpty(dtRecibos[0].DataMovimento)
                            ? dtRecibos[0].DataMovimento
                            : DateTime.Now.AddDays(10).ToString("dd/MM/yyyy");

            PdfPCell cellVencimento = new PdfPCell(new Phrase($"Emitido em: {dataMovimento}\nVencimento: {dataVencimento}", fontRodape));
            cellVencimento.Border = Rectangle.NO_BORDER;
            cellVencimento.PaddingLeft = 5;
            // The total uses the same N2 formatting as the item values and leaves a blank date for
            // the receipt date to be written by hand.
            PdfPCell cellTotal = new PdfPCell(new Phrase($"TOTAL R$: {totalGeral:N2}\n\nRECEBIDO EM: ___/___/____", fontTotal));
            cellTotal.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTotal.Border = Rectangle.NO_BORDER;
            cellTotal.PaddingRight = 5;

            tableRodape.AddCell(cellVencimento);
            tableRodape.AddCell(cellTotal);

            // Two leading line breaks leave room above the signature caption, which spans both
            // footer columns.
            PdfPCell cellAssinatura = new PdfPCell(new Phrase("\n\nAssinatura", fontRodape));
            cellAssinatura.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellAssinatura.Border = Rectangle.NO_BORDER;
            cellAssinatura.Colspan = 2;
            cellAssinatura.PaddingRight = 5;
            tableRodape.AddCell(cellAssinatura);

            PdfPCell cellRodape = new PdfPCell(tableRodape);
            cellRodape.Border = Rectangle.BOX;
            tableRecibo.AddCell(cellRodape);
                        
            // The receipt is added as one table, after which the caller's next paragraphs continue
            // below it on the same page.
            document.Add(tableRecibo);
        }        

        /// <summary>
        /// Loads the receipt lines of one client for the selected month and year, one per charged
        /// event, with service, value and the linked receivable's code and dates.
        /// </summary>
        private List<listaRecibo> BuscarDadosRecibo(int codigoCliente)
        {
            List<listaRecibo> recibos = new List<listaRecibo>();

            try
            {
                // Inner joins drop any event that lacks a matching launch, service or receivable,
                // so such events never reach the receipt.
                string sql = @"select rec.Codigo, CodServico, Complemento, Descricao, a.ValorFaturamento, rec.DataVencimento, rec.DataMovimento 
from ControleLancamentoEventos a  
inner join LancamentoEventos e  on a.CodLancamentoEventos  = e.Codigo 
inner join Servico s on s.Codigo = e.CodServico 
inner join ContaReceber rec on rec.Codigo = a.CodContaReceber 
where a.CodCliente = @Codigo and MesFaturamento = @Mes and AnoFaturamento = @Ano ";

                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@Codigo", codigoCliente);
                // Period filters come from the combo texts, so changing the combos during a batch
                // would change what later clients read.
                cmd.Parameters.AddWithValue("@Mes", cmbMesVencimento.Text);
                cmd.Parameters.AddWithValue("@Ano", cmbAnoVencimento.Text);

                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {                        
                        // Dates are converted to dd/MM/yyyy strings here, so the PDF code only
                        // prints them; a NULL date makes Convert.ToDateTime throw, which lands in
                        // the catch below.
                        recibos.Add(new listaRecibo
                        {
                            CodigoReceber = dr["Codigo"].ToString(),
                            CodServico = dr["CodServico"].ToString(),
                            Complemento = dr["Complemento"].ToString(),
                            DescricaoServico = dr["Descricao"].ToString(),
                            ValorFaturamento = Convert.ToDecimal(dr["ValorFaturamento"]),
                            DataVencimento = Convert.ToDateTime(dr["DataVencimento"]).ToString("dd/MM/yyyy"),
                            DataMovimento = Convert.ToDateTime(dr["DataMovimento"]).ToString("dd/MM/yyyy")

                        });
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // The error is shown in a message box and the rows read so far are returned; in a
                // batch this can appear once per failing client while the loop continues.
                System.Windows.Forms.MessageBox.Show("Erro ao buscar dados do recibo: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return recibos;
        }

        /// <summary>
        /// Returns the name, cpf and address of the client whose code is currently in
        /// txbCodCliente, which is why the batch loops write each client code there first.
        /// </summary>
        private DataTable BuscarDadosEmpresa()
        {
            DataTable dt = new DataTable();
            try
            {
                string sql = @"SELECT Nome, cpf, Endereco FROM Cliente WHERE Codigo = @Codigo";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                // The code is sent as the box text; when nothing matches, the table has no rows
                // and GerarReciboIndividual uses its fallbacks.
                cmd.Parameters.AddWithValue("@Codigo", txbCodCliente.Text);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
                conn.desconectar();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erro ao buscar dados da empresa: " + ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return dt;
        }

        /// <summary>
        /// Builds an in-memory one-row table with the five columns the receipt header reads, so no
        /// database call is made for the accountant.
        /// </summary>
        private DataTable BuscarDadosContador()
        {
            // Dados fixos do contador
            DataTable dt = new DataTable();
            dt.Columns.Add("Nome");
            dt.Columns.Add("CRC");
            dt.Columns.Add("Fone");
            dt.Columns.Add("CEP");
            dt.Columns.Add("Cidade");

            // Values are added in column order: Nome, CRC, Fone, CEP, Cidade.
            dt.Rows.Add("FULANO DE TAL EXEMPLO", "1SP000000/O-0", "0000-0000", "00000-000", "Cidade Exemplo - SP");

            return dt;
        }

        /// <summary>
        /// The Generate button only delegates; the confirmations and choice of path are in
        /// GerarReciboPDF.
        /// </summary>
        private void btnGerar_Click(object sender, EventArgs e)
        {
            GerarReciboPDF();
        }


        /// <summary>
        /// The Leave handler wired to the client box resolves what the user typed into a client
        /// code and name: a leading digit means a code lookup, anything else a name or nickname
        /// search among active clients of type NORMAL.
        /// </summary>
        private void txbNomeCliente_Leave_1(object sender, EventArgs e)
        {
            try
            {
                // Clearing the box also clears the code, so btnInserir_Click refuses to add an
                // empty client.
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }

                // Only the first character is checked; "12ABC" takes the code path, where a
                // non-numeric value makes the query fail and is reported as not found.
                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();

                        // Only active clients of type NORMAL can be found by code.
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL'";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                        conn.conectar();

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            // When no row matches, Read returns false and the column reads below
                            // throw, which the catch turns into the not-found message.
                            dr.Read();
                            txbCodCliente.Text = dr[0].ToString();
                            txbNomeCliente.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Both boxes are cleared so no stale code survives a failed lookup.
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        System.Windows.Forms.MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Focus();
                        return;
                    }
                }
                else
                {
                    conn.desconectar();

                    // The text is matched as a substring of either the name or the nickname; for
                    // example, "SILVA" matches "JOAO SILVA LTDA".
                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like  '%' + @nome + '%' or Apelido like  '%' + @nome + '%') and TipoCliente = 'NORMAL'";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@nome", txbNomeCliente.Text);
                    conn.conectar();
                    SqlDataReader drp = cmd.ExecuteReader();

                    // No match clears both boxes, returns focus to the name box and stops here.
                    if (!drp.HasRows)
                    {
                        System.Windows.Forms.MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }

                    int cont = 0;
                    int cod = 0;
                    string Nome = "";
                    // The loop counts the matches and keeps the last row's code and name, which
                    // are used only when the count is exactly one.
                    while (drp.Read())
                    {
                        cod = Convert.ToInt32(drp[0].ToString());
                        Nome = drp[1].ToString();
                        cont++;
                    }

                    // With several matches, the search dialog is opened with the typed text in
                    // parametros.pesquisa and parametros.codigo reset to 0; after it closes, a
                    // code above zero is taken as the chosen client.
                    if (cont != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;
                        PesquisaCliente pesq = new PesquisaCliente(false, true);
                        pesq.ShowDialog();

                        // A code of zero after the dialog means none was chosen, so focus returns
                        // to the name box and the code box is left unchanged.
                        if (parametros.codigo > 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                        }
                        else
                            txbNomeCliente.Focus();
                    }
                    else
                    {
                        // A single match fills both boxes directly without opening the search
                        // dialog.
                        txbNomeCliente.Text = Nome;
                        txbCodCliente.Text = cod.ToString();
                    }
                }
                // Runs after the code and name paths that do not return early, leaving the shared
                // connection disconnected.
                conn.desconectar();
            }
            catch (Exception erro)
            {
                System.Windows.Forms.MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Adds the client resolved in txbCodCliente to the grid, refusing an empty code or a code
        /// already present.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (txbCodCliente.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Cliente não pode ficar em branco!");
                txbNomeCliente.Focus();
                return;
            }

            // Duplicates are found by comparing column 0 as text with the code box, so "12" and
            // "012" count as different clients.
            for (int i = 0; i < dgvCliente.RowCount; i++)
            {
                if (dgvCliente.Rows[i].Cells[0].Value.ToString() == txbCodCliente.Text)
                {
                    System.Windows.Forms.MessageBox.Show("Já existe um lançamento para esse cliente!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbNomeCliente.Focus();
                    return;
                }
            }

            BuscaCampoTabela campo = new BuscaCampoTabela();
            // The name stored in column 1 is fetched again by code, using the Nome field of the
            // Cliente table.
            dgvCliente.Rows.Add(txbCodCliente.Text, campo.buscaCampoTabela("Nome", "Cliente", txbCodCliente.Text));
            dgvCliente.ClearSelection();
            // Scrolls so the newly added last row is visible; ClearSelection above leaves no row
            // highlighted.
            dgvCliente.FirstDisplayedScrollingRowIndex = dgvCliente.RowCount - 1;            
            conn.desconectar();
            txbCodCliente.Text = "";
            txbNomeCliente.Text = "";
            txbNomeCliente.Focus();
        }
        
        #endregion

        /// <summary>
        /// Replaces the grid contents with the clients of the chosen queue; choosing the blank
        /// entry leaves the grid empty.
        /// </summary>
        private void cmbFila_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is cleared before any check, so switching queues also discards clients
            // added by hand.
            dgvCliente.Rows.Clear();
            // While the DataSource is being assigned in buscaFila, ValueMember is still empty and
            // SelectedValue is not yet a queue code, so the handler stops here.
            if (cmbFila.ValueMember == "")
                return;

            // The blank first row carries DBNull, which maps to null and skips the query.
            int? codigoFila = cmbFila.SelectedValue == DBNull.Value ? (int?)null : Convert.ToInt32(cmbFila.SelectedValue);

            if (codigoFila != null)
            {
                conn.desconectar();
                // Each FilaD row ties a client to a queue header; every row found becomes one grid
                // row.
                string sql = "SELECT CodCliente from FilaD where CodFilaC = @CodFilaC";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@CodFilaC", codigoFila.Value);
                conn.conectar();

                using (IDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // Each client name is looked up separately by code, then the grid is
                        // scrolled to its newest row.
                        dgvCliente.Rows.Add(dr["CodCliente"].ToString(), campo.buscaCampoTabela("Nome", "Cliente", dr["CodCliente"].ToString()));
                        dgvCliente.ClearSelection();
                        dgvCliente.FirstDisplayedScrollingRowIndex = dgvCliente.RowCount - 1;
                    }
                }
            }
        }

        /// <summary>
        /// One receipt line, with every field already turned into its printable form except the
        /// value, which stays decimal so it can be summed.
        /// </summary>
        public class listaRecibo
        {
            public string CodigoReceber { get; set; }
            public string CodServico { get; set; }
            public string Complemento { get; set; }
            public string DescricaoServico { get; set; }
            /// <summary>
            /// Dates are stored already formatted as dd/MM/yyyy strings by BuscarDadosRecibo and
            /// are printed as they are.
            /// </summary>
            public string DataMovimento { get; set; }
            public string DataVencimento { get; set; }
            public decimal ValorFaturamento { get; set; }
        }
    }
}
