/*
 * Edits or creates a row of the Secao table: its description, a default profit margin and two S/N
 * flags. Load fills the controls from the row whose Codigo is codSecao, or keeps the defaults when
 * codSecao is "0". Gravar checks that the description is filled, that the margin is a non-negative
 * number and that buscaRegistro reports no duplicate. It then runs an update for an existing row,
 * or an insert (with ParentCodigo when one was given), and closes the form. Load and save share
 * the comando field and reconnect through conn before each command.
 */
using System;
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    public partial class DescricaoCategoria : Form
    {
        private Conexao conn = new Conexao();
        private System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand();
        /// <summary>
        /// "0" marks a new section: Load skips the query, and gravaSecao inserts instead of
        /// updating.
        /// </summary>
        private string codSecao = "";
        /// <summary>
        /// When null, a new row is inserted without the ParentCodigo column.
        /// </summary>
        private string parentCodigo = "";

        public DescricaoCategoria(string codSecao, string parentCodigo)
        {
            InitializeComponent();
            this.codSecao = codSecao;
            this.parentCodigo = parentCodigo;
        }

        private void DescricaoCategoria_Load(object sender, EventArgs e)
        {
            this.comando.Connection = this.conn.conectar();
            // Set before the "0" check so a new section starts with a zero margin.
            this.txbMargem.Text = "0,00";
            if (this.codSecao == "0")
                return;
            this.conn.desconectar();
            string query = "select Descricao, AgregaProduto, Inativo, isnull(MargemLucro,0) MargemLucro from Secao where Codigo  = @Codigo";
            System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand(query, this.conn.conectar());
            sqlCommand.Parameters.AddWithValue("@Codigo", (object)this.codSecao ?? "");
            this.conn.conectar();
            System.Data.SqlClient.SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
            // If no row matches, the controls keep their defaults.
            if (sqlDataReader.HasRows)
            {
                // Each row read overwrites the controls, so the last row read is the one shown.
                while (sqlDataReader.Read())
                {
                    this.txbDescricao.Text = sqlDataReader["Descricao"].ToString();
                    if (sqlDataReader["AgregaProduto"].ToString() == "S")
                        this.chkAgregaProduto.Checked = true;
                    else
                        this.chkAgregaProduto.Checked = false;
                    // isnull in the query turns a missing margin into 0 so Parse gets a number; N2
                    // then shows two decimals, e.g. 12.5 becomes "12,50" in a comma-decimal
                    // culture.
                    decimal margem = decimal.Parse(sqlDataReader["MargemLucro"].ToString());
                    this.txbMargem.Text = margem.ToString("N2");
                    if (sqlDataReader["Inativo"].ToString() == "S")
                        this.chkInativo.Checked = true;
                    else
                        this.chkInativo.Checked = false;
                }
            }
            this.conn.desconectar();
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            // Only the exact empty string is refused; a description of spaces passes.
            if (this.txbDescricao.Text == "")
            {
                MessageBox.Show("Descrição não pode ficar em branco!");
                this.txbDescricao.Focus();
            }
            else
                this.gravaSecao();
        }

        private void gravaSecao()
        {
            // An empty margin is treated as zero rather than rejected.
            if (this.txbMargem.Text == "")
                this.txbMargem.Text = "0,00";
            // Text that does not parse as a decimal in the current culture is rejected here.
            decimal margem;
            if (!decimal.TryParse(this.txbMargem.Text, out margem) || margem < 0M)
            {
                MessageBox.Show("Margem não permitida!");
                this.txbMargem.Focus();
            }
            else if (new VericaRegistro().buscaRegistro("Descricao", "Secao", this.txbDescricao.Text, this.codSecao))
            {
                // When buscaRegistro finds this description in Secao (given codSecao), the save is
                // refused and the form stays open for correction.
                MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Turns the typed margin into a dot-decimal string: group dots are removed and the
                // comma becomes a dot, so "1.234,56" becomes "1234,56" and then "1234.56".
                string str = this.txbMargem.Text;
                string oldValue = ".";
                string newValue = "";
                string Str1 = str.Replace(oldValue, newValue);
                char ch = ',';
                string Str2 = ".";
                string input1 = Str1.Replace(ch, (char)Convert.ToInt16(Str2[0]));
                string input2;
                // An existing section (any code other than "0") is updated in place.
                if (!(this.codSecao == "0"))
                {
                    this.conn.desconectar();
                    this.conn.conectar();
                    this.comando.CommandText = "update Secao set Descricao =  @Descricao, DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @Usuario, AgregaProduto = @AgregaProduto, Inativo = @Inativo, MargemLucro = @MargemLucro  where Codigo = @Codigo";
                    // comando is a field and may still carry parameters from an earlier command;
                    // clearing avoids adding the same names twice.
                    this.comando.Parameters.Clear();
                    this.comando.Parameters.AddWithValue("@Descricao", this.txbDescricao.Text);
                    this.comando.Parameters.AddWithValue("@Usuario", (object)parametros.usuario ?? "");
                    this.comando.Parameters.AddWithValue("@AgregaProduto", this.chkAgregaProduto.Checked ? "S" : "N");
                    this.comando.Parameters.AddWithValue("@Inativo", this.chkInativo.Checked ? "S" : "N");
                    // The margin is sent as the dot-decimal string built above, not as the parsed
                    // decimal.
                    this.comando.Parameters.AddWithValue("@MargemLucro", input1);
                    this.comando.Parameters.AddWithValue("@Codigo", (object)this.codSecao ?? "");
                    this.comando.ExecuteNonQuery();
                    this.conn.desconectar();
                }
                else if (this.parentCodigo != null)
                {
                    // A new section with a parent code is stored as a child through the
                    // ParentCodigo column.
                    this.conn.desconectar();
                    this.conn.conectar();
                    System.Data.SqlClient.SqlCommand comando = this.comando;
                    input2 = "INSERT INTO Secao(Descricao, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AgregaProduto, Inativo, MargemLucro, ParentCodigo) VALUES (@Descricao, getdate(), @Usuario, @AgregaProduto, @Inativo, @MargemLucro, @ParentCodigo)";
                    comando.CommandText = input2;
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Descricao", this.txbDescricao.Text);
                    comando.Parameters.AddWithValue("@Usuario", (object)parametros.usuario ?? "");
                    comando.Parameters.AddWithValue("@AgregaProduto", this.chkAgregaProduto.Checked ? "S" : "N");
                    comando.Parameters.AddWithValue("@Inativo", this.chkInativo.Checked ? "S" : "N");
                    comando.Parameters.AddWithValue("@MargemLucro", input1);
                    comando.Parameters.AddWithValue("@ParentCodigo", this.parentCodigo);
                    this.comando.ExecuteNonQuery();
                    this.conn.desconectar();
                }
                else
                {
                    // With no parent code, the insert omits ParentCodigo.
                    this.conn.desconectar();
                    this.conn.conectar();
                    System.Data.SqlClient.SqlCommand comando = this.comando;
                    input2 = "INSERT INTO Secao(Descricao, DataHoraUltimaGravacao, UsuarioUltimaGravacao, AgregaProduto, Inativo, MargemLucro) VALUES (@Descricao, getdate(), @Usuario, @AgregaProduto, @Inativo, @MargemLucro)";
                    comando.CommandText = input2;
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Descricao", this.txbDescricao.Text);
                    comando.Parameters.AddWithValue("@Usuario", (object)parametros.usuario ?? "");
                    comando.Parameters.AddWithValue("@AgregaProduto", this.chkAgregaProduto.Checked ? "S" : "N");
                    comando.Parameters.AddWithValue("@Inativo", this.chkInativo.Checked ? "S" : "N");
                    comando.Parameters.AddWithValue("@MargemLucro", input1);
                    this.comando.ExecuteNonQuery();
                    this.conn.desconectar();
                }
                // Reached only after one of the three writes; any failed check above leaves the
                // form open.
                this.Close();
            }
        }

        private void DescricaoCategoria_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 27 is Escape, which closes the form without saving.
            if (e.KeyValue.Equals(27))
                this.Close();
            if (e.KeyCode != Keys.Return)
                return;
            // Enter acts as Tab, and Shift+Enter as Shift+Tab, moving focus between fields.
            SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
        }

        private void DescricaoCategoria_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter character; marking it handled stops the focused control
            // from processing it after KeyDown has moved focus.
            if (e.KeyChar != (char)13)
                return;
            e.Handled = true;
        }
    }
}
