using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Lists the company's NF-e, newest first, optionally filtered by customer name. Double-click or
    /// Enter on a row hands its note number back in parametros.codigo; closing leaves it as it was.
    /// </summary>
    public class ListarNotasFiscais : Form
    {
        Conexao conn = new Conexao();
        private TextBox txbPesquisa = new TextBox { Location = new Point(100, 12), Size = new Size(300, 20) };
        private DataGridView dgvNotas = new DataGridView
        {
            Location = new Point(12, 42), Size = new Size(660, 330), ReadOnly = true, AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public ListarNotasFiscais()
        {
            Controls.Add(new Label { Text = "Cliente", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(txbPesquisa);
            Controls.Add(dgvNotas);
            ClientSize = new Size(684, 384);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Notas fiscais";
            KeyPreview = true;
            txbPesquisa.TextChanged += (s, e) => buscaNotas();
            dgvNotas.DoubleClick += (s, e) => escolheNota();
            KeyDown += ListarNotasFiscais_KeyDown;
            buscaNotas();
        }

        private void buscaNotas()
        {
            DataTable dt = new DataTable();
            SqlCommand cmd = new SqlCommand("select NumeroNota as Nota, DataEmissao as Emissão, NomeCliente as Cliente, TotalNota as Total, Status from NotaFiscalC where CodEmp = @CodEmp and ModeloNota = 'NFE' and NomeCliente like @Cliente order by NumeroNota desc", conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            cmd.Parameters.AddWithValue("@Cliente", "%" + txbPesquisa.Text + "%");
            new SqlDataAdapter(cmd).Fill(dt);
            conn.desconectar();
            dgvNotas.DataSource = dt;
        }

        private void escolheNota()
        {
            if (dgvNotas.CurrentRow == null) return;
            parametros.codigo = Convert.ToInt32(dgvNotas.CurrentRow.Cells["Nota"].Value);
            Close();
        }

        private void ListarNotasFiscais_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
            else if (e.KeyCode == Keys.Enter && dgvNotas.Focused) { e.Handled = true; escolheNota(); }
        }
    }
}
