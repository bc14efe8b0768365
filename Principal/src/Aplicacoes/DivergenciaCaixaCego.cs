/*
 * Compares, for each payment type, the amount counted at a blind register check with the amount
 * the register recorded. Each comparison becomes one row of a read-only grid.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// After a blind count, shows per payment type what was counted (CaixaC.Digitado*) against what
    /// the register recorded (CaixaD sums) and the difference.
    /// </summary>
    public class DivergenciaCaixaCego : Form
    {
        public DivergenciaCaixaCego(int codigoCaixa, int codigoEmpresa)
        {
            DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgv.Columns.Add("Tipo", "Pagamento");
            dgv.Columns.Add("Digitado", "Contado");
            dgv.Columns.Add("Sistema", "Sistema");
            dgv.Columns.Add("Diferenca", "Diferença");
            // The recorded sums are keyed first by movement kind, such as VENDA or RECEBIMENTO,
            // and then by payment code.
            Dictionary<string, Dictionary<string, decimal>> totais = Caixa.totaisCaixa(codigoCaixa.ToString());
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                // isnull turns a missing count into 0. When no CaixaC row matches the code, the
                // grid stays empty.
                SqlCommand cmd = new SqlCommand("select isnull(DigitadoDIN,0) as DIN, isnull(DigitadoCHV,0) as CHV, isnull(DigitadoCHP,0) as CHP, isnull(DigitadoCRC,0) as CRC, isnull(DigitadoCRD,0) as CRD, isnull(DigitadoPIX,0) as PIX from CaixaC where Codigo = @codigo", con);
                cmd.Parameters.AddWithValue("@codigo", codigoCaixa);
                using (SqlDataReader r = cmd.ExecuteReader())
                    if (r.Read())
                        foreach (string c in new[] { "DIN", "CHV", "CHP", "CRC", "CRD", "PIX" })
                        {
                            // Cash is compared with its balance from saldoDinheiro. Other types
                            // add sales and receipts, for example 80 + 40 = 120; a count of 100
                            // then shows a difference of -20,00.
                            decimal sistema = c == "DIN" ? Caixa.saldoDinheiro(totais) : totais["VENDA"][c] + totais["RECEBIMENTO"][c];
                            decimal digitado = Convert.ToDecimal(r[c]);
                            dgv.Rows.Add(c, digitado.ToString("N2"), sistema.ToString("N2"), (digitado - sistema).ToString("N2"));
                        }
            }
            this.Controls.Add(dgv);
            this.ClientSize = new Size(420, 200);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Divergência do Caixa Cego";
        }
    }
}
