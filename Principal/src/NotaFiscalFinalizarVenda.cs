/*
 * Lets the user pick the nota fiscal type and the operation destination for an NFe issued at the
 * end of a sale, for a client passed in by the caller. On load the type is prefilled from a
 * company parameter when one is set. Leaving the type box resolves the typed text to a code
 * through TipoNotaFiscal queries, and opens PesquisaTipoNotaFiscal when a name matches several
 * rows. Gerar NFe copies the choices into the shared parametros fields and the public properties,
 * then closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Principal.Classes;

namespace Principal
{
    public partial class NotaFiscalFinalizarVenda : Form
    {
        //INSTÂNCIAS DE OBJETOS
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        BuscaCampoTabela campo = new BuscaCampoTabela();

        /// <summary>
        /// The client code and name are only shown, in disabled boxes.
        /// </summary>
        public NotaFiscalFinalizarVenda(int codigocliente, string nomecliente)
        {
            InitializeComponent();
            txbCodCliente.Text = codigocliente.ToString();
            txbNomeCliente.Text = nomecliente;
        }

        private void NotaFiscalFinalizarVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                // Enter becomes Tab, or Shift+Tab when Shift is held, so Enter walks through the
                // fields. KeyPreview lets the form see the key first.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// These are results for the caller. Only Gerar NFe sets them, so after Sair or Escape they
        /// keep their defaults of 0 and null.
        /// </summary>
        public int codigoTipoNotaFiscal { get; set;}
        public int codigoDestinoOperacao { get; set; }
        public string nomeTipoNotaFiscal { get; set; }
        public string nomeDestinoOperacao { get; set; }

        private void NotaFiscalFinalizarVenda_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so the focused control does not process it
            // after KeyDown has already sent a Tab.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
            }

        }

        private void txbNomeTipoNotaFiscal_KeyDown(object sender, KeyEventArgs e)
        {
      
        }

        private void NotaFiscalFinalizarVenda_Load(object sender, EventArgs e)
        {
            // In a DropDownList combo, setting Text to an existing item selects that item. The
            // index therefore starts at 0, which Gerar NFe turns into destination code 1.
            cmbDestinoOperacao.Text = "1 - Operação Interna";

            string resultado;

            resultado = pd.buscaParametroDinamico("CODIGO_TIPO_NOTA_FINAL_FINAL_VENDA", parametros.CodEmpresa, "VENDA", "CÓDIGO DO TIPO DE NOTA FISCAL PADRÃO PARA EMISSÃO DE NOTA FISCAL NO FINAL DA VENDA. INFORMAR SOMENTE UM CÓDIGO DO TIPO DE NOTA FISCAL, PADRÃO:0 - NÃO TEM PADRÃO", "0");

            // "0" is the parameter's default and means there is no standard type, so the fields
            // stay empty and the user must choose one.
            if (resultado != "0")
            {
                txbCodTipoNotaFiscal.Text = resultado;

                txbNomeTipoNotaFiscal.Text = campo.buscaCampoTabela("Descricao", "TipoNotaFiscal", txbCodTipoNotaFiscal.Text);
            }
        }

        private void btnGerarNFe_Click(object sender, EventArgs e)
        {

            // The code box is disabled, so its text comes only from Load or from the Leave
            // lookups.
            if (txbCodTipoNotaFiscal.Text == "" || txbNomeTipoNotaFiscal.Text == "")
            {
                MessageBox.Show("Tipo nota fiscal não pode ficar em branco!");
                txbNomeTipoNotaFiscal.Focus();
            }
            else 
            {
                parametros.codigotiponotafiscal = int.Parse(txbCodTipoNotaFiscal.Text);
                // The destination code is the combo position plus one. For example, "2 - Operação
                // Interestadual" at index 1 gives 2, matching the number in the item text.
                parametros.codigodestinooperacao = cmbDestinoOperacao.SelectedIndex+1;
                parametros.nometiponotafiscal = txbNomeTipoNotaFiscal.Text;
                parametros.nomedestinooperacao = cmbDestinoOperacao.Text;

                codigoTipoNotaFiscal = int.Parse(txbCodTipoNotaFiscal.Text);
                codigoDestinoOperacao = cmbDestinoOperacao.SelectedIndex + 1;
                nomeTipoNotaFiscal = txbNomeTipoNotaFiscal.Text;
                nomeDestinoOperacao = cmbDestinoOperacao.Text;

                Close();

            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txbNomeTipoNotaFiscal_Leave(object sender, EventArgs e)
        {

            try
            {
                
                // Clearing the name also clears the code, so Gerar NFe will refuse to continue.
                if (txbNomeTipoNotaFiscal.Text == "")
                {
                        txbCodTipoNotaFiscal.Text = "";
                    return;
                }

                // Text that starts with a digit is looked up as an exact code. Any other text is
                // searched for inside the description.
                if (char.IsDigit(txbNomeTipoNotaFiscal.Text[0]))
                {

                    try
                    {
                        //Se for dígito busca pelo código -----------
                        conn.desconectar();
                        string sql = "SELECT Codigo, Descricao FROM TipoNotaFiscal WHERE codigo = @codigo ";
                        comando = new SqlCommand(sql, conn.conectar());
                        comando.Parameters.AddWithValue("@codigo", txbNomeTipoNotaFiscal.Text);
                        conn.conectar();
                        using (SqlDataReader rs = comando.ExecuteReader())
                        {
                            // When no row has that code, Read returns false and reading rs[0]
                            // throws. The catch below therefore handles a missing code as well as
                            // a failed query, and clears both boxes.
                            rs.Read();

                            txbCodTipoNotaFiscal.Text = rs[0].ToString();
                            txbNomeTipoNotaFiscal.Text = rs[1].ToString();
                           


                        }
                    }

                    catch (Exception)
                    {
                        txbNomeTipoNotaFiscal.Focus();
                        txbCodTipoNotaFiscal.Text = "";
                        txbNomeTipoNotaFiscal.Text = "";
                      

                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeTipoNotaFiscal.Focus();
                    }
                }
                else
                {
                    //Se não for dígito busca pelo nome
                    conn.desconectar();
                    // The LIKE pattern wraps the text in %, so "SAI" matches any description that
                    // contains SAI.
                    string sql = "SELECT Codigo, Descricao FROM TipoNotaFiscal WHERE Descricao like  @descricao ";
                    comando = new SqlCommand(sql, conn.conectar());
                    comando.Parameters.AddWithValue("@descricao", "%" + txbNomeTipoNotaFiscal.Text + "%");

                    conn.conectar();
                    SqlDataReader rs = comando.ExecuteReader();

                    //se não tem linha avisa e limpa os campos
                    if (rs.HasRows != true)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeTipoNotaFiscal.Text = ""; txbCodTipoNotaFiscal.Text = "";
                        conn.desconectar();
                        txbNomeTipoNotaFiscal.Focus();

                        return;
                    }

                    int numregistro = 0;
                    int codRegistro = 0;
                    string desRegistro = "";

                    // Counts the matching rows and keeps the last one read. Its values are used
                    // only when exactly one row matched.
                    while (rs.Read())
                    {
                        codRegistro = Convert.ToInt32(rs[0].ToString());
                        desRegistro = rs[1].ToString();
                       
                        numregistro += 1;
                    }

                    // HasRows was true, so reaching here means two or more matches. For example,
                    // three matching descriptions give numregistro 3 and open the search dialog.
                    if (numregistro != 1)
                    {
                        conn.desconectar();
                        // The dialog exchanges data through parametros. codigo is reset to 0 and
                        // pesquisa carries the typed text; afterwards, a nonzero codigo means a
                        // row was chosen and pesquisa holds its description.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeTipoNotaFiscal.Text;
                      
                        PesquisaTipoNotaFiscal p = new PesquisaTipoNotaFiscal();
                        p.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeTipoNotaFiscal.Text = parametros.pesquisa;
                            txbCodTipoNotaFiscal.Text = parametros.codigo.ToString();

                        }
                        else
                        {
                            txbCodTipoNotaFiscal.Text = "";
                            txbNomeTipoNotaFiscal.Focus();
                        }
                    }
                    else
                    {
                        txbNomeTipoNotaFiscal.Text = desRegistro;
                        txbCodTipoNotaFiscal.Text = codRegistro.ToString();
                       

                    }
                }

                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Errors outside the digit branch, such as a failed name query or a failed code
                // conversion, are shown with their message.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }
    }
}
