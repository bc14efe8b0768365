/*
 * Takes a destination terminal and an amount. It finds the open register of this terminal, read
 * from Parametros.ini, and of the destination through Caixa.caixaAberto. It then writes two CaixaD
 * rows on one connection: a RETIRADA on the origin and an ACRESCIMO on the destination, both with
 * the same amount and history text. retirou is set only after both inserts have run.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Moves cash from this terminal's open register to another terminal's open register: a RETIRADA
    /// row here and an ACRESCIMO row there; retirou is set when done.
    /// </summary>
    public class TransferenciaCaixa : Form
    {
        /// <summary>
        /// Callers read this after the window closes; false means no rows were written.
        /// </summary>
        public bool retirou { get; set; }

        public TransferenciaCaixa(string usuario, int codigoEmpresa)
        {
            Label l1 = new Label { Text = "Terminal de destino", Location = new Point(12, 10), AutoSize = true };
            TextBox txbTerminal = new TextBox { Location = new Point(12, 28), Size = new Size(100, 20) };
            Label l2 = new Label { Text = "Valor (R$)", Location = new Point(122, 10), AutoSize = true };
            TextBox txbValor = new TextBox { Location = new Point(122, 28), Size = new Size(100, 20) };
            Button btn = new Button { Text = "Transferir", Location = new Point(232, 26), Size = new Size(90, 25) };
            btn.Click += (s, e) =>
            {
                decimal valor;
                // Only a positive amount parsed in the current culture passes; empty text, zero or
                // a negative value stops here.
                if (!decimal.TryParse(txbValor.Text, out valor) || valor <= 0) { MessageBox.Show("Informe o valor"); return; }
                // The origin terminal comes from the CAIXA/Terminal key of Parametros.ini in the
                // current working directory, so the result depends on the folder the program was
                // started from.
                string terminal = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini").IniReadValue("CAIXA", "Terminal");
                string origem = Caixa.caixaAberto(codigoEmpresa, terminal);
                string destino = Caixa.caixaAberto(codigoEmpresa, txbTerminal.Text);
                // An empty code means that terminal has no open register. Equal codes are refused
                // too, so money cannot be moved into the register it came from.
                if (origem == "" || destino == "" || origem == destino) { MessageBox.Show("Os dois terminais precisam ter caixa aberto"); return; }
                using (SqlConnection con = new Classes.ConexaoNova().Abrir())
                    foreach (var mov in new[] { (origem, "RETIRADA", terminal), (destino, "ACRESCIMO", txbTerminal.Text) })
                    {
                        // @usuario fills both NomeCli and Usuario, and DataHora is the database
                        // server's getdate().
                        SqlCommand cmd = new SqlCommand("insert into CaixaD (CodCaixaC, Tipo, DIN, Terminal, NomeCli, DataHora, Usuario, Historico) values (@codCaixa, @tipo, @din, @terminal, @usuario, getdate(), @usuario, @historico)", con);
                        // Each tuple gives the register code, movement type and terminal for one
                        // row; the origin's RETIRADA is inserted first.
                        cmd.Parameters.AddWithValue("@codCaixa", mov.Item1);
                        cmd.Parameters.AddWithValue("@tipo", mov.Item2);
                        cmd.Parameters.AddWithValue("@din", valor);
                        cmd.Parameters.AddWithValue("@terminal", mov.Item3);
                        cmd.Parameters.AddWithValue("@usuario", usuario ?? "");
                        // The history text is identical on both rows, for example "TRANSFERENCIA
                        // TERMINAL 01 PARA 03".
                        cmd.Parameters.AddWithValue("@historico", "TRANSFERENCIA TERMINAL " + terminal + " PARA " + txbTerminal.Text);
                        cmd.ExecuteNonQuery();
                    }
                retirou = true;
                Close();
            };
            this.Controls.AddRange(new Control[] { l1, txbTerminal, l2, txbValor, btn });
            this.ClientSize = new Size(334, 62);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Transferência entre Caixas";
        }
    }
}
