/*
 * Lets the user change the payment method of one instalment across four tabs: cash, card,
 * crediário and PIX. The constructor copies the instalment value into every tab, and Load reads
 * per-company parameters and opens the tab named by the incoming type code. Leaving a name box
 * looks the card, customer or PIX record up in the Cliente table and fills the read-only code
 * boxes. Each tab's save button checks its own fields in a fixed order, then writes its results
 * into the static parametros fields and closes the form; a failed check shows a message, leaves
 * the form open and writes nothing.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal.Classes;

namespace Principal
{
    public partial class AlteraFormaPagamento : Form
    {
        /// <summary>
        /// Connection helper shared by every query in the form; the lookups pass conn.conectar()
        /// straight into new SqlCommand objects and call conn.desconectar between their queries.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Gets a connection in Load; the lookups below build their own SqlCommand objects instead
        /// of reusing this one.
        /// </summary>
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Reads named per-company settings: each call passes the key, the company code, the module
        /// "PDV", a description and the default "N", and the result is compared with "S" or "N".
        /// </summary>
        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        /// <summary>
        /// Read in Load; "S" makes the F8 menu item open the card search dialog right after
        /// switching to the card tab.
        /// </summary>
        string apresentacartoes = "";
        /// <summary>
        /// Read in Load; "S" makes the F10 menu item open the PIX search dialog right after
        /// switching to the PIX tab.
        /// </summary>
        string apresentapix = "";
        /// <summary>
        /// Company code from the caller, passed to every parameter lookup, including the one read
        /// when a card payment is saved.
        /// </summary>
        int codigoempresa = 0;
        /// <summary>
        /// Type code from the caller; Load matches "DIN", "CRC", "CRD" or "PIX" exactly, and any
        /// other value leaves the first tab, cash, selected as set in the designer.
        /// </summary>
        string tipoPagamento = "";
        /// <summary>
        /// Read in Load; only "N" disables the authorization box, and any other value leaves it
        /// enabled as designed.
        /// </summary>
        string utilizaautorizacaocartao = "";

        /// <summary>
        /// Set only when the caller passes true. It enables the customer box and turns on the
        /// not-above-instalment check on every tab.
        /// </summary>
        bool balcaocomanda = false;


        /// <summary>
        /// Seeds the form before it is shown. The instalment value goes into the read-only total,
        /// the cash total and all four paid boxes, so whichever tab is used starts from the full
        /// instalment. dataVencimento becomes the crediário due date, and the customer code and
        /// name fill the crediário boxes, which stay read-only unless balcaocomanda is true. The
        /// parameter balcaocomanda hides the field of the same name, hence the this. qualifier.
        /// </summary>
        public AlteraFormaPagamento(string valor_parcela, string parcela, string codigo_cliente, string nome_cliente, int codigo_empresa,
                                    bool balcaocomanda, string tipoPagamento, string dataVencimento)
        {
            InitializeComponent();

            txbTotalParcela.Text = valor_parcela;
            txbTotalVendaDIN.Text = valor_parcela;
            txbValorPagoDIN.Text = valor_parcela;
            txbValorPagoPIX.Text = valor_parcela;
            txbValorPagoCRC.Text = valor_parcela;
            txbValorPagoCRD.Text = valor_parcela;
            dateInicio.Text = dataVencimento;

            txbParcela.Text = parcela;
            txbCodCliente.Text = codigo_cliente;
            txbNomeCliente.Text = nome_cliente;

            codigoempresa = codigo_empresa;
            this.tipoPagamento = tipoPagamento;

            if (balcaocomanda == true)
            {
                this.balcaocomanda = balcaocomanda;
                txbNomeCliente.Enabled = true;
            }
        }

        private void txbNomeCartao_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txbNomeCliente_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txbNomePIX_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Runs once when the form loads. The two presentation flags and the authorization flag are
        /// read here and kept for the form's life, while EXIGE_AUTORIZACAO_CARTAO is read again on
        /// every card save.
        /// </summary>
        private void AlteraFormaPagamento_Load(object sender, EventArgs e)
        {
            apresentacartoes = pd.buscaParametroDinamico("APRESENTAR_CARTAO_DISPONIVEIS", codigoempresa, "PDV", "APRESENTAR UMA TELA COM TODOS OS CARTÕES DIPONÍVEIS PARA FECHAMENTO DO PEDIDO (APRESENTA PARA FACILITAR O FECHAMENTO). S = SIM, N = NÃO. PADRÃO = N", "N");

            apresentapix = pd.buscaParametroDinamico("APRESENTAR_PIX_DISPONIVEIS", codigoempresa, "PDV", "APRESENTAR UMA TELA COM TODOS OS PIX DIPONÍVEIS PARA FECHAMENTO DO PEDIDO (APRESENTA PARA FACILITAR O FECHAMENTO). S = SIM, N = NÃO. PADRÃO = N", "N");

            utilizaautorizacaocartao = pd.buscaParametroDinamico("UTILIZA_AUTORIZACAO_CARTAO", codigoempresa, "PDV", "UTILIZA O CAMPO PARA INSERIR A AUTORIZAÇÃO DO CARTÃO NA FORMA DE PAGAMENTO CARTÃO, PD RELACIONADO EXIGE_AUTORIZACAO_CARTAO. S=SIM N=NÃO PADRÃO=N", "N");

            if (utilizaautorizacaocartao == "N")
                txbAutorizacaoCartao.Enabled = false;

            comando.Connection = conn.conectar();

            // At most one of these four checks matches. Selecting the tab here does not run the
            // menu handlers, so the presentation flags open no search dialog at load.
            if (tipoPagamento == "DIN")
                formaPagamento.SelectedTab = formaDinheiro;

            if (tipoPagamento == "CRC")
                formaPagamento.SelectedTab = formaCartao;

            if (tipoPagamento == "CRD")
                formaPagamento.SelectedTab = formaCrediario;

            if (tipoPagamento == "PIX")
                formaPagamento.SelectedTab = formaPIX;

        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control sees the key. Escape
        /// closes without writing parametros.
        /// </summary>
        private void AlteraFormaPagamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

            // Enter moves focus by sending Tab, or Shift+Tab when Shift is held, so Enter walks
            // through the fields and leaving a name box runs its lookup.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void AlteraFormaPagamento_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With KeyPreview on, marking the Enter character handled keeps it from reaching the
            // focused control, so the multiline value boxes get no line break after Enter has
            // already moved focus.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Saves a cash payment. Checks run in order: blank value, value not above zero, then the
        /// counter-order limit. float.Parse reads the text with the current culture, so under a
        /// comma-decimal culture "30,00" reads as 30.
        /// </summary>
        private void btnDin_Click(object sender, EventArgs e)
        {
            if (txbValorPagoDIN.Text == "")
            {
                MessageBox.Show("Valor não pode ficar em branco");
                txbValorPagoDIN.Focus();
            }
            else
            {
                if (float.Parse(txbValorPagoDIN.Text) <= 0)
                {
                    MessageBox.Show("Valor não pode ficar zerado");
                    txbValorPagoDIN.Focus();
                }
                else
                {
                    if (balcaocomanda == true)
                    {
                        // On counter orders the paid value may not exceed the instalment. With an
                        // instalment of 50,00, a paid value of 50,00 or 30,00 goes through and
                        // 50,01 is refused.
                        if (float.Parse(txbTotalParcela.Text) < float.Parse(txbValorPagoDIN.Text))
                        {
                            MessageBox.Show("Valor pago não pode ser maior que o valor atual da comanda!");
                            return;
                        }
                    }

                    // Cash records today as both movement and due date, passes on the customer
                    // code and name the form was opened with, and empties the credit/debit and
                    // account fields.
                    parametros.pagamento_altera_forma_pagamento = "DIN";
                    parametros.valor_altera_forma_pagamento = txbValorPagoDIN.Text;
                    // ToShortDateString follows the current culture, unlike the fixed dd/MM/yyyy
                    // format the lookups use for the dates they fill.
                    parametros.movimento_altera_forma_pagamento = DateTime.Now.ToShortDateString();
                    parametros.vencimento_altera_forma_pagamento = DateTime.Now.ToShortDateString();
                    parametros.cod_cliente_altera_forma_pagamento = txbCodCliente.Text;
                    parametros.cliente_altera_forma_pagamento = txbNomeCliente.Text;
                    parametros.credito_debito_altera_forma_pagamento = "";
                    parametros.cod_conta_altera_forma_pagamento = "";


                    this.Close();
                }
            }
        }

        /// <summary>
        /// Saves a card payment. The card code box is read-only, so it holds a code only after a
        /// lookup or the search dialog filled it. Code and name must both be present before the
        /// value is checked, and only then do the authorization rule and the counter-order limit
        /// apply.
        /// </summary>
        private void btnCRC_Click(object sender, EventArgs e)
        {
            if (txbValorPagoCRC.Text == "")
            {
                MessageBox.Show("Valor não pode ficar em branco");
                txbValorPagoCRC.Focus();
            }
            else
            {
                // Checked before the value, so a missing card stops the save even when the value
                // is valid, and focus goes to the name box where a card can be looked up.
                if (txbCodCartao.Text == "")
                {
                    MessageBox.Show("Deve ser inserido o cartão para continuar");
                    txbNomeCartao.Focus();
                    return;
                }
                else
                {
                    if (txbNomeCartao.Text == "")
                    {
                        MessageBox.Show("Deve ser inserido o cartão para continuar");
                        txbNomeCartao.Focus();
                        return;
                    }
                    else
                    {
                        if (float.Parse(txbValorPagoCRC.Text) <= 0)
                        {
                            MessageBox.Show("Valor não pode ficar zerado");
                            txbValorPagoCRC.Focus();
                        }
                        else
                        {
                            // Read on each click rather than in Load, so only the card tab depends
                            // on it; the result must be exactly "S" for the authorization to be
                            // required.
                            if (pd.buscaParametroDinamico("EXIGE_AUTORIZACAO_CARTAO", codigoempresa, "PDV", "EXIGIR O NÚMERO DA AUTORIZAÇÃO DO CARTÃO NA FORMA DE PAGAMENTO CARTÃO. S=SIM N=NÃO PADRÃO=N", "N") == "S")
                            {
                                if (txbAutorizacaoCartao.Text == "")
                                {
                                    MessageBox.Show("É obrigatório o preenchimento da Autorização", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    txbAutorizacaoCartao.Focus();
                                    return;
                                }
                            }

                            if (balcaocomanda == true)
                            {
                                // Same counter-order rule as the cash tab: the paid value may
                                // not exceed the instalment.
                                if (float.Parse(txbTotalParcela.Text) < float.Parse(txbValorPagoCRC.Text))
                                {
                                    MessageBox.Show("Valor pago não pode ser maior que o valor atual da comanda!");
                                    return;
                                }
                            }

                            // For cards, the card's code and name go into the customer fields and
                            // the due date is the one the lookup computed from the card's default
                            // days. lblTipo's text (Crédito, Débito, or "." when no card was read)
                            // goes into the credit/debit field. Only this tab writes
                            // autorizacao_cartao.
                            parametros.pagamento_altera_forma_pagamento = "CRC";
                            parametros.valor_altera_forma_pagamento = txbValorPagoCRC.Text;
                            parametros.movimento_altera_forma_pagamento = DateTime.Now.ToShortDateString();
                            parametros.vencimento_altera_forma_pagamento = txbVencimentoCartao.Text;
                            parametros.cod_cliente_altera_forma_pagamento = txbCodCartao.Text;
                            parametros.cliente_altera_forma_pagamento = txbNomeCartao.Text;
                            parametros.credito_debito_altera_forma_pagamento = lblTipo.Text;
                            parametros.cod_conta_altera_forma_pagamento = "";
                            parametros.autorizacao_cartao = txbAutorizacaoCartao.Text;

                            this.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves a crediário payment. Customer code and name are both required. The code box is
        /// read-only and the name box is editable only on counter orders, so otherwise the customer
        /// is the one passed to the constructor. The due date is checked against today before the
        /// counter-order limit.
        /// </summary>
        private void btnCRD_Click(object sender, EventArgs e)
        {
            if (txbValorPagoCRD.Text == "")
            {
                MessageBox.Show("Valor não pode ficar em branco");
                txbValorPagoCRD.Focus();
            }
            else
            {
                if (txbCodCliente.Text == "")
                {
                    MessageBox.Show("Cliente não pode ficar em branco");
                    txbNomeCliente.Focus();

                    return;
                }

                if (txbNomeCliente.Text == "")
                {
                    MessageBox.Show("Cliente não pode ficar em branco");
                    txbNomeCliente.Focus();

                    return;
                }

                if (float.Parse(txbValorPagoCRD.Text) <= 0)
                {
                    MessageBox.Show("Valor não pode ficar zerado");
                    txbValorPagoCRD.Focus();
                }
                else
                {
                    // Today goes through its short date string to drop the time of day, so a due
                    // date equal to today compares as 0 and passes, while yesterday compares as 1
                    // and is refused. Both sides parse with the current culture, and text that is
                    // not a date shows a message.
                    DateTime d1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    DateTime d2;
                    if (!DateTime.TryParse(dateInicio.Text, out d2))
                    {
                        MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    int comparacao = DateTime.Compare(d1, d2);

                    if (comparacao > 0)
                    {
                        MessageBox.Show("Vencimento menor que a data do dia!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dateInicio.Focus();
                    }
                    else
                    {
                        if (balcaocomanda == true)
                        {
                            // Same counter-order rule as the cash tab: the paid value may not
                            // exceed the instalment.
                            if (float.Parse(txbTotalParcela.Text) < float.Parse(txbValorPagoCRD.Text))
                            {
                                MessageBox.Show("Valor pago não pode ser maior que o valor atual da comanda!");
                                return;
                            }
                        }

                        parametros.pagamento_altera_forma_pagamento = "CRD";
                        parametros.valor_altera_forma_pagamento = txbValorPagoCRD.Text;
                        parametros.movimento_altera_forma_pagamento = DateTime.Now.ToShortDateString();
                        // The due date is saved as the text in dateInicio, without reformatting.
                        parametros.vencimento_altera_forma_pagamento = dateInicio.Text;
                        parametros.cod_cliente_altera_forma_pagamento = txbCodCliente.Text;
                        parametros.cliente_altera_forma_pagamento = txbNomeCliente.Text;
                        parametros.credito_debito_altera_forma_pagamento = "";
                        parametros.cod_conta_altera_forma_pagamento = "";

                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Saves a PIX payment. It requires a PIX code and name, a positive value and a credit date
        /// not before today, then applies the counter-order limit.
        /// </summary>
        private void btnPIX_Click(object sender, EventArgs e)
        {
            if (txbValorPagoPIX.Text == "")
            {
                MessageBox.Show("Valor não pode ficar em branco");
                txbValorPagoPIX.Focus();
            }
            else
            {
                if (txbCodPix.Text == "")
                {
                    MessageBox.Show("Pix não pode ficar em branco");
                    txbNomePIX.Focus();

                    return;
                }

                if (txbNomePIX.Text == "")
                {
                    MessageBox.Show("Pix não pode ficar em branco");
                    txbNomePIX.Focus();

                    return;
                }

                if (float.Parse(txbValorPagoPIX.Text) <= 0)
                {
                    MessageBox.Show("Valor não pode ficar zerado");
                    txbValorPagoPIX.Focus();
                }
                else
                {
                    // An empty credit date is stopped here, before the date is parsed.
                    if (txbDataCreditoPIX.Text == "")
                    {
                        MessageBox.Show("Data do Crédito não pode ficar em branco");
                        txbDataCreditoPIX.Focus();

                        return;
                    }

                    // Today is cut to midnight the same way as on the crediário tab, so a credit
                    // date of today compares as equal and passes. Convert.ToDateTime parses the
                    // typed date with the current culture.
                    DateTime d1 = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    DateTime d2 = Convert.ToDateTime(txbDataCreditoPIX.Text);

                    int comparacao = DateTime.Compare(d1, d2);

                    if (comparacao > 0)
                    {
                        MessageBox.Show("Crédito menor que a data do dia!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbDataCreditoPIX.Focus();
                    }
                    else
                    {
                        if (balcaocomanda == true)
                        {
                            // Same counter-order rule as the cash tab: the paid value may not
                            // exceed the instalment.
                            if (float.Parse(txbTotalParcela.Text) < float.Parse(txbValorPagoPIX.Text))
                            {
                                MessageBox.Show("Valor pago não pode ser maior que o valor atual da comanda!");
                                return;
                            }
                        }

                        // PIX puts the PIX record's code and name into the customer fields, the
                        // credit date into the due field and the linked bank account code into
                        // cod_conta, the only tab that fills it.
                        parametros.pagamento_altera_forma_pagamento = "PIX";
                        parametros.valor_altera_forma_pagamento = txbValorPagoPIX.Text;
                        parametros.movimento_altera_forma_pagamento = DateTime.Now.ToShortDateString();
                        parametros.vencimento_altera_forma_pagamento = txbDataCreditoPIX.Text;
                        parametros.cod_cliente_altera_forma_pagamento = txbCodPix.Text;
                        parametros.cliente_altera_forma_pagamento = txbNomePIX.Text;
                        parametros.credito_debito_altera_forma_pagamento = "";
                        parametros.cod_conta_altera_forma_pagamento = txbCodConta.Text;

                        this.Close();
                    }
                }
            }
        }

        private void txbDataCreditoPIX_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// The four menu items carry the F5, F8, F9 and F10 shortcut keys set in the designer; each
        /// one shows the tab control and selects its own tab.
        /// </summary>
        private void dinheiroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formaPagamento.Visible = true;
            formaPagamento.SelectedTab = formaDinheiro;
        }

        private void cartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formaPagamento.Visible = true;
            formaPagamento.SelectedTab = formaCartao;

            // With the flag at "S", the card search opens at once, seeded with whatever is in the
            // card name box.
            if (apresentacartoes == "S")
                buscaCartoesDisponiveis();
        }

        private void crediárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formaPagamento.Visible = true;
            formaPagamento.SelectedTab = formaCrediario;
        }

        private void pIXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formaPagamento.Visible = true;
            formaPagamento.SelectedTab = formaPIX;

            if (apresentapix == "S")
                buscaPixDisponiveis();
        }

        /// <summary>
        /// Opens the card search modally and copies the chosen card into the tab. A null codigoCart
        /// means the dialog closed without a choice, and focus returns to the name box with the
        /// boxes unchanged. With a choice, the due date is today plus the card's default days: with
        /// 30 days it shows the date 30 days from today, formatted dd/MM/yyyy.
        /// </summary>
        private void buscaCartoesDisponiveis()
        {
            conn.desconectar();

            PesquisaCartao tela_pesquisa = new PesquisaCartao(txbNomeCartao.Text);
            tela_pesquisa.ShowDialog();

            if (tela_pesquisa.codigoCart != null)
            {
                txbNomeCartao.Text = tela_pesquisa.descricaoCart;
                txbCodCartao.Text = tela_pesquisa.codigoCart;
                txbVencCartaoPadrao.Text = tela_pesquisa.vencimentopadraocartaoCart;
                lblTipo.Text = tela_pesquisa.tipocartaoCart;

                DateTime d;

                d = DateTime.Now;
                // Convert.ToInt32 needs the default-days text to be a whole number; empty or
                // non-numeric text raises an exception here.
                d = d.AddDays(Convert.ToInt32(txbVencCartaoPadrao.Text));

                txbVencimentoCartao.Text = d.ToString("dd/MM/yyyy");

                btnCRC.Enabled = true;
            }
            else
            {
                txbNomeCartao.Focus();
            }
        }

        /// <summary>
        /// Same flow for PIX. A null codigoPIX means no choice; otherwise the PIX record and its
        /// linked bank account code and name are copied and saving is enabled. No credit date is
        /// set here.
        /// </summary>
        private void buscaPixDisponiveis()
        {
            conn.desconectar();

            PesquisaPIX tela_pesquisa = new PesquisaPIX(txbNomePIX.Text);
            tela_pesquisa.ShowDialog();

            if (tela_pesquisa.codigoPIX != null)
            {
                txbNomePIX.Text = tela_pesquisa.descricaoPIX;
                txbCodPix.Text = tela_pesquisa.codigoPIX;

                txbCodConta.Text = tela_pesquisa.codigocontabancariaPIX;
                txbNomeConta.Text = tela_pesquisa.nomecontabancariaPIX;

                btnPIX.Enabled = true;
            }
            else
            {
                txbNomePIX.Focus();
            }
        }

        /// <summary>
        /// Resolves the crediário customer when the name box loses focus. Empty text clears the
        /// code, resets the due date to today and disables saving. Text starting with a digit is
        /// taken as a customer code, and other text is searched in name and nickname. Only active
        /// NORMAL customers not blocked for crediário are found. Unless the empty case or a text
        /// search with no match returns first, the handler ends by setting the due date to today
        /// plus 30 and enabling saving.
        /// </summary>
        private void txbNomeCliente_Leave(object sender, EventArgs e)
        {
            conn.desconectar();

            DateTime d;

            try
            {

                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";

                    dateInicio.Text = DateTime.Now.ToString("dd/MM/yyyy");
                    btnCRD.Enabled = false;

                    return;
                }
                else
                {

                    // Only the first character decides: "12" and "1A" both go to the exact code
                    // lookup, while "A1" goes to the text search. Text[0] cannot fail because
                    // empty text returned above.
                    if (Char.IsDigit(txbNomeCliente.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            string sql_busca = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL' and BloqueiaVendaCrediario = 'N'";

                            SqlCommand com_busca = new SqlCommand(sql_busca, conn.conectar());
                            com_busca.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                            conn.conectar();

                            using (IDataReader leitor = com_busca.ExecuteReader())
                            {
                                // Read returns false when no customer matches. Indexing the reader
                                // then throws, and the catch below turns that into the not-found
                                // message with both boxes cleared.
                                leitor.Read();

                                txbCodCliente.Text = leitor[0].ToString();
                                txbNomeCliente.Text = leitor[1].ToString();
                            }
                        }
                        catch (Exception)
                        {
                            txbNomeCliente.Focus();
                            txbCodCliente.Text = "";
                            txbNomeCliente.Text = "";

                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // Wraps the typed text in % on both sides, so "SIL" matches any name or
                        // nickname containing it; the text travels as the @nome parameter, not
                        // inside the SQL string.
                        string sql_select = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like '%' + @nome + '%'" +
                                            " or Apelido like '%' + @nome + '%') and TipoCliente = 'NORMAL' and BloqueiaVendaCrediario = 'N'";
                        SqlCommand cmd_select = new SqlCommand(sql_select, conn.conectar());
                        cmd_select.Parameters.AddWithValue("@nome", txbNomeCliente.Text);
                        conn.conectar();

                        SqlDataReader rdr_select = cmd_select.ExecuteReader();

                        if (!rdr_select.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodCliente.Text = "";
                            txbNomeCliente.Text = "";

                            conn.desconectar();

                            return;
                        }
                        else
                        {
                            int resp = 0;
                            int codconsulta = 0;
                            string nomeconsulta = "";

                            // Counts the rows and keeps the last row's code and name; these are
                            // used only when exactly one row came back.
                            while (rdr_select.Read())
                            {
                                codconsulta = Convert.ToInt32(rdr_select[0].ToString());
                                nomeconsulta = rdr_select[1].ToString();
                                resp++;
                            }

                            if (resp == 1)
                            {
                                txbNomeCliente.Text = nomeconsulta;
                                txbCodCliente.Text = codconsulta.ToString();
                            }
                            else
                            {
                                // Several matches: the search dialog receives the typed text in
                                // parametros.pesquisa and reports the choice in parametros.codigo.
                                // A code of 0 means nothing was picked, and the code is cleared.
                                conn.desconectar();

                                parametros.codigo = 0;
                                parametros.pesquisa = txbNomeCliente.Text;

                                PesquisaCliente tela_pesquisa = new PesquisaCliente(true);
                                tela_pesquisa.ShowDialog();

                                if (parametros.codigo != 0)
                                {
                                    txbNomeCliente.Text = parametros.pesquisa;
                                    txbCodCliente.Text = parametros.codigo.ToString();
                                }
                                else
                                    txbCodCliente.Text = "";
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                // Lookup errors are shown, and the handler carries on to the steps below with
                // whatever the boxes hold.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs only when a code was resolved; isnull turns a missing monthly value or default
            // due day into 0.
            if (txbCodCliente.Text != "")
            {
                conn.desconectar();

                string sql = "SELECT Codigo, isnull(ValorMensalidade,0) as ValorMensalidade, isnull(DiaVencimentoPadrao,0) as DiaVencimentoPadrao " +
                             " FROM Cliente WHERE codigo = @codigo";

                SqlCommand cmdd = new SqlCommand(sql, conn.conectar());
                cmdd.Parameters.AddWithValue("@codigo", txbCodCliente.Text);
                conn.conectar();

                SqlDataReader dr = cmdd.ExecuteReader();

                while (dr.Read())
                {
                    float valorparcelamensal = float.Parse(dr["ValorMensalidade"].ToString());
                }

                conn.desconectar();
            }

            // Overwrites the due date with today plus 30 days in dd/MM/yyyy, replacing the date
            // the constructor set. This also runs after a failed code lookup, which left both
            // boxes empty.
            d = DateTime.Now;
            d = d.AddDays(30);

            dateInicio.Text = d.ToString("dd/MM/yyyy");

            btnCRD.Enabled = true;
        }

        /// <summary>
        /// Resolves the card when the card name box loses focus, searching Cliente rows with
        /// TipoCliente 'CARTAO'. Empty text clears the card fields, resets the type label to "."
        /// and disables saving. A leading digit means an exact code lookup; other text is matched
        /// against the name only, without the nickname used for customers. A found card fills in
        /// its default days, the credit or debit label and a due date of today plus those days.
        /// </summary>
        private void txbNomeCartao_Leave(object sender, EventArgs e)
        {
            try
            {
                DateTime d;

                if (txbNomeCartao.Text == "")
                {
                    txbCodCartao.Text = "";
                    txbNomeCartao.Focus();
                    txbNomeCartao.Text = "";
                    txbVencimentoCartao.Text = "";
                    lblTipo.Text = ".";
                    btnCRC.Enabled = false;

                    return;
                }
                else
                {
                    if (Char.IsDigit(txbNomeCartao.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();

                            string sql_busca = "SELECT Codigo, Nome, TipoCartao, Dias FROM Cliente WHERE Codigo = @codigo and TipoCliente = 'CARTAO'";

                            SqlCommand com_busca = new SqlCommand(sql_busca, conn.conectar());
                            com_busca.Parameters.AddWithValue("@codigo", txbNomeCartao.Text);
                            conn.conectar();

                            using (IDataReader leitor = com_busca.ExecuteReader())
                            {
                                leitor.Read();

                                txbCodCartao.Text = leitor[0].ToString();
                                txbNomeCartao.Text = leitor[1].ToString();
                                txbVencCartaoPadrao.Text = leitor[3].ToString();

                                // TipoCartao "C" shows Crédito; any other value, empty included,
                                // shows Débito, and that label text is what the save writes as
                                // credit/debit.
                                if (leitor[2].ToString() == "C")
                                {
                                    lblTipo.Text = "Crédito";
                                }
                                else
                                {
                                    lblTipo.Text = "Débito";
                                }

                                d = DateTime.Now;
                                // Empty or non-numeric Dias makes Convert.ToInt32 throw, and the
                                // catch below clears every card field and shows the exception's
                                // message.
                                d = d.AddDays(Convert.ToInt32(txbVencCartaoPadrao.Text));

                                txbVencimentoCartao.Text = d.ToString("dd/MM/yyyy");
                            }
                        }
                        catch (Exception ex)
                        {
                            txbNomeCartao.Focus();
                            txbCodCartao.Text = "";
                            txbNomeCartao.Text = "";
                            txbVencimentoCartao.Text = "";
                            lblTipo.Text = ".";

                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // Matches the name only, with % on both sides of the typed text.
                        string sql_select = "SELECT Codigo, Nome, TipoCartao, Dias FROM Cliente WHERE Nome LIKE '%' + @nome + '%' and TipoCliente = 'CARTAO'";
                        SqlCommand cmd_select = new SqlCommand(sql_select, conn.conectar());
                        cmd_select.Parameters.AddWithValue("@nome", txbNomeCartao.Text);
                        conn.conectar();

                        SqlDataReader rdr_select = cmd_select.ExecuteReader();

                        if (!rdr_select.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodCartao.Text = "";
                            txbNomeCartao.Text = "";

                            conn.desconectar();

                            return;
                        }
                        else
                        {
                            int encontrados = 0;
                            int codconsulta = 0;
                            string nomeconsulta = "";
                            string tipo = "";
                            string vencimento = "";

                            // Keeps only the last row's values, which are used when exactly one
                            // card matched.
                            while (rdr_select.Read())
                            {
                                codconsulta = Convert.ToInt32(rdr_select[0].ToString());
                                nomeconsulta = rdr_select[1].ToString();
                                tipo = rdr_select[2].ToString();
                                vencimento = rdr_select[3].ToString();
                                encontrados++;
                            }

                            if (encontrados == 1)
                            {
                                txbNomeCartao.Text = nomeconsulta;
                                txbCodCartao.Text = codconsulta.ToString();
                                txbVencCartaoPadrao.Text = vencimento;

                                if (tipo == "C")
                                {
                                    lblTipo.Text = "Crédito";
                                }
                                else
                                {
                                    lblTipo.Text = "Débito";
                                }

                                d = DateTime.Now;
                                d = d.AddDays(Convert.ToInt32(txbVencCartaoPadrao.Text));

                                txbVencimentoCartao.Text = d.ToString("dd/MM/yyyy");
                            }
                            else
                            {
                                // Several matches clear the code and open the card search with the
                                // typed text, so a search closed without a choice leaves no code. On
                                // no match, the return above skips the button update below.
                                txbCodCartao.Text = "";
                                buscaCartoesDisponiveis();
                            }
                        }
                    }

                    // Sets the save button from the name left after the lookup. A failed lookup
                    // clears the name and so disables it. A search dialog closed without a choice
                    // keeps the typed name, which enables the button, but the save then stops at
                    // the empty code check.
                    if (txbNomeCartao.Text == "")
                    {
                        btnCRC.Enabled = false;
                    }
                    else
                    {
                        btnCRC.Enabled = true;
                    }
                }

                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves the PIX record when its name box loses focus, from Cliente rows with
        /// TipoCliente 'PIX', which also hold the linked bank account code and name. Empty text
        /// clears the PIX, account and credit-date fields and disables saving. If a name remains
        /// after the lookup, the linked bank account's PIX details are read. When the handler runs
        /// to its end, the credit date is set to today.
        /// </summary>
        private void txbNomePIX_Leave(object sender, EventArgs e)
        {
            try
            {
                DateTime d;

                if (txbNomePIX.Text == "")
                {
                    txbCodPix.Text = "";
                    txbNomePIX.Focus();
                    txbNomePIX.Text = "";
                    txbDataCreditoPIX.Text = "";
                    txbCodConta.Text = "";
                    txbNomeConta.Text = "";

                    btnPIX.Enabled = false;

                    return;
                }
                else
                {
                    if (Char.IsDigit(txbNomePIX.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();
                            string sql_busca = "SELECT Codigo, Nome, CodConta, NomeConta" +
                                                     " FROM Cliente " +
                                                     " WHERE Codigo = @codigo and TipoCliente = 'PIX'";

                            SqlCommand com_busca = new SqlCommand(sql_busca, conn.conectar());
                            com_busca.Parameters.AddWithValue("@codigo", txbNomePIX.Text);
                            conn.conectar();

                            using (IDataReader leitor = com_busca.ExecuteReader())
                            {
                                leitor.Read();

                                txbCodPix.Text = leitor[0].ToString();
                                txbNomePIX.Text = leitor[1].ToString();
                                txbCodConta.Text = leitor[2].ToString();
                                txbNomeConta.Text = leitor[3].ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Unlike the card handler, a failed code lookup keeps the typed text
                            // in the name box and clears only the code and account fields.
                            txbNomePIX.Focus();
                            txbCodPix.Text = "";
                            txbCodConta.Text = "";
                            txbNomeConta.Text = "";

                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // Matches the name only, as the card handler does.
                        string sql_select = "SELECT Codigo, Nome, CodConta, NomeConta FROM Cliente WHERE Nome LIKE '%' + @nome + '%' and TipoCliente = 'PIX'";
                        SqlCommand cmd_select = new SqlCommand(sql_select, conn.conectar());
                        cmd_select.Parameters.AddWithValue("@nome", txbNomePIX.Text);
                        conn.conectar();

                        SqlDataReader rdr_select = cmd_select.ExecuteReader();

                        if (!rdr_select.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodPix.Text = "";
                            txbNomePIX.Text = "";

                            conn.desconectar();

                            return;
                        }
                        else
                        {
                            int encontrados = 0;
                            int codconsulta = 0;
                            string nomeconsulta = "";
                            string codigocontabancaria = "";
                            string nomecontabancaria = "";

                            while (rdr_select.Read())
                            {
                                codconsulta = Convert.ToInt32(rdr_select[0].ToString());
                                nomeconsulta = rdr_select[1].ToString();
                                codigocontabancaria = rdr_select[2].ToString();
                                nomecontabancaria = rdr_select[3].ToString();
                                encontrados++;
                            }

                            if (encontrados == 1)
                            {
                                txbNomePIX.Text = nomeconsulta;
                                txbCodPix.Text = codconsulta.ToString();
                                txbCodConta.Text = codigocontabancaria;
                                txbNomeConta.Text = nomecontabancaria;
                            }
                            else
                            {
                                // Several matches clear the code and open the PIX search with the
                                // typed text, so a search closed without a choice leaves no code.
                                txbCodPix.Text = "";
                                buscaPixDisponiveis();
                            }
                        }
                    }

                    if (txbNomePIX.Text == "")
                    {
                        btnPIX.Enabled = false;

                    }
                    else
                    {
                        btnPIX.Enabled = true;

                        var valor_qrcode = txbValorPagoPIX.Text;

                        // Turns the Brazilian-formatted paid value into a dot-decimal string:
                        // "1.234,56" loses its thousands dot to become "1234,56", and the comma
                        // then becomes a dot, giving "1234.56".
                        valor_qrcode = valor_qrcode.Replace(".", "");
                        valor_qrcode = valor_qrcode.Replace(',', '.');

                        string nomepix = "";
                        string cidadepix = "";
                        string chavepix = "";
                        string descricaopix = "";

                        conn.desconectar();

                        // isnull counts an account with no Inativo value as active; the account
                        // looked up is the one linked to the PIX record in txbCodConta.
                        string sql_busca_pix_empresa = "select NomePix, CidadePIX, ChavePIX, DescricaoPIX" +
                                                       "   from ContaBancaria " +
                                                       "  where Codigo = @codigo and isnull(Inativo,'N') = 'N'";

                        SqlCommand cmd = new SqlCommand(sql_busca_pix_empresa, conn.conectar());
                        conn.conectar();

                        // This command carries the account code as @codigo and is the one
                        // executed.
                        SqlCommand comm = new SqlCommand(sql_busca_pix_empresa, conn.conectar());
                        comm.Parameters.AddWithValue("@codigo", txbCodConta.Text);
                        conn.conectar();

                        SqlDataReader Rdr = comm.ExecuteReader();
                        if (Rdr.HasRows)
                        {
                            // With several rows, the last row's values are the ones kept.
                            while (Rdr.Read())
                            {
                                nomepix = Rdr["NomePIX"].ToString();
                                cidadepix = Rdr["CidadePIX"].ToString();
                                chavepix = Rdr["ChavePIX"].ToString();
                                descricaopix = Rdr["DescricaoPIX"].ToString();
                            }
                        }
                    }

                    conn.desconectar();

                    d = DateTime.Now;

                    // The credit date becomes today in dd/MM/yyyy whenever the handler gets this
                    // far, replacing any date typed earlier; today passes the save's
                    // not-before-today check.
                    txbDataCreditoPIX.Text = d.ToString("dd/MM/yyyy");

                    btnPIX.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
