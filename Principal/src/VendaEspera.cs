/*
 * Loads the on-hold sales of one terminal and company into a grid while the window is built. It
 * returns the code of the row picked by double-click or Enter; Escape closes it with nothing
 * picked.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Lists the sales left open (on hold, VendaC Status 'A') on the terminal and hands the chosen
    /// one back in codigoVendaC ("" when none is chosen).
    /// </summary>
    public class VendaEspera : Form
    {
        public string codigoVendaC { get; set; } = "";

        private DataGridView dgvVendas;

        public VendaEspera(string terminal, int codigoEmpresa)
        {
            InitializeComponent();
            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                // A null SubTotal shows as 0, and rows come in ascending code order.
                SqlCommand cmd = new SqlCommand("select Codigo, DataHora, NomeCliente, isnull(SubTotal,0) as SubTotal from VendaC where Terminal = @terminal and CodEmp = @codEmp and Status = 'A' order by Codigo", con);
                cmd.Parameters.AddWithValue("@terminal", terminal);
                cmd.Parameters.AddWithValue("@codEmp", codigoEmpresa);
                DataTable t = new DataTable();
                new SqlDataAdapter(cmd).Fill(t);
                dgvVendas.DataSource = t;
            }
        }

        private void escolhe()
        {
            // With no current row, for example an empty list, the window stays open.
            if (dgvVendas.CurrentRow == null) return;
            codigoVendaC = Convert.ToString(dgvVendas.CurrentRow.Cells["Codigo"].Value);
            Close();
        }

        private void InitializeComponent()
        {
            this.dgvVendas = new DataGridView { Name = "dgvVendas", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.dgvVendas.CellDoubleClick += (s, e) => escolhe();
            this.dgvVendas.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { escolhe(); e.SuppressKeyPress = true; } };
            this.Controls.Add(dgvVendas);
            this.ClientSize = new Size(520, 260);
            this.KeyPreview = true;
            this.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Vendas em Espera";
        }
    }
}
