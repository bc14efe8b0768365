/*
 * Lets the user choose an inventory scope (whole stock, a hand-built list of products, one section
 * or one family). Typed text is turned into the matching code by direct queries, which fall back
 * to search dialogs when the match is not unique. Starting the inventory calls insereInventarioC
 * for the header, then buscaInventario to reload and lock the screen, then buscaCodInventario to
 * recover the header code, and then insereInventarioD for every product row the scope query
 * returns, in that order. Every query goes through the one shared Conexao, which each step closes
 * and reopens around its own command. Lookups pass the typed text to the search dialogs and read
 * the chosen code and description back through the static parametros.codigo and
 * parametros.pesquisa fields; the company code and section depth also come from parametros.
 */
namespace Principal.Aplicacoes
{
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Starts a stock inventory for the current company. It writes one header and then one snapshot
    /// row per product in the chosen scope. An inventory still open for the company is loaded on
    /// open and shown locked.
    /// </summary>
    public class IniciaInventario : Form
    {
        private Label label13;
        private Panel panel3;
        private GroupBox groupBox10;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuToolStripMenuItem;
        private ToolStripMenuItem salvarToolStripMenuItem;
        private ToolStripMenuItem excluirToolStripMenuItem;
        private ToolStripMenuItem clienteToolStripMenuItem;
        private ToolStripMenuItem sairToolStripMenuItem;
        private BindingSource tipoBindingSource;
        private crmDataSet crmDataSet;
        private crmDataSetTableAdapters.TipoTableAdapter tipoTableAdapter;
        private crmDataSetTableAdapters.TableAdapterManager tableAdapterManager;
        /// <summary>
        /// The checked scope radio is the only record of the chosen scope until the header is
        /// written; btnIniciarInventario_Click turns it into a one-letter Tipo.
        /// </summary>
        private RadioButton radioSecao;
        private RadioButton radioProduto;
        private RadioButton radioTotal;
        private Label label10;
        /// <summary>
        /// Holds the resolved section code. It is disabled, so only txbSecao_Leave, limpaTela and
        /// buscaInventario change it, and an empty value means no section was chosen.
        /// </summary>
        private TextBox txbCodSecao;
        private TextBox txbSecao;
        private RadioButton radioFamilia;
        private TextBox txbBuscaProduto;
        private TextBox txbNomeProduto;
        private Label lblProdutoServico;
        /// <summary>
        /// Resolved product code from the last search; btnInserirProduto_Click copies it into the
        /// grid and then empties it.
        /// </summary>
        private TextBox txbCodProduto;
        private Label lblFamilia;
        /// <summary>
        /// Resolved family code; empty means no family, which the start check for Family scope
        /// refuses.
        /// </summary>
        private TextBox txbCodFamilia;
        private TextBox txbNomeFamilia;
        private ServicosWin.RJButton btnIniciarInventario;

        /// <summary>
        /// Connection and helpers shared by all handlers. Each query closes the shared connection
        /// first, then opens it for its own command.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Used by buscaInventario to fill a description box from a stored family, section or
        /// product code.
        /// </summary>
        Classes.BuscaCampoTabela tab = new Classes.BuscaCampoTabela();
        /// <summary>
        /// Writes the inventory header (insereInventarioC) and one detail row per product
        /// (insereInventarioD).
        /// </summary>
        Classes.Inventario inventario = new Classes.Inventario();
        private Label label1;
        /// <summary>
        /// Status, start time and user boxes are disabled and are filled only by buscaInventario
        /// when an open header exists.
        /// </summary>
        private TextBox txbStatus;
        private TextBox txbDataInicio;
        private Label label2;
        private TextBox txbUsuario;
        private Label label3;
        /// <summary>
        /// Made visible only while btnIniciarInventario_Click writes the header and detail rows,
        /// and hidden again after the last scope loop.
        /// </summary>
        private iTalk_ProgressIndicator ProgressCarregando;
        /// <summary>
        /// Product list for Product scope: column 0 holds the code and column 1 the description,
        /// and limpaTela empties it whenever the scope changes.
        /// </summary>
        private DataGridView dgvProdutos;
        private DataGridViewTextBoxColumn Codigo;
        private DataGridViewTextBoxColumn Descricao;
        private Button btnInserirProduto;
        private GroupBox groupBox1;
        private Label label4;
        private Label label5;
        private IContainer components = null;

