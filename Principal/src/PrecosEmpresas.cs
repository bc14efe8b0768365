/*
 * Shows, read-only, the prices of one product in each company, using the product code read from
 * parametros.codigo. Load runs buscaPrecos once, which fills the grid row by row from ProdutoPreco
 * joined with Empresa.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Principal
{
    public partial class PrecosEmpresas : Form
    {
        #region VARIAVEIS GLOBAIS
        //INSTÂNCIAS DE OBJETOS
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        #endregion
        #region PROCEDIMENTOS E FUNÇÕES

        public PrecosEmpresas()
        {
            InitializeComponent();
        }

        private void PrecosEmpresas_Load(object sender, EventArgs e)
        {

            comando.Connection = conn.conectar();
            buscaPrecos();
        }

        private void buscaPrecos()
        {
            // DataSource is set to null first because WinForms refuses Rows.Clear on a data-bound
            // grid. The rows are then added by hand.
            dgvPrecos.DataSource = null;
            dgvPrecos.Rows.Clear();
            dgvPrecos.Refresh();
            conn.desconectar();

            // isnull turns missing prices into 0 and missing dates into empty text, and style 103
            // formats dates as dd/mm/yyyy. As a result, no DBNull reaches the parsing below.
            string sql = "select CodEmp, e.NomeReduzido ,isnull(PrecoCusto,0) as PrecoCusto, isnull(PrecoVenda,0) as PrecoVenda, isnull(PrecoVendaPrazo,0) as PrecoVendaPrazo, isnull(PrecoPromocao,0) as PrecoPromocao, isnull(convert(varchar, DataInicioPromocao, 103),'') as DataInicioPromocao, isnull(convert(varchar, DataFimPromocao, 103),'') as DataFimPromocao from ProdutoPreco as pre " +
                         "inner join Empresa e on e.Codigo = pre.CodEmp where CodProduto = @CodProduto";
            comando = new SqlCommand(sql, conn.conectar());
            comando.Parameters.AddWithValue("@CodProduto", parametros.codigo.ToString());
            conn.conectar();

            using (SqlDataReader rs = comando.ExecuteReader())
            {
                // When the product has no price rows, the grid stays empty.
                if (rs.HasRows)
                {

                    while (rs.Read())
                    {

                        // Prices are parsed back from text and shown with N2, which gives two
                        // decimals and group separators. For example, 1234.5 becomes 1,234.50
                        // under an en-US culture.
                        float precoCusto = float.Parse(rs["PrecoCusto"].ToString());
                        float precoVenda = float.Parse(rs["PrecoVenda"].ToString());
                        float precoVendaPrazo = float.Parse(rs["PrecoVendaPrazo"].ToString());
                        float precoPromocao= float.Parse(rs["PrecoPromocao"].ToString());

                        dgvPrecos.Rows.Add(new object[]
                           {
                                Convert.ToInt32(rs["CodEmp"]),
                                rs["NomeReduzido"].ToString(),
                                precoCusto.ToString("N2"),
                                precoVenda.ToString("N2"),
                                precoVendaPrazo.ToString("N2"),
                                precoPromocao.ToString("N2"),
                                rs["DataInicioPromocao"].ToString(),
                                rs["DataFimPromocao"].ToString()
                           });
                        // Runs after each added row, so the grid ends with no row highlighted.
                        dgvPrecos.ClearSelection();

                    }
                }
            }

            conn.desconectar();
        }

        #endregion
        #region EVENTOS DE TECLAS
        private void PrecosEmpresas_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the next control and Shift+Enter to the
            // previous one. This works because the form has KeyPreview set.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }
        #endregion

    }
}
