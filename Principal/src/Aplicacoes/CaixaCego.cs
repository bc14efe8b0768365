/*
 * Runs a blind register-closing form: on load it reads per-company parameters that hide payment
 * fields, and finds this terminal's open register through Parametros.ini and the CaixaC table. The
 * operator types counted amounts, and leaving any amount box recomputes the displayed total.
 * Closing is refused while tabs in comandac are open for the terminal; otherwise, after
 * confirmation, the open register rows are marked closed and the typed amounts are written to the
 * row whose code was captured beforehand. Printing, closing of sale screens, the
 * parametros.fechoucaixa flag and the divergence review follow. The shared conn, comando and
 * CodigoCaixa fields link these steps, so buscaTotais has to run before any closing update.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.PosPrinter;
using MetroFramework.Forms;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Blind closing screen: the operator types counted amounts per payment type, then the open
    /// register of this terminal is closed and the typed values are stored against it. The values
    /// are stored without any expected figure being shown.
    /// </summary>
    public class CaixaCego : Form
    {
        /// <summary>
        /// Every query in this form is bracketed by conn.conectar() and conn.desconectar() calls on
        /// this one shared instance.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Shared command reused for the sums in buscaTotais and the two updates in btnFecharCaixa.
        /// Its Connection is assigned only in buscaTotais, so that method must run before comando
        /// is executed anywhere. Its Parameters are cleared before each reuse.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Each lookup passes a parameter name, the company code, a group, a description and a
        /// default of "N". The returned text is compared with "S" only.
        /// </summary>
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// Company code from the constructor. It is written into the SQL text of several queries
        /// and passed to the divergence review.
        /// </summary>
        int codigoempresa = 0;
        String impressaocentralizador = "";
        String CodigoCaixa = "";
        /// <summary>
        /// Resolved against the process's current directory, not the executable's folder, so the
        /// working directory decides which Parametros.ini is read.
        /// </summary>
        private IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
        /// <summary>
        /// Printer object received from the caller and handed unchanged to the receipt routine.
        /// </summary>
        private ACBrLib.PosPrinter.ACBrPosPrinter posPrinter;

        /// <summary>
        /// Only the company code and the printer are kept in fields.
        /// </summary>
        public CaixaCego(int codigoempresa, string empresa, string usuario, ACBrLib.PosPrinter.ACBrPosPrinter posPrinter)
        {
            // Builds the controls and wires the Load, KeyDown, KeyPress, Leave and Click handlers
            // that drive the rest of the form.
            InitializeComponent();
            this.codigoempresa = codigoempresa;
            this.posPrinter = posPrinter;
        }

        private void CaixaCego_Load(object sender, EventArgs e)
        {
            // Comma-decimal zero text, so calculaTotal parses every box as 0 until the operator
            // types a value.
            txbDIN.Text = "0,00";
            txbCHV.Text = "0,00";
            txbCHP.Text = "0,00";
            txbCRC.Text = "0,00";
            txbCRD.Text = "0,00";
            txbPIX.Text = "0,00";
            // The returned value is not kept here.
            pd.buscaParametroDinamico("TRANSPORTA_SALDO_CAIXA_ANTERIOR_PARA_PROXIMO", this.codigoempresa, "CAIXA", "TRANSPORTAR O SALDO DO CAIXA ANTERIOR PARA A ABERTURA DO PRÓXIMO CAIXA. S=SIM N=NÃO PADRÃO=N", "N");
            // A hidden field keeps the "0,00" set above, so it adds zero to the total and is
            // stored as zero.
            String naoPedirChequeAVistaCaixaCego = pd.buscaParametroDinamico("OCULTA_CHV_CAIXA_CEGO", this.codigoempresa, "CAIXA", "OCULTAR O CAMPO DE CHEQUE A VISTA PARA NÃO PEDIR NO MOMENTO DO FECHAMENTO DO CAIXA CEGO. S=SIM N=NÃO PADRÃO=N", "N");
            // The comparison is exact, so any value other than a capital "S" leaves the field
            // visible.
            if (naoPedirChequeAVistaCaixaCego == "S")
            {
                lblCHV.Visible = false;
                txbCHV.Visible = false;
            }

            String naoPedirChequeAPrazoCaixaCego = pd.buscaParametroDinamico("OCULTA_CHP_CAIXA_CEGO", this.codigoempresa, "CAIXA", "OCULTAR O CAMPO DE CHEQUE A PRAZO PARA NÃO PEDIR NO MOMENTO DO FECHAMENTO DO CAIXA CEGO. S=SIM N=NÃO PADRÃO=N", "N");
            if (naoPedirChequeAPrazoCaixaCego == "S")
            {
                lblCHP.Visible = false;
                txbCHP.Visible = false;
            }

            String naoPedirCrediarioCaixaCego = pd.buscaParametroDinamico("OCULTA_CRD_CAIXA_CEGO", this.codigoempresa, "CAIXA", "OCULTAR O CAMPO DE CREDIÁRIO PARA NÃO PEDIR NO MOMENTO DO FECHAMENTO DO CAIXA CEGO. S=SIM N=NÃO PADRÃO=N", "N");
            if (naoPedirCrediarioCaixaCego == "S")
            {
                lblCRD.Visible = false;
                txbCRD.Visible = false;
            }

            // Only "S" lets imprimirCaixa send the closing receipt to the printer after the
            // operator confirms printing.
            impressaocentralizador = pd.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", codigoempresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");

            // Fills txbTerminal, txbDataAbertura and CodigoCaixa from the open register, which the
            // closing step depends on.
            buscaTotais(this.codigoempresa);
            conn.desconectar();

            string busca = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, " +
                "RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, " +
                "ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, " +
                "IBGE, CEP, AmbienteNFCE, IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, " +
                "isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, " +
                "isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = '" + codigoempresa + "'";
            SqlCommand sql = new SqlCommand(busca, conn.conectar());
            conn.conectar();
            SqlDataReader dados = sql.ExecuteReader();
            if (dados.Read())
            {

            }
            conn.desconectar();

            // A field ends up hidden if either its blind-closing parameter or its payment-type
            // parameter is "S"; nothing here makes a field visible again.
            String ocultaDIN = pd.buscaParametroDinamico("OCULTAR_FORMA_PAGAMENTO_DINHEIRO", codigoempresa, "PDV", "OCULTAR FORMA DE PAGAMENTO DINHEIRO DO PDV, PARA NÃO PODER VENDER NESSA FORMA DE PAGAMENTO. S=SIM N=NÃO, PADRÃO:N", "N");
            // Cash can be hidden here too. A hidden box is still parsed and stored, with its
            // "0,00" default.
            if (ocultaDIN == "S")
            {
                lblDIN.Visible = false;
                txbDIN.Visible = false;
            }

            String ocultaCHV = pd.buscaParametroDinamico("OCULTAR_FORMA_PAGAMENTO_CHEQUE_A_VISTA", codigoempresa, "PDV", "OCULTAR FORMA DE PAGAMENTO CHEQUE A VISTA DO PDV, PARA NÃO PODER VENDER NESSA FORMA DE PAGAMENTO. S=SIM N=NÃO, PADRÃO:N", "N");
            if (ocultaCHV == "S")
            {
                lblCHV.Visible = false;
                txbCHV.Visible = false;
            }

            String ocultaCHP = pd.buscaParametroDinamico("OCULTAR_FORMA_PAGAMENTO_CHEQUE_A_PRAZO", codigoempresa, "PDV", "OCULTAR FORMA DE PAGAMENTO CHEQUE A PRAZO DO PDV, PARA NÃO PODER VENDER NESSA FORMA DE PAGAMENTO. S=SIM N=NÃO, PADRÃO:N", "N");
            if (ocultaCHP == "S")
            {
                lblCHP.Visible = false;
                txbCHP.Visible = false;
            }

            String ocultaCRC = pd.buscaParametroDinamico("OCULTAR_FORMA_PAGAMENTO_CARTAO", codigoempresa, "PDV", "OCULTAR FORMA DE PAGAMENTO EM CARTÃO DO PDV, PARA NÃO PODER VENDER NESSA FORMA DE PAGAMENTO. S=SIM N=NÃO, PADRÃO:N", "N");
            if (ocultaCRC == "S")
            {
                lblCRC.Visible = false;
                txbCRC.Visible = false;
            }

            String ocultaCRD = pd.buscaParametroDinamico("OCULTAR_FORMA_PAGAMENTO_CREDIARIO", codigoempresa, "PDV", "OCULTAR FORMA DE PAGAMENTO EM CREDIÁRIO DO PDV, PARA NÃO PODER VENDER NESSA FORMA DE PAGAMENTO. S=SIM N=NÃO, PADRÃO:N", "N");
            if (ocultaCRD == "S")
            {
                lblCRD.Visible = false;
                txbCRD.Visible = false;
            }

            String ocultaPIX = pd.buscaParametroDinamico("OCULTAR_FORMA_PAGAMENTO_PIX", codigoempresa, "PDV", "OCULTAR FORMA DE PAGAMENTO EM PIX DO PDV, PARA NÃO PODER VENDER NESSA FORMA DE PAGAMENTO. S=SIM N=NÃO, PADRÃO:N", "N");
            if (ocultaPIX == "S")
            {
                lblPIX.Visible = false;
                txbPIX.Visible = false;
            }
            // Stays false unless the closing below completes; a cancelled or aborted closing
            // leaves it false.
            parametros.fechoucaixa = false;
        }

        /// <summary>
        /// Parses with the current culture, so the "0,00" defaults assume a comma decimal
        /// separator. Example: 100,50 cash plus 20,00 PIX shows 120,50. Any non-numeric text throws
        /// FormatException.
        /// </summary>
        private void calculaTotal()
        {
            /*TOTALIZA O CAIXA*/
            if (txbDIN.Text == "") txbDIN.Text = "0,00";
            if (txbCHV.Text == "") txbCHV.Text = "0,00";
            if (txbCHP.Text == "") txbCHP.Text = "0,00";
            if (txbCRC.Text == "") txbCRC.Text = "0,00";
            if (txbCRD.Text == "") txbCRD.Text = "0,00";
            if (txbPIX.Text == "") txbPIX.Text = "0,00";
            // decimal.Parse follows the current culture. Under a comma-decimal culture, "1.234,56"
            // parses to 1234.56, because the dot is read as a group separator.
            decimal bDIN = decimal.Parse(txbDIN.Text);
            decimal bCHV = decimal.Parse(txbCHV.Text);
            decimal bCHP = decimal.Parse(txbCHP.Text);
            decimal bCRC = decimal.Parse(txbCRC.Text);
            decimal bCRD = decimal.Parse(txbCRD.Text);
            decimal bPIX = decimal.Parse(txbPIX.Text);
            decimal bTOTAL = bDIN + bCHV + bCHP + bCRC + bCRD + bPIX;
            // N2 gives two decimals with group separators. For example, 1234.5 shows as "1.234,50"
            // under a comma-decimal culture. txbTotal is disabled, so only this method writes it.
            txbTotal.Text = bTOTAL.ToString("N2");
        }

        /// <summary>
        /// Esc closes the form without closing the register.
        /// </summary>
        private void CaixaCego_KeyDown(object sender, KeyEventArgs e)
        {
            // These keys reach the form before the focused box because KeyPreview is set in
            // InitializeComponent.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            // Enter moves to the next field and Shift+Enter to the previous one, because SendKeys
            // reads "+" as Shift.
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Closes the register only after confirmation and only when no tab is open for this
        /// terminal. It then stores the typed amounts, optionally prints, closes sale screens and
        /// opens the divergence review.
        /// </summary>
        private void btnFecharCaixa_Click(object sender, EventArgs e)
        {
            // Must run before the status update below, because the register is looked up by Status
            // = 'A' and would no longer be found once closed.
            buscaTotais(this.codigoempresa);
            conn.desconectar();
            // Stays 0 unless the count query below returns a positive number.
            int Mesas = 0;
            // count() always returns one row, so Mesas is 0 when no tab is open.
            String buscaCommandac = "select isnull(count(Codigo),0) as Codigo from comandac a where a.Situacao = 'O' and a.CodEmp = '" + codigoempresa.ToString() + "' and isnull(Terminal,0) = @Terminal";
            // Open tabs are rows with Situacao 'O' for this company. A row with no terminal
            // compares as 0, so it matches only when the terminal text is also 0.
            SqlCommand busca = new SqlCommand(buscaCommandac, conn.conectar());
            busca.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            conn.conectar();
            SqlDataReader dados = busca.ExecuteReader();
            while (dados.Read())
            {
                // The count comes back as text and is parsed as an int. A single row is read, so
                // the loop runs once.
                Mesas = int.Parse(dados["Codigo"].ToString());
            }
            conn.desconectar();
            // Any open tab blocks the whole closing. Nothing is written, and the form stays open
            // for the operator.
            if (Mesas > 0)
            {
                MessageBox.Show("Existem Mesas em aberto, finalize antes de fechar o caixa!");
            }
            else
            {
                // Compares the DialogResult name, so only the Yes button continues.
                if (MessageBox.Show("Tem certeza que deseja FECHAR o caixa? Essa opção é irreversível!", "Fechamento de Caixa", MessageBoxButtons.YesNo, MessageBoxIcon.Warning).ToString().ToUpper() == "YES")
                {
                    // comando still holds the Connection set by buscaTotais, which the call above
                    // ran again.
                    conn.conectar();
                    // Closes every open register of this terminal and company, not only the one
                    // held in CodigoCaixa.
                    comando.CommandText = "update CaixaC set Status = 'F', DataHoraFechamento = getdate(), UsuarioFechamento = @Usuario where Status = 'A' and Terminal = @Terminal and CodEmp = '" + codigoempresa.ToString() + "'";
                    comando.Parameters.Clear();
                    // A null user is replaced by an empty string. A parameter whose value is null,
                    // rather than DBNull, is treated by SqlClient as not supplied.
                    comando.Parameters.AddWithValue("@Usuario", parametros.permissaousuario ?? "");
                    comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
                    // From here the register is closed in the database, whatever happens in the
                    // later steps.
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // Repeats calculaTotal's blank-to-zero step, so every stored value has text to
                    // convert. A blank box is stored as 0.00.
                    if (txbDIN.Text == "") txbDIN.Text = "0,00";
                    if (txbCHV.Text == "") txbCHV.Text = "0,00";
                    if (txbCHP.Text == "") txbCHP.Text = "0,00";
                    if (txbCRC.Text == "") txbCRC.Text = "0,00";
                    if (txbCRD.Text == "") txbCRD.Text = "0,00";
                    if (txbPIX.Text == "") txbPIX.Text = "0,00";

                    // Turns display text into dot-decimal text for the database. Example:
                    // "1.234,56" becomes "1234.56".
                    string din = txbDIN.Text;
                    // Dots are removed before commas become dots. Doing it the other way round
                    // would turn "1.234,56" into "1.234.56" and then "123456".
                    din = din.Replace(".", "");
                    din = din.Replace(',', '.');
                    string chv = txbCHV.Text;
                    chv = chv.Replace(".", "");
                    chv = chv.Replace(',', '.');
                    string chp = txbCHP.Text;
                    chp = chp.Replace(".", "");
                    chp = chp.Replace(',', '.');
                    string crc = txbCRC.Text;
                    crc = crc.Replace(".", "");
                    crc = crc.Replace(',', '.');
                    string crd = txbCRD.Text;
                    crd = crd.Replace(".", "");
                    crd = crd.Replace(',', '.');
                    string pix = txbPIX.Text;
                    pix = pix.Replace(".", "");
                    pix = pix.Replace(',', '.');

                    conn.desconectar();
                    conn.conectar();
                    // Targets the register by CodigoCaixa because its status is already 'F'.
                    // ConferidoCego = 'N' leaves the closing pending for the divergence review.
                    comando.CommandText = "update CaixaC set DigitadoDIN = @DIN, DigitadoCHV = @CHV, DigitadoCHP = @CHP, DigitadoCRC = @CRC, DigitadoCRD = @CRD, DigitadoPIX = @PIX, ConferidoCego = 'N' where Codigo = @Codigo";
                    comando.Parameters.Clear();
                    // The amounts are sent as strings. When the column is numeric, SQL Server
                    // converts the text and reads "." as the decimal point, which is why the
                    // conversion above is needed.
                    comando.Parameters.AddWithValue("@DIN", din);
                    comando.Parameters.AddWithValue("@CHV", chv);
                    comando.Parameters.AddWithValue("@CHP", chp);
                    comando.Parameters.AddWithValue("@CRC", crc);
                    comando.Parameters.AddWithValue("@CRD", crd);
                    comando.Parameters.AddWithValue("@PIX", pix);
                    // The code comes from the buscaTotais call at the start of this click, taken
                    // while the register was still open.
                    comando.Parameters.AddWithValue("@Codigo", CodigoCaixa);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // Runs after both updates, so skipping or failing the print does not undo the
                    // closing.
                    imprimirCaixa();

                    // Looks forms up by Name, so each form's Name must match its type name for the
                    // indexer to find it.
                    if (Application.OpenForms.OfType<PDV>().Count() > 0)
                    {
                        Application.OpenForms["PDV"].Close();
                    }
                    if (Application.OpenForms.OfType<Vendas>().Count() > 0)
                    {
                        Application.OpenForms["Vendas"].Close();
                    }
                    if (Application.OpenForms.OfType<OrdemServico>().Count() > 0)
                    {
                        Application.OpenForms["OrdemServico"].Close();
                    }
                    if (Application.OpenForms.OfType<GeradorVendas>().Count() > 0)
                    {
                        Application.OpenForms["GeradorVendas"].Close();
                    }
                    if (Application.OpenForms.OfType<VendasIntegracao>().Count() > 0)
                    {
                        Application.OpenForms["VendasIntegracao"].Close();
                    }
                    if (Application.OpenForms.OfType<FechamentoVendas>().Count() > 0)
                    {
                        Application.OpenForms["FechamentoVendas"].Close();
                    }

                    // Set before the review dialog opens, so callers see the register as closed
                    // even if the review is cancelled.
                    parametros.fechoucaixa = true;
                    // CodigoCaixa must hold a numeric code; an empty value here throws
                    // FormatException.
                    DivergenciaCaixaCego d = new DivergenciaCaixaCego(int.Parse(CodigoCaixa), codigoempresa);
                    // ShowDialog blocks until the review is closed. Only then does this form
                    // close.
                    d.ShowDialog();

                    // Reached only on the confirmed path. The refusal and the No answer both leave
                    // the form open.
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Prints only when the Imprimir dialog reports that printing was chosen and centralized
        /// printing is "S".
        /// </summary>
        private void imprimirCaixa()
        {
            // A modal dialog; its imprimiu flag is read after it closes to decide whether to
            // print.
            Imprimir imprimir = new Imprimir();
            imprimir.ShowDialog();
            if (imprimir.imprimiu == true)
            {
                // Printing through the centralized routine happens only when the
                // UTILIZA_IMPRESSAO_CENTRALIZADOR parameter read on load was "S".
                if (impressaocentralizador == "S")
                {
                    string caminho = ini.IniReadValue("IMPRESSORAVENDAS", "CAMINHO");
                    if (caminho == null || caminho == "")
                    {
                        caminho = ini.IniReadValue("IMPRESSORA", "IMPRESSORA");
                    }

                    Principal.Classes.ImpressaoACBR i = new Principal.Classes.ImpressaoACBR();
                    // The receipt is built from the register code and terminal text, not from the
                    // typed amounts on screen.
                    i.impressaoCaixaCego(CodigoCaixa, posPrinter, txbTerminal.Text);
                }
            }
        }

        /// <summary>
        /// Leaves without touching the register, so parametros.fechoucaixa keeps the false set on
        /// load.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the terminal number from the [CAIXA] section of Parametros.ini and finds its open
        /// register for the company. If several registers are open, the last row read wins. If none
        /// is open, CodigoCaixa and the date keep their previous values.
        /// </summary>
        private void buscaTotais(int codigoempresa)
        {
            // The only place comando gets a Connection. Both updates in btnFecharCaixa depend on
            // this assignment.
            comando.Connection = conn.conectar();
            // A local instance that reads the same file as the field, with the path resolved
            // against the current directory.
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");
            string terminal = ini.IniReadValue("CAIXA", "Terminal");
            // The terminal text is shown in the disabled box and then read back as the @Terminal
            // value for every query in this form.
            txbTerminal.Text = terminal;
            conn.desconectar();
            // Style 103 converts the opening date to day/month/year text for display.
            String busca = "SELECT Codigo, convert(varchar, Data, 103) as Data from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = '" + codigoempresa.ToString() + "'";
            SqlCommand sql = new SqlCommand(busca, conn.conectar());
            sql.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            conn.conectar();
            SqlDataReader dados = sql.ExecuteReader();
            // When no open row exists, the loop is skipped and the previous CodigoCaixa and date
            // stay in place.
            if (dados.HasRows)
            {
                while (dados.Read())
                {
                    CodigoCaixa = Convert.ToString(dados["Codigo"]);
                    txbDataAbertura.Text = Convert.ToString(dados["Data"]);
                }
                conn.desconectar();
            }
            conn.desconectar();

            // These parameters are set once and reused by every query below; only CommandText
            // changes between them.
            comando.Parameters.Clear();
            // Parameters are bound from the current text and code. A change to either later needs
            // a fresh Clear and Add before reuse.
            comando.Parameters.AddWithValue("@Terminal", txbTerminal.Text);
            comando.Parameters.AddWithValue("@CodCaixaC", CodigoCaixa);

            /*ABERTURA*/
            conn.conectar();
            // An aggregate without GROUP BY always returns exactly one row, so a single Read()
            // positions the reader. The CASE turns a NULL sum (no matching rows) into 0.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ABERTURA'";
            SqlDataReader dadosAberturaDIN = comando.ExecuteReader();
            // Read() positions the reader on the single aggregate row before the column is
            // accessed.
            dadosAberturaDIN.Read();
            // float.Parse of the database value's text follows the current culture, the same as
            // its ToString.
            float AberturaDIN = float.Parse(dadosAberturaDIN["Valor"].ToString());
            conn.desconectar();

            /*Venda-Sem parametros*/
            conn.conectar();
            // Same pattern as the opening sum, one query per payment column, filtered to Tipo
            // 'VENDA' for this register and terminal.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dadosVendaDIN = comando.ExecuteReader();
            dadosVendaDIN.Read();
            float VendaDIN = float.Parse(dadosVendaDIN["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CRD) is null then 0 when sum(CRD) > 0 then sum(CRD) when sum(CRD) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dadosVendaCRD = comando.ExecuteReader();
            dadosVendaCRD.Read();
            float VendaCRD = float.Parse(dadosVendaCRD["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dadosVendaCHV = comando.ExecuteReader();
            dadosVendaCHV.Read();
            float VendaCHV = float.Parse(dadosVendaCHV["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dadosVendaCHP = comando.ExecuteReader();
            dadosVendaCHP.Read();
            float VendaCHP = float.Parse(dadosVendaCHP["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dadosVendaCRC = comando.ExecuteReader();
            dadosVendaCRC.Read();
            float VendaCRC = float.Parse(dadosVendaCRC["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(PIX) is null then 0 when sum(PIX) > 0 then sum(PIX) when sum(PIX) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dadosVendaPIX = comando.ExecuteReader();
            dadosVendaPIX.Read();
            float VendaPIX = float.Parse(dadosVendaPIX["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(TKT) is null then 0 when sum(TKT) > 0 then sum(TKT) when sum(TKT) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'VENDA'";
            SqlDataReader dadosVendaTKT = comando.ExecuteReader();
            dadosVendaTKT.Read();
            float VendaTKT = float.Parse(dadosVendaTKT["Valor"].ToString());
            conn.desconectar();

            /*Recebimento - Sem parametros*/
            conn.conectar();
            // One query per payment column, filtered to Tipo 'RECEBIMENTO'.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dadosReceberDIN = comando.ExecuteReader();
            dadosReceberDIN.Read();
            float ReceberDIN = float.Parse(dadosReceberDIN["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHV) is null then 0 when sum(CHV) > 0 then sum(CHV) when sum(CHV) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dadosReceberCHV = comando.ExecuteReader();
            dadosReceberCHV.Read();
            float ReceberCHV = float.Parse(dadosReceberCHV["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CHP) is null then 0 when sum(CHP) > 0 then sum(CHP) when sum(CHP) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dadosReceberCHP = comando.ExecuteReader();
            dadosReceberCHP.Read();
            float ReceberCHP = float.Parse(dadosReceberCHP["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(CRC) is null then 0 when sum(CRC) > 0 then sum(CRC) when sum(CRC) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dadosReceberCRC = comando.ExecuteReader();
            dadosReceberCRC.Read();
            float ReceberCRC = float.Parse(dadosReceberCRC["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(PIX) is null then 0 when sum(PIX) > 0 then sum(PIX) when sum(PIX) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dadosReceberPIX = comando.ExecuteReader();
            dadosReceberPIX.Read();
            float ReceberPIX = float.Parse(dadosReceberPIX["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(TKT) is null then 0 when sum(TKT) > 0 then sum(TKT) when sum(TKT) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RECEBIMENTO'";
            SqlDataReader dadosReceberTKT = comando.ExecuteReader();
            dadosReceberTKT.Read();
            float ReceberTKT = float.Parse(dadosReceberTKT["Valor"].ToString());
            conn.desconectar();

            /*Dinheiro*/
            conn.conectar();
            // Cash sums for Tipo 'RETIRADA' and then 'ACRESCIMO' use the same CASE form.
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'RETIRADA'";
            SqlDataReader dadosRetirarDIN = comando.ExecuteReader();
            dadosRetirarDIN.Read();
            float RetirarDIN = float.Parse(dadosRetirarDIN["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            comando.CommandText = "select case when sum(DIN) is null then 0 when sum(DIN) > 0 then sum(DIN) when sum(DIN) = 0 then 0 end as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'ACRESCIMO'";
            SqlDataReader dadosAcrescimoDIN = comando.ExecuteReader();
            dadosAcrescimoDIN.Read();
            float AcrescimoDIN = float.Parse(dadosAcrescimoDIN["Valor"].ToString());
            conn.desconectar();

            conn.conectar();
            // isnull gives 0 when no return rows exist for this register.
            comando.CommandText = "select isnull(sum(DIN), 0) as Valor from CaixaD where Terminal = @Terminal and CodCaixaC = @CodCaixaC and Tipo = 'DEVOLUCAO'";
            SqlDataReader dadosDevolveVendaDIN = comando.ExecuteReader();
            dadosDevolveVendaDIN.Read();
            float DevolveVendaDIN = float.Parse(dadosDevolveVendaDIN["Valor"].ToString());
            conn.desconectar();
        }

        /// <summary>
        /// Swallows the Return character so it does not reach the text boxes; KeyDown has already
        /// turned Enter into a Tab.
        /// </summary>
        private void CaixaCego_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Runs after KeyDown, because KeyPreview sends key presses to the form first.
            if ((e.KeyChar == (char)Keys.Return))
            {
                // Marking the press handled stops the Return character from reaching the focused
                // box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each amount field recalculates the total when it loses focus, so the total always
        /// reflects the last field left.
        /// </summary>
        private void txbDIN_Leave(object sender, EventArgs e)
        {
            // Leave also fires when focus moves to a button, so the total is refreshed before a
            // click is handled.
            calculaTotal();
        }

        private void txbCRC_Leave(object sender, EventArgs e)
        {
            calculaTotal();
        }

        private void txbPIX_Leave(object sender, EventArgs e)
        {
            calculaTotal();
        }

        private void txbCRD_Leave(object sender, EventArgs e)
        {
            calculaTotal();
        }

        private void txbCHV_Leave(object sender, EventArgs e)
        {
            calculaTotal();
        }

        private void txbCHP_Leave(object sender, EventArgs e)
        {
            calculaTotal();
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base form
        /// release its controls.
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
        /// Tab order inside the amount panel is cash 0, card 1, PIX 2, credit 3, cheque on sight 4
        /// and deferred cheque 5. Enter follows this order through the KeyDown handler. Only these
        /// six boxes get Leave handlers, and txbTotal, txbTerminal and txbDataAbertura are
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaixaCego));
            this.panelPersonalizado19 = new PanelPersonalizado();
            this.txbDataAbertura = new TextBox();
            this.panelPersonalizado21 = new PanelPersonalizado();
            this.label39 = new Label();
            this.label11 = new Label();
            this.txbTerminal = new TextBox();
            this.label24 = new Label();
            this.panel1 = new Panel();
            this.txbTotal = new txtValor();
            this.label2 = new Label();
            this.txbPIX = new txtValor();
            this.txbCRC = new txtValor();
            this.txbCHP = new txtValor();
            this.txbDIN = new txtValor();
            this.lblPIX = new Label();
            this.txbCHV = new txtValor();
            this.lblCRC = new Label();
            this.label7 = new Label();
            this.txbCRD = new txtValor();
            this.lblDIN = new Label();
            this.lblCRD = new Label();
            this.lblCHV = new Label();
            this.lblCHP = new Label();
            this.btnFecharCaixa = new Button();
            this.btnSair = new Button();
            this.panelPersonalizado19.SuspendLayout();
            this.panelPersonalizado21.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPersonalizado19
            // 
            this.panelPersonalizado19.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado19.BackColor = Color.FromArgb(1, 150, 170);
            this.panelPersonalizado19.BorderColor = Color.Gray;
            this.panelPersonalizado19.BorderWidth = 1;
            this.panelPersonalizado19.Controls.Add(this.txbDataAbertura);
            this.panelPersonalizado19.Controls.Add(this.panelPersonalizado21);
            this.panelPersonalizado19.Controls.Add(this.label11);
            this.panelPersonalizado19.Controls.Add(this.txbTerminal);
            this.panelPersonalizado19.Controls.Add(this.label24);
            this.panelPersonalizado19.Controls.Add(this.panel1);
            this.panelPersonalizado19.Controls.Add(this.btnFecharCaixa);
            this.panelPersonalizado19.Controls.Add(this.btnSair);
            this.panelPersonalizado19.CornerRadius = 20;
            this.panelPersonalizado19.Location = new Point(11, 10);
            this.panelPersonalizado19.Name = "panelPersonalizado19";
            this.panelPersonalizado19.Size = new Size(445, 380);
            this.panelPersonalizado19.TabIndex = 665;
            // 
            // txbDataAbertura
            // 
            this.txbDataAbertura.Enabled = false;
            this.txbDataAbertura.Location = new Point(329, 37);
            this.txbDataAbertura.Name = "txbDataAbertura";
            this.txbDataAbertura.Size = new Size(73, 20);
            this.txbDataAbertura.TabIndex = 3;
            // 
            // panelPersonalizado21
            // 
            this.panelPersonalizado21.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelPersonalizado21.BackColor = Color.FromArgb(21, 100, 148);
            this.panelPersonalizado21.BorderColor = Color.Gray;
            this.panelPersonalizado21.BorderWidth = 1;
            this.panelPersonalizado21.Controls.Add(this.label39);
            this.panelPersonalizado21.CornerRadius = 20;
            this.panelPersonalizado21.Location = new Point(0, -3);
            this.panelPersonalizado21.Name = "panelPersonalizado21";
            this.panelPersonalizado21.Size = new Size(442, 32);
            this.panelPersonalizado21.TabIndex = 657;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label39.ForeColor = Color.White;
            this.label39.Location = new Point(111, 4);
            this.label39.Name = "label39";
            this.label39.Size = new Size(200, 25);
            this.label39.TabIndex = 656;
            this.label39.Text = "Fechamento de Caixa";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label11.ForeColor = Color.White;
            this.label11.Location = new Point(218, 39);
            this.label11.Name = "label11";
            this.label11.Size = new Size(103, 16);
            this.label11.TabIndex = 2;
            this.label11.Text = "Data Abertura";
            // 
            // txbTerminal
            // 
            this.txbTerminal.Enabled = false;
            this.txbTerminal.Location = new Point(108, 37);
            this.txbTerminal.Name = "txbTerminal";
            this.txbTerminal.Size = new Size(73, 20);
            this.txbTerminal.TabIndex = 3;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = Color.Transparent;
            this.label24.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label24.ForeColor = Color.White;
            this.label24.Location = new Point(35, 39);
            this.label24.Name = "label24";
            this.label24.Size = new Size(68, 16);
            this.label24.TabIndex = 2;
            this.label24.Text = "Terminal";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(21, 100, 148);
            this.panel1.Controls.Add(this.txbTotal);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txbPIX);
            this.panel1.Controls.Add(this.txbCRC);
            this.panel1.Controls.Add(this.txbCHP);
            this.panel1.Controls.Add(this.txbDIN);
            this.panel1.Controls.Add(this.lblPIX);
            this.panel1.Controls.Add(this.txbCHV);
            this.panel1.Controls.Add(this.lblCRC);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txbCRD);
            this.panel1.Controls.Add(this.lblDIN);
            this.panel1.Controls.Add(this.lblCRD);
            this.panel1.Controls.Add(this.lblCHV);
            this.panel1.Controls.Add(this.lblCHP);
            this.panel1.Location = new Point(35, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(367, 270);
            this.panel1.TabIndex = 3;
            // 
            // txbTotal
            // 
            this.txbTotal.BackColor = Color.White;
            this.txbTotal.Enabled = false;
            this.txbTotal.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbTotal.Location = new Point(158, 226);
            this.txbTotal.Name = "txbTotal";
            this.txbTotal.Size = new Size(129, 26);
            this.txbTotal.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = SystemColors.ButtonHighlight;
            this.label2.Location = new Point(100, 230);
            this.label2.Name = "label2";
            this.label2.Size = new Size(46, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "Total";
            // 
            // txbPIX
            // 
            this.txbPIX.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbPIX.Location = new Point(158, 101);
            this.txbPIX.Name = "txbPIX";
            this.txbPIX.Size = new Size(129, 26);
            this.txbPIX.TabIndex = 2;
            this.txbPIX.Leave += new EventHandler(this.txbPIX_Leave);
            // 
            // txbCRC
            // 
            this.txbCRC.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbCRC.Location = new Point(158, 70);
            this.txbCRC.Name = "txbCRC";
            this.txbCRC.Size = new Size(129, 26);
            this.txbCRC.TabIndex = 1;
            this.txbCRC.Leave += new EventHandler(this.txbCRC_Leave);
            // 
            // txbCHP
            // 
            this.txbCHP.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbCHP.Location = new Point(158, 194);
            this.txbCHP.Name = "txbCHP";
            this.txbCHP.Size = new Size(129, 26);
            this.txbCHP.TabIndex = 5;
            this.txbCHP.Leave += new EventHandler(this.txbCHP_Leave);
            // 
            // txbDIN
            // 
            this.txbDIN.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbDIN.Location = new Point(158, 39);
            this.txbDIN.Name = "txbDIN";
            this.txbDIN.Size = new Size(129, 26);
            this.txbDIN.TabIndex = 0;
            this.txbDIN.Leave += new EventHandler(this.txbDIN_Leave);
            // 
            // lblPIX
            // 
            this.lblPIX.AutoSize = true;
            this.lblPIX.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblPIX.ForeColor = SystemColors.ButtonHighlight;
            this.lblPIX.Location = new Point(118, 104);
            this.lblPIX.Name = "lblPIX";
            this.lblPIX.Size = new Size(34, 18);
            this.lblPIX.TabIndex = 4;
            this.lblPIX.Text = "PIX";
            // 
            // txbCHV
            // 
            this.txbCHV.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbCHV.Location = new Point(158, 163);
            this.txbCHV.Name = "txbCHV";
            this.txbCHV.Size = new Size(129, 26);
            this.txbCHV.TabIndex = 4;
            this.txbCHV.Leave += new EventHandler(this.txbCHV_Leave);
            // 
            // lblCRC
            // 
            this.lblCRC.AutoSize = true;
            this.lblCRC.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCRC.ForeColor = SystemColors.ButtonHighlight;
            this.lblCRC.Location = new Point(93, 72);
            this.lblCRC.Name = "lblCRC";
            this.lblCRC.Size = new Size(59, 18);
            this.lblCRC.TabIndex = 2;
            this.lblCRC.Text = "Cartão";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(83, 5);
            this.label7.Name = "label7";
            this.label7.Size = new Size(183, 20);
            this.label7.TabIndex = 2;
            this.label7.Text = "VALORES EM CAIXA";
            // 
            // txbCRD
            // 
            this.txbCRD.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txbCRD.Location = new Point(158, 132);
            this.txbCRD.Name = "txbCRD";
            this.txbCRD.Size = new Size(129, 26);
            this.txbCRD.TabIndex = 3;
            this.txbCRD.Leave += new EventHandler(this.txbCRD_Leave);
            // 
            // lblDIN
            // 
            this.lblDIN.AutoSize = true;
            this.lblDIN.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblDIN.ForeColor = SystemColors.ButtonHighlight;
            this.lblDIN.Location = new Point(81, 42);
            this.lblDIN.Name = "lblDIN";
            this.lblDIN.Size = new Size(71, 18);
            this.lblDIN.TabIndex = 2;
            this.lblDIN.Text = "Dinheiro";
            // 
            // lblCRD
            // 
            this.lblCRD.AutoSize = true;
            this.lblCRD.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCRD.ForeColor = SystemColors.ButtonHighlight;
            this.lblCRD.Location = new Point(75, 136);
            this.lblCRD.Name = "lblCRD";
            this.lblCRD.Size = new Size(77, 18);
            this.lblCRD.TabIndex = 2;
            this.lblCRD.Text = "Crediário";
            // 
            // lblCHV
            // 
            this.lblCHV.AutoSize = true;
            this.lblCHV.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCHV.ForeColor = SystemColors.ButtonHighlight;
            this.lblCHV.Location = new Point(30, 168);
            this.lblCHV.Name = "lblCHV";
            this.lblCHV.Size = new Size(122, 18);
            this.lblCHV.TabIndex = 2;
            this.lblCHV.Text = "Cheque A Vista";
            // 
            // lblCHP
            // 
            this.lblCHP.AutoSize = true;
            this.lblCHP.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCHP.ForeColor = SystemColors.ButtonHighlight;
            this.lblCHP.Location = new Point(23, 196);
            this.lblCHP.Name = "lblCHP";
            this.lblCHP.Size = new Size(129, 18);
            this.lblCHP.TabIndex = 2;
            this.lblCHP.Text = "Cheque a Prazo";
            // 
            // btnFecharCaixa
            // 
            this.btnFecharCaixa.BackColor = Color.FromArgb(1, 150, 170);
            this.btnFecharCaixa.FlatStyle = FlatStyle.Flat;
            this.btnFecharCaixa.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnFecharCaixa.ForeColor = Color.White;
            this.btnFecharCaixa.Location = new Point(220, 340);
            this.btnFecharCaixa.Name = "btnFecharCaixa";
            this.btnFecharCaixa.Size = new Size(182, 32);
            this.btnFecharCaixa.TabIndex = 6;
            this.btnFecharCaixa.Text = "Fechar o Caixa";
            this.btnFecharCaixa.UseVisualStyleBackColor = false;
            this.btnFecharCaixa.Click += new EventHandler(this.btnFecharCaixa_Click);
            // 
            // btnSair
            // 
            this.btnSair.BackColor = Color.FromArgb(1, 150, 170);
            this.btnSair.FlatStyle = FlatStyle.Flat;
            this.btnSair.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnSair.ForeColor = Color.White;
            this.btnSair.Location = new Point(38, 340);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(176, 32);
            this.btnSair.TabIndex = 7;
            this.btnSair.Text = "Sair do Caixa";
            this.btnSair.UseVisualStyleBackColor = false;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            // 
            // CaixaCego
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(469, 395);
            this.Controls.Add(this.panelPersonalizado19);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CaixaCego";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Caixa Cego";
            this.Load += new EventHandler(this.CaixaCego_Load);
            this.KeyDown += new KeyEventHandler(this.CaixaCego_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.CaixaCego_KeyPress);
            this.panelPersonalizado19.ResumeLayout(false);
            this.panelPersonalizado19.PerformLayout();
            this.panelPersonalizado21.ResumeLayout(false);
            this.panelPersonalizado21.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null unless components are added to it, so Dispose skips it in that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PanelPersonalizado panelPersonalizado19;
        /// <summary>
        /// Disabled. Shows the opening date as day/month/year text filled by buscaTotais.
        /// </summary>
        private TextBox txbDataAbertura;
        private PanelPersonalizado panelPersonalizado21;
        private Label label39;
        private Label label11;
        private TextBox txbTerminal;
        private Label label24;
        private Panel panel1;
        private Label lblPIX;
        private Label lblCRC;
        private Label lblCHP;
        private Label lblCHV;
        private Label lblCRD;
        private Label label7;
        private Label lblDIN;
        /// <summary>
        /// Starts the whole closing sequence in btnFecharCaixa.
        /// </summary>
        private Button btnFecharCaixa;
        /// <summary>
        /// Closes the form without any database change.
        /// </summary>
        private Button btnSair;
        /// <summary>
        /// The six amount boxes share the same type and are parsed in calculaTotal and converted in
        /// btnFecharCaixa.
        /// </summary>
        private txtValor txbPIX;
        private txtValor txbCRC;
        private txtValor txbCHP;
        private txtValor txbCHV;
        private txtValor txbCRD;
        private txtValor txbDIN;
        /// <summary>
        /// Written only by calculaTotal with N2 formatting. It is never stored.
        /// </summary>
        private txtValor txbTotal;
        private Label label2;
    }
}
