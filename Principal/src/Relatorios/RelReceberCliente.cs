/*
 * Lets a user pick a client, a date field and range, a payment status and a sort order, then
 * writes an accounts-receivable PDF with iTextSharp and opens it. Leaving the client box runs a
 * lookup by code or by name that fills the code box. When several names match, the lookup falls
 * back to the PesquisaCliente dialog through the shared parametros fields. The print button checks
 * the dates and then calls either the detailed report or the summary report. The detailed report
 * queries the matching clients and then each client's entries, while the summary report runs one
 * grouped query. Both reports build the same WHERE fragments from the form's control texts and
 * write to the same file, and every table cell goes through CriarCelulaTexto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Principal.Relatorios
{
    public partial class RelReceberCliente : Form
    {

        /// <summary>
        /// Builds the designer controls; the default filter values are set later in the Load
        /// handler.
        /// </summary>
        public RelReceberCliente()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by all instances and all cells: Helvetica with the CP1252 code page, not
        /// embedded, which covers the Portuguese accented letters in texts such as Situação.
        /// </summary>
        static BaseFont fonteBase = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);

        /// <summary>
        /// One connection helper for the lookup and both reports; each query calls desconectar
        /// before building its command and again after reading.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        public class ClientesReceber
        {
            public string codigoCliente { get; set; }
            public string nomeCliente { get; set; }
        }

        private void RelReceberCliente_Load(object sender, EventArgs e)
        {
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();
            cmbSituacao.Text = "Todos";
            cmbData.Text = "Vencimento";
            cmbOrdenar.Text = "Cliente";
        }

        /// <summary>
        /// Resolves what the user typed into a client, matching only active clients of type NORMAL.
        /// Text starting with a digit is looked up as an exact code, and anything else as part of a
        /// name. On success the name goes in txbFornecedor and the code in the disabled
        /// txbCodFornecedor, which the reports use as the client filter.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the name also clears the code, so the reports stop filtering by client.
                if (txbFornecedor.Text == "")
                {
                    txbCodFornecedor.Text = "";
                    return;
                }

                // Only the first character is checked, so an entry like 12ABC still takes the code
                // path.
                if (char.IsDigit(txbFornecedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string strsql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL'";
                        SqlCommand cmd = new SqlCommand(strsql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbFornecedor.Text);
                        conn.conectar();

                        // Read is not checked: when no row matches, reading column 0 throws and
                        // the catch below treats it like a missing record.
                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            reader.Read();
                            txbCodFornecedor.Text = reader[0].ToString();
                            txbFornecedor.Text = reader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the code path, not found or otherwise, clears both
                        // boxes, shows the not-found notice and returns focus to the name box.
                        txbFornecedor.Focus();
                        txbCodFornecedor.Text = "";
                        txbFornecedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Focus();
                        return;
                    }
                }
                else
                {
                    conn.desconectar();
                    string strsql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and nome like @nome and TipoCliente = 'NORMAL'";
                    SqlCommand cmd = new SqlCommand(strsql, conn.conectar());
                    // The text is wrapped in % so it matches anywhere in the name; for example ABC
                    // matches XABCY.
                    cmd.Parameters.AddWithValue("@nome", "%" + txbFornecedor.Text + "%");
                    conn.conectar();
                    SqlDataReader reader = cmd.ExecuteReader();
                    // No match: warn, clear both boxes and keep the user in the name box.
                    if (reader.HasRows == false)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Text = "";
                        txbCodFornecedor.Text = "";

                        conn.desconectar();
                        txbFornecedor.Focus();
                        return;
                    }

                    // The loop keeps only the values of the last row read; they are used only when
                    // exactly one row came back.
                    int count = 0;
                    int codigo = 0;
                    string NomeTemp = "";
                    while (reader.Read())
                    {
                        // Convert.ToInt32 throws on a non-numeric code, which the outer catch
                        // reports as an error message.
                        codigo = Convert.ToInt32(reader[0].ToString());
                        NomeTemp = reader[1].ToString();
                        count++;
                    }

                    // A single match is filled in directly, without opening the search dialog.
                    if (count == 1)
                    {
                        txbFornecedor.Text = NomeTemp;
                        txbCodFornecedor.Text = codigo.ToString();
                    }
                    else
                    {
                        // Several matches: the search dialog receives the typed text through
                        // parametros.pesquisa. Resetting parametros.codigo to 0 first means a
                        // value above 0 afterwards is taken as the chosen client, and
                        // parametros.pesquisa is then copied into the name box.
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbFornecedor.Text;
                        PesquisaCliente p = new PesquisaCliente(false);
                        p.ShowDialog();                        
                        if (parametros.codigo > 0)
                        {
                            txbFornecedor.Text = parametros.pesquisa;
                            txbCodFornecedor.Text = parametros.codigo.ToString();
                        }
                        else
                            txbFornecedor.Focus();
                    }
                }

                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Errors outside the inner code lookup, such as a failed connection or a bad code
                // value, are shown with their message.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Validates the period before either report runs. Both texts must parse as dates in the
        /// current culture, and the start may equal the end but not follow it. The report methods
        /// parse the same texts again with DateTime.Parse, which can rely on this check.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            DateTime inicio;
            DateTime fim;
            if (!DateTime.TryParse(dateInicio.Text, out inicio) || !DateTime.TryParse(dateFim.Text, out fim))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (DateTime.Compare(inicio, fim) > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Resumido por Cliente picks the one-query summary; otherwise the detailed report with
            // one table per client runs.
            if (chkResumidoCliente.Checked)
            {
                gerarRelatorioPDFResumido();
            }
            else
                gerarRelatorioPDF();

        }

        /// <summary>
        /// Writes the detailed report: a title and filter summary, then a bold heading and a
        /// six-column entry table for each client with matching entries. Each table ends with a
        /// subtotal row, and the last client's table also gets a grand total row. Queries run in
        /// two stages, first the distinct clients, then one query per client, both with the same
        /// date and status fragments.
        /// </summary>
        private void gerarRelatorioPDF()
        {
            FileStream filestream = null;
            try
            {
                // First page fits 49 lines, later pages 29. For example, 107 lines gives 1 +
                // ceil(58 / 29) = 3. quantidadeLinhas is 1 here, so totalPaginas stays 1.
                int totalPaginas = 1;// no caso quando só tiver 1 linha
                int quantidadeLinhas = 1;
                if (quantidadeLinhas > 49)
                    totalPaginas += (int)Math.Ceiling((quantidadeLinhas - 49) / 29.0f);

                // Each margin is 8 * mm, about 22.86 points on the A4 page.
                float mm = 2.8571427f;

                Document doc = new Document(PageSize.A4, 8 * mm, 8 * mm, 8 * mm, 8 * mm);//margens personalizadas

                string strarquivo = "ReceberCliente.pdf";
                // FileMode.Create overwrites any earlier report. If the file is open in another
                // program, opening the stream throws and the catch shows the message about closing
                // the PDF. Both report methods write this same path.
                filestream = new FileStream(@"C:\ObvaNo\" + strarquivo, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(doc, filestream);

                //Adiciona Nro página
                writer.PageEvent = new EventosDePagina(totalPaginas);
                // Content can be added only after Open; the page event is attached before it so it
                // applies from the first page.
                doc.Open();

                //Título
                Font fonteTitulo = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph title = new Paragraph($"Receber por Clientes", fonteTitulo);
                title.Alignment = Element.ALIGN_LEFT;
                title.SpacingAfter = 1;
                doc.Add(title);

                Font fonteSubTitulo = new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                // Shows the filter choices as typed in the controls, including the Situação text
                // even when the query drops the status condition for Pagamento.
                Paragraph subTitle = new Paragraph($"Empresa: {parametros.empresa}" +
                    $"\nSituação: {cmbSituacao.Text} " +
                    $"\nPeríodo de {cmbData.Text} {dateInicio.Text} até {dateFim.Text}", fonteSubTitulo);

                subTitle.Alignment = Element.ALIGN_LEFT;
                subTitle.SpacingAfter = 4;
                doc.Add(subTitle);

                //Carregar Clientes
                List<ClientesReceber> clientesReceber = new List<ClientesReceber>();

                // The dates become year-month-day text for the SQL parameters; yyy prints the full
                // year for four-digit years, so the value doesn't depend on the culture's date
                // order.
                string dataInicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                string dataFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

                string whereCliente = "";
                // An empty code box means all clients; the code condition is added only when the
                // lookup has filled the box.
                if (txbCodFornecedor.Text != "")
                    whereCliente = " and rec.CodCliente = @codCliente";

                string whereStatus = "";
                if (cmbSituacao.Text == "Pagos")
                    whereStatus = " and rec.DataPagamento is not null and rec.ValorPago is not null ";
                else if (cmbSituacao.Text == "Não Pagos")
                    whereStatus = " and rec.DataPagamento is null and rec.ValorPago is null ";

                string whereData = "";
                // Picks which date column the period applies to. With Pagamento the status
                // condition is dropped, and rows with no payment date cannot fall in the range in
                // any case.
                if (cmbData.Text == "Vencimento")
                    whereData = " and rec.DataVencimento between @dataInicio and @dataFim ";
                else if (cmbData.Text == "Movimento")
                    whereData = " and rec.DataMovimento between @dataInicio and @dataFim ";
                else if (cmbData.Text == "Pagamento")
                {
                    whereData = " and rec.DataPagamento between @dataInicio and @dataFim ";
                    whereStatus = "";
                }

                string chkOrdenar = "";
                if (chkDecrescente.Checked)
                    chkOrdenar = " desc ";

                // Only the six texts below produce an ORDER BY; any other text leaves the entries
                // unordered. DESC applies to that single column. The clause orders each client's
                // entries, and the client list too when Cliente is chosen; otherwise the list is by name.
                string ordenar = "";
                if (cmbOrdenar.Text == "Cliente")
                    ordenar = " order by cli.Nome " + chkOrdenar;
                else if (cmbOrdenar.Text == "Valor")
                    ordenar = " order by rec.Valor " + chkOrdenar;
                else if (cmbOrdenar.Text == "Movimento")
                    ordenar = " order by rec.DataMovimento " + chkOrdenar;
                else if (cmbOrdenar.Text == "Vencimento")
                    ordenar = " order by rec.DataVencimento " + chkOrdenar;
                else if (cmbOrdenar.Text == "Pagamento")
                    ordenar = " order by rec.DataPagamento " + chkOrdenar;
                else if (cmbOrdenar.Text == "Valor Pago")
                    ordenar = " order by rec.ValorPago " + chkOrdenar;

                conn.desconectar();
                // Groups by code and name so each client with at least one matching entry appears
                // once; whereCliente limits this list to the looked-up client.
                string strsql = "select cli.Codigo, cli.Nome " +
                                "from ContaReceber rec " +
                                "inner join Cliente cli on cli.Codigo = rec.CodCliente " +
                                "where rec.CodEmp = @codEmp " + whereCliente + " " + whereData + " " + whereStatus +
                                " group by cli.Codigo, cli.Nome " +
                                (cmbOrdenar.Text == "Cliente" ? ordenar : " order by cli.Nome ");
                SqlCommand cmd = new SqlCommand(strsql, conn.conectar());
                // @dataInicio and @dataFim are always added, even if whereData is empty; SQL
                // Server accepts parameters that the text does not use.
                cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa);
                cmd.Parameters.AddWithValue("@dataInicio", dataInicio);
                cmd.Parameters.AddWithValue("@dataFim", dataFim);
                if (whereCliente != "")
                    cmd.Parameters.AddWithValue("@codCliente", txbCodFornecedor.Text);
                conn.conectar();
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ClientesReceber c = new ClientesReceber
                    {
                        codigoCliente = reader["Codigo"].ToString(),
                        nomeCliente = reader["Nome"].ToString()
                    };
                    clientesReceber.Add(c);
                }
                conn.desconectar();

                //Corpo
                decimal valorTotal = 0;
                decimal valorPagoTotal = 0;
                // With no client there is no table, so the PDF then holds only the title and
                // filter lines.
                if (clientesReceber.Count > 0)
                {
                    // This first table is only a placeholder; each client with entries gets a new
                    // six-column table below.
                    PdfPTable table = new PdfPTable(1);
                    for (int i = 0; i < clientesReceber.Count; i++)
                    {
                        // Subtotals reset for each client, while valorTotal and valorPagoTotal
                        // carry across clients for the grand total.
                        decimal valorTotalCliente = 0;
                        decimal valorPagoTotalCliente = 0;

                        conn.desconectar();
                        // ISNULL turns missing amounts into 0, so decimal.Parse always gets a
                        // number. Style 103 turns the dates into dd/mm/yyyy text, and a null
                        // payment date prints as an empty cell.
                        string strsql2 = "select rec.Codigo, rec.CodCliente, rec.NomeCliente, " +
                                            "isnull(rec.Valor,0) Valor, " +
                                            "convert(varchar, DataMovimento, 103) as DataMovimento, " +
                                            "convert(varchar, DataVencimento, 103) as DataVencimento, " +
                                            "convert(varchar, DataPagamento, 103) as DataPagamento, " +
                                            "isnull(rec.ValorPago,0) as ValorPago " +
                                            "from ContaReceber rec " +
                                            "inner join Cliente cli on cli.Codigo = rec.CodCliente " +
                                            "where rec.CodEmp = @codEmp " +
                                            whereData + " " + whereStatus + " " +
                                            "and rec.CodCliente = @codigoCliente " + ordenar;

                        SqlCommand cmd2 = new SqlCommand(strsql2, conn.conectar());
                        cmd2.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa);
                        cmd2.Parameters.AddWithValue("@dataInicio", dataInicio);
                        cmd2.Parameters.AddWithValue("@dataFim", dataFim);
                        // The client condition here comes from the list just read, so whereCliente
                        // is not needed. With Cliente as the order, every row of this client
                        // shares the same name, so its entries come back in no defined order.
                        cmd2.Parameters.AddWithValue("@codigoCliente", clientesReceber[i].codigoCliente);
                        conn.conectar();
                        SqlDataReader reader2 = cmd2.ExecuteReader();

                        bool temRegistros = false;

                        // The header row and client heading are written only when this client has
                        // entries. The heading paragraph goes into the document before the table,
                        // so it prints above it.
                        if (reader2.HasRows == true)
                        {
                            // Header
                            table = new PdfPTable(6);
                            // The Título column gets 0.6 of 5.6 parts, about 10.7% of the row, and
                            // each other column about 17.9%.
                            float[] widths = new float[] { 0.6f, 1f, 1f, 1f, 1f, 1f };
                            table.SetWidths(widths);
                            table.DefaultCell.BorderWidth = 0;
                            table.WidthPercentage = 100;

                            // The header is the table's first row, so CriarCelulaTexto draws it
                            // white and the entry rows alternate starting with grey.
                            CriarCelulaTexto(table, "Título", alinhamentoHorz: PdfPCell.ALIGN_CENTER, negrito: true, tamanhoFonte: 8, alturaCelula: 15);
                            CriarCelulaTexto(table, "Valor", PdfPCell.ALIGN_CENTER, true, false, 8, 15);
                            CriarCelulaTexto(table, "Movimento", PdfPCell.ALIGN_CENTER, true, false, 8, 15);
                            CriarCelulaTexto(table, "Vencimento", PdfPCell.ALIGN_CENTER, true, false, 8, 15);
                            CriarCelulaTexto(table, "Pagamento", PdfPCell.ALIGN_CENTER, true, false, 8, 15);
                            CriarCelulaTexto(table, "Valor Pago", PdfPCell.ALIGN_CENTER, true, false, 8, 15);

                            temRegistros = true;

                            // Client headings use a bold 9-point font, replacing the normal one
                            // used for the filter lines.
                            fonteSubTitulo = new Font(fonteBase, 9, iTextSharp.text.Font.BOLD, BaseColor.Black);
                            subTitle = new Paragraph($"\nCliente: {clientesReceber[i].nomeCliente}-{clientesReceber[i].codigoCliente}", fonteSubTitulo);

                            subTitle.Alignment = Element.ALIGN_LEFT;
                            subTitle.SpacingAfter = 4;
                            doc.Add(subTitle);
                        }


                        while (reader2.Read())
                        {
                            // Both columns come from ISNULL, so they always hold numbers. ToString
                            // and Parse both use the current culture, so the text round-trips.
                            decimal valor = decimal.Parse(reader2["Valor"].ToString());
                            decimal valorPago = decimal.Parse(reader2["ValorPago"].ToString());

                            valorTotalCliente += valor;
                            valorPagoTotalCliente += valorPago;
                            valorTotal += valor;
                            valorPagoTotal += valorPago;

                            // A zero paid value prints as an empty cell. For example, an entry of
                            // 100.00 paid in full and one of 50.00 unpaid give rows 100.00/100.00
                            // and 50.00/blank, then a subtotal row of 150.00/100.00. Subtotals
                            // always print with N2, zero included.
                            string formValorPago = "";
                            if (valorPago > 0)
                                formValorPago = valorPago.ToString("N2");

                            // Cells follow the header order, one per column, so these six values
                            // complete one table row.
                            insereLinha(
                                table,
                                reader2["Codigo"].ToString(),
                                valor.ToString("N2"),
                                reader2["DataMovimento"].ToString(),
                                reader2["DataVencimento"].ToString(),
                                reader2["DataPagamento"].ToString(),
                                formValorPago
                                );
                        }
                        conn.desconectar();

                        //fecha cliente
                        if (temRegistros)
                            insereLinha(
                                table,
                                "",
                                valorTotalCliente.ToString("N2"),
                                "",
                                "",
                                "",
                                valorPagoTotalCliente.ToString("N2")
                                );

                        //fecha PDF
                        if (i == clientesReceber.Count - 1)//ultimo cliente
                        {
                            // The grand total goes into the last client's table as its final row,
                            // so it prints only when that table is added below.
                            insereLinha(
                                table,
                                "",
                                valorTotal.ToString("N2"),
                                "",
                                "",
                                "",
                                valorPagoTotal.ToString("N2")
                                );
                        }

                        //adiciona no PDF
                        if (temRegistros)
                            doc.Add(table);

                    }//for
                }


                // FileStream.Close can be called more than once, so this close and the one in
                // finally don't conflict.
                doc.Close();
                filestream.Close();

                String target = Path.Combine(@"C:\ObvaNo\" + strarquivo, strarquivo);

                // Starts a process with the PDF path as its file name to open the finished report.
                if (File.Exists(@"C:\ObvaNo\" + strarquivo))
                {
                    Process proc = new Process()
                    {
                        StartInfo = new ProcessStartInfo()
                        {
                            Arguments = @"/c start C:\ObvaNo\" + strarquivo,
                            FileName = @"C:\ObvaNo\" + strarquivo,
                            CreateNoWindow = true
                        }
                    };
                    proc.Start();
                }

            }
            catch
            {
                // Any exception in the report, whether from the file, the database or the PDF
                // library, ends here with this one message.
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                // Closes the stream when an exception came before the normal close; the ?. skips
                // it when the FileStream was never created.
                filestream?.Close();
            }
        }

        /// <summary>
        /// Writes the summary report: one four-column table with a row per client holding the
        /// summed amount and summed paid value, followed by a grand total row. The filters are
        /// built exactly as in the detailed report, but all the data comes from a single grouped
        /// query.
        /// </summary>
        private void gerarRelatorioPDFResumido()
        {
            FileStream filestream = null;
            try
            {
                int totalPaginas = 1;// no caso quando só tiver 1 linha
                int quantidadeLinhas = 1;
                if (quantidadeLinhas > 49)
                    totalPaginas += (int)Math.Ceiling((quantidadeLinhas - 49) / 29.0f);

                float mm = 2.8571427f;

                Document doc = new Document(PageSize.A4, 8 * mm, 8 * mm, 8 * mm, 8 * mm);//margens personalizadas

                string strarquivo = "ReceberCliente.pdf";
                filestream = new FileStream(@"C:\ObvaNo\" + strarquivo, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(doc, filestream);

                //Adiciona Nro página
                writer.PageEvent = new EventosDePagina(totalPaginas);
                doc.Open();

                //Título
                Font fonteTitulo = new Font(fonteBase, 17, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph title = new Paragraph($"Receber por Clientes", fonteTitulo);
                title.Alignment = Element.ALIGN_LEFT;
                title.SpacingAfter = 1;
                doc.Add(title);

                Font fonteSubTitulo = new Font(fonteBase, 9, iTextSharp.text.Font.NORMAL, BaseColor.Black);
                Paragraph subTitle = new Paragraph($"Empresa: {parametros.empresa}" +
                    $"\nSituação: {cmbSituacao.Text} " +
                    $"\nPeríodo de {cmbData.Text} {dateInicio.Text} até {dateFim.Text}", fonteSubTitulo);

                subTitle.Alignment = Element.ALIGN_LEFT;
                subTitle.SpacingAfter = 4;
                doc.Add(subTitle);

                string dataInicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
                string dataFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

                string whereCliente = "";
                if (txbCodFornecedor.Text != "")
                    whereCliente = " and rec.CodCliente = @codCliente";

                string whereStatus = "";
                if (cmbSituacao.Text == "Pagos")
                    whereStatus = " and rec.DataPagamento is not null and rec.ValorPago is not null ";
                else if (cmbSituacao.Text == "Não Pagos")
                    whereStatus = " and rec.DataPagamento is null and rec.ValorPago is null ";

                string whereData = "";
                if (cmbData.Text == "Vencimento")
                    whereData = " and rec.DataVencimento between @dataInicio and @dataFim ";
                else if (cmbData.Text == "Movimento")
                    whereData = " and rec.DataMovimento between @dataInicio and @dataFim ";
                else if (cmbData.Text == "Pagamento")
                {
                    whereData = " and rec.DataPagamento between @dataInicio and @dataFim ";
                    whereStatus = "";
                }

                string chkOrdenar = "";
                if (chkDecrescente.Checked)
                    chkOrdenar = " desc ";

                string ordenar = "";
                if (cmbOrdenar.Text == "Cliente")
                    ordenar = " order by cli.Nome " + chkOrdenar;
                else if (cmbOrdenar.Text == "Valor")
                    ordenar = " order by rec.Valor " + chkOrdenar;
                else if (cmbOrdenar.Text == "Movimento")
                    ordenar = " order by rec.DataMovimento " + chkOrdenar;
                else if (cmbOrdenar.Text == "Vencimento")
                    ordenar = " order by rec.DataVencimento " + chkOrdenar;
                else if (cmbOrdenar.Text == "Pagamento")
                    ordenar = " order by rec.DataPagamento " + chkOrdenar;
                else if (cmbOrdenar.Text == "Valor Pago")
                    ordenar = " order by rec.ValorPago " + chkOrdenar;


                decimal valorTotal = 0;
                decimal valorPagoTotal = 0;
                PdfPTable table = new PdfPTable(1);
                table = new PdfPTable(4);
                // The client name gets 3 of 5.6 parts, about 54% of the row.
                float[] widthsC = new float[] { 0.6f, 3f, 1f, 1f };
                table.SetWidths(widthsC);
                table.DefaultCell.BorderWidth = 0;
                table.WidthPercentage = 100;

                CriarCelulaTexto(table, "CodCli", alinhamentoHorz: PdfPCell.ALIGN_CENTER, negrito: true, tamanhoFonte: 8, alturaCelula: 15);
                CriarCelulaTexto(table, "Cliente", alinhamentoHorz: PdfPCell.ALIGN_LEFT, negrito: true, tamanhoFonte: 8, alturaCelula: 15);
                CriarCelulaTexto(table, "Valor Receber", alinhamentoHorz: PdfPCell.ALIGN_CENTER, negrito: true, tamanhoFonte: 8, alturaCelula: 15);
                CriarCelulaTexto(table, "Valor Pago", alinhamentoHorz: PdfPCell.ALIGN_CENTER, negrito: true, tamanhoFonte: 8, alturaCelula: 15);

                decimal totalTotal = 0;
                decimal totalPago = 0;
                conn.desconectar();
                // Groups by the code and name stored on each entry, so a client whose entries
                // carry different NomeCliente texts gets one row per text. SUM skips nulls, and
                // ISNULL turns a sum over only nulls into 0; for example, values 100 and 50 with
                // no paid values give Valor 150 and ValorPago 0.
                string strsql2 = "select rec.CodCliente, rec.NomeCliente, " +
                                    "isnull(sum(rec.Valor),0) Valor, " +
                                    "isnull(sum(rec.ValorPago),0) as ValorPago " +
                                    "from ContaReceber rec " +
                                    "inner join Cliente cli on cli.Codigo = rec.CodCliente " +
                                    "where rec.CodEmp = @codEmp " +
                                    whereData + " " + whereStatus + " " +
                                    whereCliente + " " +
                                    "group by rec.CodCliente, rec.NomeCliente";

                SqlCommand cmd2 = new SqlCommand(strsql2, conn.conectar());
                cmd2.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa);
                cmd2.Parameters.AddWithValue("@dataInicio", dataInicio);
                cmd2.Parameters.AddWithValue("@dataFim", dataFim);
                if (whereCliente != "")
                    cmd2.Parameters.AddWithValue("@codCliente", txbCodFornecedor.Text);
                conn.conectar();
                SqlDataReader reader2 = cmd2.ExecuteReader();

                bool temRegistros = false;

                // Decides only whether the table is added; with no rows, the header and the total
                // row never reach the document.
                if (reader2.HasRows == true)
                {
                    temRegistros = true;
                }

                while (reader2.Read())
                {
                    decimal valor = decimal.Parse(reader2["Valor"].ToString());
                    decimal valorPago = decimal.Parse(reader2["ValorPago"].ToString());

                    totalTotal += valor;
                    totalPago += valorPago;
                    valorTotal += valor;
                    valorPagoTotal += valorPago;

                    string formValorPago = "";
                    // A zero paid sum prints as a blank cell, while the grand total row below
                    // always prints with N2.
                    if (valorPago > 0)
                        formValorPago = valorPago.ToString("N2");

                    insereLinhaResumido(
                        table,
                        reader2["CodCliente"].ToString(),
                        reader2["NomeCliente"].ToString(),
                        valor.ToString("N2"),
                        formValorPago
                        );
                }
                conn.desconectar();

                //total GERAL
                insereLinhaResumido(table, "", "", valorTotal.ToString("N2"), valorPagoTotal.ToString("N2"));

                //adiciona no PDF
                if (temRegistros)
                    doc.Add(table);

                doc.Close();
                filestream.Close();

                String target = Path.Combine(@"C:\ObvaNo\" + strarquivo, strarquivo);

                if (File.Exists(@"C:\ObvaNo\" + strarquivo))
                {
                    Process proc = new Process()
                    {
                        StartInfo = new ProcessStartInfo()
                        {
                            Arguments = @"/c start C:\ObvaNo\" + strarquivo,
                            FileName = @"C:\ObvaNo\" + strarquivo,
                            CreateNoWindow = true
                        }
                    };
                    proc.Start();
                }

            }
            catch
            {
                MessageBox.Show("Verifique se o PDF já está aberto, se estiver, feche e gere novamente!");
            }
            finally
            {
                filestream?.Close();
            }
        }

        /// <summary>
        /// Adds one six-cell row in header order; PdfPTable starts a new row only after the sixth
        /// cell, so callers pass exactly six values each time. Every cell is centered, regular
        /// 8-point, 15 points high.
        /// </summary>
        private void insereLinha(PdfPTable tabela, string titulo, string valor, string movimento, string vencimento, string pagamento, string valorpago)
        {
            CriarCelulaTexto(tabela, titulo, alinhamentoHorz: PdfPCell.ALIGN_CENTER, negrito: false, tamanhoFonte: 8, alturaCelula: 15);
            CriarCelulaTexto(tabela, valor, PdfPCell.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, movimento, PdfPCell.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, vencimento, PdfPCell.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, pagamento, PdfPCell.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, valorpago, PdfPCell.ALIGN_CENTER, false, false, 8, 15);

        }

        /// <summary>
        /// Four-cell row matching the summary header; only the name cell is left-aligned.
        /// </summary>
        private void insereLinhaResumido(PdfPTable tabela, string codCliente, string nomeCliente, string valor, string valorPago)
        {
            CriarCelulaTexto(tabela, codCliente, PdfPCell.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, nomeCliente, alinhamentoHorz: PdfPCell.ALIGN_LEFT, negrito: false, tamanhoFonte: 8, alturaCelula: 15);
            CriarCelulaTexto(tabela, valor, PdfPCell.ALIGN_CENTER, false, false, 8, 15);
            CriarCelulaTexto(tabela, valorPago, PdfPCell.ALIGN_CENTER, false, false, 8, 15);

        }

        /// <summary>
        /// Builds one borderless cell with only a bottom line and adds it to the table. An italic
        /// flag combined with negrito gives BOLDITALIC, and no flags gives NORMAL, the regular
        /// font.
        /// </summary>
        private static void CriarCelulaTexto(PdfPTable tabela, string texto, int alinhamentoHorz = PdfPCell.ALIGN_LEFT, bool negrito = false, bool italico = false, int tamanhoFonte = 8, int alturaCelula = 15)
        {
            int fonteEstilo = iTextSharp.text.Font.NORMAL;// Variável para armazenar o estilo da fonte
            if (negrito && italico)
            {
                fonteEstilo = iTextSharp.text.Font.BOLDITALIC;
            }
            else if (negrito)
            {
                fonteEstilo = iTextSharp.text.Font.BOLD;
            }
            else if (italico)
            {
                fonteEstilo = iTextSharp.text.Font.ITALIC;
            }
            Font fonte = new Font(fonteBase, tamanhoFonte, fonteEstilo, BaseColor.Black);
            BaseColor corFundoCelula;

            // Rows.Count counts only completed rows, so the shade follows the row being filled:
            // row 0 (the header) is white, row 1 grey, row 2 white, and so on. All cells of one
            // row share the same colour.
            if (tabela.Rows.Count % 2 == 1)
                corFundoCelula = new BaseColor(0.95f, 0.95f, 0.95f);
            else
                corFundoCelula = BaseColor.White;

            PdfPCell celula = new PdfPCell(new Phrase(texto, fonte));
            celula.HorizontalAlignment = alinhamentoHorz;
            celula.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;

            celula.Border = 0; // Remove todas as bordas
            celula.BorderWidthBottom = 1; // Apenas borda inferior

            // FixedHeight keeps every row at the given height, whatever the text.
            celula.FixedHeight = alturaCelula; // Define altura fixa
            celula.PaddingBottom = 5; // Padding interno da célula

            celula.BackgroundColor = corFundoCelula;
            tabela.AddCell(celula);
        }

        private void RelReceberCliente_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form. KeyPreview lets the form see keys before the focused
            // control.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            // Enter moves focus to the next control and Shift+Enter to the previous one, by
            // sending Tab or Shift+Tab.
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Enter character handled, so the focused control doesn't process it itself
        /// after KeyDown has moved the focus.
        /// </summary>
        private void RelReceberCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

    }
}
