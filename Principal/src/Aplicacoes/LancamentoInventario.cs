/*
 * Records counted quantities for the company's open inventory. On load the form reads the
 * inventory header into read-only text boxes, then fills the grid with products already counted.
 * Enter in the search box resolves the typed code, barcode or name into txbCodProduto and
 * txbNomeProduto. insereProduto validates that product against the inventory's scope, saves the
 * new running total through Inventario, and updates the grid. The header boxes double as shared
 * state: txbTipo chooses the scope check, and txbCodigoInventario is the key every inventory query
 * uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Principal.Classes;
using System.Data.SqlClient;

namespace Principal.Aplicacoes
{
    /// <summary>
    /// Grid rows are the on-screen record of what is saved. Each product has at most one row,
    /// because insereProduto updates an existing row instead of adding a second one.
    /// </summary>
    public class LancamentoInventario : Form
    {
        private TextBox txbUsuario;
        private Label label3;
        private TextBox txbDataInicio;
        private Label label2;
        private TextBox txbStatus;
        private Label label1;
        private TextBox txbCodigoInventario;
        private Label label4;
        private TextBox txbTipo;
        private Label label5;
        private DataGridView dgvProduto;
        private Panel panel2;
        private Label label6;
        private TextBox txbBuscaProduto;
        private Button btnInserir;
        private TextBox txbNomeProduto;
        private TextBox txbCodProduto;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn QtdConferida;
        private DataGridViewTextBoxColumn HoraInclusao;
        /// <summary>
        /// insereProduto reads this quantity entry through float.Parse. Load, limpaDadosProduto,
        /// Quantidade and the automatic-quantity checkbox reset it to "1,000".
        /// </summary>
        private txtQtd txbQuantidade;
        private Label label7;
        private Label lblFamilia;
        private TextBox txbCodFamilia;
        private TextBox txbNomeFamilia;
        private TextBox txbNomeProdutoInventario;
        private Label lblProdutoServico;
        private TextBox txbCodProdutoInventario;
        private Label label10;
        private TextBox txbCodSecao;
        private TextBox txbSecao;
        /// <summary>
        /// Most queries below call desconectar first and then take their connection from conectar.
        /// </summary>
        private readonly Conexao conn = new Conexao();
        private readonly SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Looks up a description by column, table and code. It supplies the family, section and
        /// product names in the header and each product name in the loaded grid.
        /// </summary>
        private readonly BuscaCampoTabela tab = new BuscaCampoTabela();
        /// <summary>
        /// atualizaQuantidadeInventarioD takes the inventory code, the product code and the new
        /// total, and returns false when it did not save. insereProduto stops at that point without
        /// touching the grid.
        /// </summary>
        private readonly Inventario inventario = new Inventario();
        /// <summary>
        /// Stays empty when no open inventory is found, which the Load handler reports.
        /// </summary>
        private string codigoinventario = "";
        /// <summary>
        /// When checked, every Enter in the search box that finds a product inserts it at once with
        /// the fixed quantity of 1,000.
        /// </summary>
        private CheckBox chkQuantidadeAutomatica;
        private TextBox txbQuantidadeProduto;
        private Label label8;
        private Label label9;
        private TextBox txbQuantidadeConferida;
        /// <summary>
        /// When checked, insereProduto reports the count already in the grid for a product instead
        /// of adding to it.
        /// </summary>
        private CheckBox chkVerificaProdutoInventariado;
        private IContainer components = null;

        public LancamentoInventario()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters here. The default quantity is set before the header loads, and
        /// codigoinventario is tested only after buscaInventario, because only that method's read
        /// loop assigns it.
        /// </summary>
        private void LancamentoInventario_Load(object sender, EventArgs e)
        {
            comando.Connection = conn.conectar();
            // The default quantity uses a comma as decimal separator. Every float.Parse here uses
            // the current culture, so this reads as one unit only where the comma is the decimal
            // mark.
            txbQuantidade.Text = "1,000";
            buscaInventario();
            if (codigoinventario == "")
            {
                MessageBox.Show("Não foi encontrado inventário inicializado!");
            }
        }
        private void LancamentoInventario_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the screen. KeyPreview lets the form see keys before the focused
            // control does.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // In automatic-quantity mode Enter does not move focus, so the search box stays
                // ready for the next scan. Otherwise Enter acts as Tab and Shift+Enter as
                // Shift+Tab.
                if (chkQuantidadeAutomatica.Checked) return;
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }
        /// <summary>
        /// The Enter already handled in KeyDown is marked handled here, so it is not also delivered
        /// as a character.
        /// </summary>
        private void LancamentoInventario_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Loads the company's inventory with Status 'I' into the header fields. If several rows
        /// match, the last one read wins.
        /// </summary>
        private void buscaInventario()
        {
            conn.desconectar();
            try
            {

                // Style 103 gives dd/mm/yyyy, and style 14 cut to 8 characters gives hh:mi:ss.
                String vSql = "select Codigo, Tipo, Status, CodSecao, CodProduto, CodFamilia, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, CONVERT(VARCHAR(10), DataHoraInicio, 103) + ' '  + convert(VARCHAR(8), DataHoraInicio, 14) as DataHoraInicio, UsuarioUltimaGravacao from InventarioC where CodEmp = @codemp and Status = 'I'";
                SqlDataAdapter da = new SqlDataAdapter(vSql, conn.conectar());
                conn.conectar();
                SqlCommand cmd = new SqlCommand(vSql, conn.conectar());
                // The company code comes from parametros.CodEmpresa and is sent as text.
                cmd.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader registros = cmd.ExecuteReader();

                if (registros.HasRows)
                {
                    while (registros.Read())
                    {
                        // Tipo becomes display text, and insereProduto branches on these exact
                        // strings ("SEÇÃO", "FAMÍLIA", "PRODUTO"), so changing a label changes the
                        // scope check.
                        if (registros["Tipo"].ToString() == "T")
                            txbTipo.Text = "TOTAL";
                        else if (registros["Tipo"].ToString() == "P")
                            txbTipo.Text = "PRODUTO";
                        else if (registros["Tipo"].ToString() == "S")
                            txbTipo.Text = "SEÇÃO";
                        else if (registros["Tipo"].ToString() == "F")
                            txbTipo.Text = "FAMÍLIA";

                        // The query filters on Status = 'I', so every row read here maps to
                        // INICIADO.
                        if (registros["Status"].ToString() == "I")
                            txbStatus.Text = "INICIADO";

                        // A code of "0" means the scope has no family, section or product. That
                        // field is then left blank.
                        if (registros["CodFamilia"].ToString() != "0")
                        {
                            txbCodFamilia.Text = registros["CodFamilia"].ToString();
                            txbNomeFamilia.Text = tab.buscaCampoTabela("Descricao", "Familia", txbCodFamilia.Text);
                        }

                        if (registros["CodSecao"].ToString() != "0")
                        {
                            txbCodSecao.Text = registros["CodSecao"].ToString();
                            txbSecao.Text = tab.buscaCampoTabela("Descricao", "Secao", txbCodSecao.Text);
                        }

                        if (registros["CodProduto"].ToString() != "0")
                        {
                            txbCodProdutoInventario.Text = registros["CodProduto"].ToString();
                            txbNomeProdutoInventario.Text = tab.buscaCampoTabela("Descricao", "Produto", txbCodProdutoInventario.Text);
                        }
                        // This box shows the user who last saved the inventory header, not the
                        // user on this screen.
                        txbUsuario.Text = registros["UsuarioUltimaGravacao"].ToString();
                        txbDataInicio.Text = registros["DataHoraInicio"].ToString();
                        // The text box and the field get the same code. Later queries read the
                        // box, while Load tests the field.
                        txbCodigoInventario.Text = registros["Codigo"].ToString();
                        codigoinventario = registros["Codigo"].ToString();
                    }
                    // This must run after the loop, because it reads the inventory code from
                    // txbCodigoInventario.
                    buscaProdutosInventario();
                }
            }
            catch (Exception)
            {
                // Any failure while loading is reported as "not found".
                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// An empty search clears the product. Text starting with a digit is treated as a code or
        /// barcode, and anything else as part of a name.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts a lookup. Other keys just edit the search text.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // This object provides the barcode lookup used for text that starts with a
                    // digit.
                    BuscaProdutoCadastro produto = new BuscaProdutoCadastro();

                    if (txbBuscaProduto.Text == "")
                    {
                        txbCodProduto.Text = "";
                        txbNomeProduto.Text = "";
                        return;
                    }
                    string codigo = "";
                    string nomeproduto = "";

                    // For example, "789123" takes the code or barcode branch and "ARROZ" takes the
                    // name branch. The text box forces upper case on what is typed.
                    if (char.IsDigit(txbBuscaProduto.Text[0]))
                    {
                        try
                        {
                            codigo = txbBuscaProduto.Text;

                            // A nonzero result from the barcode lookup replaces the typed text as
                            // the product code. Zero keeps the typed text as the code.
                            int codigoean = produto.buscaProdutoEAN(txbBuscaProduto.Text);

                            if (codigoean != 0)
                                codigo = codigoean.ToString();

                            conn.desconectar();

                            // Only active products ('S') are accepted.
                            String sSql = "SELECT Codigo, Descricao from Produto WHERE Codigo = @codigo and Ativo = 'S'";
                            SqlCommand cmd = new SqlCommand(sSql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", codigo);
                            // codigo is cleared so that it stays empty unless the active-product
                            // query returns a row. The check below uses that to choose the second
                            // lookup.
                            codigo = "";
                            conn.conectar();

                            SqlDataReader registros = cmd.ExecuteReader();

                            if (registros.HasRows)
                            {
                                while (registros.Read())
                                {
                                    codigo = registros[0].ToString();
                                    nomeproduto = registros[1].ToString();
                                }
                            }
                            conn.desconectar();

                            // The second lookup uses the typed text itself, not the barcode
                            // result, and also needs a ProdutoPreco row for this company. If it
                            // returns no row, reading the columns throws and the catch below
                            // clears the product and shows "not found".
                            if (codigo == "")
                            {
                                conn.desconectar();
                                String vSql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codemp";
                                SqlCommand cmds = new SqlCommand(vSql, conn.conectar());
                                cmds.Parameters.AddWithValue("@codigo", txbBuscaProduto.Text);
                                cmds.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                                conn.conectar();

                                using (var leitor = cmds.ExecuteReader())
                                {
                                    leitor.Read();
                                    codigo = leitor[0].ToString();
                                    nomeproduto = leitor[1].ToString();
                                }
                            }

                            // A non-empty txbCodProduto is the signal that the product-found step
                            // further down and insereProduto both rely on.
                            txbCodProduto.Text = codigo;
                            txbNomeProduto.Text = nomeproduto;
                        }
                        catch (Exception exp)
                        {
                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!" + exp.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbBuscaProduto.Focus();
                        }
                    }
                    else
                    {
                        conn.desconectar();
                        // Up to three rows are read only to tell whether exactly one product
                        // matches. Two or three matches open the search dialog. Only active
                        // products with a price row for this company are found.
                        String vSql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE Descricao like  '%' + @busca + '%' and Ativo = 'S' and pre.CodEmp = @codemp";
                        SqlCommand cmd1 = new SqlCommand(vSql, conn.conectar());
                        cmd1.Parameters.AddWithValue("@busca", txbBuscaProduto.Text);
                        cmd1.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                        conn.conectar();

                        SqlDataReader registros1 = cmd1.ExecuteReader();
                        // With no match, the product fields are cleared and the handler returns
                        // early, skipping the automatic insert and the final clearing of the
                        // search box.
                        if (!registros1.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            conn.desconectar();
                            txbBuscaProduto.Focus();
                            return;
                        }
                        int qtd = 0;
                        int codprod = 0;
                        string prodnome = "";
                        while (registros1.Read())
                        {
                            // The code column is converted to an int, so a non-numeric code throws
                            // into the outer catch.
                            codprod = Convert.ToInt32(registros1[0].ToString());
                            prodnome = registros1[1].ToString();
                            qtd++;
                        }

                        if (qtd != 1)
                        {
                            conn.desconectar();
                            // parametros carries the search text into PesquisaProduto and the
                            // chosen code and name back out. The code is reset to 0 so that a
                            // leftover value is not taken as a choice.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbBuscaProduto.Text;
                            // The dialog gets the company code. Its result comes back through
                            // parametros, not through a return value.
                            var pesquisa = new PesquisaProduto(parametros.CodEmpresa, false);

                            pesquisa.ShowDialog();

                            if (parametros.codigo != 0)
                            {
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                // After a pick, the search box moves focus on as Tab would, or
                                // backwards with Shift.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                            {
                                txbBuscaProduto.Focus();
                            }
                        }
                        else
                        {
                            // Exactly one match is taken directly, without opening the dialog.
                            txbNomeProduto.Text = prodnome;
                            txbCodProduto.Text = codprod.ToString();
                        }
                    }
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    // Errors from the name search and the dialog are shown with their message. The
                    // product fields keep whatever they held.
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // This runs even after a failed search. In automatic-quantity mode a found product
                // is inserted at once with quantity 1.
                if (txbCodProduto.Text != "")
                {
                    if (chkQuantidadeAutomatica.Checked)
                    {
                        insereProduto();
                        txbBuscaProduto.Focus();
                    }
                }
                // The search box is emptied on every Enter, whatever the outcome.
                txbBuscaProduto.Text = "";
            }
        }

        /// <summary>
        /// Handler for the Inserir button, which is disabled while automatic quantity is on.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            insereProduto();
        }

        /// <summary>
        /// Checks run in a fixed order: inventory loaded (txbTipo filled), product chosen, quantity
        /// filled, optional duplicate check, decimal rule, scope check. Only then is the total
        /// saved and the grid changed. Each failed check shows a message and leaves the grid and
        /// database untouched.
        /// </summary>
        private void insereProduto()
        {
            if (txbTipo.Text == "")
            {
                MessageBox.Show("Inventário deve ser inicializado!");
                txbBuscaProduto.Focus();
            }
            else if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco!");
                txbBuscaProduto.Focus();
            }
            else if (txbQuantidade.Text == "")
            {
                MessageBox.Show("Quantidade não pode ficar em branco!");
                txbQuantidade.Focus();
            }
            else
            {
                // When this box is checked, a product already counted is not added to. The current
                // count is shown and the entry is dropped.
                if (chkVerificaProdutoInventariado.Checked)
                {
                    for (int linha = 0; linha < dgvProduto.RowCount; linha++)
                    {
                        // Grid columns are fixed by position: 0 code, 1 name, 2 quantity as N3
                        // text, 3 date and time.
                        if (dgvProduto.Rows[linha].Cells[0].Value.ToString() == txbCodProduto.Text)
                        {
                            MessageBox.Show("Produto: " + dgvProduto.Rows[linha].Cells[1].Value + " com quantidade conferida de: " + dgvProduto.Rows[linha].Cells[2].Value);
                            atualizaTotais();
                            limpaDadosProduto();
                            return;
                        }
                    }
                }
                // If the product row is not found, this default leaves decimals allowed.
                string permitedecimal = "S";
                // The quantity is parsed with the current culture before the product lookup, so
                // the decimal rule below can test it.
                float quantidade = float.Parse(txbQuantidade.Text);
                conn.desconectar();
                String vSql = "select PermiteDecimal from Produto where Codigo = @codigo";
                SqlCommand cmd = new SqlCommand(vSql, conn.conectar());
                cmd.Parameters.AddWithValue("@codigo", txbCodProduto.Text);
                conn.conectar();

                SqlDataReader registros = cmd.ExecuteReader();
                if (registros.HasRows)
                {
                    while (registros.Read())
                    {
                        // If several rows are read, the last one wins. Only the value "N" blocks
                        // fractions, and any other value allows them.
                        permitedecimal = registros["PermiteDecimal"].ToString();
                    }
                }

                // Anything with a fractional part is rejected when decimals are not allowed. For
                // example, 2,5 % 1 is 0,5 and is refused, while 3 % 1 is 0 and is accepted.
                if (permitedecimal == "N" && (quantidade % 1 != 0))
                {
                    MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                    txbQuantidade.Focus();
                    return;
                }

                // A TOTAL inventory matches none of the branches below, so every product passes
                // the scope check.
                bool produtoValido = true;

                // For a section inventory, the product passes only if its CodSecao equals the
                // section code shown in txbCodSecao. A returned row keeps produtoValido true, and
                // no row sets it false.
                if (txbTipo.Text == "SEÇÃO")
                {
                    conn.desconectar();
                    String vSql2 = "select Codigo from Produto where CodSecao = @codsecao and Codigo = @codproduto";
                    SqlCommand cmd2 = new SqlCommand(vSql2, conn.conectar());
                    conn.conectar();

                    SqlCommand cmd1 = new SqlCommand(vSql2, conn.conectar());
                    cmd1.Parameters.AddWithValue("@codsecao", txbCodSecao.Text);
                    cmd1.Parameters.AddWithValue("@codproduto", txbCodProduto.Text);
                    conn.conectar();

                    SqlDataReader registros1 = cmd1.ExecuteReader();
                    if (registros1.HasRows)
                    {
                        while (registros1.Read())
                        {
                            produtoValido = true;
                        }
                    }
                    else
                    {
                        produtoValido = false;
                    }
                }

                // For a family inventory, the same test compares the product's CodFamilia with
                // txbCodFamilia.
                if (txbTipo.Text == "FAMÍLIA")
                {
                    conn.desconectar();
                    String vSql2 = "select Codigo from Produto where CodFamilia = @codfamilia and Codigo = @codproduto";
                    SqlCommand cmd2 = new SqlCommand(vSql2, conn.conectar());
                    conn.conectar();

                    SqlCommand cmd1 = new SqlCommand(vSql2, conn.conectar());
                    cmd1.Parameters.AddWithValue("@codfamilia", txbCodFamilia.Text);
                    cmd1.Parameters.AddWithValue("@codproduto", txbCodProduto.Text);
                    conn.conectar();

                    SqlDataReader registros1 = cmd1.ExecuteReader();
                    if (registros1.HasRows)
                    {
                        while (registros1.Read())
                        {
                            produtoValido = true;
                        }
                    }
                    else
                    {
                        produtoValido = false;
                    }
                }

                // PRODUTO scope is checked against this inventory's InventarioD rows, not the
                // Produto table, so only products already listed in the inventory are accepted.
                if (txbTipo.Text == "PRODUTO")
                {
                    conn.desconectar();
                    String vSql2 = "select Codigo from Inventariod where codinventarioc = @codinventario and CodProduto = @codproduto";
                    SqlCommand cmd2 = new SqlCommand(vSql2, conn.conectar());
                    conn.conectar();

                    SqlCommand cmd1 = new SqlCommand(vSql2, conn.conectar());
                    cmd1.Parameters.AddWithValue("@codinventario", txbCodigoInventario.Text);
                    cmd1.Parameters.AddWithValue("@codproduto", txbCodProduto.Text);
                    conn.conectar();

                    SqlDataReader registros1 = cmd1.ExecuteReader();
                    if (registros1.HasRows)
                    {
                        while (registros1.Read())
                        {
                            produtoValido = true;
                        }
                    }
                    else
                    {
                        produtoValido = false;
                    }
                }

                if (!produtoValido)
                {
                    MessageBox.Show("Produto não faz parte do inventário!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txbBuscaProduto.Focus();
                    return;
                }

                // Same dd/MM/yyyy HH:mm:ss layout as the times loaded by buscaProdutosInventario,
                // so the column holds one format.
                string dt = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                // A product already in the grid gets a new running total, not a new row, and that
                // total is what is saved. For example, a grid showing 2,000 plus an entered 1,500
                // saves 3,500.
                for (int linha = 0; linha < dgvProduto.RowCount; linha++)
                {
                    if (dgvProduto.Rows[linha].Cells[0].Value.ToString() == txbCodProduto.Text)
                    {
                        // The cell holds N3 text, which can include group separators.
                        // float.Parse's default number style accepts them, so "1.234,500" reads
                        // back as 1234,5 in a culture that uses a comma for decimals.
                        float qtdconferidaAnterior = float.Parse(dgvProduto.Rows[linha].Cells[2].Value.ToString());
                        float qtdconferida = qtdconferidaAnterior + float.Parse(txbQuantidade.Text);
                        // The database is written before the grid. If the update reports failure,
                        // the row keeps its old quantity and time.
                        var atualizaQtd = inventario.atualizaQuantidadeInventarioD(txbCodigoInventario.Text, txbCodProduto.Text, qtdconferida);
                        if (!atualizaQtd)
                        {
                            MessageBox.Show("Não atualizou quantidade do produto!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        // The new total is written back as N3 text, the same format that
                        // buscaProdutosInventario uses, so later additions can parse it again.
                        dgvProduto.Rows[linha].Cells[2].Value = qtdconferida.ToString("N3");
                        dgvProduto.Rows[linha].Cells[3].Value = dt;
                        atualizaTotais();
                        limpaDadosProduto();
                        return;
                    }
                }

                // First count for this product in the grid: the entered quantity is saved as the
                // total.
                float conferida = float.Parse(txbQuantidade.Text);
                var atualizaqtd = inventario.atualizaQuantidadeInventarioD(txbCodigoInventario.Text, txbCodProduto.Text, conferida);
                if (!atualizaqtd)
                {
                    MessageBox.Show("Não atualizou quantidade do produto!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The column order here must match the grid's fixed positions: code, name, N3
                // quantity, time.
                dgvProduto.Rows.Add(txbCodProduto.Text, txbNomeProduto.Text, conferida.ToString("N3"), dt);
                // Clears the selection that the new row could receive, so no row stays
                // highlighted.
                dgvProduto.ClearSelection();
                conn.desconectar();
                atualizaTotais();
                limpaDadosProduto();
            }
        }
        /// <summary>
        /// The row count equals the number of distinct products, since each product has a single
        /// row. On an empty grid the previous count text stays. Empty quantity cells add 0.
        /// </summary>
        private void atualizaTotais()
        {
            if (dgvProduto.Rows.Count > 0)
                txbQuantidadeProduto.Text = dgvProduto.Rows.Count.ToString();
            // For example, rows of "2,000" and "1,500" sum to 3,500. Convert.ToDecimal reads each
            // cell's text with the current culture.
            txbQuantidadeConferida.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[2].Value ?? 0)).ToString("N3");
        }
        /// <summary>
        /// Resets the entry fields for the next product and puts focus back in the search box. It
        /// runs after every successful insert and after the duplicate-check message.
        /// </summary>
        private void limpaDadosProduto()
        {
            // Sorts by the time column, then scrolls to the last row so the newest entry is
            // visible. Every caller reaches here with at least one row, so the index is never
            // negative.
            dgvProduto.Sort(dgvProduto.Columns[3], ListSortDirection.Ascending);
            dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;
            txbCodProduto.Text = "";
            txbNomeProduto.Text = "";
            // Quantity goes back to 1 for the next entry.
            txbQuantidade.Text = "1,000";
            txbBuscaProduto.Text = "";
            txbBuscaProduto.Focus();
        }
        /// <summary>
        /// Fills the grid with products already counted in this inventory (DataHoraContagem1 set),
        /// oldest first. Each row does its own name lookup.
        /// </summary>
        private void buscaProdutosInventario()
        {
            conn.desconectar();
            var vcodinventariod = "";
            // DataHoraContagem1 is formatted with the same styles as the header dates, which gives
            // dd/mm/yyyy hh:mi:ss text for the time column.
            var vsql = "select CodProduto, Contagem1, CONVERT(VARCHAR(10), DataHoraContagem1, 103) + ' '  + convert(VARCHAR(8), DataHoraContagem1, 14) as DataHoraContagem1 from InventarioD where CodInventarioC = @codinventario and DataHoraContagem1 is not null order by InventarioD.DataHoraContagem1";

            conn.conectar();
            SqlCommand cmd = new SqlCommand(vsql, conn.conectar());
            cmd.Parameters.AddWithValue("@codinventario", txbCodigoInventario.Text);
            conn.conectar();
            SqlDataReader registros = cmd.ExecuteReader();
            if (registros.HasRows)
            {
                while (registros.Read())
                {
                    // Contagem1 is parsed and then reformatted as N3, so loaded rows match what
                    // insereProduto writes.
                    float qtdconferida = float.Parse(registros["Contagem1"].ToString());
                    dgvProduto.Rows.Add(registros["CodProduto"].ToString(), tab.buscaCampoTabela("Descricao", "Produto", registros["CodProduto"].ToString()), qtdconferida.ToString("N3"), registros["DataHoraContagem1"].ToString());
                    dgvProduto.ClearSelection();
                    // Scrolling after each added row leaves the last, most recent entry in view.
                    dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;
                }
            }
            // This runs even when nothing was counted yet. In that case the product count text is
            // left as is and the checked total shows 0,000.
            atualizaTotais();
        }

        /// <summary>
        /// Leaving the quantity box runs the checks in Quantidade.
        /// </summary>
        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            Quantidade();
        }

        /// <summary>
        /// On leaving the quantity box, an empty value is refilled with 1. Without a product, focus
        /// returns to the search box.
        /// </summary>
        private void Quantidade()
        {
            // Without a product, leaving the quantity box sends the user back to the search box.
            if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbBuscaProduto.Focus();
            }
            else if (txbQuantidade.Text == "")
            {
                txbQuantidade.Text = "1,000";
            }
        }

        /// <summary>
        /// Both modes reset the quantity to 1. Automatic mode also disables the quantity box and
        /// Inserir, so entries come only from Enter in the search box.
        /// </summary>
        private void chkQuantidadeAutomatica_CheckedChanged(object sender, EventArgs e)
        {
            if (chkQuantidadeAutomatica.Checked)
            {
                txbQuantidade.Text = "1,000";
                txbQuantidade.Enabled = false;
                btnInserir.Enabled = false;
                txbBuscaProduto.Focus();
            }
            else
            {
                txbQuantidade.Text = "1,000";
                txbQuantidade.Enabled = true;
                btnInserir.Enabled = true;
                txbBuscaProduto.Focus();
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. KeyPreview lets the form's key handlers see keys first.
        /// The tab order runs from the search box (1) to quantity (2) to Inserir (3), which is the
        /// path Enter-as-Tab follows. The code, name and header boxes are disabled, so they are not
        /// tab stops.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LancamentoInventario));
            this.txbUsuario = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbDataInicio = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbStatus = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txbCodigoInventario = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txbTipo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dgvProduto = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QtdConferida = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HoraInclusao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkQuantidadeAutomatica = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txbBuscaProduto = new System.Windows.Forms.TextBox();
            this.btnInserir = new System.Windows.Forms.Button();
            this.txbNomeProduto = new System.Windows.Forms.TextBox();
            this.txbCodProduto = new System.Windows.Forms.TextBox();
            this.lblFamilia = new System.Windows.Forms.Label();
            this.txbCodFamilia = new System.Windows.Forms.TextBox();
            this.txbNomeFamilia = new System.Windows.Forms.TextBox();
            this.txbNomeProdutoInventario = new System.Windows.Forms.TextBox();
            this.lblProdutoServico = new System.Windows.Forms.Label();
            this.txbCodProdutoInventario = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txbCodSecao = new System.Windows.Forms.TextBox();
            this.txbSecao = new System.Windows.Forms.TextBox();
            this.txbQuantidadeProduto = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txbQuantidadeConferida = new System.Windows.Forms.TextBox();
            this.chkVerificaProdutoInventariado = new System.Windows.Forms.CheckBox();
            this.txbQuantidade = new txtQtd();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbUsuario
            // 
            this.txbUsuario.BackColor = System.Drawing.Color.White;
            this.txbUsuario.Enabled = false;
            this.txbUsuario.Location = new System.Drawing.Point(87, 64);
            this.txbUsuario.Name = "txbUsuario";
            this.txbUsuario.Size = new System.Drawing.Size(130, 20);
            this.txbUsuario.TabIndex = 657;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 656;
            this.label3.Text = "Usuário";
            // 
            // txbDataInicio
            // 
            this.txbDataInicio.BackColor = System.Drawing.Color.White;
            this.txbDataInicio.Enabled = false;
            this.txbDataInicio.Location = new System.Drawing.Point(87, 12);
            this.txbDataInicio.Name = "txbDataInicio";
            this.txbDataInicio.Size = new System.Drawing.Size(130, 20);
            this.txbDataInicio.TabIndex = 655;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 654;
            this.label2.Text = "Data Início";
            // 
            // txbStatus
            // 
            this.txbStatus.BackColor = System.Drawing.Color.White;
            this.txbStatus.Enabled = false;
            this.txbStatus.Location = new System.Drawing.Point(87, 38);
            this.txbStatus.Name = "txbStatus";
            this.txbStatus.Size = new System.Drawing.Size(130, 20);
            this.txbStatus.TabIndex = 653;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 652;
            this.label1.Text = "Status";
            // 
            // txbCodigoInventario
            // 
            this.txbCodigoInventario.BackColor = System.Drawing.Color.White;
            this.txbCodigoInventario.Enabled = false;
            this.txbCodigoInventario.Location = new System.Drawing.Point(281, 9);
            this.txbCodigoInventario.Name = "txbCodigoInventario";
            this.txbCodigoInventario.Size = new System.Drawing.Size(130, 20);
            this.txbCodigoInventario.TabIndex = 659;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(236, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 658;
            this.label4.Text = "Código";
            // 
            // txbTipo
            // 
            this.txbTipo.BackColor = System.Drawing.Color.White;
            this.txbTipo.Enabled = false;
            this.txbTipo.Location = new System.Drawing.Point(281, 38);
            this.txbTipo.Name = "txbTipo";
            this.txbTipo.Size = new System.Drawing.Size(130, 20);
            this.txbTipo.TabIndex = 661;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(248, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 660;
            this.label5.Text = "Tipo";
            // 
            // dgvProduto
            // 
            this.dgvProduto.AllowUserToAddRows = false;
            this.dgvProduto.AllowUserToDeleteRows = false;
            this.dgvProduto.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProduto.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProduto.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvProduto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.QtdConferida,
            this.HoraInclusao});
            this.dgvProduto.Location = new System.Drawing.Point(15, 163);
            this.dgvProduto.MultiSelect = false;
            this.dgvProduto.Name = "dgvProduto";
            this.dgvProduto.ReadOnly = true;
            this.dgvProduto.RowHeadersVisible = false;
            this.dgvProduto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProduto.Size = new System.Drawing.Size(961, 370);
            this.dgvProduto.TabIndex = 663;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Codigo Prod";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "Produto";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 400;
            // 
            // QtdConferida
            // 
            this.QtdConferida.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.QtdConferida.HeaderText = "Qtd Conferida";
            this.QtdConferida.Name = "QtdConferida";
            this.QtdConferida.ReadOnly = true;
            this.QtdConferida.Width = 130;
            // 
            // HoraInclusao
            // 
            this.HoraInclusao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.HoraInclusao.HeaderText = "Data Hora Inclusão";
            this.HoraInclusao.Name = "HoraInclusao";
            this.HoraInclusao.ReadOnly = true;
            this.HoraInclusao.Width = 150;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(1, 150, 170);
            this.panel2.Controls.Add(this.chkVerificaProdutoInventariado);
            this.panel2.Controls.Add(this.chkQuantidadeAutomatica);
            this.panel2.Controls.Add(this.txbQuantidade);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.txbBuscaProduto);
            this.panel2.Controls.Add(this.btnInserir);
            this.panel2.Controls.Add(this.txbNomeProduto);
            this.panel2.Controls.Add(this.txbCodProduto);
            this.panel2.Location = new System.Drawing.Point(12, 100);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(964, 57);
            this.panel2.TabIndex = 662;
            // 
            // chkQuantidadeAutomatica
            // 
            this.chkQuantidadeAutomatica.AutoSize = true;
            this.chkQuantidadeAutomatica.ForeColor = System.Drawing.Color.White;
            this.chkQuantidadeAutomatica.Location = new System.Drawing.Point(53, 7);
            this.chkQuantidadeAutomatica.Name = "chkQuantidadeAutomatica";
            this.chkQuantidadeAutomatica.Size = new System.Drawing.Size(137, 17);
            this.chkQuantidadeAutomatica.TabIndex = 673;
            this.chkQuantidadeAutomatica.Text = "Quantidade Automática";
            this.chkQuantidadeAutomatica.UseVisualStyleBackColor = true;
            this.chkQuantidadeAutomatica.CheckedChanged += new System.EventHandler(this.chkQuantidadeAutomatica_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.Control;
            this.label7.Location = new System.Drawing.Point(785, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 107;
            this.label7.Text = "Quantidade";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(7, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 105;
            this.label6.Text = "Produto";
            // 
            // txbBuscaProduto
            // 
            this.txbBuscaProduto.BackColor = System.Drawing.SystemColors.Window;
            this.txbBuscaProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbBuscaProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txbBuscaProduto.ForeColor = System.Drawing.Color.Black;
            this.txbBuscaProduto.Location = new System.Drawing.Point(52, 24);
            this.txbBuscaProduto.Name = "txbBuscaProduto";
            this.txbBuscaProduto.Size = new System.Drawing.Size(188, 26);
            this.txbBuscaProduto.TabIndex = 1;
            this.txbBuscaProduto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txbBuscaProduto_KeyDown);
            // 
            // btnInserir
            // 
            this.btnInserir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInserir.ForeColor = System.Drawing.Color.White;
            this.btnInserir.Location = new System.Drawing.Point(889, 25);
            this.btnInserir.Name = "btnInserir";
            this.btnInserir.Size = new System.Drawing.Size(60, 23);
            this.btnInserir.TabIndex = 3;
            this.btnInserir.Text = "Inserir";
            this.btnInserir.UseVisualStyleBackColor = true;
            this.btnInserir.Click += new System.EventHandler(this.button1_Click);
            // 
            // txbNomeProduto
            // 
            this.txbNomeProduto.BackColor = System.Drawing.Color.White;
            this.txbNomeProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeProduto.Enabled = false;
            this.txbNomeProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txbNomeProduto.ForeColor = System.Drawing.Color.Black;
            this.txbNomeProduto.Location = new System.Drawing.Point(319, 24);
            this.txbNomeProduto.Name = "txbNomeProduto";
            this.txbNomeProduto.Size = new System.Drawing.Size(460, 26);
            this.txbNomeProduto.TabIndex = 102;
            // 
            // txbCodProduto
            // 
            this.txbCodProduto.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodProduto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodProduto.Enabled = false;
            this.txbCodProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txbCodProduto.ForeColor = System.Drawing.Color.Black;
            this.txbCodProduto.Location = new System.Drawing.Point(246, 24);
            this.txbCodProduto.Name = "txbCodProduto";
            this.txbCodProduto.Size = new System.Drawing.Size(73, 26);
            this.txbCodProduto.TabIndex = 103;
            // 
            // lblFamilia
            // 
            this.lblFamilia.AutoSize = true;
            this.lblFamilia.BackColor = System.Drawing.Color.Transparent;
            this.lblFamilia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFamilia.ForeColor = System.Drawing.Color.Black;
            this.lblFamilia.Location = new System.Drawing.Point(588, 74);
            this.lblFamilia.Name = "lblFamilia";
            this.lblFamilia.Size = new System.Drawing.Size(41, 13);
            this.lblFamilia.TabIndex = 672;
            this.lblFamilia.Text = "Família";
            // 
            // txbCodFamilia
            // 
            this.txbCodFamilia.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodFamilia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodFamilia.Enabled = false;
            this.txbCodFamilia.Location = new System.Drawing.Point(632, 71);
            this.txbCodFamilia.Name = "txbCodFamilia";
            this.txbCodFamilia.Size = new System.Drawing.Size(53, 20);
            this.txbCodFamilia.TabIndex = 671;
            // 
            // txbNomeFamilia
            // 
            this.txbNomeFamilia.BackColor = System.Drawing.Color.White;
            this.txbNomeFamilia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeFamilia.Enabled = false;
            this.txbNomeFamilia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeFamilia.Location = new System.Drawing.Point(685, 71);
            this.txbNomeFamilia.Name = "txbNomeFamilia";
            this.txbNomeFamilia.Size = new System.Drawing.Size(291, 20);
            this.txbNomeFamilia.TabIndex = 670;
            // 
            // txbNomeProdutoInventario
            // 
            this.txbNomeProdutoInventario.BackColor = System.Drawing.Color.White;
            this.txbNomeProdutoInventario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbNomeProdutoInventario.Enabled = false;
            this.txbNomeProdutoInventario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeProdutoInventario.Location = new System.Drawing.Point(685, 42);
            this.txbNomeProdutoInventario.Name = "txbNomeProdutoInventario";
            this.txbNomeProdutoInventario.Size = new System.Drawing.Size(291, 20);
            this.txbNomeProdutoInventario.TabIndex = 667;
            // 
            // lblProdutoServico
            // 
            this.lblProdutoServico.AutoSize = true;
            this.lblProdutoServico.ForeColor = System.Drawing.Color.Black;
            this.lblProdutoServico.Location = new System.Drawing.Point(585, 46);
            this.lblProdutoServico.Name = "lblProdutoServico";
            this.lblProdutoServico.Size = new System.Drawing.Size(44, 13);
            this.lblProdutoServico.TabIndex = 669;
            this.lblProdutoServico.Text = "Produto";
            // 
            // txbCodProdutoInventario
            // 
            this.txbCodProdutoInventario.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodProdutoInventario.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodProdutoInventario.Enabled = false;
            this.txbCodProdutoInventario.Location = new System.Drawing.Point(632, 42);
            this.txbCodProdutoInventario.Name = "txbCodProdutoInventario";
            this.txbCodProdutoInventario.Size = new System.Drawing.Size(53, 20);
            this.txbCodProdutoInventario.TabIndex = 668;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(591, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 666;
            this.label10.Text = "Seção";
            // 
            // txbCodSecao
            // 
            this.txbCodSecao.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.txbCodSecao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbCodSecao.Enabled = false;
            this.txbCodSecao.Location = new System.Drawing.Point(632, 9);
            this.txbCodSecao.Name = "txbCodSecao";
            this.txbCodSecao.Size = new System.Drawing.Size(53, 20);
            this.txbCodSecao.TabIndex = 665;
            // 
            // txbSecao
            // 
            this.txbSecao.BackColor = System.Drawing.Color.White;
            this.txbSecao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txbSecao.Enabled = false;
            this.txbSecao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txbSecao.Location = new System.Drawing.Point(685, 9);
            this.txbSecao.Name = "txbSecao";
            this.txbSecao.Size = new System.Drawing.Size(291, 20);
            this.txbSecao.TabIndex = 664;
            // 
            // txbQuantidadeProduto
            // 
            this.txbQuantidadeProduto.BackColor = System.Drawing.Color.White;
            this.txbQuantidadeProduto.Enabled = false;
            this.txbQuantidadeProduto.Location = new System.Drawing.Point(96, 539);
            this.txbQuantidadeProduto.Name = "txbQuantidadeProduto";
            this.txbQuantidadeProduto.Size = new System.Drawing.Size(100, 20);
            this.txbQuantidadeProduto.TabIndex = 673;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 543);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 13);
            this.label8.TabIndex = 674;
            this.label8.Text = "Qtd Produtos";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(218, 543);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 13);
            this.label9.TabIndex = 676;
            this.label9.Text = "Qtd Conferida";
            // 
            // txbQuantidadeConferida
            // 
            this.txbQuantidadeConferida.BackColor = System.Drawing.Color.White;
            this.txbQuantidadeConferida.Enabled = false;
            this.txbQuantidadeConferida.Location = new System.Drawing.Point(293, 539);
            this.txbQuantidadeConferida.Name = "txbQuantidadeConferida";
            this.txbQuantidadeConferida.Size = new System.Drawing.Size(100, 20);
            this.txbQuantidadeConferida.TabIndex = 675;
            // 
            // chkVerificaProdutoInventariado
            // 
            this.chkVerificaProdutoInventariado.AutoSize = true;
            this.chkVerificaProdutoInventariado.ForeColor = System.Drawing.Color.White;
            this.chkVerificaProdutoInventariado.Location = new System.Drawing.Point(246, 6);
            this.chkVerificaProdutoInventariado.Name = "chkVerificaProdutoInventariado";
            this.chkVerificaProdutoInventariado.Size = new System.Drawing.Size(163, 17);
            this.chkVerificaProdutoInventariado.TabIndex = 674;
            this.chkVerificaProdutoInventariado.Text = "Verifica Produto Inventáriado";
            this.chkVerificaProdutoInventariado.UseVisualStyleBackColor = true;
            // 
            // txbQuantidade
            // 
            this.txbQuantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txbQuantidade.Location = new System.Drawing.Point(785, 24);
            this.txbQuantidade.Name = "txbQuantidade";
            this.txbQuantidade.Size = new System.Drawing.Size(92, 26);
            this.txbQuantidade.TabIndex = 2;
            this.txbQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txbQuantidade.Leave += new System.EventHandler(this.txbQuantidade_Leave);
            // 
            // LancamentoInventario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(240, 254, 253);
            this.ClientSize = new System.Drawing.Size(1018, 572);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txbQuantidadeConferida);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txbQuantidadeProduto);
            this.Controls.Add(this.lblFamilia);
            this.Controls.Add(this.txbCodFamilia);
            this.Controls.Add(this.txbNomeFamilia);
            this.Controls.Add(this.txbNomeProdutoInventario);
            this.Controls.Add(this.lblProdutoServico);
            this.Controls.Add(this.txbCodProdutoInventario);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txbCodSecao);
            this.Controls.Add(this.txbSecao);
            this.Controls.Add(this.dgvProduto);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.txbTipo);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txbCodigoInventario);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txbUsuario);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbDataInicio);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txbStatus);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "LancamentoInventario";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lançamento de Inventário";
            this.Load += new System.EventHandler(this.LancamentoInventario_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LancamentoInventario_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LancamentoInventario_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduto)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
