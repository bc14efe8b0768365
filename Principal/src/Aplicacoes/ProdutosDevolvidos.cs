/*
 * Loads every item of one sale from VendaD into a grid where only the Devolver column can be
 * edited; that column starts equal to the sold quantity. Confirming checks each row's Devolver
 * against zero and Vendida, skips zeros, and builds listProdutos with price, quantity, total and
 * hidden cost. Any invalid row clears the list and keeps the window open. Cancel clears the list
 * and closes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Lists the items of a sale (VendaD) and lets the user type how much of each comes back
    /// (the sold quantity at most). Confirming hands the items with a quantity above zero back in
    /// listProdutos; closing hands back an empty list.
    /// </summary>
    public class ProdutosDevolvidos : Form
    {
        /// <summary>
        /// Filled only by btnConfirmar_Click. Cancel and validation failures leave it empty.
        /// </summary>
        public List<Principal.DevolucaoProdutos.produtosDevolucao> listProdutos = new List<Principal.DevolucaoProdutos.produtosDevolucao>();
        private Conexao conn = new Conexao();
        private DataGridView dgvItens;

        public ProdutosDevolvidos(string codigoVenda)
        {
            InitializeComponent();
            conn.desconectar();
            SqlCommand cmd = new SqlCommand("select isnull(Iten, 0) as Iten, CodProduto, NomeProduto, Unidade, isnull(PrecoVenda, 0) as PrecoVenda, isnull(Quantidade, 0) as Quantidade, isnull(PrecoCusto, 0) as PrecoCusto from VendaD where CodigoVendaC = @Venda order by Iten", conn.conectar());
            // A null sale code becomes "", so the parameter always has a value. With no matching
            // rows the grid stays empty, and confirming returns an empty list.
            cmd.Parameters.AddWithValue("@Venda", codigoVenda ?? "");
            // Quantity is added twice: column 5 is the sold amount and column 6 the editable
            // Devolver, pre-filled so the default is to return everything. Values are formatted
            // N2/N3 in the current culture and parsed back in the same culture on confirm.
            using (SqlDataReader dr = cmd.ExecuteReader())
                while (dr.Read())
                    dgvItens.Rows.Add(dr["Iten"].ToString(), dr["CodProduto"].ToString(), dr["NomeProduto"].ToString(), dr["Unidade"].ToString(),
                        Convert.ToDecimal(dr["PrecoVenda"]).ToString("N2"), Convert.ToDecimal(dr["Quantidade"]).ToString("N3"), Convert.ToDecimal(dr["Quantidade"]).ToString("N3"), Convert.ToDecimal(dr["PrecoCusto"]).ToString("N2"));
            conn.desconectar();
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            listProdutos.Clear();
            foreach (DataGridViewRow r in dgvItens.Rows)
            {
                decimal devolvida;
                // Example: with Vendida 2,000, a Devolver of 3 fails and a Devolver of 1,5 passes.
                // Text that cannot be parsed also fails, and the message names the row's Item
                // value.
                if (!decimal.TryParse(Convert.ToString(r.Cells[6].Value), out devolvida) || devolvida < 0 || devolvida > decimal.Parse(r.Cells[5].Value.ToString()))
                {
                    MessageBox.Show("Quantidade inválida no item " + r.Cells[0].Value + "!");
                    listProdutos.Clear();
                    return;
                }
                // A zero is valid but leaves the item out of the result.
                if (devolvida == 0) continue;
                // PrecoTotal multiplies by the unit price as shown, which was already rounded to
                // two places: 1,5 × 4,99 gives 7,485.
                listProdutos.Add(new Principal.DevolucaoProdutos.produtosDevolucao
                {
                    Iten = r.Cells[0].Value.ToString(),
                    CodProduto = r.Cells[1].Value.ToString(),
                    NomeProduto = r.Cells[2].Value.ToString(),
                    Unidade = r.Cells[3].Value.ToString(),
                    PrecoUnitario = decimal.Parse(r.Cells[4].Value.ToString()),
                    QuantidadeDevolvida = devolvida,
                    PrecoTotal = devolvida * decimal.Parse(r.Cells[4].Value.ToString()),
                    PrecoCusto = decimal.Parse(r.Cells[7].Value.ToString())
                });
            }
            Close();
        }

        /// <summary>
        /// Other code relies on this column order: 0 Item, 1 Código, 2 Produto, 3 Un, 4 Preço, 5
        /// Vendida, 6 Devolver, 7 Custo. Only index 6 is editable, and index 7 is hidden but still
        /// read for PrecoCusto.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvItens = new DataGridView { Location = new Point(12, 12), Size = new Size(660, 220), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            string[] colunas = { "Item", "Código", "Produto", "Un", "Preço", "Vendida", "Devolver", "Custo" };
            foreach (string c in colunas) this.dgvItens.Columns.Add(c, c);
            foreach (DataGridViewColumn c in this.dgvItens.Columns) c.ReadOnly = c.Index != 6;
            this.dgvItens.Columns[7].Visible = false;
            Button btnConfirmar = new Button { Text = "Confirmar", Location = new Point(484, 240), Size = new Size(88, 27) };
            Button btnCancelar = new Button { Text = "Cancelar", Location = new Point(584, 240), Size = new Size(88, 27) };
            btnConfirmar.Click += new EventHandler(this.btnConfirmar_Click);
            btnCancelar.Click += (s, e) => { listProdutos.Clear(); Close(); };
            this.Controls.AddRange(new Control[] { dgvItens, btnConfirmar, btnCancelar });
            this.ClientSize = new Size(684, 276);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Produtos Devolvidos";
        }
    }
}
