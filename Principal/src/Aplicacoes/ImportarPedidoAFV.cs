/*
 * Loads, once at construction, the AFV-platform orders of the current company that have no
 * CodVendaC yet, oldest first, into a read-only grid. Double-clicking a row stores that row's ID
 * in codigoVendaAFV and closes. Escape closes and leaves it empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>Lists the sales-force (AFV) orders not yet turned into a sale; codigoVendaAFV is the chosen order's ID ("" when none).</summary>
    public class ImportarPedidoAFV : Form
    {
        /// <summary>
        /// Stays "" unless a row is double-clicked, so callers can test for an empty value to
        /// detect that nothing was chosen.
        /// </summary>
        public string codigoVendaAFV { get; set; } = "";

        public ImportarPedidoAFV()
        {
            DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // The connection is disposed as soon as the table is filled. The grid binds to the
            // in-memory DataTable, not to the connection.
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                SqlCommand cmd = new SqlCommand("select ID, Data, Cliente, Total from VendaIntegracaoC where Plataforma = 'AFV' and CodVendaC is null and CodEmp = @codEmp order by Data", con);
                // parametros.CodEmpresa limits the list to the current company's orders.
                cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa);
                DataTable t = new DataTable();
                new SqlDataAdapter(cmd).Fill(t);
                dgv.DataSource = t;
            }
            dgv.CellDoubleClick += (s, e) => { if (dgv.CurrentRow != null) { codigoVendaAFV = Convert.ToString(dgv.CurrentRow.Cells["ID"].Value); Close(); } };
            this.Controls.Add(dgv);
            this.ClientSize = new Size(520, 260);
            this.KeyPreview = true;
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Importar Pedido AFV";
        }
    }
}
