using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class CargaPDV : Form
    {
        /// <summary>
        /// Each query opens its connection through conectar and closes it with desconectar on this
        /// one shared instance.
        /// </summary>
        private Conexao conn = new Conexao();
        /// <summary>
        /// Reused on every pass of the button loop, with its Connection and CommandText reassigned
        /// each time.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        public CargaPDV()
        {
            InitializeComponent();
        }

        private void CargaPDV_Load(object sender, EventArgs e)
        {
            obterCheckouts();
        }

        /// <summary>
        /// Only Descricao is put in the list and Codigo is dropped, so later steps find a checkout
        /// again by its description text.
        /// </summary>
        private void obterCheckouts()
        {
            string SQL = "SELECT Codigo, Descricao FROM Checkout";
            SqlCommand Comm = new SqlCommand(SQL, conn.conectar());
            conn.conectar();
            SqlDataReader LeitorSQL = Comm.ExecuteReader();
            if (LeitorSQL.HasRows)
            {
                while (LeitorSQL.Read())
                {
                    chklCheckout.Items.Add(LeitorSQL["Descricao"].ToString());
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Click is raised after the box toggles, so Checked already holds the new state.
        /// </summary>
        private void chkTodosVendedores_Click(object sender, EventArgs e)
        {
            if (chkTodosVendedores.Checked)
            {
                SelecionaTodosCheckouts(true);
            }
            else
            {
                SelecionaTodosCheckouts(false);
            }
        }

        private void SelecionaTodosCheckouts(Boolean CheckThem)
        {
            // Same as i < Count; with an empty list the loop runs zero times.
            for (int i = 0; !(i > (chklCheckout.Items.Count - 1)); i++)
            {
                if (CheckThem)
                {
                    chklCheckout.SetItemCheckState(i, CheckState.Checked);
                }
                else
                {
                    chklCheckout.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }

        /// <summary>
        /// Copies this box's state to the four load boxes; ticking them one by one does not update
        /// this box.
        /// </summary>
        private void chkTodasCargas_Click(object sender, EventArgs e)
        {
            if (chkTodasCargas.Checked)
            {
                chkProdutos.Checked = true;
                chkPreco.Checked = true;
                chkEstoque.Checked = true;
                chkClientes.Checked = true;

            }
            else
            {
                chkProdutos.Checked = false;
                chkPreco.Checked = false;
                chkEstoque.Checked = false;
                chkClientes.Checked = false;
            }
        }

        private void btnGerarCarga_Click(object sender, EventArgs e)
        {
            // Holds the joined descriptions, used only to tell whether any checkout was ticked.
            string checkoutSelecionados = "";

            foreach (object itemSelecionado in chklCheckout.CheckedItems)
            {
                checkoutSelecionados += itemSelecionado.ToString();

                var CodigoCheckout = 0;
                var IPCheckout = "";

                conn.desconectar();

                // If several rows share the description, the loop below keeps the last row's
                // values; with no row, the code stays 0 and the IP stays empty.
                string SQLIP = "SELECT Codigo, Descricao, IPCheckout FROM Checkout where Descricao = @Descricao";
                SqlCommand CommIP = new SqlCommand(SQLIP, conn.conectar());
                CommIP.Parameters.AddWithValue("@Descricao", itemSelecionado.ToString());

                conn.conectar();
                SqlDataReader LeitorIP = CommIP.ExecuteReader();
                if (LeitorIP.HasRows)
                {
                    while (LeitorIP.Read())
                    {
                        // int.Parse works on the text of Codigo and throws if that text is not a
                        // whole number.
                        CodigoCheckout = int.Parse(LeitorIP["Codigo"].ToString());
                        IPCheckout = LeitorIP["IPCheckout"].ToString();
                    }
                }

                conn.desconectar();

                #region Gerando cargas dos PDVs
                // Gerando carga do produto
                if (chkProdutos.Checked)
                {
                    try
                    {
                        conn.desconectar();
                        comando.Connection = conn.conectar();
                        comando.CommandText = "delete from [SERVIDOR].BancoGerencial.dbo.Produto";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }
                    catch (Exception)
                    {
                        // The error is caught per checkout, so the message names that checkout and
                        // the loop moves on to the next one.
                        MessageBox.Show("Erro ao gerar a carga para o PDV: " + itemSelecionado.ToString());
                    }
                }
                #endregion
            }

            // Still empty only when CheckedItems was empty and the loop never ran.
            if (checkoutSelecionados == "")
            {
                MessageBox.Show("Deve escolhe pelo menos um checkout para gerar a carga");
            }

        }
    }
}
