using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Principal;

namespace Consumer
{
    /// <summary>
    /// Note and extras of one item: lists the extras (ComplementoProduto) of the product's section
    /// with a quantity for each, and hands back the note in observacao and the extras chosen in
    /// listaComplementos (quantities and prices as pt-BR text). Esc sets cancelou.
    /// </summary>
    public class Complemento : Form
    {
        public string observacao { get; set; }
        public bool cancelou { get; set; }
        public List<parametros.ComplementoProdutos> listaComplementos = new List<parametros.ComplementoProdutos>();

        private Conexao conn = new Conexao();
        private TextBox txbObservacao;
        private DataGridView dgvComplementos;

        public Complemento(string codigoproduto, string descricaoproduto, string observacao)
        {
            InitializeComponent();
            this.observacao = observacao;
            Text = "Complementos - " + descricaoproduto;
            txbObservacao.Text = observacao;
            try
            {
                conn.desconectar();
                string sql = "select c.Codigo, c.Descricao, isnull(c.PrecoVenda, 0) as PrecoVenda from ComplementoProduto as c inner join Produto as p on p.CodSecao = c.CodSecao where p.Codigo = @codigo order by c.Descricao";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", codigoproduto ?? "");
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                        dgvComplementos.Rows.Add(dr["Codigo"].ToString(), dr["Descricao"].ToString(), Convert.ToDecimal(dr["PrecoVenda"]).ToString("N2"), "0");
                }
                conn.desconectar();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            dgvComplementos.EndEdit();
            listaComplementos.Clear();
            foreach (DataGridViewRow linha in dgvComplementos.Rows)
            {
                decimal quantidade;
                if (!decimal.TryParse(Convert.ToString(linha.Cells[3].Value), out quantidade) || quantidade <= 0) continue;
                decimal preco = decimal.Parse(linha.Cells[2].Value.ToString());
                listaComplementos.Add(new parametros.ComplementoProdutos
                {
                    codcomplemento = linha.Cells[0].Value.ToString(),
                    nomecomplemento = linha.Cells[1].Value.ToString(),
                    quantidade = quantidade.ToString("N0"),
                    precounitario = preco.ToString("N2"),
                    precototal = (preco * quantidade).ToString("N2")
                });
            }
            observacao = txbObservacao.Text.Trim();
            Close();
        }

        private void Complemento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                listaComplementos.Clear();
                cancelou = true;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Label lblObservacao = new Label { Text = "Observação", Location = new Point(12, 8), AutoSize = true };
            this.txbObservacao = new TextBox { Name = "txbObservacao", Location = new Point(12, 26), Size = new Size(440, 22), CharacterCasing = CharacterCasing.Upper, MaxLength = 200 };
            this.dgvComplementos = new DataGridView { Name = "dgvComplementos", Location = new Point(12, 56), Size = new Size(440, 220), AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = Color.White };
            this.dgvComplementos.Columns.Add("Codigo", "Código");
            this.dgvComplementos.Columns.Add("Descricao", "Complemento");
            this.dgvComplementos.Columns.Add("Preco", "Preço");
            this.dgvComplementos.Columns.Add("Quantidade", "Qtd");
            this.dgvComplementos.Columns[0].ReadOnly = this.dgvComplementos.Columns[1].ReadOnly = this.dgvComplementos.Columns[2].ReadOnly = true;
            this.dgvComplementos.Columns[1].Width = 220;
            Button btnGravar = new Button { Name = "btnGravar", Text = "Gravar", Location = new Point(352, 284), Size = new Size(100, 27) };
            btnGravar.Click += new EventHandler(this.btnGravar_Click);
            this.Controls.AddRange(new Control[] { lblObservacao, txbObservacao, dgvComplementos, btnGravar });
            this.ClientSize = new Size(464, 320);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.Complemento_KeyDown);
        }
    }
}
