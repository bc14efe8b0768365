using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Takes the payment of a write-off of the selected titles in one payment type (DIN, CHV, CHP,
    /// CRC, PIX, TKT): discount, surcharge (the titles' interest to start with), the amount paid and
    /// the details of the type (bank account for cash, cheque data, card, PIX account, ticket
    /// balance). Confirming hands it back in baixa: ValorOriginal the selected value, TotalBaixaDIN
    /// (= ValorLiquido) what is owed after discount and surcharge, ValorPagoDIN what was paid and Troco
    /// what was paid beyond it (cash only; "Restante" in TrocoRestante keeps it on the customer's
    /// account). Paying less than owed writes off in part. Closing without confirming leaves baixa
    /// empty, and the window then writes nothing.
    /// </summary>
    public class FormaPagamentoBaixaReceber : Form
    {
        /// <summary>
        /// Stays an empty baixaReceber unless Confirmar gets through all its checks.
        /// </summary>
        public baixaReceber baixa = new baixaReceber();

        public TextBox txbDesconto = new TextBox { Left = 150, Top = 70, Width = 120, TextAlign = HorizontalAlignment.Right };
        public TextBox txbAcrescimo = new TextBox { Left = 150, Top = 100, Width = 120, TextAlign = HorizontalAlignment.Right };
        public TextBox txbValorPago = new TextBox { Left = 150, Top = 160, Width = 120, TextAlign = HorizontalAlignment.Right };
        public ComboBox cmbConta = new ComboBox { Left = 150, Top = 220, Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
        public CheckBox chkRestante = new CheckBox { Left = 290, Top = 190, Width = 150, Text = "Troco fica em aberto" };
        private Label lblTotal = new Label { Left = 150, Top = 130, Width = 120, TextAlign = ContentAlignment.MiddleRight };
        private Label lblTroco = new Label { Left = 150, Top = 190, Width = 120, TextAlign = ContentAlignment.MiddleRight };
        private Label lblConta = new Label { Left = 20, Top = 223, Width = 125 };
        private TextBox txbNome = new TextBox { Left = 150, Top = 250, Width = 260 };
        private TextBox txbCPF = new TextBox { Left = 150, Top = 280, Width = 120 };
        private TextBox txbAgencia = new TextBox { Left = 150, Top = 310, Width = 80 };
        private TextBox txbContaCheque = new TextBox { Left = 290, Top = 310, Width = 120 };
        private TextBox txbDocumento = new TextBox { Left = 150, Top = 340, Width = 120 };
        private TextBox txbData = new TextBox { Left = 150, Top = 370, Width = 120 };

        private Conexao conn = new Conexao();
        private string tipo;
        private decimal valorOriginal;
        private decimal saldoTicket;

        public FormaPagamentoBaixaReceber(int codigoempresa, float valorselecionado, float valorselecionadocomjuros, string tipo, string codigocliente, float valorjuros, string terminal)
        {
            this.tipo = tipo;
            // The float input is rounded to cents before any decimal arithmetic.
            valorOriginal = Math.Round((decimal)valorselecionado, 2);
            Text = "Forma de Pagamento - " + tipo;
            ClientSize = new Size(440, 450);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            KeyPreview = true;

            Linha("Valor selecionado", 10, new Label { Left = 150, Top = 10, Width = 120, TextAlign = ContentAlignment.MiddleRight, Text = valorOriginal.ToString("N2") });
            Linha("Valor com juros", 40, new Label { Left = 150, Top = 40, Width = 120, TextAlign = ContentAlignment.MiddleRight, Text = ((decimal)valorselecionadocomjuros).ToString("N2") });
            Linha("Desconto", 70, txbDesconto);
            Linha("Acréscimo", 100, txbAcrescimo);
            Linha("Total a pagar", 130, lblTotal);
            Linha("Valor pago", 160, txbValorPago);
            // Only cash gets a "Troco" caption. For other types the label is still added but
            // always shows 0,00.
            Linha(tipo == "DIN" ? "Troco" : "", 190, lblTroco);
            if (tipo == "DIN") Controls.Add(chkRestante);
            txbDesconto.Text = 0m.ToString("N2");
            // The surcharge starts at the interest, so the opening total is selected value plus
            // interest. For example, 100,00 + 2,50 gives 102,50.
            txbAcrescimo.Text = Math.Round((decimal)valorjuros, 2).ToString("N2");
            // Editing discount or surcharge resets the amount paid to the new total. Editing the
            // amount paid only recomputes the change.
            txbDesconto.TextChanged += (s, e) => calcula(true);
            txbAcrescimo.TextChanged += (s, e) => calcula(true);
            txbValorPago.TextChanged += (s, e) => calcula(false);

            string contas = null;
            if (tipo == "DIN") { lblConta.Text = "Conta bancária"; contas = "select Codigo, Descricao as Nome, '' as TipoCartao, 0 as Dias from ContaBancaria where isnull(Inativo, 'N') = 'N' order by Descricao"; }
            if (tipo == "CRC") { lblConta.Text = "Cartão"; contas = "select Codigo, Nome, isnull(TipoCartao, 'C') as TipoCartao, isnull(Dias, 0) as Dias from Cliente where TipoCliente = 'CARTAO' order by Nome"; }
            if (tipo == "PIX") { lblConta.Text = "PIX"; contas = "select Codigo, Nome, '' as TipoCartao, 0 as Dias from Cliente where TipoCliente = 'PIX' order by Nome"; }
            if (contas != null)
            {
                Controls.Add(lblConta);
                Controls.Add(cmbConta);
                // Cash may go to the till (no account) or into a bank account.
                if (tipo == "DIN") cmbConta.Items.Add(new ContaPagamento { codigo = "", nome = "CAIXA" });
                carregaContas(contas);
                // The first entry is preselected, which for cash is the till.
                if (cmbConta.Items.Count > 0) cmbConta.SelectedIndex = 0;
            }
            if (tipo == "CHV" || tipo == "CHP")
            {
                Linha("Nome do cheque", 250, txbNome);
                Linha("CPF/CNPJ", 280, txbCPF);
                Linha("Agência / Conta", 310, txbAgencia);
                Controls.Add(txbContaCheque);
                Linha("Nº do cheque", 340, txbDocumento);
                // The cheque name is prefilled with the customer's name, or "" when no customer
                // matches.
                txbNome.Text = nomeCliente(codigocliente);
            }
            if (tipo == "CHP") { Linha("Bom para", 370, txbData); txbData.Text = DateTime.Today.AddDays(30).ToString("dd/MM/yyyy"); }
            if (tipo == "CRC") Linha("Autorização", 340, txbDocumento);
            if (tipo == "PIX") { Linha("Data do crédito", 370, txbData); txbData.Text = DateTime.Today.ToString("dd/MM/yyyy"); }
            if (tipo == "TKT")
            {
                saldoTicket = saldoTicketCliente(codigocliente);
                Linha("Saldo do ticket", 250, new Label { Left = 150, Top = 250, Width = 120, TextAlign = ContentAlignment.MiddleRight, Text = saldoTicket.ToString("N2") });
            }

            Button confirmar = new Button { Text = "Confirmar", Left = 230, Top = 410, Width = 90 };
            Button cancelar = new Button { Text = "Cancelar", Left = 330, Top = 410, Width = 90 };
            confirmar.Click += (s, e) => Confirmar();
            cancelar.Click += (s, e) => Close();
            Controls.Add(confirmar);
            Controls.Add(cancelar);
            CancelButton = cancelar;
            // First pass fills in the total and the amount paid.
            calcula(true);
        }

        private void Linha(string texto, int top, Control controle)
        {
            Controls.Add(new Label { Text = texto, Left = 20, Top = top + 3, Width = 125 });
            Controls.Add(controle);
        }

        /// <summary>
        /// Parsed in the current culture. Anything unparsable counts as 0, so an empty discount
        /// field means no discount.
        /// </summary>
        private static decimal valor(TextBox txb)
        {
            decimal v;
            return decimal.TryParse(txb.Text, out v) ? v : 0;
        }

        /// <summary>
        /// Total is selected value minus discount plus surcharge. For example, 100,00 - 5,00 + 2,50
        /// gives 97,50.
        /// </summary>
        private decimal total { get { return valorOriginal - valor(txbDesconto) + valor(txbAcrescimo); } }

        private void calcula(bool repoePago)
        {
            lblTotal.Text = total.ToString("N2");
            if (repoePago) txbValorPago.Text = total.ToString("N2");
            decimal troco = valor(txbValorPago) - total;
            // Change is shown only for cash, and only when more was paid than the total.
            lblTroco.Text = (tipo == "DIN" && troco > 0 ? troco : 0).ToString("N2");
        }

        /// <summary>Checks the amounts and the type's details, fills baixa and closes.</summary>
        public void Confirmar()
        {
            decimal pago = valor(txbValorPago);
            // Refuses nothing paid, nothing owed, and a negative discount or surcharge.
            if (pago <= 0 || total <= 0 || valor(txbDesconto) < 0 || valor(txbAcrescimo) < 0)
            {
                MessageBox.Show("Valor inválido!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only cash may exceed the total, and the excess becomes Troco.
            if (pago > total && tipo != "DIN")
            {
                MessageBox.Show("Valor pago maior que o total a pagar!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ContaPagamento conta = cmbConta.SelectedItem as ContaPagamento;
            // An empty card or PIX list leaves nothing selected. The blocks below dereference
            // conta for these types.
            if ((tipo == "CRC" || tipo == "PIX") && conta == null)
            {
                MessageBox.Show(lblConta.Text + " não pode ficar em branco!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DateTime data;
            // The date is only checked here; the text as typed is what gets handed back.
            if ((tipo == "CHP" || tipo == "PIX") && !DateTime.TryParse(txbData.Text, out data))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            baixaReceber b = new baixaReceber();
            b.ValorOriginal = (float)valorOriginal;
            b.Desconto = (float)valor(txbDesconto);
            b.Acrescimo = (float)valor(txbAcrescimo);
            b.TotalBaixaDIN = (float)total;
            b.ValorLiquido = (float)total;
            b.ValorPagoDIN = (float)pago;
            // For example, 100,00 paid on 97,50 gives 2,50 change. Paying 90,00 gives 0 change and
            // a partial write-off.
            b.Troco = (float)(pago > total ? pago - total : 0);
            // The box is shown only for cash and starts unchecked, so only cash can set
            // "Restante".
            b.TrocoRestante = chkRestante.Checked ? "Restante" : "";
            b.usuarioBaixa = parametros.usuario ?? "";
            b.SaldoAtualTicket = (float)saldoTicket;
            if (tipo == "DIN" && conta != null) b.CodConta = conta.codigo;
            if (tipo == "CRC")
            {
                b.CodOperadoCRC = conta.codigo;
                b.TipoCartao = conta.tipoCartao;
                // The card is due today plus the card's days.
                b.VencimentoCRC = DateTime.Today.AddDays(conta.dias).ToString("dd/MM/yyyy");
                b.AutorizacaoCRC = txbDocumento.Text;
            }
            if (tipo == "PIX")
            {
                b.CodPix = conta.codigo;
                b.DataCreditoPIX = txbData.Text;
            }
            if (tipo == "CHV")
            {
                b.NomeCHV = txbNome.Text; b.CPFCHV = txbCPF.Text; b.AgenciaCHV = txbAgencia.Text; b.ContaCHV = txbContaCheque.Text; b.NumeroChequeCHV = txbDocumento.Text;
            }
            if (tipo == "CHP")
            {
                b.NomeCHP = txbNome.Text; b.CPFCHP = txbCPF.Text; b.AgenciaCHP = txbAgencia.Text; b.ContaCHP = txbContaCheque.Text; b.NumeroChequeCHP = txbDocumento.Text; b.BomParaCHP = txbData.Text;
            }
            baixa = b;
            Close();
        }

        private void carregaContas(string sql)
        {
            try
            {
                // The Conexao instance is shared by every query here, so any open connection is
                // closed before reconnecting.
                conn.desconectar();
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                        cmbConta.Items.Add(new ContaPagamento { codigo = dr["Codigo"].ToString(), nome = dr["Nome"].ToString(), tipoCartao = dr["TipoCartao"].ToString(), dias = Convert.ToInt32(dr["Dias"]) });
                }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                // A load error only shows a message, and the combo keeps whatever rows were read
                // before it.
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private string nomeCliente(string codigo)
        {
            conn.desconectar();
            SqlCommand cmd = new SqlCommand("select Nome from Cliente where Codigo = @Codigo", conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", codigo ?? "");
            object nome = cmd.ExecuteScalar();
            conn.desconectar();
            return nome == null ? "" : nome.ToString();
        }

        private decimal saldoTicketCliente(string codigo)
        {
            conn.desconectar();
            SqlCommand cmd = new SqlCommand("select isnull(sum(Saldo), 0) from TicketC where Status = 'A' and CodCliente = @CodCliente", conn.conectar());
            cmd.Parameters.AddWithValue("@CodCliente", codigo ?? "");
            decimal saldo = Convert.ToDecimal(cmd.ExecuteScalar());
            conn.desconectar();
            return saldo;
        }

        /// <summary>
        /// ToString supplies the text the combo shows.
        /// </summary>
        private class ContaPagamento
        {
            public string codigo;
            public string nome;
            public string tipoCartao;
            public int dias;
            public override string ToString() { return nome; }
        }
    }
}
