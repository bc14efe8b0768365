using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Lists the open quotes (OrcamentoC, Status 'ABERTO') of the company and lets one or more of
    /// the same customer and salesperson be ticked. Importing hands the codes back, comma
    /// separated, in parametros.codigocondicionalimportacao, with the customer and salesperson in
    /// the other *importacao fields, as ImportarCondicional does for consignments.
    /// </summary>
    public class ImportarOrcamento : Form
    {
        private Conexao conn = new Conexao();
        private DataGridView dgvOrcamento;

        public ImportarOrcamento()
        {
            InitializeComponent();
            conn.desconectar();
            // isnull turns missing customer or salesperson codes into 0, so the int.Parse on
            // import never meets an empty cell. Only the open quotes of the current company are
            // listed.
            SqlCommand cmd = new SqlCommand("select Codigo, isnull(CodCliente, 0) as CodCliente, NomeCliente, convert(varchar, DataMovimento, 103) as DataMovimento, isnull(TotalOrcamento, 0) as TotalOrcamento, isnull(CodVendedor, 0) as CodVendedor, NomeVendedor from OrcamentoC where CodEmp = @CodEmp and Status = 'ABERTO' order by Codigo", conn.conectar());
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
            using (SqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read())
                    dgvOrcamento.Rows.Add(false, dr["Codigo"].ToString(), dr["CodCliente"].ToString(), dr["NomeCliente"].ToString(), dr["DataMovimento"].ToString(), Convert.ToDecimal(dr["TotalOrcamento"]).ToString("N2"), dr["CodVendedor"].ToString(), dr["NomeVendedor"].ToString());
            conn.desconectar();
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            string codigos = "";
            DataGridViewRow primeira = null;
            // Commits a checkbox still being edited; otherwise the user's last tick would not be
            // read.
            dgvOrcamento.EndEdit();
            foreach (DataGridViewRow r in dgvOrcamento.Rows)
            {
                if (!Convert.ToBoolean(r.Cells[0].Value)) continue;
                // The first ticked row sets the customer and salesperson (cells 2 and 6, compared
                // as text) that every other ticked row must match.
                if (primeira == null) primeira = r;
                else if (r.Cells[2].Value.ToString() != primeira.Cells[2].Value.ToString() || r.Cells[6].Value.ToString() != primeira.Cells[6].Value.ToString())
                {
                    MessageBox.Show("Não pode escolher orçamentos de clientes ou vendedores diferentes, verifique!");
                    return;
                }
                // Each code is put after a comma and the leading one is dropped below, so 12 and
                // 15 give "12,15".
                codigos += "," + r.Cells[1].Value;
            }
            if (primeira == null)
            {
                MessageBox.Show("Deve selecionar pelo menos um orçamento para importar!");
                return;
            }
            parametros.codclientecondicionalimportacao = int.Parse(primeira.Cells[2].Value.ToString());
            parametros.nomeclienteimportacaocondicional = primeira.Cells[3].Value.ToString();
            parametros.codvendedorcondicionalimportacao = int.Parse(primeira.Cells[6].Value.ToString());
            parametros.nomevendedorimportacaocondicional = primeira.Cells[7].Value.ToString();
            parametros.codigocondicionalimportacao = codigos.Remove(0, 1);
            Close();
        }

        private void InitializeComponent()
        {
            this.dgvOrcamento = new DataGridView { Location = new Point(12, 12), Size = new Size(660, 240), AllowUserToAddRows = false, RowHeadersVisible = false };
            this.dgvOrcamento.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "", Width = 30 });
            string[] colunas = { "Código", "CodCliente", "Cliente", "Data", "Total", "CodVendedor", "Vendedor" };
            foreach (string c in colunas) this.dgvOrcamento.Columns.Add(c, c);
            for (int i = 1; i < this.dgvOrcamento.Columns.Count; i++) this.dgvOrcamento.Columns[i].ReadOnly = true;
            Button btnImportar = new Button { Text = "Importar", Location = new Point(484, 260), Size = new Size(88, 27) };
            Button btnCancelar = new Button { Text = "Cancelar", Location = new Point(584, 260), Size = new Size(88, 27) };
            btnImportar.Click += new EventHandler(this.btnImportar_Click);
            btnCancelar.Click += (s, e) => Close();
            this.Controls.AddRange(new Control[] { dgvOrcamento, btnImportar, btnCancelar });
            this.ClientSize = new Size(684, 296);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Importar Orçamento";
        }
    }
}
