using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Takes the payment of a sale: one or more payments (cash, cheque, card, store credit, PIX,
    /// ticket) until the total is covered. Cash may exceed what is left, and the excess is the
    /// change. The payments are handed back in listaPagamento, and finalizouPagamento tells that the
    /// total was covered; closing before that hands back nothing.
    /// Cards and PIX accounts are Cliente rows (TipoCliente 'CARTAO' / 'PIX'); store credit goes to
    /// a normal customer; cash, cheque and ticket go to customer 1.
    /// </summary>
    public class FormaPagamentoPDV : Form
    {
        /// <summary>
        /// Set to true only in finaliza, that is, once the total is covered.
        /// </summary>
        public bool finalizouPagamento { get; set; }
        public List<PagamentoPDV> listaPagamento = new List<PagamentoPDV>();

        private Conexao conn = new Conexao();
        private decimal total;
        /// <summary>
        /// Sum of the applied amounts without change, so pago never exceeds total.
        /// </summary>
        private decimal pago;
        private int codigoempresa;
        private ComboBox cmbTipo;
        private ComboBox cmbConta;
        private Label lblConta;
        private TextBox txbValor;
        private TextBox txbVencimento;
        private TextBox txbDocumento;
        private Label lblDocumento;
        private Label lblTotal;
        private Label lblRestante;
        private DataGridView dgvPagamentos;
        /// <summary>
        /// tipos and nomes are parallel arrays: the cmbTipo index picks the code from tipos, so
        /// both must keep the same order and length.
        /// </summary>
        private static readonly string[] tipos = { "DIN", "CHV", "CHP", "CRC", "CRD", "PIX", "TKT" };
        private static readonly string[] nomes = { "DIN - DINHEIRO", "CHV - CHEQUE À VISTA", "CHP - CHEQUE A PRAZO", "CRC - CARTÃO", "CRD - CREDIÁRIO", "PIX", "TKT - TICKET" };

        public FormaPagamentoPDV(string tipo, string valor, string terminal, int codigoempresa, string usuario, string venda)
        {
            InitializeComponent();
            this.codigoempresa = codigoempresa;
            // An unparsable value leaves total at 0. Any positive entry then finishes the payment
            // with nothing recorded.
            decimal.TryParse(valor, out total);
            lblTotal.Text = "Total: " + total.ToString("N2");
            int indice = Array.IndexOf(tipos, tipo);
            // An unknown type falls back to cash. Setting the index fires
            // cmbTipo_SelectedIndexChanged, which sets up the fields.
            cmbTipo.SelectedIndex = indice < 0 ? 0 : indice;
            atualizaRestante();
        }

        private decimal restante { get { return total - pago; } }

        private void atualizaRestante()
        {
            lblRestante.Text = "Restante: " + (restante > 0 ? restante : 0).ToString("N2");
            // The value field is prefilled with what is left, so pressing Enter alone pays the
            // rest in the chosen type.
            txbValor.Text = (restante > 0 ? restante : 0).ToString("N2");
        }

        private void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tipo = tipos[cmbTipo.SelectedIndex];
            cmbConta.Items.Clear();
            string sql = null;
            // Every query returns the same four columns so a single reader loop can fill
            // ContaPagamento. Store credit gets a fixed 30 days.
            if (tipo == "CRC") sql = "select Codigo, Nome, isnull(Dias, 0) as Dias, '' as CodConta from Cliente where TipoCliente = 'CARTAO' order by Nome";
            else if (tipo == "PIX") sql = "select Codigo, Nome, 0 as Dias, isnull(CodConta, 0) as CodConta from Cliente where TipoCliente = 'PIX' order by Nome";
            else if (tipo == "CRD") sql = "select Codigo, Nome, 30 as Dias, '' as CodConta from Cliente where TipoCliente = 'NORMAL' and isnull(Inativo, 'N') = 'N' order by Nome";
            lblConta.Text = tipo == "CRC" ? "Cartão" : tipo == "PIX" ? "Conta PIX" : "Cliente";
            lblConta.Visible = cmbConta.Visible = sql != null;
            txbVencimento.Enabled = tipo == "CRD" || tipo == "CHP";
            lblDocumento.Text = tipo == "CRC" ? "Autorização" : tipo == "TKT" ? "Ticket" : "Nº cheque";
            lblDocumento.Visible = txbDocumento.Visible = tipo == "CRC" || tipo == "TKT" || tipo == "CHV" || tipo == "CHP";
            // Due in 30 days for CHP and CRD, otherwise today. Choosing an account then overrides
            // this, except for CHP.
            txbVencimento.Text = DateTime.Today.AddDays(tipo == "CRD" || tipo == "CHP" ? 30 : 0).ToShortDateString();
            if (sql == null) return;
            try
            {
                conn.desconectar();
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                        cmbConta.Items.Add(new ContaPagamento { codigo = dr["Codigo"].ToString(), nome = dr["Nome"].ToString(), dias = Convert.ToInt32(dr["Dias"]), codConta = dr["CodConta"].ToString() });
                }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Selecting the first account fires cmbConta_SelectedIndexChanged, which moves the due
            // date by that account's days.
            if (cmbConta.Items.Count > 0) cmbConta.SelectedIndex = 0;
        }

        private void cmbConta_SelectedIndexChanged(object sender, EventArgs e)
        {
            ContaPagamento conta = cmbConta.SelectedItem as ContaPagamento;
            // A post-dated cheque keeps its own date; every other type follows the account's days.
            if (conta != null && tipos[cmbTipo.SelectedIndex] != "CHP") txbVencimento.Text = DateTime.Today.AddDays(conta.dias).ToShortDateString();
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            string tipo = tipos[cmbTipo.SelectedIndex];
            decimal valor;
            if (!decimal.TryParse(txbValor.Text, out valor) || valor <= 0)
            {
                MessageBox.Show("Valor inválido", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbValor.Focus();
                return;
            }
            // Once the total is covered, any further confirm just closes as finished.
            if (restante <= 0) { finaliza(); return; }
            if (valor > restante && tipo != "DIN")
            {
                MessageBox.Show("Valor maior que o restante da venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbValor.Focus();
                return;
            }
            DateTime vencimento;
            if (!DateTime.TryParse(txbVencimento.Text, out vencimento))
            {
                MessageBox.Show("Vencimento inválido", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbVencimento.Focus();
                return;
            }
            ContaPagamento conta = cmbConta.Visible ? cmbConta.SelectedItem as ContaPagamento : null;
            if (cmbConta.Visible && conta == null)
            {
                MessageBox.Show(lblConta.Text + " não pode ficar em branco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only the part up to what is left counts as paid, and the rest is change. For
            // example, 50,00 cash against 42,30 left gives valorPago 42,30 and troco 7,70.
            decimal aplicado = Math.Min(valor, restante);
            PagamentoPDV pagamento = new PagamentoPDV();
            pagamento.tipoPagamento = tipo;
            pagamento.valorPago = aplicado.ToString("N2");
            pagamento.troco = (valor - aplicado).ToString("N2");
            pagamento.trocoPagamentoMaior = pagamento.troco;
            // When no account applies (cash, cheque, ticket), the payment goes to customer 1.
            pagamento.codCliente = conta != null ? conta.codigo : "1";
            pagamento.nomeCliente = conta != null ? conta.nome : nomeCliente("1");
            pagamento.codContaPIX = conta != null && tipo == "PIX" ? conta.codConta : "0";
            pagamento.dataVencimento = vencimento.ToShortDateString();
            if (tipo == "CRC") pagamento.autorizacaoCartao = txbDocumento.Text;
            if (tipo == "TKT") pagamento.numeroTicket = txbDocumento.Text;
            if (tipo == "CHV" || tipo == "CHP") { pagamento.numeroCheque = txbDocumento.Text; pagamento.nomeCheque = pagamento.nomeCliente; }
            listaPagamento.Add(pagamento);
            pago += aplicado;
            dgvPagamentos.Rows.Add(tipo, pagamento.nomeCliente, pagamento.valorPago, pagamento.troco);
            txbDocumento.Text = "";
            atualizaRestante();
            // Closes as soon as the total is covered.
            if (restante <= 0) finaliza();
        }

        private void finaliza()
        {
            finalizouPagamento = true;
            Close();
        }

        private string nomeCliente(string codigo)
        {
            try
            {
                conn.desconectar();
                SqlCommand cmd = new SqlCommand("select Nome from Cliente where Codigo = @codigo", conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", codigo);
                object nome = cmd.ExecuteScalar();
                conn.desconectar();
                return nome == null ? "" : nome.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private void FormaPagamentoPDV_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Esc discards every payment entered so far.
                listaPagamento.Clear();
                finalizouPagamento = false;
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Keeps Enter from also reaching the focused control as a key press.
                e.SuppressKeyPress = true;
                btnAdicionar_Click(sender, e);
            }
        }

        private class ContaPagamento
        {
            public string codigo;
            public string nome;
            public int dias;
            public string codConta;
            /// <summary>
            /// The combo shows "code - name".
            /// </summary>
            public override string ToString() { return codigo + " - " + nome; }
        }

        private void InitializeComponent()
        {
            Font grande = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblTotal = new Label { Location = new Point(12, 10), Size = new Size(220, 24), Font = grande };
            this.lblRestante = new Label { Location = new Point(240, 10), Size = new Size(240, 24), Font = grande, ForeColor = Color.DarkRed };
            Label lblTipo = new Label { Text = "Forma de pagamento", Location = new Point(12, 44), AutoSize = true };
            this.cmbTipo = new ComboBox { Name = "cmbTipo", Location = new Point(12, 62), Size = new Size(220, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cmbTipo.Items.AddRange(nomes);
            this.lblConta = new Label { Text = "Cliente", Location = new Point(240, 44), AutoSize = true };
            this.cmbConta = new ComboBox { Name = "cmbConta", Location = new Point(240, 62), Size = new Size(240, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            Label lblValor = new Label { Text = "Valor", Location = new Point(12, 92), AutoSize = true };
            this.txbValor = new TextBox { Name = "txbValor", Location = new Point(12, 110), Size = new Size(120, 26), Font = grande };
            Label lblVencimento = new Label { Text = "Vencimento", Location = new Point(142, 92), AutoSize = true };
            this.txbVencimento = new TextBox { Name = "txbVencimento", Location = new Point(142, 112), Size = new Size(90, 20) };
            this.lblDocumento = new Label { Text = "Documento", Location = new Point(240, 92), AutoSize = true };
            this.txbDocumento = new TextBox { Name = "txbDocumento", Location = new Point(240, 112), Size = new Size(120, 20) };
            Button btnAdicionar = new Button { Name = "btnAdicionar", Text = "Confirmar (Enter)", Location = new Point(370, 108), Size = new Size(110, 27) };
            this.dgvPagamentos = new DataGridView { Location = new Point(12, 146), Size = new Size(468, 110), AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, BackgroundColor = Color.White };
            this.dgvPagamentos.Columns.Add("Tipo", "Tipo");
            this.dgvPagamentos.Columns.Add("Cliente", "Cliente / conta");
            this.dgvPagamentos.Columns.Add("Valor", "Valor");
            this.dgvPagamentos.Columns.Add("Troco", "Troco");
            this.dgvPagamentos.Columns[1].Width = 200;
            this.cmbTipo.SelectedIndexChanged += new EventHandler(this.cmbTipo_SelectedIndexChanged);
            this.cmbConta.SelectedIndexChanged += new EventHandler(this.cmbConta_SelectedIndexChanged);
            btnAdicionar.Click += new EventHandler(this.btnAdicionar_Click);
            this.Controls.AddRange(new Control[] { lblTotal, lblRestante, lblTipo, cmbTipo, lblConta, cmbConta, lblValor, txbValor, lblVencimento, txbVencimento, lblDocumento, txbDocumento, btnAdicionar, dgvPagamentos });
            this.ClientSize = new Size(492, 268);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Forma de pagamento (Esc cancela)";
            this.KeyDown += new KeyEventHandler(this.FormaPagamentoPDV_KeyDown);
            this.Shown += (s, e) => { txbValor.Focus(); txbValor.SelectAll(); };
        }
    }
}
