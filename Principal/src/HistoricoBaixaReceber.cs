/*
 * Lists one client's records from the BaixaReceber table between two dates in a grid, and prints a
 * receipt for the row the user clicks. Load fills the terminal, date and client labels from the
 * INI file and the shared parametros values, and reads the centralizer parameter. Buscar checks
 * both dates and then calls buscaReceber to fill the grid. CellClick copies the clicked row's
 * code, title list, amounts and payment code into fields and sets the flag that the print button
 * checks. impressaobaixa asks for a format and either hands the code to ImpressaoACBR or draws a
 * coupon in ImpressaoCrediario_PrintPage from those fields and further ContaReceber queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using ACBrLib.PosPrinter;

namespace Principal
{
    public class HistoricoBaixaReceber : Form
    {
        /// <summary>
        /// Every query below calls desconectar and conectar on this object around its command, and
        /// each command takes its connection from conectar.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command whose connection is set in Load; PrintPage reuses it to read the title
        /// list of the selected record, so Load must run before any printing.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        SqlDataReader dr;
        /// <summary>
        /// Y position, in page units, just past the last title row drawn by PrintPage. The payment
        /// section is placed relative to it.
        /// </summary>
        int resultadoprodutos;
        /// <summary>
        /// Used once, in Load, to read the centralizer parameter.
        /// </summary>
        Principal.Classes.BuscaParametroDinamico pd = new Principal.Classes.BuscaParametroDinamico();
        /// <summary>
        /// Holds the parameter value read in Load. The CUPOM branch of impressaobaixa tests it
        /// against "S".
        /// </summary>
        string impressaocentralizador = "";

        /// <summary>
        /// The INI path is built from the working directory, not the executable's folder.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
        /// <summary>
        /// Code of the row last clicked. It stays 0 until CellClick runs and is passed to both
        /// ImpressaoACBR routines and to PrintPage's Titulos query.
        /// </summary>
        int codigobaixa = 0;

        /// <summary>
        /// Displayed cell texts copied in CellClick. The three amounts are N2 strings; PrintPage
        /// parses them back with float.Parse and also prints them unchanged. pagamento holds the
        /// payment code, such as DIN or PIX.
        /// </summary>
        string valor, acrescimo, desconto, pagamento;
        /// <summary>
        /// Comma-separated title codes from the Titulos cell of the clicked row, expanded into SQL
        /// parameters by filtroTitulos.
        /// </summary>
        string titulos = "";

        /// <summary>
        /// 0 until a row is clicked, then 1. The print button only proceeds on 1.
        /// </summary>
        int selecionou = 0;

        /// <summary>
        /// Received in the constructor and passed on only in the centralizer path of
        /// impressaobaixa.
        /// </summary>
        private ACBrPosPrinter posPrinter;

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvVendas;
        private Button button1;
        private Button btnBuscar;
        private GroupBox groupDataVencimentoPagamento;
        private Label label2;
        private Label label1;
        private Panel panel1;
        private Label label3;
        private Label lblNomeCliente;
        private Label lblCodCliente;
        private Button btnImprimirRecibo;
        private PrintDocument ImpressaoCrediario;
        /// <summary>
        /// One preview dialog shared by every print; each preview assigns it the new PrintDocument
        /// before it is shown.
        /// </summary>
        private PrintPreviewDialog previaImpressao;
        /// <summary>
        /// Disabled box set to today's date on Load; PrintPage prints its text as the settlement
        /// date.
        /// </summary>
        private txtData txbDataAtual;
        /// <summary>
        /// Disabled box filled from the INI key CAIXA/Terminal; PrintPage prints it after "CAIXA
        /// :".
        /// </summary>
        private TextBox txbTerminal;
        private Label label21;
        private Label label23;
        private DataGridViewTextBoxColumn CodBaixa;
        private DataGridViewTextBoxColumn Estornado;
        private DataGridViewTextBoxColumn Pagto;
        private DataGridViewTextBoxColumn DataBaixa;
        private DataGridViewTextBoxColumn ValorBaixa;
        private DataGridViewTextBoxColumn Acrescimo;
        private DataGridViewTextBoxColumn Desconto;
        private DataGridViewTextBoxColumn Tit;
        private DataGridViewTextBoxColumn CodCaixa;
        private DataGridViewTextBoxColumn Usuario;
        private DataGridViewTextBoxColumn CodConta;
        /// <summary>
        /// Start and end of the search range. Both are parsed with the current culture, first by
        /// TryParse in btnBuscar and then by Parse in buscaReceber.
        /// </summary>
        private txtData dateFim;
        private txtData dateInicio;


        /// <summary>
        /// The printer is stored before the controls are built. No database work happens until
        /// Load.
        /// </summary>
        public HistoricoBaixaReceber(ACBrPosPrinter posPrinter)
        {
            this.posPrinter = posPrinter;
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        string filtroTitulos(SqlCommand comandoTitulos, string lista)
        {
            string[] codigos = lista.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string nomes = "";
            for (int i = 0; i < codigos.Length; i++)
            {
                comandoTitulos.Parameters.AddWithValue("@tit" + i, codigos[i].Trim(' ', '\''));
                nomes += (i > 0 ? ", " : "") + "@tit" + i;
            }
            return nomes;
        }

        /// <summary>
        /// Refills the grid with every BaixaReceber row of the current client (parametros.codigo)
        /// whose DataBaixa falls in the chosen range. It assumes both date boxes hold parseable
        /// text, which btnBuscar checks first.
        /// </summary>
        public void buscaReceber()
        {

            // "yyy" pads the year to at least three digits, so a four-digit year prints in full,
            // for example 2024-03-05.
            string dtInicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            string dtFim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");

            // The DataSource is cleared first because Rows.Clear throws on a data-bound grid.
            dgvVendas.DataSource = null;
            dgvVendas.Rows.Clear();
            dgvVendas.Refresh();


            // Style 103 gives dd/mm/yyyy and style 14 truncated to 8 characters gives hh:mi:ss, so
            // a value reads like "05/03/2024 14:07:30". The filter uses DataBaixa, and BETWEEN
            // includes both ends.
            string consulta = "select Codigo, Estornado, FormaPagamento, isnull(CodContaBancaria,0) as CodContaBancaria, UsuarioBaixa, CodCaixaC, CodCliente, NomeCliente, CONVERT(VARCHAR(10), DataHoraBaixa, 103) + ' '  + convert(VARCHAR(8), DataHoraBaixa, 14) as DataHoraBaixa, ValorBaixa, Acrescimo, Desconto, Titulos from BaixaReceber where DataBaixa between @inicio and @fim and CodCliente = @cliente";
            SqlCommand MyCommand2 = new SqlCommand(consulta, conn.conectar());
            MyCommand2.Parameters.AddWithValue("@inicio", dtInicio);
            MyCommand2.Parameters.AddWithValue("@fim", dtFim);
            // The client code is sent as a string parameter.
            MyCommand2.Parameters.AddWithValue("@cliente", parametros.codigo.ToString());
            conn.desconectar();
            conn.conectar();
            SqlDataReader leitura = MyCommand2.ExecuteReader();
            // When nothing is found, a message is shown and the grid stays empty.
            if (leitura.HasRows == false)
            {

                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                conn.desconectar();

            }
            else if (leitura.HasRows == true)
            {

                while (leitura.Read())
                {
                    // Amounts arrive as text and are parsed as float with the current culture. N2
                    // then gives two decimals with group separators, so 1234.5 becomes "1,234.50"
                    // under en-US. float.Parse accepts those separators, which lets PrintPage read
                    // the strings back.
                    float valorbaixa = float.Parse(leitura["ValorBaixa"].ToString());
                    float acrescimobaixa = float.Parse(leitura["Acrescimo"].ToString());
                    float descontobaixa = float.Parse(leitura["Desconto"].ToString());
                    
                    // The value order must match the grid columns: CodBaixa, Estornado, Pagto,
                    // DataBaixa, ValorBaixa, Acrescimo, Desconto, Tit, CodCaixa, Usuario,
                    // CodConta. CellClick and CellFormatting read cells by these indexes.
                    dgvVendas.Rows.Add(leitura["Codigo"].ToString(), leitura["Estornado"].ToString(), leitura["FormaPagamento"].ToString(),
                        leitura["DataHoraBaixa"].ToString(), valorbaixa.ToString("N2"), acrescimobaixa.ToString("N2"), descontobaixa.ToString("N2"), leitura["Titulos"].ToString(),
                        leitura["CodCaixaC"].ToString(), leitura["UsuarioBaixa"].ToString(), leitura["CodContaBancaria"].ToString());


                    // Runs after each added row, so no row looks selected when the grid is filled
                    // and a print still needs an explicit click.
                    dgvVendas.ClearSelection();

                }
            }
        }
        /// <summary>
        /// Prepares the shared command, the labels and the default date range, and reads the
        /// centralizer flag once per form opening.
        /// </summary>
        private void HistoricoBaixaReceber_Load(object sender, EventArgs e)
        {
           
            // PrintPage's Titulos lookup uses this connection.
            comando.Connection = conn.conectar();
            string terminalPC = ini.IniReadValue("CAIXA", "Terminal");
            txbTerminal.Text = terminalPC;


            txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // The client code and name come from the shared parametros values. PrintPage later
            // reads the code back from this label.
            lblCodCliente.Text = parametros.codigo.ToString();
            lblNomeCliente.Text = parametros.nome;

            // The search range defaults to today through today.
            this.dateInicio.Text = DateTime.Now.ToShortDateString();
            this.dateFim.Text = DateTime.Now.ToShortDateString();

            // The default is "N", which keeps the drawn coupon for the CUPOM format.
            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", parametros.CodEmpresa, "PDV",
              "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");

            dateInicio.Focus();
        }

        /// <summary>
        /// buscaReceber calls DateTime.Parse, which throws on text it cannot read; this check turns
        /// that case into a message instead.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            DateTime dataInicio;
            DateTime dataFim;
            // The || short-circuits, so when the start date fails the end date is not parsed.
            if (!DateTime.TryParse(dateInicio.Text, out dataInicio) || !DateTime.TryParse(dateFim.Text, out dataFim))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            buscaReceber();
        }

        /// <summary>
        /// Runs for each cell as it is displayed, so the colours follow whatever values
        /// buscaReceber put in the grid.
        /// </summary>
        private void dgvVendas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Columns 4, 5 and 6 (value, surcharge, discount) get a whole-column style, so each
            // column is coloured once it has a value.
            if (e.Value != null && e.ColumnIndex == 4)
            {
                DataGridViewColumn column = dgvVendas.Columns[e.ColumnIndex];
                column.DefaultCellStyle.BackColor = Color.Green;
                column.DefaultCellStyle.ForeColor = Color.White;
            }

            if (e.Value != null && e.ColumnIndex == 5)
            {
                DataGridViewColumn column = dgvVendas.Columns[e.ColumnIndex];
                column.DefaultCellStyle.BackColor = Color.Blue;
                column.DefaultCellStyle.ForeColor = Color.White;
            }

            if (e.Value != null && e.ColumnIndex == 6)
            {
                DataGridViewColumn column = dgvVendas.Columns[e.ColumnIndex];
                column.DefaultCellStyle.BackColor = Color.Red;
                column.DefaultCellStyle.ForeColor = Color.White;
            }

            // The Est column is coloured per cell: "N" is blue and "S", meaning reversed, is red.
            if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("N"))
            {
                e.CellStyle.BackColor = Color.Blue;
                e.CellStyle.ForeColor = Color.White;
            }
            else if (e.Value != null && e.ColumnIndex == 1 && e.Value.Equals("S"))
            {
                e.CellStyle.BackColor = Color.Red;
                e.CellStyle.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Relies on KeyPreview being set in InitializeComponent.
        /// </summary>
        private void HistoricoBaixaReceber_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, the form sees keys before its controls.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Enter moves to the next control and Shift+Enter to the previous one.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void HistoricoBaixaReceber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Without this, the Enter character would still reach the control that gets focus.
            if (e.KeyChar == (char)Keys.Return)
            {
                // The Enter character is marked handled so it is not passed on after focus has
                // moved.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Guards against printing before CellClick has filled codigobaixa, titulos and the amount
        /// fields.
        /// </summary>
        private void btnImprimirRecibo_Click(object sender, EventArgs e)
        {
            // selecionou becomes 1 only in CellClick.
            if (selecionou == 1)
                impressaobaixa();
            else
            {
                MessageBox.Show("Não foi selecionado nenhum título para impressão do recibo");
            }
        }


        /// <summary>
        /// The format is read from parametros.impressaovenda after the ImpressaoVendas dialog
        /// closes. Only "GRÁFICA" and "CUPOM" print anything.
        /// </summary>
        void impressaobaixa()
        {
            // Constructed with false and shown modally, so the format is read only after the user
            // closes it.
            ImpressaoVendas formai = new ImpressaoVendas(false);

            formai.ShowDialog();
            string formaimpressao = parametros.impressaovenda.ToString();

            // The two format checks are separate ifs on one string, so at most one branch runs;
            // any other value prints nothing.
            if (formaimpressao == "GRÁFICA")
            {

                Principal.Classes.ImpressaoACBR nota = new Principal.Classes.ImpressaoACBR();
                // The graphical receipt is built from the record code alone.
                nota.impressaoBaixaGrafico(this.codigobaixa.ToString());
            }

            if (formaimpressao == "CUPOM")
            {
                //impressão cupom
                PrintDocument Imp = new PrintDocument();
                // Set the printer name and print the document.
                string impressora = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");

                string visualiza = ini.IniReadValue("IMPRESSORA", "VISUALIZA");
                Imp.PrinterSettings.PrinterName = impressora;
                Imp.DocumentName = "Cupom";



                // The titles are counted only to size the page; this query runs before the
                // centralizer check, so it runs on both paths.
                int quantidadeTitulos = 0;
                conn.desconectar();
                SqlCommand MyCommand2 = new SqlCommand();
                // The IN list comes from the titulos field of the clicked row, with one parameter
                // per code.
                string consulta = "SELECT Codigo, Valor, ValorPago, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where Codigo in (" + filtroTitulos(MyCommand2, titulos) + ")";
                MyCommand2.CommandText = consulta;
                MyCommand2.Connection = conn.conectar();
                conn.conectar();
                SqlDataReader myReader2 = MyCommand2.ExecuteReader();
                if (myReader2.HasRows == true)
                {
                    while (myReader2.Read())
                    {
                        quantidadeTitulos++;
                    }
                }

                // The paper height grows by 20 hundredths of an inch per title. Three titles give
                // 285 x 450. With zero titles or more than 1000, the printer's default size is
                // kept.
                if (quantidadeTitulos > 0 && quantidadeTitulos <= 1000)
                {
                    Imp.DefaultPageSettings.PaperSize = new PaperSize("Cupom", 285, (390 + (quantidadeTitulos * 20)));
                }



                // When the centralizer parameter is "S", the receipt goes through the ACBr POS
                // printer and the drawn coupon is not used.
                if (this.impressaocentralizador == "S")
                {
                    string caminho = ini.IniReadValue("IMPRESSORAVENDAS", "CAMINHO");
                    if (caminho == null || caminho == "")
                        caminho = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");

                    Principal.Classes.ImpressaoACBR nota = new Principal.Classes.ImpressaoACBR();
                    // The ACBr routine receives the record code and the POS printer passed to this
                    // form's constructor.
                    nota.impressaoRecibo(this.codigobaixa.ToString(), posPrinter);
                }
                else
                {
                    // The handler is attached to a fresh PrintDocument on each print, so it is
                    // never subscribed twice.
                    Imp.PrintPage += new PrintPageEventHandler(ImpressaoCrediario_PrintPage);
                    // Only the exact value "Sim" shows a maximized preview; any other value prints
                    // straight to the printer named in the INI file.
                    if (visualiza == "Sim")
                    {
                        previaImpressao.Document = Imp;
                        previaImpressao.WindowState = FormWindowState.Maximized;
                        previaImpressao.ShowDialog();
                    }
                    else
                    {
                        // Print goes to the printer named in the INI file; an empty name leaves
                        // PrintDocument on its default printer.
                        Imp.Print();
                    }
                }
            }
        }


        /// <summary>
        /// Builds a four-column table of the selected titles. The Valor column holds ValorPago
        /// formatted as N2.
        /// </summary>
        DataTable buscaDadosImpessaoRecibo()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("Codigo");
            dt.Columns.Add("DataMovimento");
            dt.Columns.Add("DataVencimento");
            dt.Columns.Add("Valor");

            conn.desconectar();
            SqlCommand MyCommand2 = new SqlCommand();
            string consulta = "SELECT Codigo, Valor, ValorPago, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where Codigo in (" + filtroTitulos(MyCommand2, titulos) + ")";
            MyCommand2.CommandText = consulta;
            MyCommand2.Connection = conn.conectar();
            conn.conectar();
            SqlDataReader myReader23 = MyCommand2.ExecuteReader();
            if (myReader23.HasRows == true)
            {
                while (myReader23.Read())
                {

                    float valor = float.Parse(myReader23["Valor"].ToString());
                    float valorpago = float.Parse(myReader23["ValorPago"].ToString());

                    dt.Rows.Add(myReader23["Codigo"].ToString(), myReader23["DataMovimento"].ToString(), myReader23["DataVencimento"].ToString(), valorpago.ToString("N2"));

                }
            }
            conn.desconectar();
            return dt;


        }

        /// <summary>
        /// Draws the whole coupon on one page; HasMorePages is never set. It runs three queries:
        /// the client's open CRD balance, the Titulos list of codigobaixa, and the ContaReceber
        /// rows of those titles. Header lines step 15 units from y = 10. Each title row then steps
        /// 15 from y = 175, and the payment block follows resultadoprodutos.
        /// </summary>
        private void ImpressaoCrediario_PrintPage(object sender, PrintPageEventArgs ev)
        {
            string pagamento = "";
            if (parametros.formapagamentopdv2 == "DIN")
                pagamento = "Dinheiro";
            if (parametros.formapagamentopdv2 == "CRC")
                pagamento = "Cartão";
            if (parametros.formapagamentopdv2 == "CHV" || parametros.formapagamentopdv2 == "CHP")
                pagamento = "Cheque";

            Font fonte = new Font("Segoe UI", 17, FontStyle.Bold);
            Font fonteItalico = new Font("Segoe UI", 8, FontStyle.Bold);
            Font fonteItalico2 = new Font("Segoe UI", 7, FontStyle.Regular);

            conn.desconectar();
            float totalrestante = 0;
            // The remaining balance is the sum of the client's open CRD titles, meaning those with
            // no ValorPago and no DataPagamento. The aggregate always returns one row, and isnull
            // turns "no titles" into 0.
            string consulta8 = "select isnull(sum(Valor),0) Valor from ContaReceber where codCliente = @cliente and valorPago is null and DataPagamento is null and TipoPagamento = 'CRD'";
            SqlCommand MyCommand8 = new SqlCommand(consulta8, conn.conectar());
            // The client code comes from the label set in Load, not from the grid row.
            MyCommand8.Parameters.AddWithValue("@cliente", this.lblCodCliente.Text);
            conn.conectar();
            using (IDataReader myReader = MyCommand8.ExecuteReader())
            {
                myReader.Read();
                totalrestante = float.Parse(myReader["Valor"].ToString());
            }
                conn.desconectar();
            // Page units are hundredths of an inch, matching the 285-wide paper set in
            // impressaobaixa.
            ev.Graphics.DrawString("-----------------------RECIBO DE BAIXA-----------------------", fonteItalico, Brushes.Black, new Point(5, 10));
            ev.Graphics.DrawString(parametros.empresa, fonteItalico, Brushes.Black, new Point(5, 25));
            ev.Graphics.DrawString("CAIXA : " + this.txbTerminal.Text, fonteItalico2, Brushes.Black, new Point(5, 40));
            ev.Graphics.DrawString("USUÁRIO : " + parametros.usuario, fonteItalico2, Brushes.Black, new Point(5, 55));
            // hh is the 12-hour clock and t is the first letter of the AM/PM designator. The time
            // is taken when the page is drawn, and the date line uses the date set on load.
            ev.Graphics.DrawString("HORA DA BAIXA: " + DateTime.Now.ToString("hh:mm:ss t"), fonteItalico2, Brushes.Black, new Point(5, 70));
            ev.Graphics.DrawString("DATA DA BAIXA: " + this.txbDataAtual.Text, fonteItalico2, Brushes.Black, new Point(5, 85));
            ev.Graphics.DrawString("CLIENTE : " + this.lblCodCliente.Text + "-" + this.lblNomeCliente.Text, fonteItalico2, Brushes.Black, new Point(5, 100));
            string formapagamento = "";

            // "this." is required because the local pagamento declared above shadows the field.
            // The field holds the payment code of the selected grid row.
            if (this.pagamento == "DIN")
                formapagamento = "Dinheiro";

            if (this.pagamento == "CRC")
                formapagamento = "Cartão";

            if (this.pagamento == "CHV")
                formapagamento = "Cheque a Vista";

            if (this.pagamento == "CHP")
                formapagamento = "Cheque a Prazo";

            if (this.pagamento == "PIX")
                formapagamento = "PIX";

            ev.Graphics.DrawString("PAGAMENTO : " + formapagamento, fonteItalico2, Brushes.Black, new Point(5, 115));
            
            ev.Graphics.DrawString("---------------------------TÍTULOS---------------------------", fonteItalico, Brushes.Black, new Point(5, 130));
            ev.Graphics.DrawString("Título", fonteItalico, Brushes.Black, new Point(5, 145));
            ev.Graphics.DrawString("Movimento", fonteItalico, Brushes.Black, new Point(60, 145));
            ev.Graphics.DrawString("Vencimento", fonteItalico, Brushes.Black, new Point(130, 145));
            ev.Graphics.DrawString("Valor", fonteItalico, Brushes.Black, new Point(220, 145));
            ev.Graphics.DrawString("--------------------------------------------------------------------", fonteItalico, Brushes.Black, new Point(5, 160));

            conn.desconectar();
            conn.conectar();
            // The title list printed here is read again from BaixaReceber by the selected code,
            // not taken from the titulos field.
            comando.CommandText = "select Titulos from BaixaReceber where Codigo = '" + this.codigobaixa.ToString() + "'";
            SqlDataReader mreader = comando.ExecuteReader();
            mreader.Read();

            string titulo = mreader["Titulos"].ToString();
            conn.desconectar();
            
            int linhaatual = 0;
            conn.desconectar();
            SqlCommand MyCommand = new SqlCommand();
            // The same IN-list query as in impressaobaixa, but built from the Titulos value just
            // read.
            string consulta = "SELECT Codigo, Valor, ValorPago, convert(varchar, DataMovimento, 103) as DataMovimento, convert(varchar, DataVencimento, 103) as DataVencimento from ContaReceber where Codigo in (" + filtroTitulos(MyCommand, titulo) + ")";
            MyCommand.CommandText = consulta;
            MyCommand.Connection = conn.conectar();
            conn.conectar();
            SqlDataReader myReader2 = MyCommand.ExecuteReader();
            if (myReader2.HasRows == true)
            {
                while (myReader2.Read())
                {

                    float valor = float.Parse(myReader2["Valor"].ToString());
                    float valorpago = float.Parse(myReader2["ValorPago"].ToString());

                    ev.Graphics.DrawString(myReader2["Codigo"].ToString(), fonteItalico2, Brushes.Black, new Point(5, 175 + (linhaatual * 15)));
                    ev.Graphics.DrawString(myReader2["DataMovimento"].ToString(), fonteItalico2, Brushes.Black, new Point(60, 175 + (linhaatual * 15)));
                    ev.Graphics.DrawString(myReader2["DataVencimento"].ToString(), fonteItalico2, Brushes.Black, new Point(130, 175 + (linhaatual * 15)));
                    // The printed value is ValorPago, not Valor.
                    ev.Graphics.DrawString(valorpago.ToString("N2"), fonteItalico2, Brushes.Black, new Point(220, 175 + (linhaatual * 15)));
                    

                    // This holds the y of the row after the last title; with three titles the rows
                    // sit at 175, 190 and 205 and this ends at 220. With no titles the field keeps
                    // its previous value, which starts at 0.
                    resultadoprodutos = 190 + (linhaatual * 15);
                    linhaatual++;
                }
            }

            // With three titles resultadoprodutos is 220, so this line sits at 235, Total Pago at
            // 295, Restante at 325 and the last line at 365, inside the 450 height set for three
            // titles.
            ev.Graphics.DrawString("---------------------------PAGAMENTO-------------------------", fonteItalico, Brushes.Black, new Point(5, resultadoprodutos + 15));

            // Rebuilds the gross total before adjustment from the grid's N2 strings, parsed with
            // the current culture. With valor 90 and desconto 10 it shows 100, and with valor 110
            // and acrescimo 10 it shows 100. If both are positive, only the discount is added
            // back.
            float totalGeral = 0;
            if(float.Parse(this.desconto) > 0)
                totalGeral = float.Parse(this.valor) + float.Parse(this.desconto);
            else if (float.Parse(this.acrescimo) > 0)
                totalGeral = float.Parse(this.valor) - float.Parse(this.acrescimo);
            else
                totalGeral = float.Parse(this.valor);


            ev.Graphics.DrawString("Total Geral: ", fonteItalico2, Brushes.Black, new Point(5, resultadoprodutos + 30));
            ev.Graphics.DrawString("R$ "+totalGeral.ToString("N2"), fonteItalico2, Brushes.Black, new Point(90, resultadoprodutos + 30));
            ev.Graphics.DrawString("Acréscimo: ", fonteItalico2, Brushes.Black, new Point(5, resultadoprodutos + 45));
            // The surcharge and discount are printed as the grid's N2 strings, not recomputed.
            ev.Graphics.DrawString("R$ "+this.acrescimo, fonteItalico2, Brushes.Black, new Point(90, resultadoprodutos + 45));
            ev.Graphics.DrawString("Desconto: ", fonteItalico2, Brushes.Black, new Point(5, resultadoprodutos + 60));
            ev.Graphics.DrawString("R$ "+this.desconto, fonteItalico2, Brushes.Black, new Point(90, resultadoprodutos + 60));
            ev.Graphics.DrawString("Total Pago: ", fonteItalico, Brushes.Black, new Point(5, resultadoprodutos + 75));
            ev.Graphics.DrawString("R$ " + this.valor, fonteItalico, Brushes.Black, new Point(90, resultadoprodutos + 75));
            ev.Graphics.DrawString("----------------------------------------------------------------", fonteItalico, Brushes.Black, new Point(5, resultadoprodutos + 90));
            // totalrestante comes from the first query and is printed as N2.
            ev.Graphics.DrawString("Restante: R$" + totalrestante.ToString("N2"), fonteItalico, Brushes.Black, new Point(5, resultadoprodutos + 105));
            
            ev.Graphics.DrawString("**********Este não é documento fiscal**********", fonteItalico, Brushes.Black, new Point(20, resultadoprodutos + 130));
            ev.Graphics.DrawString("OBRIGADO PELA PREFERÊNCIA", fonteItalico, Brushes.Black, new Point(5, resultadoprodutos + 145));

        }

        /// <summary>
        /// Copies the selected row's cells as their displayed text, with money in N2 format. The
        /// print routines read these fields, so a row must be clicked before printing.
        /// </summary>
        private void dgvVendas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // Cell 0 holds the Codigo text added by buscaReceber; int.Parse throws if that text is
            // not a whole number.
            this.codigobaixa = int.Parse(dgvVendas.Rows[e.RowIndex].Cells[0].Value.ToString());
            this.titulos = dgvVendas.Rows[e.RowIndex].Cells[7].Value.ToString();
            // Cells 4 to 6 hold the N2 strings made in buscaReceber, so the fields keep the grid's
            // formatting.
            this.valor = dgvVendas.Rows[e.RowIndex].Cells[4].Value.ToString();
            this.acrescimo = dgvVendas.Rows[e.RowIndex].Cells[5].Value.ToString();
            this.desconto = dgvVendas.Rows[e.RowIndex].Cells[6].Value.ToString();
            this.pagamento = dgvVendas.Rows[e.RowIndex].Cells[2].Value.ToString();
            dgvVendas.EndEdit();

            selecionou = 1;
        }

        /// <summary>
        /// Disposes the designer container, then the form's own controls through the base class.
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
        /// Builds the controls. The column order added to dgvVendas sets the indexes 0 to 10 that
        /// buscaReceber's Rows.Add, CellClick and CellFormatting rely on. KeyPreview is set here,
        /// and so are the event hooks for Load, the keys, the buttons and the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoricoBaixaReceber));
            this.dgvVendas = new DataGridView();
            this.CodBaixa = new DataGridViewTextBoxColumn();
            this.Estornado = new DataGridViewTextBoxColumn();
            this.Pagto = new DataGridViewTextBoxColumn();
            this.DataBaixa = new DataGridViewTextBoxColumn();
            this.ValorBaixa = new DataGridViewTextBoxColumn();
            this.Acrescimo = new DataGridViewTextBoxColumn();
            this.Desconto = new DataGridViewTextBoxColumn();
            this.Tit = new DataGridViewTextBoxColumn();
            this.CodCaixa = new DataGridViewTextBoxColumn();
            this.Usuario = new DataGridViewTextBoxColumn();
            this.CodConta = new DataGridViewTextBoxColumn();
            this.button1 = new Button();
            this.btnBuscar = new Button();
            this.groupDataVencimentoPagamento = new GroupBox();
            this.dateFim = new txtData();
            this.dateInicio = new txtData();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.lblNomeCliente = new Label();
            this.lblCodCliente = new Label();
            this.label3 = new Label();
            this.btnImprimirRecibo = new Button();
            this.ImpressaoCrediario = new PrintDocument();
            this.previaImpressao = new PrintPreviewDialog();
            this.txbDataAtual = new txtData();
            this.txbTerminal = new TextBox();
            this.label21 = new Label();
            this.label23 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendas)).BeginInit();
            this.groupDataVencimentoPagamento.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvVendas
            // 
            this.dgvVendas.AllowUserToAddRows = false;
            this.dgvVendas.AllowUserToDeleteRows = false;
            this.dgvVendas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvVendas.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvVendas.BorderStyle = BorderStyle.Fixed3D;
            this.dgvVendas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVendas.Columns.AddRange(new DataGridViewColumn[] {
            this.CodBaixa,
            this.Estornado,
            this.Pagto,
            this.DataBaixa,
            this.ValorBaixa,
            this.Acrescimo,
            this.Desconto,
            this.Tit,
            this.CodCaixa,
            this.Usuario,
            this.CodConta});
            this.dgvVendas.Location = new Point(12, 71);
            this.dgvVendas.Name = "dgvVendas";
            this.dgvVendas.ReadOnly = true;
            this.dgvVendas.RowHeadersVisible = false;
            this.dgvVendas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvVendas.Size = new Size(813, 266);
            this.dgvVendas.TabIndex = 136;
            this.dgvVendas.CellClick += new DataGridViewCellEventHandler(this.dgvVendas_CellClick);
            this.dgvVendas.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvVendas_CellFormatting);
            // 
            // CodBaixa
            // 
            this.CodBaixa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.CodBaixa.HeaderText = "CodBaixa";
            this.CodBaixa.Name = "CodBaixa";
            this.CodBaixa.ReadOnly = true;
            this.CodBaixa.Width = 80;
            // 
            // Estornado
            // 
            this.Estornado.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Estornado.HeaderText = "Est";
            this.Estornado.Name = "Estornado";
            this.Estornado.ReadOnly = true;
            this.Estornado.Width = 30;
            // 
            // Pagto
            // 
            this.Pagto.HeaderText = "Pagto";
            this.Pagto.Name = "Pagto";
            this.Pagto.ReadOnly = true;
            this.Pagto.Width = 60;
            // 
            // DataBaixa
            // 
            this.DataBaixa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.DataBaixa.HeaderText = "Data Baixa";
            this.DataBaixa.Name = "DataBaixa";
            this.DataBaixa.ReadOnly = true;
            this.DataBaixa.Width = 130;
            // 
            // ValorBaixa
            // 
            this.ValorBaixa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ValorBaixa.HeaderText = "Valor";
            this.ValorBaixa.Name = "ValorBaixa";
            this.ValorBaixa.ReadOnly = true;
            this.ValorBaixa.Width = 80;
            // 
            // Acrescimo
            // 
            this.Acrescimo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Acrescimo.HeaderText = "Acrescimo";
            this.Acrescimo.Name = "Acrescimo";
            this.Acrescimo.ReadOnly = true;
            this.Acrescimo.Width = 81;
            // 
            // Desconto
            // 
            this.Desconto.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Desconto.HeaderText = "Desconto";
            this.Desconto.Name = "Desconto";
            this.Desconto.ReadOnly = true;
            this.Desconto.Width = 78;
            // 
            // Tit
            // 
            this.Tit.HeaderText = "Titulos";
            this.Tit.Name = "Tit";
            this.Tit.ReadOnly = true;
            this.Tit.Width = 63;
            // 
            // CodCaixa
            // 
            this.CodCaixa.HeaderText = "Cod Caixa";
            this.CodCaixa.Name = "CodCaixa";
            this.CodCaixa.ReadOnly = true;
            this.CodCaixa.Width = 80;
            // 
            // Usuario
            // 
            this.Usuario.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Usuario.HeaderText = "Usuario";
            this.Usuario.Name = "Usuario";
            this.Usuario.ReadOnly = true;
            // 
            // CodConta
            // 
            this.CodConta.HeaderText = "Cod Conta";
            this.CodConta.Name = "CodConta";
            this.CodConta.ReadOnly = true;
            this.CodConta.Width = 82;
            // 
            // button1
            // 
            this.button1.Location = new Point(750, 342);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 137;
            this.button1.Text = "Sair";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new Point(272, 19);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(75, 23);
            this.btnBuscar.TabIndex = 4;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // groupDataVencimentoPagamento
            // 
            this.groupDataVencimentoPagamento.Controls.Add(this.dateFim);
            this.groupDataVencimentoPagamento.Controls.Add(this.dateInicio);
            this.groupDataVencimentoPagamento.Controls.Add(this.label2);
            this.groupDataVencimentoPagamento.Controls.Add(this.label1);
            this.groupDataVencimentoPagamento.ForeColor = SystemColors.Control;
            this.groupDataVencimentoPagamento.Location = new Point(17, 8);
            this.groupDataVencimentoPagamento.Name = "groupDataVencimentoPagamento";
            this.groupDataVencimentoPagamento.Size = new Size(249, 36);
            this.groupDataVencimentoPagamento.TabIndex = 1;
            this.groupDataVencimentoPagamento.TabStop = false;
            this.groupDataVencimentoPagamento.Text = "Período de Baixa";
            // 
            // dateFim
            // 
            this.dateFim.Location = new Point(153, 12);
            this.dateFim.Name = "dateFim";
            this.dateFim.Size = new Size(84, 20);
            this.dateFim.TabIndex = 1;
            // 
            // dateInicio
            // 
            this.dateInicio.Location = new Point(31, 12);
            this.dateInicio.Name = "dateInicio";
            this.dateInicio.Size = new Size(84, 20);
            this.dateInicio.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(124, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "Até";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 13);
            this.label1.TabIndex = 89;
            this.label1.Text = "De";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(1, 150, 170);
            this.panel1.Controls.Add(this.lblNomeCliente);
            this.panel1.Controls.Add(this.lblCodCliente);
            this.panel1.Controls.Add(this.btnBuscar);
            this.panel1.Controls.Add(this.groupDataVencimentoPagamento);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(813, 53);
            this.panel1.TabIndex = 0;
            // 
            // lblNomeCliente
            // 
            this.lblNomeCliente.AutoSize = true;
            this.lblNomeCliente.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblNomeCliente.ForeColor = Color.White;
            this.lblNomeCliente.Location = new Point(413, 22);
            this.lblNomeCliente.Name = "lblNomeCliente";
            this.lblNomeCliente.Size = new Size(11, 16);
            this.lblNomeCliente.TabIndex = 6;
            this.lblNomeCliente.Text = ".";
            // 
            // lblCodCliente
            // 
            this.lblCodCliente.AutoSize = true;
            this.lblCodCliente.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCodCliente.ForeColor = Color.White;
            this.lblCodCliente.Location = new Point(381, 22);
            this.lblCodCliente.Name = "lblCodCliente";
            this.lblCodCliente.Size = new Size(11, 16);
            this.lblCodCliente.TabIndex = 5;
            this.lblCodCliente.Text = ".";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(9, 347);
            this.label3.Name = "label3";
            this.label3.Size = new Size(217, 13);
            this.label3.TabIndex = 141;
            this.label3.Text = "Est = Estornado > S = Sim > N = Não";
            // 
            // btnImprimirRecibo
            // 
            this.btnImprimirRecibo.Location = new Point(628, 342);
            this.btnImprimirRecibo.Name = "btnImprimirRecibo";
            this.btnImprimirRecibo.Size = new Size(116, 23);
            this.btnImprimirRecibo.TabIndex = 142;
            this.btnImprimirRecibo.Text = "Imprimir Recibo";
            this.btnImprimirRecibo.UseVisualStyleBackColor = true;
            this.btnImprimirRecibo.Click += new EventHandler(this.btnImprimirRecibo_Click);
            // 
            // previaImpressao
            // 
            this.previaImpressao.AutoScrollMargin = new Size(0, 0);
            this.previaImpressao.AutoScrollMinSize = new Size(0, 0);
            this.previaImpressao.ClientSize = new Size(400, 300);
            this.previaImpressao.Enabled = true;
            this.previaImpressao.Icon = ((Icon)(resources.GetObject("previaImpressao.Icon")));
            this.previaImpressao.Name = "previaImpressao";
            this.previaImpressao.Visible = false;
            // 
            // txbDataAtual
            // 
            this.txbDataAtual.BackColor = Color.White;
            this.txbDataAtual.Enabled = false;
            this.txbDataAtual.Location = new Point(423, 344);
            this.txbDataAtual.Name = "txbDataAtual";
            this.txbDataAtual.Size = new Size(69, 20);
            this.txbDataAtual.TabIndex = 146;
            // 
            // txbTerminal
            // 
            this.txbTerminal.CharacterCasing = CharacterCasing.Upper;
            this.txbTerminal.Enabled = false;
            this.txbTerminal.Location = new Point(306, 343);
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.Size = new Size(53, 20);
            this.txbTerminal.TabIndex = 143;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = Color.Transparent;
            this.label21.ForeColor = Color.Black;
            this.label21.Location = new Point(365, 348);
            this.label21.Name = "label21";
            this.label21.Size = new Size(57, 13);
            this.label21.TabIndex = 145;
            this.label21.Text = "Data Atual";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = Color.Transparent;
            this.label23.ForeColor = SystemColors.ActiveCaptionText;
            this.label23.Location = new Point(253, 348);
            this.label23.Name = "label23";
            this.label23.Size = new Size(47, 13);
            this.label23.TabIndex = 144;
            this.label23.Text = "Terminal";
            // 
            // HistoricoBaixaReceber
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(848, 377);
            this.Controls.Add(this.txbDataAtual);
            this.Controls.Add(this.txbTerminal);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.btnImprimirRecibo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dgvVendas);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HistoricoBaixaReceber";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Histórico de Baixa";
            this.Load += new EventHandler(this.HistoricoBaixaReceber_Load);
            this.KeyDown += new KeyEventHandler(this.HistoricoBaixaReceber_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.HistoricoBaixaReceber_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvVendas)).EndInit();
            this.groupDataVencimentoPagamento.ResumeLayout(false);
            this.groupDataVencimentoPagamento.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
