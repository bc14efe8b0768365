/*
 * Lets the user pick open conditional records for the current company from a date range,
 * optionally limited to one client, and hands the picked ones back to the caller through static
 * fields of parametros before closing. Pressing Enter in the client name box finds the client by
 * code when the text starts with a digit, or by part of the name or nickname otherwise, and opens
 * PesquisaCliente when several clients match. Buscar (button or F2) checks the two dates and fills
 * the grid. Importar (F3) requires every ticked row to share one client and one vendor, then
 * writes the joined codes and the client and vendor data into parametros. Each query first calls
 * desconectar on the shared Conexao so it starts from a fresh connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal
{
    public partial class ImportarCondicional : Form
    {
        /// <summary>
        /// One connection helper shared by every query on the form; each query path calls
        /// desconectar before and after its own use.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// codigocondicional collects the ticked codes, each with a leading comma;
        /// importarToolStripMenuItem_Click declares a local int named codigocliente, so only
        /// clienteToolStripMenuItem_Click touches this string field.
        /// </summary>
        String codigocondicional = "", codigocliente = "";

        public ImportarCondicional()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the KeyDown of txbNomeCliente; only Enter starts a lookup, and any other key is
        /// ignored here.
        /// </summary>
        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Enter)
            {
                try
                {

                    // An empty name box also clears the code, which removes the client filter from
                    // the next search.
                    if (txbNomeCliente.Text == "")
                    {
                        txbCodCliente.Text = "";
                        return;
                    }

                    // A leading digit sends the whole text to the code query, so "123" looks up
                    // client 123. Any failure lands in the catch below, including no matching row,
                    // because reading a column after Read returns false throws.
                    if (Char.IsDigit(txbNomeCliente.Text[0]))
                    {
                        try
                        {
                            conn.desconectar();

                            string sqltxb = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and codigo = @codigo and TipoCliente = 'NORMAL'";

                            SqlCommand comandotxp = new SqlCommand(sqltxb, conn.conectar());
                            comandotxp.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                            conn.conectar();

                            using (IDataReader reader = comandotxp.ExecuteReader())
                            {

                                reader.Read();
                                txbCodCliente.Text = reader[0].ToString();
                                txbNomeCliente.Text = reader[1].ToString();
                            }

                        }
                        catch (Exception)
                        {
                            txbNomeCliente.Focus();
                            txbCodCliente.Text = "";
                            txbNomeCliente.Text = "";
                            MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }


                    }
                    else
                    {
                        // Name search matches the text anywhere in Nome or Apelido, limited to
                        // active clients whose type is NORMAL.
                        var sql = "SELECT Codigo, Nome FROM Cliente WHERE Inativo = 'N' and (nome like @nome or Apelido like @nome) and TipoCliente = 'NORMAL'";
                        conn.desconectar();
                        SqlCommand comandos = new SqlCommand(sql, conn.conectar());
                        comandos.Parameters.AddWithValue("@nome", "%" + txbNomeCliente.Text + "%");

                        conn.conectar();

                        var reader = comandos.ExecuteReader();

                        if (!reader.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbNomeCliente.Text = "";
                            txbCodCliente.Text = "";
                            conn.desconectar();
                            return;
                        }
                        // Counts the matches and keeps the code and name of the last row read;
                        // those values are used only when exactly one client matched.
                        int linha = 0;
                        int id = 0;
                        String nomepesquisa = "";
                        while (reader.Read())
                        {
                            id = Convert.ToInt32(reader[0].ToString());
                            nomepesquisa = (reader[1].ToString());
                            linha++;

                        }
                        if (linha > 1)
                        {
                            conn.desconectar();

                            // Resetting parametros.codigo to 0 before the modal search lets a 0
                            // after the dialog mean that nothing was picked; parametros.pesquisa
                            // carries the typed text into the dialog and the chosen name back out.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeCliente.Text;
                            PesquisaCliente pesquisa = new PesquisaCliente(false);
                            pesquisa.ShowDialog();

                            if (parametros.codigo != 0)
                            {

                                txbNomeCliente.Text = parametros.pesquisa;
                                txbCodCliente.Text = parametros.codigo.ToString();
                                // Sends Tab, or Shift+Tab when Shift is held, to move focus on
                                // once a client is chosen.
                                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
                            }
                        }
                        else
                        {
                            txbNomeCliente.Text = nomepesquisa;
                            txbCodCliente.Text = id.ToString();
                        }

                    }

                    // Closes the connection for the paths that reach this point; the no-match path
                    // closed it and returned earlier.
                    conn.desconectar();

                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
        }

        /// <summary>
        /// KeyPreview is on, so this runs before the focused control sees the key; Enter is turned
        /// into Tab to move through the fields, and Shift+Enter moves back.
        /// </summary>
        private void ImportarCondicional_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the screen without importing.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }
        private void ImportarCondicional_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so it is not passed on to the focused control
            // after KeyDown has already turned it into Tab.
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Empties the grid and reloads it from open conditional records. The grid is made editable
        /// while columns 1 to 7 are locked, which leaves column 0, the x checkbox, as the only
        /// column open to editing.
        /// </summary>
        private void buscaCondicional()
        {
            dgvCondicional.DataSource = null;
            dgvCondicional.Rows.Clear();
            dgvCondicional.Refresh();
            dgvCondicional.ReadOnly = false;

            //Desabilitar edição das colunas
            dgvCondicional.Columns[1].ReadOnly = true;
            dgvCondicional.Columns[2].ReadOnly = true;
            dgvCondicional.Columns[3].ReadOnly = true;
            dgvCondicional.Columns[4].ReadOnly = true;
            dgvCondicional.Columns[5].ReadOnly = true;
            dgvCondicional.Columns[6].ReadOnly = true;
            dgvCondicional.Columns[7].ReadOnly = true;

            // The dates come from text boxes that clienteToolStripMenuItem_Click has already
            // checked with TryParse, so Parse is expected to succeed here.
            string inicio = DateTime.Parse(dateInicio.Text).ToString("yyy-MM-dd");
            string fim = DateTime.Parse(dateFim.Text).ToString("yyy-MM-dd");
            String condcli;

            // The client filter is added only when a client code is filled, and the code is passed
            // as a parameter.
            if (txbCodCliente.Text != "") condcli = " and CodCliente = @CodCliente "; else condcli = "";

            conn.desconectar();

            // Selects only records of the current company with Status ABERTO whose DataMovimento
            // falls in the range; style 103 of convert returns the date as dd/mm/yyyy text.
            var sql = "select Codigo, codCliente, NomeCliente, convert(varchar,DataMovimento,103) as DataMovimento, TotalCondicional, CodVendedor, NomeVendedor from condicionalc where CodEmp = '" + parametros.CodEmpresa + "' and Status = 'ABERTO' and DataMovimento between '" + inicio + "' and '" + fim + "' " + condcli;

            SqlCommand comando = new SqlCommand(sql, conn.conectar());
            if (txbCodCliente.Text != "") comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
            conn.conectar();
            SqlDataReader reader = comando.ExecuteReader();

            if (!reader.HasRows)
            {
                MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                conn.desconectar();
                return;
            }
            else
            {
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // The total is shown with two decimals and group separators in the current
                        // culture. The null first value leaves the checkbox cell unticked, and the
                        // order of the values follows the grid columns.
                        float valor = float.Parse(reader["TotalCondicional"].ToString());

                        dgvCondicional.Rows.Add(
                            null,
                            Convert.ToInt32(reader[0]),
                            Convert.ToInt32(reader[1]),
                            reader["NomeCliente"].ToString(),
                            reader["DataMovimento"].ToString(),
                            valor.ToString("N2"),
                            Convert.ToInt32(reader["CodVendedor"]),
                            reader["NomeVendedor"].ToString()
                        );
                        // Clearing the selection after each added row leaves no row highlighted
                        // once loading ends.
                        dgvCondicional.ClearSelection();
                    }
                }
                conn.desconectar();
            }
        }

        private void ImportarCondicional_Load(object sender, EventArgs e)
        {
            // Both dates default to today, so the first search covers only the current day.
            dateInicio.Text = DateTime.Now.ToShortDateString();
            dateFim.Text = DateTime.Now.ToShortDateString();
        }

        /// <summary>
        /// Reads the ticked rows, makes sure they belong to one client and one vendor, and passes
        /// the result back through parametros.
        /// </summary>
        private void importarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int imp = 0;
            codigocondicional = "";

            int codigocliente = 0, clienteanterior = 0, codigovendedor = 0, vendedoranterior = 0, linha = 0, linhavendedor = 0;

            foreach (DataGridViewRow row in dgvCondicional.Rows)
            {
                DataGridViewCheckBoxCell chk = row.Cells["x"] as DataGridViewCheckBoxCell;

                // Rows added by buscaCondicional start with a null checkbox value, so a row never
                // clicked counts as unticked.
                bool marcado = chk != null && chk.Value != null && (bool)chk.Value;

                if (marcado)
                {
                    string codCondicional = dgvCondicional.Rows[chk.RowIndex].Cells[1].Value.ToString();
                    // The first ticked row sets the reference client; because linha becomes 1, the
                    // check below runs at once and compares that row with itself. Every later
                    // ticked row must then match.
                    if (linha == 0)
                    {
                        clienteanterior = int.Parse(dgvCondicional.Rows[chk.RowIndex].Cells[2].Value.ToString());
                        linha = 1;
                    }
                    if (linha == 1)
                    {
                        codigocliente = int.Parse(dgvCondicional.Rows[chk.RowIndex].Cells[2].Value.ToString());
                        // On a mismatch the method returns without closing, and parametros keeps
                        // the values written for the ticked rows that came before.
                        if (codigocliente != clienteanterior)
                        {
                            MessageBox.Show("Não pode escolhar condicional de clientes diferentes, verifique!");
                            txbNomeCliente.Focus();
                            return;
                        }
                    }

                    if (linhavendedor == 0)
                    {
                        vendedoranterior = int.Parse(dgvCondicional.Rows[chk.RowIndex].Cells[6].Value.ToString());
                        linhavendedor = 1;
                    }
                    if (linhavendedor == 1)
                    {
                        codigovendedor = int.Parse(dgvCondicional.Rows[chk.RowIndex].Cells[6].Value.ToString());
                        if (codigovendedor != vendedoranterior)
                        {
                            MessageBox.Show("Não pode escolhar condicional de vendedores diferentes, verifique!");
                            txbNomeCliente.Focus();
                            return;
                        }
                    }
                    // For ticked codes 15 and 22 this builds ",15,22"; Remove(0,1) below strips
                    // the first comma to give "15,22".
                    codigocondicional = codigocondicional + "," + codCondicional;
                    // These fields are overwritten for each ticked row, so they end up holding the
                    // values of the last ticked row, which the checks above force to match the
                    // first.
                    parametros.codclientecondicionalimportacao = int.Parse(dgvCondicional.Rows[chk.RowIndex].Cells[2].Value.ToString());
                    parametros.codvendedorcondicionalimportacao = int.Parse(dgvCondicional.Rows[chk.RowIndex].Cells[6].Value.ToString());
                    parametros.nomeclienteimportacaocondicional = dgvCondicional.Rows[chk.RowIndex].Cells[3].Value.ToString();
                    parametros.nomevendedorimportacaocondicional = dgvCondicional.Rows[chk.RowIndex].Cells[7].Value.ToString();
                    imp = 1;
                }

            }
            // imp becomes 1 only when at least one row was ticked, which also ensures
            // codigocondicional has a leading comma for Remove to strip.
            if (imp == 1)
            {
                String codigo = codigocondicional.Remove(0, 1);
                parametros.codigocondicionalimportacao = codigo;
                this.Close();
            }
            else
            {
                MessageBox.Show("Deve selecionar pelo menos um condicional para importar!");
                txbNomeCliente.Focus();
                return;

            }

        }

        private void dgvCondicional_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        /// <summary>
        /// Double clicks on cell content and on cells both show the same refusal message.
        /// </summary>
        private void dgvCondicional_CellContentDoubleClick_1(object sender, DataGridViewCellEventArgs e)
        {
            MessageBox.Show("Não é possível clique duplo!");
        }

        private void dgvCondicional_CellDoubleClick_1(object sender, DataGridViewCellEventArgs e)
        {
            MessageBox.Show("Não é possível clique duplo!");
        }

        private void dgvCondicional_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvCondicional.Columns["x"].Index && e.RowIndex >= 0)
            {
                // EndEdit commits the checkbox state as soon as it is clicked, so Value reflects
                // the tick right away.
                dgvCondicional.EndEdit();

                if (dgvCondicional.Rows[e.RowIndex].Cells[0].Value.ToString() == "True")
                {
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Shared by the Buscar button and the F2 menu item. It clears the stored selections and
        /// rejects unparsable dates or a start date later than the end date, where Compare returns
        /// a positive value, before running the search.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            codigocondicional = "";
            codigocliente = "";
            DateTime dataInicio;
            DateTime dataFim;
            if (!DateTime.TryParse(dateInicio.Text, out dataInicio) || !DateTime.TryParse(dateFim.Text, out dataFim))
            {
                MessageBox.Show("Data inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int resulData = DateTime.Compare(dataInicio, dataFim);
            if (resulData > 0)
            {
                MessageBox.Show("Data1 maior que a data2!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            buscaCondicional();
        }
    }
}
