/*
 * The dialog is laid out in the constructor, then looks up the package size stored for this
 * product, supplier and supplier code, showing 1 when none is stored. Confirming parses the box,
 * writes the shared quantity and clears cancelou. The caller checks cancelou after the form closes
 * to tell a confirmed package from an abandoned receipt.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Principal
{
    /// <summary>
    /// Confirms how many units come in each package of a product already linked to the supplier's
    /// code; the answer goes to parametros.quantidadeembalagementrada. Closing it cancels the receipt.
    /// </summary>
    public class EmbalagemEntradaMercadoria : Form
    {
        /// <summary>
        /// Starts true so that every way of closing other than a valid confirm reads as a cancel.
        /// </summary>
        public bool cancelou = true;
        public bool vinculouOutroProduto = false;

        private Conexao conn = new Conexao();
        private TextBox txbQuantidadeEmbalagem;
        private Button btnConfirmar;

        public EmbalagemEntradaMercadoria(string codigoProduto, string descricao, string codigoFornecedor, string nomeFornecedor, string codigoProdutoNota, decimal quantidadeItens)
        {
            Text = "Embalagem da Entrada";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(440, 110);
            KeyPreview = true;
            Controls.Add(new Label { Text = codigoProduto + " - " + descricao, Location = new Point(12, 9), AutoSize = true });
            Controls.Add(new Label { Text = "Fornecedor: " + nomeFornecedor + "  Código na nota: " + codigoProdutoNota + "  Quantidade: " + quantidadeItens.ToString("N2"), Location = new Point(12, 30), AutoSize = true });
            Controls.Add(new Label { Text = "Quantidade por embalagem:", Location = new Point(12, 56), AutoSize = true });
            txbQuantidadeEmbalagem = new TextBox { Location = new Point(180, 53), Size = new Size(100, 20), Text = "1" };
            btnConfirmar = new Button { Text = "Confirmar", Location = new Point(328, 76), Size = new Size(100, 25) };
            btnConfirmar.Click += btnConfirmar_Click;
            KeyDown += EmbalagemEntradaMercadoria_KeyDown;
            Controls.Add(txbQuantidadeEmbalagem);
            Controls.Add(btnConfirmar);
            AcceptButton = btnConfirmar;

            // The package size stored with the supplier's link is offered first.
            conn.desconectar();
            // The connection is closed before and after the lookup, so none stays open while the
            // dialog is shown.
            SqlCommand cmd = new SqlCommand("select QuantidadeEmbalagem from ProdutoFornecedor where CodProduto = @CodProduto and CodProdutoFornecedor = @CodProdutoFornecedor and CodFornecedor = @CodFornecedor", conn.conectar());
            cmd.Parameters.AddWithValue("@CodProduto", codigoProduto);
            // Null codes are bound as "", because AddWithValue with null leaves the parameter
            // without a value.
            cmd.Parameters.AddWithValue("@CodProdutoFornecedor", codigoProdutoNota ?? "");
            cmd.Parameters.AddWithValue("@CodFornecedor", codigoFornecedor ?? "");
            object embalagem = cmd.ExecuteScalar();
            conn.desconectar();
            // ExecuteScalar gives null when no row matches and DBNull when the column is empty.
            // Only a positive stored size replaces the default: a stored 12 shows as 12.00.
            if (embalagem != null && embalagem != DBNull.Value && Convert.ToDecimal(embalagem) > 0)
                txbQuantidadeEmbalagem.Text = Convert.ToDecimal(embalagem).ToString("N2");
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // The parse uses the current culture, so the two-decimal text placed by the lookup
            // reads back as 12. Zero, negative or unreadable entries keep the dialog open.
            if (!float.TryParse(txbQuantidadeEmbalagem.Text, out float quantidade) || quantidade <= 0)
            {
                MessageBox.Show("Informe a quantidade por embalagem!");
                txbQuantidadeEmbalagem.Focus();
                return;
            }
            parametros.quantidadeembalagementrada = quantidade;
            cancelou = false;
            Close();
        }

        private void EmbalagemEntradaMercadoria_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
