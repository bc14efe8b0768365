/*
 * Dialog built in code that names an inactive product by code and description; Ativar sets
 * Produto.Ativo to 'S' for that code and closes, while Manter inativo only closes.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>A product of a goods receipt that is inactive: asks whether to make it active again.</summary>
    public class AtivaProdutoEntrada : Form
    {
        private Conexao conn = new Conexao();
        /// <summary>
        /// Kept from the constructor for the UPDATE.
        /// </summary>
        private string codigoProduto;

        public AtivaProdutoEntrada(string codigoProduto, string descricao)
        {
            this.codigoProduto = codigoProduto;
            Text = "Produto Inativo";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 80);
            Controls.Add(new Label { Text = "O produto " + codigoProduto + " - " + descricao + " está inativo. Ativar?", Location = new Point(12, 12), AutoSize = true });
            Button btnAtivar = new Button { Text = "Ativar", Location = new Point(212, 45), Size = new Size(95, 25) };
            Button btnManter = new Button { Text = "Manter inativo", Location = new Point(313, 45), Size = new Size(95, 25) };
            btnAtivar.Click += btnAtivar_Click;
            btnManter.Click += (s, e) => Close();
            Controls.Add(btnAtivar);
            Controls.Add(btnManter);
        }

        private void btnAtivar_Click(object sender, EventArgs e)
        {
            conn.desconectar();
            SqlCommand cmd = new SqlCommand("update Produto set Ativo = 'S' where Codigo = @Codigo", conn.conectar());
            // The code is passed as a parameter, not spliced into the SQL text.
            cmd.Parameters.AddWithValue("@Codigo", codigoProduto);
            cmd.ExecuteNonQuery();
            conn.desconectar();
            // Both buttons end with Close, so the dialog result does not show which one was
            // pressed.
            Close();
        }
    }
}
