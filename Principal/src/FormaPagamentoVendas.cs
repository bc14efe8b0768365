using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Takes the payment terms of a sale or an exchange: the total comes from
    /// parametros.valorvendavendas, the customer from the caller. Each payment is one entry of
    /// FormasPagamentos (pagto DIN, CRC, CRD or PIX); crediário (CRD) in N instalments gives N
    /// entries, due every 30 days from the movement date, the rounding left on the last one.
    /// Confirming with the total covered sets parametros.indicadorformapagamento to 1; closing
    /// leaves it at 0 and the caller saves nothing.
    /// </summary>
    public class FormaPagamentoVendas : Form
    {
        public List<parametros.FormaVendas> FormasPagamentos = new List<parametros.FormaVendas>();
        public string descontoCashBack { get; set; }

        private Conexao conn = new Conexao();
        private decimal total;
        private string desconto;
        private string codCliente;
        private string nomeCliente;
        private string dataMovimento;
        private ComboBox cmbTipo;
        private ComboBox cmbConta;
        private NumericUpDown numParcelas;
        private TextBox txbValor;
        private Label lblRestante;
        private DataGridView dgvPagamentos;
        private static readonly string[] tipos = { "DIN", "CRD", "CRC", "PIX" };

        public FormaPagamentoVendas(string desconto, string codCliente, string nomeCliente, string codEmpresa, string empresa, string data, bool orcamento, bool condicional, object origem, bool ordemServico, string cashback)
        {
            InitializeComponent();
            descontoCashBack = "";
            this.desconto = desconto == "" ? "0" : desconto;
            this.codCliente = codCliente;
            this.nomeCliente = nomeCliente;
            DateTime d;
            // An unreadable date falls back to today.
            dataMovimento = DateTime.TryParse(data, out d) ? d.ToShortDateString() : DateTime.Now.ToShortDateString();
            // If the text does not parse, the total stays 0 and the sale can be confirmed with no
            // payment.
            decimal.TryParse(parametros.valorvendavendas, out total);
            // Going from no selection to the first item raises SelectedIndexChanged, which sets up
            // the controls for cash.
            cmbTipo.SelectedIndex = 0;
            atualizaRestante();
        }

        private decimal pago
        {
            get
            {
                decimal soma = 0;
                foreach (parametros.FormaVendas f in FormasPagamentos) soma += decimal.Parse(f.valor);
                return soma;
            }
        }

        private void atualizaRestante()
        {
            decimal resta = total - pago;
            lblRestante.Text = "Total: " + total.ToString("N2") + "   Restante: " + (resta > 0 ? resta : 0).ToString("N2");
            // The value box is refilled with what is left, so the next entry covers the rest by
            // default.
            txbValor.Text = (resta > 0 ? resta : 0).ToString("N2");
        }

        private void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // tipos must stay in the same order as the items of cmbTipo.
            string tipo = tipos[cmbTipo.SelectedIndex];
            numParcelas.Enabled = tipo == "CRD";
            // Back to one instalment, so a method other than crediário is never split.
            numParcelas.Value = 1;
            cmbConta.Items.Clear();
            cmbConta.Enabled = tipo == "CRC" || tipo == "PIX";
            if (!cmbConta.Enabled) return;
            conn.desconectar();
            SqlCommand cmd = new SqlCommand("select Codigo, Nome from Cliente where TipoCliente = @Tipo order by Nome", conn.conectar());
            cmd.Parameters.AddWithValue("@Tipo", tipo == "CRC" ? "CARTAO" : "PIX");
            using (SqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read()) cmbConta.Items.Add(dr["Codigo"] + " - " + dr["Nome"]);
            conn.desconectar();
            if (cmbConta.Items.Count > 0) cmbConta.SelectedIndex = 0;
        }

        /// <summary>
        /// Splits valor into parcelas entries: each the amount divided and cut to cents, the last
        /// one the rest, due 30, 60, ... days after the movement date (crediário), or on the
        /// movement date for the other methods.
        /// </summary>
        public static List<parametros.FormaVendas> geraParcelas(string pagto, decimal valor, int parcelas, DateTime movimento, string desconto, int codCliente, string nomeCliente)
        {
            List<parametros.FormaVendas> lista = new List<parametros.FormaVendas>();
            // Each instalment is cut down, not rounded, to cents: 100.00 in 3 gives 33.33 for the
            // first two.
            decimal parcela = Math.Floor(valor / parcelas * 100) / 100;
            for (int i = 1; i <= parcelas; i++)
            {
                // The last instalment takes what is left, 100.00 - 2 × 33.33 = 33.34, so the
                // entries add up exactly to valor. parcelas must be at least 1; numParcelas never
                // goes below 1.
                decimal v = i == parcelas ? valor - parcela * (parcelas - 1) : parcela;
                lista.Add(new parametros.FormaVendas
                {
                    pagto = pagto,
                    valor = v.ToString("N2", new CultureInfo("pt-BR")),
                    desconto = desconto,
                    movimento = movimento.ToShortDateString(),
                    vencimento = (pagto == "CRD" ? movimento.AddDays(30 * i) : movimento).ToShortDateString(),
                    codCliente = codCliente,
                    nomeCliente = nomeCliente,
                    parcela = i,
                    totParcela = parcelas,
                    creditodebito = "",
                    codconta = "",
                    autorizacao = ""
                });
            }
            return lista;
        }

        private void btnAdicionar_Click(object sender, EventArgs e)
        {
            decimal valor;
            if (!decimal.TryParse(txbValor.Text, out valor) || valor <= 0)
            {
                MessageBox.Show("Informe o valor!");
                txbValor.Focus();
                return;
            }
            string tipo = tipos[cmbTipo.SelectedIndex];
            // Only cash may exceed what is left, as the customer can hand over more. The entry is
            // then cut to the remainder below, so the entries never add up to more than the total.
            if (valor > total - pago && tipo != "DIN")
            {
                MessageBox.Show("Valor maior que o restante da venda!");
                return;
            }
            if (valor > total - pago) valor = total - pago;
            // A sale without a customer is stored with code 0.
            int cod = int.Parse(codCliente == "" ? "0" : codCliente);
            string nome = nomeCliente;
            if (cmbConta.Enabled)
            {
                if (cmbConta.SelectedItem == null)
                {
                    MessageBox.Show("Informe a conta!");
                    return;
                }
                string conta = cmbConta.SelectedItem.ToString();
                // The code and name are cut from the item text "Codigo - Nome" built when the list
                // was filled, so both places must keep that layout. For card and PIX the entry
                // carries this account instead of the customer.
                cod = int.Parse(conta.Substring(0, conta.IndexOf(" - ")));
                nome = conta.Substring(conta.IndexOf(" - ") + 3);
            }
            foreach (parametros.FormaVendas f in geraParcelas(tipo, valor, (int)numParcelas.Value, DateTime.Parse(dataMovimento), desconto, cod, nome))
            {
                FormasPagamentos.Add(f);
                dgvPagamentos.Rows.Add(f.pagto, f.parcela + "/" + f.totParcela, f.vencimento, f.valor, f.nomeCliente);
            }
            atualizaRestante();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            if (total - pago > 0)
            {
                MessageBox.Show("A forma de pagamento não cobre o total da venda!");
                return;
            }
            parametros.indicadorformapagamento = 1;
            Close();
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            FormasPagamentos.Clear();
            dgvPagamentos.Rows.Clear();
            atualizaRestante();
        }

        private void InitializeComponent()
        {
            this.cmbTipo = new ComboBox { Location = new Point(12, 28), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.cmbTipo.Items.AddRange(new object[] { "DIN - DINHEIRO", "CRD - CREDIÁRIO", "CRC - CARTÃO", "PIX" });
            this.cmbConta = new ComboBox { Location = new Point(170, 28), Size = new Size(170, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.numParcelas = new NumericUpDown { Location = new Point(348, 28), Size = new Size(50, 20), Minimum = 1, Maximum = 36, Value = 1 };
            this.txbValor = new TextBox { Location = new Point(406, 28), Size = new Size(90, 20) };
            this.lblRestante = new Label { Location = new Point(12, 58), Size = new Size(480, 20), Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            this.dgvPagamentos = new DataGridView { Location = new Point(12, 82), Size = new Size(580, 160), AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false };
            this.dgvPagamentos.Columns.Add("Pagto", "Pagto");
            this.dgvPagamentos.Columns.Add("Parcela", "Parcela");
            this.dgvPagamentos.Columns.Add("Vencimento", "Vencimento");
            this.dgvPagamentos.Columns.Add("Valor", "Valor");
            this.dgvPagamentos.Columns.Add("Conta", "Conta");
            Button btnAdicionar = new Button { Name = "btnAdicionar", Text = "Adicionar", Location = new Point(504, 26), Size = new Size(88, 24) };
            Button btnLimpar = new Button { Name = "btnLimpar", Text = "Limpar", Location = new Point(12, 250), Size = new Size(88, 27) };
            Button btnConfirmar = new Button { Name = "btnConfirmar", Text = "Confirmar", Location = new Point(404, 250), Size = new Size(88, 27) };
            Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(504, 250), Size = new Size(88, 27) };
            this.cmbTipo.SelectedIndexChanged += new EventHandler(this.cmbTipo_SelectedIndexChanged);
            btnAdicionar.Click += new EventHandler(this.btnAdicionar_Click);
            btnLimpar.Click += new EventHandler(this.btnLimpar_Click);
            btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            btnCancelar.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Forma", Location = new Point(12, 10), AutoSize = true },
                new Label { Text = "Conta", Location = new Point(170, 10), AutoSize = true },
                new Label { Text = "Parcelas", Location = new Point(348, 10), AutoSize = true },
                new Label { Text = "Valor", Location = new Point(406, 10), AutoSize = true },
                cmbTipo, cmbConta, numParcelas, txbValor, btnAdicionar, lblRestante, dgvPagamentos, btnLimpar, btnConfirmar, btnCancelar });
            this.ClientSize = new Size(604, 288);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Forma de Pagamento";
        }
    }
}
