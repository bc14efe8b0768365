using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Principal;

namespace Consumer
{
    /// <summary>
    /// Shows the partial payments already taken on a comanda (ComandaReceber).
    /// </summary>
    public class PagamentoParcial : Form
    {
        private Conexao conn = new Conexao();

        public PagamentoParcial(string codigocomanda)
        {
            DataGridView dgvPagamentos = new DataGridView { Name = "dgvPagamentos", Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, BackgroundColor = Color.White };
            dgvPagamentos.Columns.Add("FormaPagamento", "Forma");
            dgvPagamentos.Columns.Add("Valor", "Valor");
            dgvPagamentos.Columns.Add("DataMovimento", "Data");
            dgvPagamentos.Columns.Add("DataVencimento", "Vencimento");
            Label lblTotal = new Label { Dock = DockStyle.Bottom, Height = 26, TextAlign = ContentAlignment.MiddleRight, Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold) };
            decimal total = 0;
            try
            {
                conn.desconectar();
                SqlCommand cmd = new SqlCommand("select FormaPagamento, Valor, DataMovimento, DataVencimento from ComandaReceber where CodComandaC = @codigo", conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", codigocomanda);
                using (SqlDataReader dr = cmd.ExecuteReader())
                    while (dr.Read())
                    {
                        decimal valor = Convert.ToDecimal(dr["Valor"]);
                        total += valor;
                        dgvPagamentos.Rows.Add(dr["FormaPagamento"].ToString(), valor.ToString("N2"), Convert.ToDateTime(dr["DataMovimento"]).ToShortDateString(), Convert.ToDateTime(dr["DataVencimento"]).ToShortDateString());
                    }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            lblTotal.Text = "Total pago: " + total.ToString("N2");
            Controls.Add(dgvPagamentos);
            Controls.Add(lblTotal);
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            ClientSize = new Size(460, 240);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Pagamentos parciais";
        }
    }
}
