/*
 * Resolves one unlinked NF-e item in one of two ways and reports the outcome through public
 * fields. Cadastrar only sets cadastrar and the validated package quantity for the caller to act
 * on. Vincular opens PesquisaProduto and, if a product is chosen, writes the supplier-code link
 * with the package quantity and sets parametros.cadastrouproduto. Both routes require a positive
 * package quantity first.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// An item of the supplier's NF-e with no product linked to its code: either register a new
    /// product (cadastrar) or link the code to an existing product, which stores the link in
    /// ProdutoFornecedor and sets parametros.cadastrouproduto. Closing it cancels the receipt.
    /// </summary>
    public class VincularCadastrarProdutoEntradaMercadoria : Form
    {
        public bool cadastrar = false;
        /// <summary>
        /// Starts true, so any close other than a completed choice, such as Escape or the close
        /// box, counts as cancelling.
        /// </summary>
        public bool cancelou = true;
        /// <summary>
        /// Read it only when cancelou is false. It holds whatever leEmbalagem last parsed.
        /// </summary>
        public decimal quantidadeEmbalagem = 1;

        private Conexao conn = new Conexao();
        private string codigoProdutoNota;
        private string codigoFornecedor;
        private string nomeFornecedor;
        private string nomeProdutoNota;
        private TextBox txbQuantidadeEmbalagem;
        private Button btnCadastrar;
        private Button btnVincular;

        public VincularCadastrarProdutoEntradaMercadoria(string codigoProdutoNota, string nomeProdutoNota, string codigoBarras, string ncm, string unidade, decimal custo,
                                                         string quantidade, string codigoFornecedor, string nomeFornecedor, decimal quantidadeItens, string cfop)
        {
            this.codigoProdutoNota = codigoProdutoNota;
            this.nomeProdutoNota = nomeProdutoNota;
            this.codigoFornecedor = codigoFornecedor;
            this.nomeFornecedor = nomeFornecedor;
            Text = "Produto sem vínculo com o fornecedor";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(480, 130);
            KeyPreview = true;
            // Shows the item as it appears in the note. The code, name and supplier arguments are
            // also kept in fields for the link insert.
            Controls.Add(new Label { Text = codigoProdutoNota + " - " + nomeProdutoNota, Location = new Point(12, 9), AutoSize = true });
            Controls.Add(new Label { Text = "EAN: " + codigoBarras + "  NCM: " + ncm + "  Un: " + unidade + "  Custo: " + custo.ToString("N2") + "  Qtd: " + quantidade, Location = new Point(12, 30), AutoSize = true });
            Controls.Add(new Label { Text = "Quantidade por embalagem:", Location = new Point(12, 60), AutoSize = true });
            txbQuantidadeEmbalagem = new TextBox { Location = new Point(180, 57), Size = new Size(100, 20), Text = "1" };
            btnCadastrar = new Button { Text = "Cadastrar produto", Location = new Point(12, 95), Size = new Size(220, 25) };
            btnVincular = new Button { Text = "Vincular a produto existente", Location = new Point(248, 95), Size = new Size(220, 25) };
            btnCadastrar.Click += btnCadastrar_Click;
            btnVincular.Click += btnVincular_Click;
            KeyDown += VincularCadastrarProdutoEntradaMercadoria_KeyDown;
            Controls.Add(txbQuantidadeEmbalagem);
            Controls.Add(btnCadastrar);
            Controls.Add(btnVincular);
        }

        private bool leEmbalagem()
        {
            // Parses with the current culture. A failed parse sets the field to 0, and a zero or
            // negative number also stays in it. "12" passes, while "0" and "abc" show the message
            // and keep the window open.
            if (!decimal.TryParse(txbQuantidadeEmbalagem.Text, out quantidadeEmbalagem) || quantidadeEmbalagem <= 0)
            {
                MessageBox.Show("Informe a quantidade por embalagem!");
                txbQuantidadeEmbalagem.Focus();
                return false;
            }
            return true;
        }

        private void btnCadastrar_Click(object sender, EventArgs e)
        {
            if (!leEmbalagem()) return;
            cadastrar = true;
            cancelou = false;
            Close();
        }

        private void btnVincular_Click(object sender, EventArgs e)
        {
            if (!leEmbalagem()) return;
            // Reset to 0 so that a 0 after the search closes means no product was chosen. In that
            // case the window stays open for another try.
            parametros.codigo = 0;
            // The note's product name reaches the search through the shared parametros fields.
            parametros.pesquisa = nomeProdutoNota;
            PesquisaProduto pesquisa = new PesquisaProduto(parametros.CodEmpresa, false);
            pesquisa.ShowDialog();
            if (parametros.codigo == 0) return;

            conn.desconectar();
            SqlCommand cmd = new SqlCommand("INSERT INTO ProdutoFornecedor(CodProduto, CodProdutoFornecedor, CodFornecedor, NomeFornecedor, QuantidadeEmbalagem) VALUES (@CodProduto, @CodProdutoFornecedor, @CodFornecedor, @NomeFornecedor, @QuantidadeEmbalagem)", conn.conectar());
            cmd.Parameters.AddWithValue("@CodProduto", parametros.codigo);
            // Null codes and names from the note are stored as empty strings.
            cmd.Parameters.AddWithValue("@CodProdutoFornecedor", codigoProdutoNota ?? "");
            cmd.Parameters.AddWithValue("@CodFornecedor", codigoFornecedor ?? "");
            cmd.Parameters.AddWithValue("@NomeFornecedor", nomeFornecedor ?? "");
            cmd.Parameters.AddWithValue("@QuantidadeEmbalagem", quantidadeEmbalagem);
            cmd.ExecuteNonQuery();
            conn.desconectar();

            // Set only on a successful link; the Cadastrar path leaves it untouched.
            parametros.cadastrouproduto = true;
            cancelou = false;
            Close();
        }

        private void VincularCadastrarProdutoEntradaMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape even while the text box has focus. Closing this
            // way leaves cancelou true.
            if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