        /// <summary>
        /// The constructor only builds the controls; scope defaults and the open-inventory lookup
        /// run in the Load handler.
        /// </summary>
        public IniciaInventario()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolves the text left in the section box into a section code when focus leaves it. The
        /// query used depends on parametros.nivelSecao: 1 takes only root sections, 2 only children
        /// of a root, and 3 only grandchildren of a root. Any other value leaves sql empty, so
        /// ExecuteReader throws and the catch at the end shows the exception message.
        /// </summary>
        private void txbSecao_Leave(object sender, EventArgs e)
        {
            try
            {
                // Whitespace-only text counts as empty here, so clearing the box also drops the
                // stored code and the start check then asks for a section.
                if (string.IsNullOrWhiteSpace(txbSecao.Text))
                {
                    txbCodSecao.Text = "";
                    return;
                }

                bool isNum = char.IsDigit(txbSecao.Text[0]);

                // The shared connection is closed first so that conectar below opens it for this
                // command.
                conn.desconectar();

                string sql = "";
                SqlCommand cmd;

                // A leading digit means the text is treated as a section code. Otherwise it is a
                // partial description matched with LIKE.
                if (isNum)
                {
                    //  CÓDIGO
                    if (parametros.nivelSecao == 1)
                    {
                        // Level 1: the section must be active and have no parent.
                        sql = "SELECT Codigo, Descricao, ParentCodigo FROM Secao WHERE Codigo = @codigo AND Inativo = 'N' AND ParentCodigo IS NULL";
                    }
                    else if (parametros.nivelSecao == 2)
                    {
                        // Level 2: the section's parent must itself be a root, so only
                        // second-level sections match.
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Codigo = @codigo AND Inativo = 'N'
                    AND EXISTS (SELECT 1 FROM Secao p WHERE p.Codigo = s.ParentCodigo AND p.ParentCodigo IS NULL)";
                    }
                    else if (parametros.nivelSecao == 3)
                    {
                        // Level 3: parent and grandparent are checked through nested EXISTS, and
                        // the grandparent must be a root.
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Codigo = @codigo AND Inativo = 'N'
                    AND EXISTS (
                        SELECT 1 FROM Secao p 
                        WHERE p.Codigo = s.ParentCodigo 
                          AND EXISTS (SELECT 1 FROM Secao g WHERE g.Codigo = p.ParentCodigo AND g.ParentCodigo IS NULL)
                    )";
                    }

                    cmd = new SqlCommand(sql, conn.conectar());
                    // The typed text is sent as the code value as typed, without converting it to
                    // a number first.
                    cmd.Parameters.AddWithValue("@codigo", txbSecao.Text);
                }
                else
                {
                    //  DESCRIÇÃO (mesma lógica com LIKE)
                    if (parametros.nivelSecao == 1)
                    {
                        sql = "SELECT Codigo, Descricao, ParentCodigo FROM Secao WHERE Descricao LIKE @descricao AND Inativo = 'N' AND ParentCodigo IS NULL";
                    }
                    else if (parametros.nivelSecao == 2)
                    {
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Descricao LIKE @descricao AND Inativo = 'N'
                    AND EXISTS (SELECT 1 FROM Secao p WHERE p.Codigo = s.ParentCodigo AND p.ParentCodigo IS NULL)";
                    }
                    else if (parametros.nivelSecao == 3)
                    {
                        sql = @"SELECT Codigo, Descricao, ParentCodigo FROM Secao s 
                  WHERE Descricao LIKE @descricao AND Inativo = 'N'
                    AND EXISTS (
                        SELECT 1 FROM Secao p 
                        WHERE p.Codigo = s.ParentCodigo 
                          AND EXISTS (SELECT 1 FROM Secao g WHERE g.Codigo = p.ParentCodigo AND g.ParentCodigo IS NULL)
                    )";
                    }

                    cmd = new SqlCommand(sql, conn.conectar());
                    // Wrapping in % matches anywhere in the description, so typing "BEB" finds any
                    // active section whose description contains it at the chosen level.
                    cmd.Parameters.AddWithValue("@descricao", "%" + txbSecao.Text + "%");
                }

                conn.conectar();
                SqlDataReader reader = cmd.ExecuteReader();

                // All rows are copied into a list so the reader can be closed before a dialog
                // opens; dynamic is used so resultados[0].Codigo can be read from the anonymous
                // objects.
                var resultados = new System.Collections.Generic.List<dynamic>();
                while (reader.Read())
                {
                    resultados.Add(new
                    {
                        Codigo = Convert.ToInt32(reader["Codigo"]),
                        Descricao = reader["Descricao"].ToString(),
                        ParentCodigo = reader["ParentCodigo"] == DBNull.Value ? (int?)null : Convert.ToInt32(reader["ParentCodigo"])
                    });
                }
                reader.Close();
                conn.desconectar();

                // When nothing matches, both boxes are cleared so no stale section code survives
                // for the start-inventory validation.
                if (resultados.Count == 0)
                {
                    MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbSecao.Text = "";
                    txbCodSecao.Text = "";
                    txbSecao.Focus();
                    return;
                }

                // More than one match opens the search dialog. parametros.codigo is reset to 0
                // first, so a value still at 0 after the dialog means nothing was picked.
                if (resultados.Count > 1)
                {
                    // pesquisa carries the typed text into PesquisaSecao and, after a pick,
                    // carries back the chosen description.
                    parametros.codigo = 0;
                    parametros.pesquisa = txbSecao.Text;
                    PesquisaSecao frmPesq = new PesquisaSecao();
                    frmPesq.ShowDialog();

                    if (parametros.codigo != 0)
                    {
                        // After a pick the box shows the chosen description in place of the
                        // partial text typed.
                        txbSecao.Text = parametros.pesquisa;
                        txbCodSecao.Text = parametros.codigo.ToString();
                    }
                    else
                    {
                        txbCodSecao.Text = "";
                        txbSecao.Focus();
                        return;
                    }
                }
                else
                {
                    // Exactly one match: the full description replaces what was typed, so typing a
                    // code shows the section name next to it.
                    txbCodSecao.Text = resultados[0].Codigo.ToString();
                    txbSecao.Text = resultados[0].Descricao;
                }
            }
            catch (Exception ex)
            {
                // On an error the boxes keep whatever they held before the exception.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The default scope is Total. buscaInventario runs after ativaCampos so that an open
        /// inventory's scope and values override that default and are not cleared.
        /// </summary>
        private void IniciaInventario_Load(object sender, EventArgs e)
        {
            // Ties the form-level command to the shared connection before any lookup runs.
            comando.Connection = conn.conectar();
            // The progress indicator stays hidden until an inventory is being written.
            ProgressCarregando.Visible = false;
            radioTotal.Checked = true;
            ativaCampos();
            buscaInventario();
        }

        /// <summary>
        /// Only Enter runs the search. With KeyPreview set, the form's KeyDown also sees this Enter
        /// and queues a Tab.
        /// </summary>
        private void txbBuscaProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    // Maps a barcode to a product code before the product query runs.
                    Classes.BuscaProdutoCadastro buscaProduto = new Classes.BuscaProdutoCadastro();

                    string codigo = "";
                    string nome = "";
                    decimal preco = 0;
                    decimal precoRevendedor = 0;

                    // An empty box throws on Text[0], and the outer catch reports the exception
                    // message. A leading digit means a code or barcode search; anything else is a
                    // description search.
                    if (Char.IsDigit(txbBuscaProduto.Text[0]))
                    {
                        try
                        {
                            codigo = txbBuscaProduto.Text;

                            // Busca pelo código EAN/código de barras
                            int buscaProd = buscaProduto.buscaProdutoEAN(txbBuscaProduto.Text);
                            if (buscaProd != 0)
                            {
                                codigo = buscaProd.ToString();
                            }

                            conn.desconectar();
                            // REPLACE turns the stored decimal point into a comma before the value
                            // is read as text, so decimal.Parse sees a comma decimal.
                            string sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ','), NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.codigo = @codigo and Ativo = 'S' and pre.CodEmp = @codEmp";
                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codigo", codigo);
                            // The company filter goes through ProdutoPreco, so a product with no
                            // price row for this company is reported as not found.
                            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            using (var reader = cmd.ExecuteReader())
                            {
                                // When no row matches, Read returns false and reader[0] throws.
                                // That lands in the catch below, which reports the product as not
                                // found.
                                reader.Read();
                                codigo = reader[0].ToString();
                                nome = reader[1].ToString();
                                // The sale price comes from column 3 with its decimal point turned
                                // into a comma; a parse failure also lands in the not-found catch.
                                preco = decimal.Parse(reader[3].ToString());
                            }
                        }
                        catch (Exception)
                        {
                            txbNomeProduto.Focus();
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbBuscaProduto.Focus();
                            return;
                        }
                        // The found product is only shown; it reaches the grid when the Inserir
                        // button is clicked.
                        txbNomeProduto.Text = nome;
                        txbCodProduto.Text = codigo;
                    }
                    else
                    {
                        conn.desconectar();
                        // TOP 3 is enough to tell a single match from several. Any count other
                        // than one opens the search dialog with the typed text.
                        string sql = "SELECT top 3  prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ','), REPLACE(PrecoVenda, '.', ',') as PrecoVenda, NCM FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE (Descricao+ ' '+ DescricaoCompleta) like @busca and Ativo = 'S' and pre.CodEmp = @codEmp ";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@busca", "%" + txbBuscaProduto.Text + "%");
                        cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader reader = cmd.ExecuteReader();
                        // HasRows false means no active, priced product's description text
                        // contains the typed text.
                        if (reader.HasRows == false)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbCodProduto.Text = "";
                            txbNomeProduto.Text = "";
                            txbBuscaProduto.Focus();
                            conn.desconectar();
                            return;
                        }
                        // cont ends at most at 3 because of TOP 3; cod and nom are kept only when
                        // it ends at 1.
                        int cont = 0;
                        int cod = 0;
                        string nom = "";
                        string precoCusto = "";
                        string precoVenda = "";
                        // After the loop these hold the last row read. They are used only when
                        // exactly one row came back.
                        while (reader.Read())
                        {
                            cod = Convert.ToInt32(reader[0].ToString());
                            nom = reader[1].ToString();
                            precoCusto = reader[2].ToString();
                            precoVenda = reader[3].ToString();
                            cont += 1;
                        }
                        if (cont != 1)
                        {
                            conn.desconectar();
                            parametros.codigo = 0;
                            parametros.pesquisa = txbBuscaProduto.Text;
                            // The dialog receives the company code, and its pick comes back
                            // through parametros.codigo and parametros.pesquisa.
                            PesquisaProduto frmPesq = new PesquisaProduto(parametros.CodEmpresa, false);
                            frmPesq.ShowDialog();

                            if (parametros.codigo != 0)
                            {
                                // After a pick the name box shows the description chosen in the
                                // dialog, not the partial search text.
                                txbNomeProduto.Text = parametros.pesquisa;
                                txbCodProduto.Text = parametros.codigo.ToString();
                                // Moves focus on after a pick, backwards when Shift is held, as
                                // the form's Enter handling does.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                            else
                            {
                                txbBuscaProduto.Focus();
                            }
                        }
                        else
                        {
                            // Exactly one match fills code and name directly, with no dialog.
                            txbNomeProduto.Text = nom;
                            txbCodProduto.Text = cod.ToString();
                        }
                    }
                    // Runs after either search path, so the connection is closed before the next
                    // handler needs it.
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Resolves the family box into a family code when focus leaves it. Unlike the section and
        /// product lookups, the Familia queries filter only on code or description.
        /// </summary>
        private void txbNomeFamilia_Leave(object sender, EventArgs e)
        {
            try
            {
                // Only an empty string clears the code here; spaces alone go on to the description
                // search as "%   %".
                if (txbNomeFamilia.Text == "")
                {
                    txbCodFamilia.Text = "";
                    return;
                }

                // A leading digit searches by family code. When no row comes back, reader[0]
                // throws and the catch reports not found.
                if (Char.IsDigit(txbNomeFamilia.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        // The typed text is matched directly against the family code.
                        string sql = "SELECT Codigo, Descricao FROM Familia WHERE codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeFamilia.Text);
                        conn.conectar();
                        using (var reader = cmd.ExecuteReader())
                        {
                            reader.Read();
                            txbCodFamilia.Text = reader[0].ToString();
                            txbNomeFamilia.Text = reader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Both boxes are emptied after a failed code lookup, and focus ends back
                        // in the name box for a new attempt.
                        txbCodFamilia.Focus();
                        txbCodFamilia.Text = "";
                        txbNomeFamilia.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeFamilia.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // Matches the typed text anywhere in the family description, with no row
                    // limit.
                    string sql = "SELECT Codigo, Descricao FROM Familia WHERE descricao like @descricao";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    cmd.Parameters.AddWithValue("@descricao", "%" + txbNomeFamilia.Text + "%");
                    conn.conectar();
                    SqlDataReader reader = cmd.ExecuteReader();
                    if (reader.HasRows == false)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbNomeFamilia.Text = "";
                        txbCodFamilia.Text = "";
                        conn.desconectar();
                        txbNomeFamilia.Focus();
                        return;
                    }
                    // cont counts every matching row; cod and nom end up holding the last row and
                    // are used only when cont is 1.
                    int cont = 0;
                    int cod = 0;
                    string nom = "";

                    while (reader.Read())
                    {
                        cod = Convert.ToInt32(reader[0].ToString());
                        nom = reader[1].ToString();
                        cont += 1;
                    }
                    // Any count other than one, here unbounded, hands the typed text to the family
                    // search dialog. parametros.codigo stays 0 when nothing is picked.
                    if (cont != 1)
                    {
                        conn.desconectar();
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeFamilia.Text;
                        PesquisaFamilia frmPesq = new PesquisaFamilia();
                        frmPesq.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            // After a pick the dialog's description replaces the typed text.
                            txbNomeFamilia.Text = parametros.pesquisa;
                            txbCodFamilia.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            txbCodFamilia.Text = "";
                            txbNomeFamilia.Focus();
                        }
                    }
                    else
                    {
                        // Exactly one match: the full description replaces the partial text typed.
                        txbNomeFamilia.Text = nom;
                        txbCodFamilia.Text = cod.ToString();
                    }
                }
                // Closes the shared connection after either path.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each radio click handler calls ativaCampos, which clears every selection, so clicking
        /// even the radio already checked empties the boxes and the product grid.
        /// </summary>
        private void radioTotal_Click(object sender, EventArgs e)
        {
            ativaCampos();
        }

        /// <summary>
        /// Clears every selection first, so switching scope also empties the product grid. Only the
        /// search box for the chosen scope is enabled; the code boxes stay disabled from the
        /// designer.
        /// </summary>
        private void ativaCampos()
        {
            limpaTela();

            // The four checks are separate ifs; the radios share one group box, so only one of
            // them is checked and only one block takes effect.
            if (radioTotal.Checked == true)
            {
                txbBuscaProduto.Enabled = false;
                txbNomeFamilia.Enabled = false;
                txbSecao.Enabled = false;
            }
            if (radioProduto.Checked == true)
            {
                txbBuscaProduto.Enabled = true;
                txbNomeFamilia.Enabled = false;
                txbSecao.Enabled = false;
            }
            if (radioSecao.Checked == true)
            {
                txbBuscaProduto.Enabled = false;
                txbNomeFamilia.Enabled = false;
                txbSecao.Enabled = true;
            }
            if (radioFamilia.Checked == true)
            {
                txbBuscaProduto.Enabled = false;
                txbNomeFamilia.Enabled = true;
                txbSecao.Enabled = false;
            }
        }

        /// <summary>
        /// Empties every scope input and the product grid, but leaves the status, start time and
        /// user boxes untouched.
        /// </summary>
        private void limpaTela()
        {
            txbCodSecao.Text = "";
            dgvProdutos.Rows.Clear();
            txbSecao.Text = "";
            txbCodProduto.Text = "";
            txbBuscaProduto.Text = "";
            txbNomeProduto.Text = "";
            txbCodFamilia.Text = "";
            txbNomeFamilia.Text = "";
        }

        private void radioProduto_Click(object sender, EventArgs e)
        {
            ativaCampos();
        }

        private void radioSecao_Click(object sender, EventArgs e)
        {
            ativaCampos();
        }

        private void radioFamilia_Click(object sender, EventArgs e)
        {
            ativaCampos();
        }

        /// <summary>
        /// Esc closes the form. Enter is turned into Tab, so Enter moves between fields.
        /// </summary>
        private void IniciaInventario_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Esc closes the form; the Return check below does not match it, so nothing else
                // runs.
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // "+{TAB}" sends Shift+Tab, so Shift+Enter moves focus back one field.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Marks the Enter character handled so text boxes do not act on it after KeyDown has
        /// turned it into Tab.
        /// </summary>
        private void IniciaInventario_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
                e.Handled = true;
        }

        /// <summary>
        /// Checks that no inventory is already shown as open, asks for confirmation, checks that
        /// the chosen scope has its selection, and then writes the header and the product snapshot.
        /// The scope rows are read and written synchronously in this handler.
        /// </summary>
        private void btnIniciarInventario_Click(object sender, EventArgs e)
        {
            // Status is shown as "INICIADO" only by buscaInventario, when an open header exists
            // for this company. That check stops a second inventory from being started from this
            // form.
            if (txbStatus.Text == "INICIADO")
            {
                // This check uses only the text shown on screen; no query is run here.
                MessageBox.Show("Inventário já iniciado!");
            }
            else if (MessageBox.Show("Tem certeza que deseja iniciar o inventário, essa opção não poderá ser desfeita e o estoque será atualizado automaticamente?", "Inventário", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                // Each scope except Total needs its selection before anything is written. Product
                // scope checks the grid, not the single product box.
                if (radioSecao.Checked == true)
                {
                    // The section code is set only by a successful section lookup or by
                    // buscaInventario, so an empty value means no section was resolved.
                    if (txbCodSecao.Text == "")
                    {
                        MessageBox.Show("Deve escolher uma seção para continuar");
                        txbSecao.Focus();
                        return;
                    }
                }
                if (radioProduto.Checked == true)
                {
                    // AllowUserToAddRows is false, so the row count is exactly the number of
                    // products added with the Inserir button.
                    if (dgvProdutos.Rows.Count <= 0)
                    {
                        MessageBox.Show("Deve escolher um produto para continuar");
                        txbBuscaProduto.Focus();
                        return;
                    }
                }
                if (radioFamilia.Checked == true)
                {
                    if (txbCodFamilia.Text == "")
                    {
                        MessageBox.Show("Deve escolher uma família para continuar");
                        txbNomeFamilia.Focus();
                        return;
                    }
                }
                // Shown once the scope checks pass, before any database write.
                ProgressCarregando.Visible = true;
                string tipo = "";
                // These letters are the same codes buscaInventario maps back to the radio buttons:
                // T total, P product, S section, F family.
                if (radioTotal.Checked == true)
                    tipo = "T";
                else if (radioProduto.Checked == true)
                    tipo = "P";
                else if (radioSecao.Checked == true)
                    tipo = "S";
                else if (radioFamilia.Checked == true)
                    tipo = "F";

                // Assigned only after the header insert succeeds, and used as the inventory code
                // of every detail row.
                int codInv;
                // The header is written with status "I", which is the status buscaInventario
                // searches for. If it is not inserted, no snapshot is taken.
                if (!inventario.insereInventarioC(tipo, "I", txbCodSecao.Text, txbCodProduto.Text, txbCodFamilia.Text, parametros.CodEmpresa.ToString(), parametros.usuario))
                {
                    MessageBox.Show("Não inseriu o inventário, verifique com o suporte");
                    return;
                }
                else
                {
                    // Reloading the header here shows Status, user and start time and locks the
                    // scope controls before the product snapshot is written. The stored Tipo is
                    // the one just chosen, so the radio selection stays the same.
                    buscaInventario();

                    // Every detail row below is written under this code. It comes from the highest
                    // header code and not from the insert call itself.
                    codInv = buscaCodInventario();

                    // Exactly one of the four scope blocks below runs, matching the checked radio.
                    if (radioTotal.Checked == true)
                    {
                        // Whole-stock scope: every product with price and stock rows for this
                        // company is included.
                        conn.desconectar();
                        // The inner joins mean only products that have both a price row and a
                        // stock row for this company are snapshotted. Products missing either are
                        // left out of the inventory.
                        string sql = "select prd.Codigo, pre.PrecoCusto, pre.PrecoVenda, est.EstoqueAtual from Produto as prd inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto inner join ProdutoEstoque as est on prd.Codigo = est.CodProduto where pre.CodEmp = @codEmp and est.CodEmp = @codEmp";
                        conn.conectar();

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        // The same @codEmp parameter supplies both company filters in the query.
                        cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader reader = cmd.ExecuteReader();
                        // When the query returns no rows, the header stays written with no detail
                        // rows.
                        if (reader.HasRows == true)
                        {
                            while (reader.Read())
                            {
                                // A NULL in any of these three columns turns into an empty string,
                                // which decimal.Parse cannot read, so the exception leaves this
                                // handler.
                                decimal qtd = decimal.Parse(reader["EstoqueAtual"].ToString());
                                decimal precoCusto = decimal.Parse(reader["PrecoCusto"].ToString());
                                decimal precoVenda = decimal.Parse(reader["PrecoVenda"].ToString());

                                // N2 rounds to two decimals in the current culture, and the two
                                // Replace calls turn that into a dot-decimal string with no
                                // grouping. With a culture that groups with "." and uses "," for
                                // decimals, 1234.567 becomes "1.234,57", then "1234,57", then
                                // "1234.57". Each of the four snapshot loops repeats this step for
                                // quantity, cost and sale price.
                                string qtdTexto = qtd.ToString("N2");
                                qtdTexto = qtdTexto.Replace(".", "");
                                qtdTexto = qtdTexto.Replace(",", ".");

                                string precoCustoTexto = precoCusto.ToString("N2");
                                precoCustoTexto = precoCustoTexto.Replace(".", "");
                                precoCustoTexto = precoCustoTexto.Replace(",", ".");

                                string precoVendaTexto = precoVenda.ToString("N2");
                                precoVendaTexto = precoVendaTexto.Replace(".", "");
                                precoVendaTexto = precoVendaTexto.Replace(",", ".");

                                // The snapshot holds current stock, cost and sale price. The three
                                // trailing "0" arguments and the company code are passed unchanged
                                // for every product.
                                inventario.insereInventarioD(codInv.ToString(), reader["Codigo"].ToString(), qtdTexto, precoCustoTexto, precoVendaTexto, "0", "0", "0", parametros.CodEmpresa);
                            }
                        }
                    }
                    // Section scope repeats the Total query with one more filter on the product's
                    // section.
                    if (radioSecao.Checked == true)
                    {
                        conn.desconectar();
                        // Only products whose own CodSecao equals the chosen code are included.
                        string sql = "select prd.Codigo, pre.PrecoCusto, pre.PrecoVenda, est.EstoqueAtual from Produto as prd inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto inner join ProdutoEstoque as est on prd.Codigo = est.CodProduto where prd.CodSecao = @codSecao and pre.CodEmp = @codEmp and est.CodEmp = @codEmp";
                        conn.conectar();

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        // The code comes from the disabled box filled by the section lookup or by
                        // buscaInventario.
                        cmd.Parameters.AddWithValue("@codSecao", txbCodSecao.Text);
                        cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows == true)
                        {
                            while (reader.Read())
                            {
                                decimal qtd = decimal.Parse(reader["EstoqueAtual"].ToString());
                                decimal precoCusto = decimal.Parse(reader["PrecoCusto"].ToString());
                                decimal precoVenda = decimal.Parse(reader["PrecoVenda"].ToString());

                                string qtdTexto = qtd.ToString("N2");
                                qtdTexto = qtdTexto.Replace(".", "");
                                qtdTexto = qtdTexto.Replace(",", ".");

                                string precoCustoTexto = precoCusto.ToString("N2");
                                precoCustoTexto = precoCustoTexto.Replace(".", "");
                                precoCustoTexto = precoCustoTexto.Replace(",", ".");

                                string precoVendaTexto = precoVenda.ToString("N2");
                                precoVendaTexto = precoVendaTexto.Replace(".", "");
                                precoVendaTexto = precoVendaTexto.Replace(",", ".");

                                inventario.insereInventarioD(codInv.ToString(), reader["Codigo"].ToString(), qtdTexto, precoCustoTexto, precoVendaTexto, "0", "0", "0", parametros.CodEmpresa);
                            }
                        }
                    }
                    // Family scope repeats the Total query filtered by the product's family.
                    if (radioFamilia.Checked == true)
                    {
                        conn.desconectar();
                        string sql = "select prd.Codigo, pre.PrecoCusto, pre.PrecoVenda, est.EstoqueAtual from Produto as prd inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto inner join ProdutoEstoque as est on prd.Codigo = est.CodProduto where pre.CodEmp = @codEmp and est.CodEmp = @codEmp and prd.CodFamilia = @codFamilia";
                        conn.conectar();

                        SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                        cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        // The family code is read from the disabled box filled by the family
                        // lookup.
                        cmd.Parameters.AddWithValue("@codFamilia", txbCodFamilia.Text);
                        conn.conectar();
                        SqlDataReader reader = cmd.ExecuteReader();
                        if (reader.HasRows == true)
                        {
                            while (reader.Read())
                            {
                                decimal qtd = decimal.Parse(reader["EstoqueAtual"].ToString());
                                decimal precoCusto = decimal.Parse(reader["PrecoCusto"].ToString());
                                decimal precoVenda = decimal.Parse(reader["PrecoVenda"].ToString());

                                string qtdTexto = qtd.ToString("N2");
                                qtdTexto = qtdTexto.Replace(".", "");
                                qtdTexto = qtdTexto.Replace(",", ".");

                                string precoCustoTexto = precoCusto.ToString("N2");
                                precoCustoTexto = precoCustoTexto.Replace(".", "");
                                precoCustoTexto = precoCustoTexto.Replace(",", ".");

                                string precoVendaTexto = precoVenda.ToString("N2");
                                precoVendaTexto = precoVendaTexto.Replace(".", "");
                                precoVendaTexto = precoVendaTexto.Replace(",", ".");

                                inventario.insereInventarioD(codInv.ToString(), reader["Codigo"].ToString(), qtdTexto, precoCustoTexto, precoVendaTexto, "0", "0", "0", parametros.CodEmpresa);
                            }
                        }
                    }
                    // Product scope snapshots only the products listed in the grid.
                    if (radioProduto.Checked == true)
                    {
                        // Product scope runs one query per grid row. Cells[0] holds the product
                        // code, since btnInserirProduto_Click adds rows as (code, description).
                        for (int i = 0; i < dgvProdutos.Rows.Count; i++)
                        {
                            // The connection is closed and reopened for every grid row, so each
                            // row's query starts on a freshly opened connection.
                            conn.desconectar();
                            // A product in the grid with no price or stock row for this company
                            // returns no row and gets no detail row.
                            string sql = "select prd.Codigo, pre.PrecoCusto, pre.PrecoVenda, est.EstoqueAtual from Produto as prd inner join ProdutoPreco as pre on prd.Codigo = pre.CodProduto inner join ProdutoEstoque as est on prd.Codigo = est.CodProduto where pre.CodEmp = @codEmp and est.CodEmp = @codEmp and prd.Codigo = @codigo";
                            conn.conectar();

                            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                            // Cells[0] is filled by btnInserirProduto_Click from txbCodProduto, so
                            // it is never null for rows added there.
                            cmd.Parameters.AddWithValue("@codigo", dgvProdutos.Rows[i].Cells[0].Value.ToString());
                            conn.conectar();
                            SqlDataReader reader = cmd.ExecuteReader();
                            if (reader.HasRows == true)
                            {
                                while (reader.Read())
                                {
                                    decimal qtd = decimal.Parse(reader["EstoqueAtual"].ToString());
                                    decimal precoCusto = decimal.Parse(reader["PrecoCusto"].ToString());
                                    decimal precoVenda = decimal.Parse(reader["PrecoVenda"].ToString());

                                    string qtdTexto = qtd.ToString("N2");
                                    qtdTexto = qtdTexto.Replace(".", "");
                                    qtdTexto = qtdTexto.Replace(",", ".");

                                    string precoCustoTexto = precoCusto.ToString("N2");
                                    precoCustoTexto = precoCustoTexto.Replace(".", "");
                                    precoCustoTexto = precoCustoTexto.Replace(",", ".");

                                    string precoVendaTexto = precoVenda.ToString("N2");
                                    precoVendaTexto = precoVendaTexto.Replace(".", "");
                                    precoVendaTexto = precoVendaTexto.Replace(",", ".");

                                    inventario.insereInventarioD(codInv.ToString(), reader["Codigo"].ToString(), qtdTexto, precoCustoTexto, precoVendaTexto, "0", "0", "0", parametros.CodEmpresa);
                                }
                            }
                        }
                    }
                    // Reached only after all detail rows have been written.
                    ProgressCarregando.Visible = false;
                }
            }
        }

        /// <summary>
        /// Takes the highest Codigo among the open headers of the current company as the code of
        /// the header just inserted, so it must run right after insereInventarioC succeeds. It returns
        /// 0 when the table is empty or no row comes back.
        /// </summary>
        private int buscaCodInventario()
        {
            conn.desconectar();
            // isnull(max(...), 0) always yields one row, so with no open header for the company
            // the value read is 0.
            string sql = "select isnull(max(codigo),0) as Codigo from InventarioC where CodEmp = @codEmp and Status = 'I'";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows == true)
            {
                while (reader.Read())
                {
                    // The method returns while reading the first row; the query yields a single
                    // row.
                    return Convert.ToInt32(reader["Codigo"]);
                }
                return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Loads the open header (Status 'I') for the current company and locks the scope controls.
        /// If several rows come back, the last one read wins.
        /// </summary>
        private void buscaInventario()
        {
            // Closed first so that conectar opens the connection for this query.
            conn.desconectar();
            try
            {
                // Style 103 gives dd/mm/yyyy. Style 14 cut to 8 characters gives hh:mi:ss, so a
                // start time reads like "05/03/2024 14:07:31".
                string sql = "select Tipo, Status, CodSecao, CodProduto, CodFamilia, CONVERT(VARCHAR(10)," +
                             " DataHoraUltimaGravacao, 103) + ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, " +
                             "CONVERT(VARCHAR(10), DataHoraInicio, 103) + ' '  + convert(VARCHAR(8), DataHoraInicio, 14) as DataHoraInicio, " +
                             "UsuarioUltimaGravacao from InventarioC where CodEmp = @codEmp and Status = 'I';";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                conn.conectar();
                SqlCommand cmd2 = new SqlCommand(sql, conn.conectar());
                // The company code is passed as a string, as in the other queries in this form.
                cmd2.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader reader = cmd2.ExecuteReader();
                if (reader.HasRows == true)
                {
                    while (reader.Read())
                    {
                        // A Tipo other than these four letters leaves the radio selection as it
                        // was.
                        if (reader["Tipo"].ToString() == "T")
                            radioTotal.Checked = true;
                        else if (reader["Tipo"].ToString() == "P")
                            radioProduto.Checked = true;
                        else if (reader["Tipo"].ToString() == "S")
                            radioSecao.Checked = true;
                        else if (reader["Tipo"].ToString() == "F")
                            radioFamilia.Checked = true;
                        // The WHERE clause only returns rows with Status 'I', so any row read sets
                        // the status box to INICIADO.
                        if (reader["Status"].ToString() == "I")
                            txbStatus.Text = "INICIADO";
                        // The user box shows the user of the last write, not a separate starting
                        // user.
                        txbUsuario.Text = reader["UsuarioUltimaGravacao"].ToString();
                        txbDataInicio.Text = reader["DataHoraInicio"].ToString();
                        // A stored code of "0" means the header has no filter of that kind. Only
                        // nonzero codes are shown with their description.
                        if (reader["CodFamilia"].ToString() != "0")
                        {
                            txbCodFamilia.Text = reader["CodFamilia"].ToString();
                            // The description box is filled by passing the column name, table name
                            // and stored code to buscaCampoTabela.
                            txbNomeFamilia.Text = tab.buscaCampoTabela("Descricao", "Familia", txbCodFamilia.Text);
                        }
                        if (reader["CodSecao"].ToString() != "0")
                        {
                            txbCodSecao.Text = reader["CodSecao"].ToString();
                            txbSecao.Text = tab.buscaCampoTabela("Descricao", "Secao", txbCodSecao.Text);
                        }
                        if (reader["CodProduto"].ToString() != "0")
                        {
                            txbCodProduto.Text = reader["CodProduto"].ToString();
                            txbNomeProduto.Text = tab.buscaCampoTabela("Descricao", "Produto", txbCodProduto.Text);
                        }
                        // With an inventory open, scope and search boxes stay disabled, so the
                        // form only displays it.
                        radioFamilia.Enabled = false;
                        radioProduto.Enabled = false;
                        radioTotal.Enabled = false;
                        radioSecao.Enabled = false;
                        txbBuscaProduto.Enabled = false;
                        txbSecao.Enabled = false;
                        txbNomeFamilia.Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception here, including a connection failure, is reported with the same
                // not-found message.
                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Both code and name must be filled, which only a successful search sets. A product
        /// already in the grid is refused by code.
        /// </summary>
        private void btnInserirProduto_Click(object sender, EventArgs e)
        {
            if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco");
                txbBuscaProduto.Focus();
            }
            else if (txbNomeProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco");
                txbBuscaProduto.Focus();
            }
            else
            {
                // Codes are compared as text, so "12" and "012" would count as different products.
                for (int i = 0; i < dgvProdutos.RowCount; i++)
                {
                    if (dgvProdutos.Rows[i].Cells[0].Value.ToString() == txbCodProduto.Text)
                    {
                        MessageBox.Show("Produto já inserido no inventário");
                        txbBuscaProduto.Focus();
                        return;
                    }
                }
                // The two values fill the Codigo and Descricao columns in that order.
                dgvProdutos.Rows.Add(txbCodProduto.Text, txbNomeProduto.Text);
                dgvProdutos.ClearSelection();
                // Scrolls to the row just added, so it stays visible as the list grows past the
                // grid's height.
                dgvProdutos.FirstDisplayedScrollingRowIndex = dgvProdutos.RowCount - 1;
                // Clears the search boxes so the next product can be typed straight away.
                txbCodProduto.Text = "";
                txbNomeProduto.Text = "";
                txbBuscaProduto.Text = "";
                txbBuscaProduto.Focus();
            }
        }

        /// <summary>
        /// Releases the designer components when disposing, then lets the base Form release the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, so the base Form releases its own resources whether or not components
            // exist.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. KeyPreview is set so the form's KeyDown and KeyPress see keys before
        /// the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IniciaInventario));
            this.label13 = new Label();
            this.panel3 = new Panel();
            this.groupBox10 = new GroupBox();
            this.radioFamilia = new RadioButton();
            this.radioSecao = new RadioButton();
            this.radioProduto = new RadioButton();
            this.radioTotal = new RadioButton();
            this.menuStrip1 = new MenuStrip();
            this.menuToolStripMenuItem = new ToolStripMenuItem();
            this.salvarToolStripMenuItem = new ToolStripMenuItem();
            this.excluirToolStripMenuItem = new ToolStripMenuItem();
            this.clienteToolStripMenuItem = new ToolStripMenuItem();
            this.sairToolStripMenuItem = new ToolStripMenuItem();
            this.tipoBindingSource = new BindingSource(this.components);
            this.crmDataSet = new crmDataSet();
            this.tipoTableAdapter = new crmDataSetTableAdapters.TipoTableAdapter();
            this.tableAdapterManager = new crmDataSetTableAdapters.TableAdapterManager();
            this.label10 = new Label();
            this.txbCodSecao = new TextBox();
            this.txbSecao = new TextBox();
            this.txbBuscaProduto = new TextBox();
            this.txbNomeProduto = new TextBox();
            this.lblProdutoServico = new Label();
            this.txbCodProduto = new TextBox();
            this.lblFamilia = new Label();
            this.txbCodFamilia = new TextBox();
            this.txbNomeFamilia = new TextBox();
            this.label1 = new Label();
            this.txbStatus = new TextBox();
            this.txbDataInicio = new TextBox();
            this.label2 = new Label();
            this.txbUsuario = new TextBox();
            this.label3 = new Label();
            this.ProgressCarregando = new iTalk_ProgressIndicator();
            this.btnIniciarInventario = new ServicosWin.RJButton();
            this.dgvProdutos = new DataGridView();
            this.Codigo = new DataGridViewTextBoxColumn();
            this.Descricao = new DataGridViewTextBoxColumn();
            this.btnInserirProduto = new Button();
            this.groupBox1 = new GroupBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.panel3.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.tipoBindingSource)).BeginInit();
            ((ISupportInitialize)(this.crmDataSet)).BeginInit();
            ((ISupportInitialize)(this.dgvProdutos)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(4, 48);
            this.label13.Name = "label13";
            this.label13.Size = new Size(17, 160);
            this.label13.TabIndex = 1;
            this.label13.Text = "I\r\nN\r\nV\r\nE\r\nN\r\nT\r\nÁ\r\nR\r\nI\r\nO";
            this.label13.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(1, 150, 170);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(613, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(25, 420);
            this.panel3.TabIndex = 633;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.radioFamilia);
            this.groupBox10.Controls.Add(this.radioSecao);
            this.groupBox10.Controls.Add(this.radioProduto);
            this.groupBox10.Controls.Add(this.radioTotal);
            this.groupBox10.Location = new Point(12, 13);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(326, 54);
            this.groupBox10.TabIndex = 630;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Tipo de Inventário";
            // 
            // radioFamilia
            // 
            this.radioFamilia.AutoSize = true;
            this.radioFamilia.Location = new Point(218, 23);
            this.radioFamilia.Name = "radioFamilia";
            this.radioFamilia.Size = new Size(59, 17);
            this.radioFamilia.TabIndex = 3;
            this.radioFamilia.TabStop = true;
            this.radioFamilia.Text = "Família";
            this.radioFamilia.UseVisualStyleBackColor = true;
            this.radioFamilia.Click += new EventHandler(this.radioFamilia_Click);
            // 
            // radioSecao
            // 
            this.radioSecao.AutoSize = true;
            this.radioSecao.Location = new Point(157, 23);
            this.radioSecao.Name = "radioSecao";
            this.radioSecao.Size = new Size(56, 17);
            this.radioSecao.TabIndex = 2;
            this.radioSecao.TabStop = true;
            this.radioSecao.Text = "Seção";
            this.radioSecao.UseVisualStyleBackColor = true;
            this.radioSecao.Click += new EventHandler(this.radioSecao_Click);
            // 
            // radioProduto
            // 
            this.radioProduto.AutoSize = true;
            this.radioProduto.Location = new Point(77, 23);
            this.radioProduto.Name = "radioProduto";
            this.radioProduto.Size = new Size(62, 17);
            this.radioProduto.TabIndex = 1;
            this.radioProduto.TabStop = true;
            this.radioProduto.Text = "Produto";
            this.radioProduto.UseVisualStyleBackColor = true;
            this.radioProduto.Click += new EventHandler(this.radioProduto_Click);
            // 
            // radioTotal
            // 
            this.radioTotal.AutoSize = true;
            this.radioTotal.Location = new Point(15, 23);
            this.radioTotal.Name = "radioTotal";
            this.radioTotal.Size = new Size(49, 17);
            this.radioTotal.TabIndex = 0;
            this.radioTotal.TabStop = true;
            this.radioTotal.Text = "Total";
            this.radioTotal.UseVisualStyleBackColor = true;
            this.radioTotal.Click += new EventHandler(this.radioTotal_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = SystemColors.GradientActiveCaption;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(486, 24);
            this.menuStrip1.TabIndex = 629;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.salvarToolStripMenuItem,
            this.excluirToolStripMenuItem,
            this.clienteToolStripMenuItem,
            this.sairToolStripMenuItem});
            this.menuToolStripMenuItem.MergeAction = MergeAction.Replace;
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new Size(56, 20);
            this.menuToolStripMenuItem.Text = "Acesso";
            // 
            // salvarToolStripMenuItem
            // 
            this.salvarToolStripMenuItem.Name = "salvarToolStripMenuItem";
            this.salvarToolStripMenuItem.ShortcutKeys = Keys.F3;
            this.salvarToolStripMenuItem.Size = new Size(128, 22);
            this.salvarToolStripMenuItem.Text = "Salvar";
            // 
            // excluirToolStripMenuItem
            // 
            this.excluirToolStripMenuItem.Name = "excluirToolStripMenuItem";
            this.excluirToolStripMenuItem.ShortcutKeys = Keys.F6;
            this.excluirToolStripMenuItem.Size = new Size(128, 22);
            this.excluirToolStripMenuItem.Text = "Excluir";
            // 
            // clienteToolStripMenuItem
            // 
            this.clienteToolStripMenuItem.Name = "clienteToolStripMenuItem";
            this.clienteToolStripMenuItem.ShortcutKeys = Keys.F2;
            this.clienteToolStripMenuItem.Size = new Size(128, 22);
            this.clienteToolStripMenuItem.Text = "Buscar";
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.ShortcutKeys = Keys.F1;
            this.sairToolStripMenuItem.Size = new Size(128, 22);
            this.sairToolStripMenuItem.Text = "Sair";
            // 
            // tipoBindingSource
            // 
            this.tipoBindingSource.DataMember = "Tipo";
            this.tipoBindingSource.DataSource = this.crmDataSet;
            // 
            // crmDataSet
            // 
            this.crmDataSet.DataSetName = "crmDataSet";
            this.crmDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tipoTableAdapter
            // 
            this.tipoTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.AcompanhamentocTableAdapter = null;
            this.tableAdapterManager.AcompanhamentodTableAdapter = null;
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.ClienteTableAdapter = null;
            this.tableAdapterManager.EmpresaTableAdapter = null;
            this.tableAdapterManager.SituacaoTableAdapter = null;
            this.tableAdapterManager.TipoTableAdapter = this.tipoTableAdapter;
            this.tableAdapterManager.UpdateOrder = crmDataSetTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(18, 98);
            this.label10.Name = "label10";
            this.label10.Size = new Size(38, 13);
            this.label10.TabIndex = 636;
            this.label10.Text = "Seção";
            // 
            // txbCodSecao
            // 
            this.txbCodSecao.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodSecao.CharacterCasing = CharacterCasing.Upper;
            this.txbCodSecao.Enabled = false;
            this.txbCodSecao.Location = new Point(59, 94);
            this.txbCodSecao.Name = "txbCodSecao";
            this.txbCodSecao.Size = new Size(53, 20);
            this.txbCodSecao.TabIndex = 635;
            // 
            // txbSecao
            // 
            this.txbSecao.BackColor = SystemColors.Window;
            this.txbSecao.CharacterCasing = CharacterCasing.Upper;
            this.txbSecao.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbSecao.Location = new Point(112, 94);
            this.txbSecao.Name = "txbSecao";
            this.txbSecao.Size = new Size(291, 20);
            this.txbSecao.TabIndex = 0;
            this.txbSecao.Leave += new EventHandler(this.txbSecao_Leave);
            // 
            // txbBuscaProduto
            // 
            this.txbBuscaProduto.BackColor = SystemColors.Window;
            this.txbBuscaProduto.CharacterCasing = CharacterCasing.Upper;
            this.txbBuscaProduto.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbBuscaProduto.Location = new Point(59, 146);
            this.txbBuscaProduto.Name = "txbBuscaProduto";
            this.txbBuscaProduto.Size = new Size(176, 20);
            this.txbBuscaProduto.TabIndex = 2;
            this.txbBuscaProduto.KeyDown += new KeyEventHandler(this.txbBuscaProduto_KeyDown);
            // 
            // txbNomeProduto
            // 
            this.txbNomeProduto.BackColor = Color.White;
            this.txbNomeProduto.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeProduto.Enabled = false;
            this.txbNomeProduto.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeProduto.Location = new Point(111, 172);
            this.txbNomeProduto.Name = "txbNomeProduto";
            this.txbNomeProduto.Size = new Size(227, 20);
            this.txbNomeProduto.TabIndex = 639;
            // 
            // lblProdutoServico
            // 
            this.lblProdutoServico.AutoSize = true;
            this.lblProdutoServico.ForeColor = Color.Black;
            this.lblProdutoServico.Location = new Point(12, 149);
            this.lblProdutoServico.Name = "lblProdutoServico";
            this.lblProdutoServico.Size = new Size(44, 13);
            this.lblProdutoServico.TabIndex = 641;
            this.lblProdutoServico.Text = "Produto";
            // 
            // txbCodProduto
            // 
            this.txbCodProduto.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodProduto.CharacterCasing = CharacterCasing.Upper;
            this.txbCodProduto.Enabled = false;
            this.txbCodProduto.Location = new Point(59, 172);
            this.txbCodProduto.Name = "txbCodProduto";
            this.txbCodProduto.Size = new Size(53, 20);
            this.txbCodProduto.TabIndex = 640;
            // 
            // lblFamilia
            // 
            this.lblFamilia.AutoSize = true;
            this.lblFamilia.BackColor = Color.Transparent;
            this.lblFamilia.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.lblFamilia.ForeColor = Color.Black;
            this.lblFamilia.Location = new Point(15, 124);
            this.lblFamilia.Name = "lblFamilia";
            this.lblFamilia.Size = new Size(41, 13);
            this.lblFamilia.TabIndex = 644;
            this.lblFamilia.Text = "Família";
            // 
            // txbCodFamilia
            // 
            this.txbCodFamilia.BackColor = SystemColors.GradientActiveCaption;
            this.txbCodFamilia.CharacterCasing = CharacterCasing.Upper;
            this.txbCodFamilia.Enabled = false;
            this.txbCodFamilia.Location = new Point(59, 120);
            this.txbCodFamilia.Name = "txbCodFamilia";
            this.txbCodFamilia.Size = new Size(53, 20);
            this.txbCodFamilia.TabIndex = 643;
            // 
            // txbNomeFamilia
            // 
            this.txbNomeFamilia.BackColor = SystemColors.Window;
            this.txbNomeFamilia.CharacterCasing = CharacterCasing.Upper;
            this.txbNomeFamilia.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.txbNomeFamilia.Location = new Point(112, 120);
            this.txbNomeFamilia.Name = "txbNomeFamilia";
            this.txbNomeFamilia.Size = new Size(291, 20);
            this.txbNomeFamilia.TabIndex = 1;
            this.txbNomeFamilia.Leave += new EventHandler(this.txbNomeFamilia_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(229, 361);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 13);
            this.label1.TabIndex = 646;
            this.label1.Text = "Status";
            // 
            // txbStatus
            // 
            this.txbStatus.BackColor = Color.White;
            this.txbStatus.Enabled = false;
            this.txbStatus.Location = new Point(272, 357);
            this.txbStatus.Name = "txbStatus";
            this.txbStatus.Size = new Size(130, 20);
            this.txbStatus.TabIndex = 647;
            // 
            // txbDataInicio
            // 
            this.txbDataInicio.BackColor = Color.White;
            this.txbDataInicio.Enabled = false;
            this.txbDataInicio.Location = new Point(272, 331);
            this.txbDataInicio.Name = "txbDataInicio";
            this.txbDataInicio.Size = new Size(130, 20);
            this.txbDataInicio.TabIndex = 649;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(206, 335);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 13);
            this.label2.TabIndex = 648;
            this.label2.Text = "Data Início";
            // 
            // txbUsuario
            // 
            this.txbUsuario.BackColor = Color.White;
            this.txbUsuario.Enabled = false;
            this.txbUsuario.Location = new Point(272, 383);
            this.txbUsuario.Name = "txbUsuario";
            this.txbUsuario.Size = new Size(130, 20);
            this.txbUsuario.TabIndex = 651;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(223, 387);
            this.label3.Name = "label3";
            this.label3.Size = new Size(43, 13);
            this.label3.TabIndex = 650;
            this.label3.Text = "Usuário";
            // 
            // ProgressCarregando
            // 
            this.ProgressCarregando.Location = new Point(344, 8);
            this.ProgressCarregando.MinimumSize = new Size(80, 80);
            this.ProgressCarregando.Name = "ProgressCarregando";
            this.ProgressCarregando.P_AnimationColor = Color.Teal;
            this.ProgressCarregando.P_AnimationSpeed = 100;
            this.ProgressCarregando.P_BaseColor = Color.Aquamarine;
            this.ProgressCarregando.Size = new Size(80, 80);
            this.ProgressCarregando.TabIndex = 652;
            this.ProgressCarregando.Text = "iTalk_ProgressIndicator1";
            // 
            // btnIniciarInventario
            // 
            this.btnIniciarInventario.BackColor = Color.Navy;
            this.btnIniciarInventario.BackgroundColor = Color.Navy;
            this.btnIniciarInventario.BorderColor = Color.PaleVioletRed;
            this.btnIniciarInventario.BorderRadius = 10;
            this.btnIniciarInventario.BorderSize = 0;
            this.btnIniciarInventario.FlatAppearance.BorderSize = 0;
            this.btnIniciarInventario.FlatStyle = FlatStyle.Flat;
            this.btnIniciarInventario.ForeColor = Color.White;
            this.btnIniciarInventario.Location = new Point(59, 363);
            this.btnIniciarInventario.Name = "btnIniciarInventario";
            this.btnIniciarInventario.Size = new Size(150, 40);
            this.btnIniciarInventario.TabIndex = 4;
            this.btnIniciarInventario.Text = "Iniciar Inventário";
            this.btnIniciarInventario.TextColor = Color.White;
            this.btnIniciarInventario.UseVisualStyleBackColor = false;
            this.btnIniciarInventario.Click += new EventHandler(this.btnIniciarInventario_Click);
            // 
            // dgvProdutos
            // 
            this.dgvProdutos.AllowUserToAddRows = false;
            this.dgvProdutos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProdutos.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvProdutos.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvProdutos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProdutos.Columns.AddRange(new DataGridViewColumn[] {
            this.Codigo,
            this.Descricao});
            this.dgvProdutos.Location = new Point(59, 198);
            this.dgvProdutos.MultiSelect = false;
            this.dgvProdutos.Name = "dgvProdutos";
            this.dgvProdutos.ReadOnly = true;
            this.dgvProdutos.RowHeadersVisible = false;
            this.dgvProdutos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvProdutos.Size = new Size(344, 127);
            this.dgvProdutos.TabIndex = 653;
            // 
            // Codigo
            // 
            this.Codigo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            this.Codigo.ReadOnly = true;
            this.Codigo.Width = 70;
            // 
            // Descricao
            // 
            this.Descricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Descricao.HeaderText = "Descrição";
            this.Descricao.Name = "Descricao";
            this.Descricao.ReadOnly = true;
            this.Descricao.Width = 350;
            // 
            // btnInserirProduto
            // 
            this.btnInserirProduto.Location = new Point(344, 171);
            this.btnInserirProduto.Name = "btnInserirProduto";
            this.btnInserirProduto.Size = new Size(59, 23);
            this.btnInserirProduto.TabIndex = 3;
            this.btnInserirProduto.Text = "Inserir";
            this.btnInserirProduto.UseVisualStyleBackColor = true;
            this.btnInserirProduto.Click += new EventHandler(this.btnInserirProduto_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Maroon;
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(424, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(177, 389);
            this.groupBox1.TabIndex = 654;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Atenção";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(12, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(153, 31);
            this.label4.TabIndex = 0;
            this.label4.Text = "ATENÇÃO";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(6, 84);
            this.label5.Name = "label5";
            this.label5.Size = new Size(162, 180);
            this.label5.TabIndex = 1;
            this.label5.Text = "Ao iniciar o inventário \r\ne não realizado a \r\ncontagem, todos \r\nos produtos\r\npendentes inventariar\r\nserão zerados!\r\n\r\nMuito cuidado ao\r\niniciar o inventário!";
            // 
            // IniciaInventario
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 254, 253);
            this.ClientSize = new Size(638, 420);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnInserirProduto);
            this.Controls.Add(this.dgvProdutos);
            this.Controls.Add(this.ProgressCarregando);
            this.Controls.Add(this.txbUsuario);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbDataInicio);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txbStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnIniciarInventario);
            this.Controls.Add(this.lblFamilia);
            this.Controls.Add(this.txbCodFamilia);
            this.Controls.Add(this.txbNomeFamilia);
            this.Controls.Add(this.txbBuscaProduto);
            this.Controls.Add(this.txbNomeProduto);
            this.Controls.Add(this.lblProdutoServico);
            this.Controls.Add(this.txbCodProduto);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txbCodSecao);
            this.Controls.Add(this.txbSecao);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "IniciaInventario";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Inicia Inventário";
            this.Load += new EventHandler(this.IniciaInventario_Load);
            this.KeyDown += new KeyEventHandler(this.IniciaInventario_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.IniciaInventario_KeyPress);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.tipoBindingSource)).EndInit();
            ((ISupportInitialize)(this.crmDataSet)).EndInit();
            ((ISupportInitialize)(this.dgvProdutos)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
