/*
 * Finds the open register of the terminal named in Parametros.ini, sums its CaixaD movements into
 * a grid of movement kind by payment type, and shows the cash that should be in the drawer.
 * Confirming the close marks the register closed, sets fechou and parametros.fechoucaixa, and
 * prints the report when a printer was passed. The static helpers for finding, summing, balancing
 * and closing a register are public, and each opens its own connection. The two subclasses in the
 * other namespaces only forward the four-argument constructor.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ACBrLib.PosPrinter;

namespace Principal
{
    /// <summary>
    /// Closes the open cash register of the ini [CAIXA] Terminal: shows its totals by kind of movement
    /// (ABERTURA, VENDA, RECEBIMENTO, ACRESCIMO, RETIRADA, DEVOLUCAO) and payment type, read from CaixaD;
    /// closing sets CaixaC Status 'F' and prints the closing report.
    /// </summary>
    public class Caixa : Form
    {
        /// <summary>
        /// These are the payment columns in the order the grid shows them. Each name is also a
        /// CaixaD column that totaisCaixa sums.
        /// </summary>
        public static readonly string[] Colunas = { "DIN", "CHV", "CHP", "CRC", "CRD", "PIX", "TKT" };
        /// <summary>
        /// Every kind here gets a grid row and a zeroed entry in the totals, so saldoDinheiro can
        /// index it even when the register has no movement of that kind.
        /// </summary>
        public static readonly string[] Tipos = { "ABERTURA", "VENDA", "RECEBIMENTO", "ACRESCIMO", "RETIRADA", "DEVOLUCAO" };

        public bool fechou { get; private set; }

        private readonly int codigoEmpresa;
        private readonly string empresa;
        private readonly string usuario;
        private readonly ACBrPosPrinter posPrinter;
        private readonly string terminal;
        private string codigoCaixa = "";
        /// <summary>
        /// Maps movement kind to payment column to sum. carregaTotais refills it, and
        /// btnFechar_Click reads it again to print.
        /// </summary>
        private Dictionary<string, Dictionary<string, decimal>> totais = new Dictionary<string, Dictionary<string, decimal>>();
        private DataGridView dgvTotais;
        private Label lblCaixa;
        private Label lblSaldo;
        private Button btnFechar;

        /// <summary>
        /// Without a printer the close still happens, but nothing is printed.
        /// </summary>
        public Caixa(int codigoEmpresa, string empresa, string usuario) : this(codigoEmpresa, empresa, usuario, null) { }

        public Caixa(int codigoEmpresa, string empresa, string usuario, ACBrPosPrinter posPrinter)
        {
            this.codigoEmpresa = codigoEmpresa;
            this.empresa = empresa;
            this.usuario = usuario;
            this.posPrinter = posPrinter;
            // The terminal is read from the ini in the working directory. It must be set before
            // carregaTotais looks for the open register.
            IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");
            terminal = ini.IniReadValue("CAIXA", "Terminal");
            InitializeComponent();
            carregaTotais();
        }

        /// <summary>The open register's code for the terminal, or "" when none is open.</summary>
        public static string caixaAberto(int codigoEmpresa, string terminal)
        {
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                SqlCommand cmd = new SqlCommand("select Codigo from CaixaC where Terminal = @terminal and Status = 'A' and CodEmp = @codEmp", con);
                cmd.Parameters.AddWithValue("@terminal", terminal);
                cmd.Parameters.AddWithValue("@codEmp", codigoEmpresa);
                // ExecuteScalar returns null when no open register matches. That null becomes "",
                // which carregaTotais treats as no register open.
                return Convert.ToString(cmd.ExecuteScalar() ?? "");
            }
        }

        /// <summary>Sums of a register's CaixaD rows by Tipo and payment column.</summary>
        public static Dictionary<string, Dictionary<string, decimal>> totaisCaixa(string codigoCaixa)
        {
            // Every known kind starts with all seven payment columns at zero.
            Dictionary<string, Dictionary<string, decimal>> t = Tipos.ToDictionary(x => x, x => Colunas.ToDictionary(c => c, c => 0m));
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                // One grouped query sums each payment column per Tipo. The isnull turns a column
                // holding only nulls into 0.
                SqlCommand cmd = new SqlCommand("select Tipo, " + string.Join(", ", Colunas.Select(c => "isnull(sum(" + c + "),0) as " + c)) + " from CaixaD where CodCaixaC = @codCaixa group by Tipo", con);
                cmd.Parameters.AddWithValue("@codCaixa", codigoCaixa);
                using (SqlDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        string tipo = Convert.ToString(r["Tipo"]).Trim().ToUpper();
                        // Tipo is trimmed and upper-cased first, so " venda" adds into VENDA. An
                        // unknown kind gets its own zeroed entry, but the grid loop over Tipos
                        // never shows it.
                        if (!t.ContainsKey(tipo)) t[tipo] = Colunas.ToDictionary(c => c, c => 0m);
                        foreach (string c in Colunas) t[tipo][c] += Convert.ToDecimal(r[c]);
                    }
            }
            return t;
        }

        /// <summary>Cash that must be in the drawer: opening + cash sales + cash receipts + additions - withdrawals - refunds.</summary>
        public static decimal saldoDinheiro(Dictionary<string, Dictionary<string, decimal>> t)
        {
            // Only the DIN column counts. For example, opening 100, cash sales 250, receipts 30,
            // withdrawals 50 and refunds 20 give 100 + 250 + 30 + 0 - 50 - 20 = 310.
            return t["ABERTURA"]["DIN"] + t["VENDA"]["DIN"] + t["RECEBIMENTO"]["DIN"] + t["ACRESCIMO"]["DIN"] - t["RETIRADA"]["DIN"] - t["DEVOLUCAO"]["DIN"];
        }

        /// <summary>Closes the register: Status 'F' with the closing time and user.</summary>
        public static void fechaCaixa(string codigoCaixa, string usuario)
        {
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                SqlCommand cmd = new SqlCommand("update CaixaC set Status = 'F', DataHoraFechamento = @data, UsuarioFechamento = @usuario where Codigo = @codigo", con);
                cmd.Parameters.AddWithValue("@data", DateTime.Now);
                cmd.Parameters.AddWithValue("@usuario", usuario ?? "");
                cmd.Parameters.AddWithValue("@codigo", codigoCaixa);
                cmd.ExecuteNonQuery();
            }
        }

        private void carregaTotais()
        {
            codigoCaixa = caixaAberto(codigoEmpresa, terminal);
            dgvTotais.Rows.Clear();
            // With no open register the close button is disabled, so btnFechar_Click does not run
            // with an empty code.
            if (codigoCaixa == "")
            {
                lblCaixa.Text = "Nenhum caixa aberto para o terminal " + terminal;
                btnFechar.Enabled = false;
                return;
            }
            totais = totaisCaixa(codigoCaixa);
            lblCaixa.Text = empresa + " - Caixa " + codigoCaixa + " - Terminal " + terminal;
            foreach (string tipo in Tipos)
            {
                List<object> linha = new List<object> { tipo };
                linha.AddRange(Colunas.Select(c => (object)totais[tipo][c].ToString("N2")));
                // The Total column adds all seven payment columns of the row, TKT included.
                linha.Add(totais[tipo].Values.Sum().ToString("N2"));
                dgvTotais.Rows.Add(linha.ToArray());
            }
            lblSaldo.Text = "Dinheiro em caixa: " + saldoDinheiro(totais).ToString("N2");
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma o fechamento do caixa " + codigoCaixa + "?", "Caixa", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The register is closed in the database before printing. A printing error therefore
            // leaves it closed and is only reported in a message.
            fechaCaixa(codigoCaixa, usuario);
            // Sets both the window's own flag and the shared parametros.fechoucaixa to true.
            fechou = parametros.fechoucaixa = true;
            if (posPrinter != null)
            {
                try
                {
                    Dictionary<string, decimal> v = totais["VENDA"], rec = totais["RECEBIMENTO"];
                    // Sales and receipts are printed by payment type. Opening, withdrawals,
                    // additions and refunds go only by their DIN column, and the five "N" flags
                    // are passed as fixed values.
                    new Classes.ImpressaoACBR().impressaoCaixa(codigoCaixa, posPrinter, v["DIN"].ToString("N2"), v["CHV"].ToString("N2"), v["CHP"].ToString("N2"), v["CRC"].ToString("N2"), v["CRD"].ToString("N2"), v["PIX"].ToString("N2"),
                        v.Values.Sum().ToString("N2"), totais["ABERTURA"]["DIN"].ToString("N2"), totais["RETIRADA"]["DIN"].ToString("N2"), totais["ACRESCIMO"]["DIN"].ToString("N2"), totais["DEVOLUCAO"]["DIN"].ToString("N2"),
                        saldoDinheiro(totais).ToString("N2"), "N", "N", "N", "N", "N", rec["DIN"].ToString("N2"), rec["CHV"].ToString("N2"), rec["CHP"].ToString("N2"), rec["CRC"].ToString("N2"), rec["PIX"].ToString("N2"), rec.Values.Sum().ToString("N2"));
                }
                catch (Exception ex) { MessageBox.Show("Não foi possível imprimir o fechamento: " + ex.Message); }
            }
            MessageBox.Show("Caixa fechado!", "Caixa", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void InitializeComponent()
        {
            this.lblCaixa = new Label { Location = new Point(12, 10), Size = new Size(660, 20), Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            this.dgvTotais = new DataGridView { Name = "dgvTotais", Location = new Point(12, 36), Size = new Size(660, 180), ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.dgvTotais.Columns.Add("Tipo", "Movimento");
            foreach (string c in Colunas) this.dgvTotais.Columns.Add(c, c);
            this.dgvTotais.Columns.Add("Total", "Total");
            this.lblSaldo = new Label { Location = new Point(12, 226), Size = new Size(400, 20), Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold) };
            this.btnFechar = new Button { Name = "btnFechar", Text = "Fechar Caixa", Location = new Point(552, 222), Size = new Size(120, 27) };
            this.btnFechar.Click += new EventHandler(this.btnFechar_Click);
            this.Controls.AddRange(new Control[] { lblCaixa, dgvTotais, lblSaldo, btnFechar });
            this.ClientSize = new Size(684, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fechamento de Caixa";
        }
    }
}

namespace Principal.Classes.Caixa
{
    /// <summary>The register closing under the name the main window's menu gives it.</summary>
    public class Caixa : Principal.Caixa
    {
        public Caixa(int codigoEmpresa, string empresa, string usuario, ACBrPosPrinter posPrinter) : base(codigoEmpresa, empresa, usuario, posPrinter) { }
    }
}

namespace Principal.Controles
{
    /// <summary>The register closing under the name the sales window gives it.</summary>
    public class Caixa : Principal.Caixa
    {
        public Caixa(int codigoEmpresa, string empresa, string usuario, ACBrPosPrinter posPrinter) : base(codigoEmpresa, empresa, usuario, posPrinter) { }
    }
}
