using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Lists the sales-force (AFV) orders waiting in VendaIntegracaoC (Plataforma 'AFV', no sale
    /// made from them yet). Choosing one hands its ID back in codigoVendaAFV; closing leaves it
    /// empty.
    /// </summary>
    public class ImportarPedidoAFV : Form
    {
        public string codigoVendaAFV { get; set; }
        private Conexao conn = new Conexao();
        private DataGridView dgvPedidos;

        public ImportarPedidoAFV()
        {
            codigoVendaAFV = "";
            this.dgvPedidos = new DataGridView { Location = new Point(12, 12), Size = new Size(560, 240), AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            foreach (string c in new[] { "ID", "Número", "Cliente", "Data", "Total" }) this.dgvPedidos.Columns.Add(c, c);
            Button btnImportar = new Button { Text = "Importar", Location = new Point(384, 260), Size = new Size(88, 27) };
            Button btnCancelar = new Button { Text = "Cancelar", Location = new Point(484, 260), Size = new Size(88, 27) };
            btnImportar.Click += (s, e) => { if (dgvPedidos.CurrentRow != null) { codigoVendaAFV = dgvPedidos.CurrentRow.Cells[0].Value.ToString(); Close(); } };
            dgvPedidos.CellDoubleClick += (s, e) => btnImportar.PerformClick();
            btnCancelar.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { dgvPedidos, btnImportar, btnCancelar });
            this.ClientSize = new Size(584, 296);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pedidos da Força de Vendas";

            conn.desconectar();
            SqlCommand cmd = new SqlCommand("select ID, NumeroVenda, Cliente, convert(varchar, Data, 103) as Data, isnull(Total, 0) as Total from VendaIntegracaoC where Plataforma = 'AFV' and CodVendaC is null and CodEmp = @CodEmp order by Codigo", conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
            using (SqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read())
                    dgvPedidos.Rows.Add(dr["ID"].ToString(), dr["NumeroVenda"].ToString(), dr["Cliente"].ToString(), dr["Data"].ToString(), Convert.ToDecimal(dr["Total"]).ToString("N2"));
            conn.desconectar();
        }
    }
}
