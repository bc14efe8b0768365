/*
 * Lists, per customer name, the total paid through one payment method in one cash session. The
 * payment method names a CaixaD column that is summed over rows of type VENDA with a positive
 * value, and each group becomes a grid row.
 */
using System;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class DetalhesCaixa : Form
    {
        private string formaPagamento = "";
        private string codigoCaixaC = "";        
        private Conexao conn = new Conexao();
        private System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();

        public DetalhesCaixa(string formaPagamento, string codigoCaixaC)
        {
            InitializeComponent();
            this.formaPagamento = formaPagamento;
            this.codigoCaixaC = codigoCaixaC;
        }

        private void DetalhesCaixa_Load(object sender, EventArgs e)
        {
            this.conn.desconectar();
            // formaPagamento is placed in the SQL text as a column name, since a parameter cannot
            // name a column; it must match a numeric column of CaixaD. Rows where it is zero or
            // less are excluded, so only customers who used that method appear.
            string query = "select NomeCli, sum(isnull(" + this.formaPagamento + ",0)) Valor from CaixaD where Tipo = 'VENDA' and CodCaixaC = @CodCaixaC and " + this.formaPagamento + " > 0 group by NomeCli";
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(query, this.conn.conectar());
            sqlCommand.Parameters.AddWithValue("@CodCaixaC", (object)this.codigoCaixaC ?? "");
            this.conn.conectar();
            System.Data.SqlClient.SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            while (sqlDataReader.Read())
            {
                // The sum is parsed as float in the current culture and shown with two decimals.
                float valor = float.Parse(sqlDataReader["Valor"].ToString());
                this.dgvDetalhe.Rows.Add(sqlDataReader["NomeCli"].ToString(), valor.ToString("N2"));
                // Clears the selection after each added row, so no row appears selected.
                this.dgvDetalhe.ClearSelection();
            }
            this.conn.desconectar();
        }

        private void DetalhesCaixa_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 27 is Escape, which closes the window.
            if (e.KeyValue.Equals(27))
                this.Close();
            if (e.KeyCode != Keys.Return)
                return;
            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }
    }
}
