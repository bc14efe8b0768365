/*
 * Edits card records stored in the Cliente table with TipoCliente 'CARTAO'. A code typed or picked
 * from the search dialog is loaded when the code box loses focus. Saving inserts a new row when
 * the code box is empty, or updates the row with that code otherwise. The chart-of-accounts,
 * cost-center and supplier codes are filled by description lookups, which resolve the typed code
 * or text to one row or open a search dialog when the match isn't unique. One SqlCommand and one
 * Conexao are shared across handlers, and values come back from search dialogs through the static
 * parametros members, which each caller resets before showing the dialog.
 */
using MarketPlace;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Principal.Classes;

namespace Principal
{
    public partial class Cartao : Form
    {
        /// <summary>
        /// Builds the controls laid out in the designer partial. The field initializers below run
        /// before this body, so comando, conn and busca already exist when any handler fires.
        /// </summary>
        public Cartao()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shared command reused by the save and delete handlers. Each use replaces CommandText and
        /// clears Parameters first, so values from an earlier save or delete don't linger.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Connection helper shared by every handler here. Each query path hands the connection
        /// returned by conectar() to a SqlCommand and calls desconectar() once done. Several paths
        /// also call desconectar() before starting a new query.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Looks up a single display column by code. BuscaCartao uses it to turn the stored
        /// cost-center, chart-of-accounts and supplier codes back into their descriptions.
        /// </summary>
        BuscaCampoTabela busca = new BuscaCampoTabela();

        /// <summary>
        /// Puts focus on the code box, defaults the type to Crédito and binds comando to the
        /// connection conectar() returns. The save and delete handlers later execute comando
        /// without rebinding it, calling conn.conectar() again just before ExecuteNonQuery. A
        /// SqlException here is shown to the user and the form stays open.
        /// </summary>
        private void Cartao_Load(object sender, EventArgs e)
        {
            txbCodigo.Focus();
            cmbTipoCartao.Text = "Crédito";

            try
            {
                comando.Connection = conn.conectar();
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Falha ao efetuar a conexão. Erro: " + ex);

            }
            conn.desconectar();
        }

        /// <summary>
        /// Validates the form, then inserts or updates one Cliente row. An empty code box means a
        /// new record, so a duplicate check runs and an INSERT follows; a filled code box means a
        /// loaded record, and the UPDATE targets that codigo. The checks run in order: description,
        /// days, then, only when the rate is non-zero, the chart of accounts, cost center and
        /// supplier codes. Those code boxes are disabled in the designer, so they only get values
        /// from the Leave lookups on their description boxes.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbDescricao.Text == "")
            {
                MessageBox.Show("Fornecedor Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (txbDiasVencimento.Text == "")
            {
                MessageBox.Show("Dias Não Pode Ficar em Branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // float.Parse throws on empty text; txbTaxa_Leave and limpaTela put '0,00' back so the
            // field normally holds a number. A rate of 0 skips the three account checks, so a
            // zero-rate card can be saved without plan, center or supplier.
            if (float.Parse(txbTaxa.Text) != 0)
            {
                if (txbCodPlanoContas.Text == "")
                {
                    MessageBox.Show("Quando possúi taxa, o Plano de Contas deve ser informado!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbDescricaoPlanoContas.Focus();
                    return;
                }
                if (txbCodCentroCusto.Text == "")
                {
                    MessageBox.Show("Quando possúi taxa, o Centro de Custo deve ser informado!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbDescricaoCentroCusto.Focus();
                    return;
                }
                if (txbCodFornecedor.Text == "")
                {
                    MessageBox.Show("Quando possúi taxa, Fornecedor deve ser informado!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbFornecedor.Focus();
                    return;
                }

            }


            if (txbCodigo.Text == "")
            {
                VericaRegistro verifica = new VericaRegistro();
                // On this branch the code is empty, so the check runs on the description against
                // Cliente.Nome. A true result stops the insert before any row is written.
                bool existe = verifica.buscaRegistro("Nome", "Cliente", txbDescricao.Text, txbCodigo.Text);
                if (existe == true)
                {
                    MessageBox.Show("Cadastro já existe, verifique!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    string tipoCartao = "";

                    // Maps the display text to the one-letter TipoCartao value; for example,
                    // Crédito gives C. The designer lists Crédito and Débito, and the A and R
                    // branches match the two other letters BuscaCartao can display. Any other text
                    // leaves tipoCartao empty.
                    if (cmbTipoCartao.Text == "Crédito") tipoCartao = "C";
                    else if (cmbTipoCartao.Text == "Débito") tipoCartao = "D";
                    else if (cmbTipoCartao.Text == "Alimentação") tipoCartao = "A";
                    else if (cmbTipoCartao.Text == "Refeição") tipoCartao = "R";

                    // Turns the displayed decimal into a dot-decimal string for @taxa. For
                    // example, '1.234,56' first loses the thousands dot to become '1234,56', then
                    // the comma becomes a dot, giving '1234.56'. Swapping the two steps would turn
                    // the comma into a dot and then delete it, giving '123456'.
                    string Taxa = txbTaxa.Text;
                    Taxa = Taxa.Replace(".", "");
                    Taxa = Taxa.Replace(',', '.');


                    string dias = txbDiasVencimento.Text;
                    // int.TryParse rejects a non-integer day count before the INSERT runs, so no
                    // row is written in that case.
                    int diaint;
                    if (!int.TryParse(dias, out diaint))
                    {
                        MessageBox.Show("Dias deve ser um número inteiro!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbDiasVencimento.Focus();
                        return;
                    }
                    // The INSERT writes the description into both Nome and Apelido and fixes
                    // TipoCliente to 'CARTAO', the value BuscaCartao filters on when reading the
                    // row back. The server's getdate() stamps the save time.
                    conn.conectar();
                    comando.CommandText = "INSERT INTO Cliente(Nome, Apelido, TipoCartao, Dias, TipoCliente, DataHoraUltimaGravacao, UsuarioUltimaGravacao, TaxaCartao, CodPlanoContas, CodCentroCusto, CodFornecedor) VALUES " +
                        "(@nome, @nome, @tipoCartao, @dias, 'CARTAO', getdate(), @usuario, @taxa, @codPlanoContas, @codCentroCusto, @codFornecedor)";
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@nome", txbDescricao.Text);
                    comando.Parameters.AddWithValue("@tipoCartao", tipoCartao);
                    // The validated text itself is sent, not diaint, so the value is passed as a
                    // string.
                    comando.Parameters.AddWithValue("@dias", dias);
                    // Appending "" turns a null user into an empty string.
                    comando.Parameters.AddWithValue("@usuario", parametros.usuario + "");
                    comando.Parameters.AddWithValue("@taxa", Taxa);
                    // The three codes go in as the text of their boxes; with a zero rate they may
                    // be empty strings.
                    comando.Parameters.AddWithValue("@codPlanoContas", txbCodPlanoContas.Text);
                    comando.Parameters.AddWithValue("@codCentroCusto", txbCodCentroCusto.Text);
                    comando.Parameters.AddWithValue("@codFornecedor", txbCodFornecedor.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    // limpaTela runs before the message box, so the form is already blank and
                    // focused on the code box when the confirmation appears.
                    limpaTela();
                    MessageBox.Show("Cadastro Realizado com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // The update path repeats the insert path's type mapping, rate conversion and day
                // check; a change to one should be mirrored in the other.
                string tipoCartao = "";

                if (cmbTipoCartao.Text == "Crédito") tipoCartao = "C";
                else if (cmbTipoCartao.Text == "Débito") tipoCartao = "D";
                else if (cmbTipoCartao.Text == "Alimentação") tipoCartao = "A";
                else if (cmbTipoCartao.Text == "Refeição") tipoCartao = "R";

                string Taxa = txbTaxa.Text;
                Taxa = Taxa.Replace(".", "");
                Taxa = Taxa.Replace(',', '.');


                string dias = txbDiasVencimento.Text;
                int diaint;
                if (!int.TryParse(dias, out diaint))
                {
                    MessageBox.Show("Dias deve ser um número inteiro!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbDiasVencimento.Focus();
                    return;
                }
                conn.conectar();
                // Rewrites every editable column of the row whose codigo matches the code box and
                // restamps the save time and user. Nome and Apelido again both receive the
                // description.
                comando.CommandText = "update Cliente set Nome = @nome, Apelido = @nome, TipoCartao = @tipoCartao, " +
                    "Dias = @dias, TipoCliente = 'CARTAO', DataHoraUltimaGravacao = getdate(), UsuarioUltimaGravacao = @usuario, TaxaCartao = @taxa, CodPlanoContas = @codPlanoContas, CodCentroCusto = @codCentroCusto, " +
                    "CodFornecedor = @codFornecedor where  codigo = @codigo";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@nome", txbDescricao.Text);
                comando.Parameters.AddWithValue("@tipoCartao", tipoCartao);
                comando.Parameters.AddWithValue("@dias", dias);
                comando.Parameters.AddWithValue("@usuario", parametros.usuario + "");
                comando.Parameters.AddWithValue("@taxa", Taxa);
                comando.Parameters.AddWithValue("@codPlanoContas", txbCodPlanoContas.Text);
                comando.Parameters.AddWithValue("@codCentroCusto", txbCodCentroCusto.Text);
                comando.Parameters.AddWithValue("@codFornecedor", txbCodFornecedor.Text);
                comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();
                limpaTela();
                MessageBox.Show("Atualização Realizada com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Cartao_KeyDown(object sender, KeyEventArgs e)
        {
            // With no card loaded, Esc closes the form; otherwise it only
            // clears the screen.
            if (e.KeyCode == Keys.Escape)
            {
                //Se codigo = '' Sair se nao limpa a tela;
                if (txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                    limpaTela();
                }
            }
            // With KeyPreview set in the designer, the form sees Enter first and sends Tab, so
            // Enter moves to the next field. Shift+Enter sends Shift+Tab and moves back.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        /// <summary>
        /// Asks for confirmation, then refuses to delete while the code is referenced by CodCliente
        /// in VendaC, OrcamentoC, CondicionalC, NotaFiscalC or ContaReceber. Otherwise it logs the
        /// deletion and removes the Cliente row by codigo. Answering No only shows a warning and
        /// changes nothing.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult resultado = MessageBox.Show("Deseja realmente excluir?", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // DialogResult.Yes renders as "Yes", so the uppercase comparison is true only for the
            // Yes button.
            if (resultado.ToString().ToUpper() == "YES")
            {
                VericaRegistro verifica = new VericaRegistro();
                // The checks stop at the first table that still holds the code, so at most one
                // message appears and later tables aren't queried.
                bool existe = verifica.buscaRegistro("CodCliente", "VendaC", txbCodigo.Text, "");
                if (existe == true)
                {
                    MessageBox.Show("Cadastro não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                bool existe1 = verifica.buscaRegistro("CodCliente", "OrcamentoC", txbCodigo.Text, "");
                if (existe1 == true)
                {
                    MessageBox.Show("Cadastro não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                bool existe2 = verifica.buscaRegistro("CodCliente", "CondicionalC", txbCodigo.Text, "");
                if (existe2 == true)
                {
                    MessageBox.Show("Cadastro não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                bool existe3 = verifica.buscaRegistro("CodCliente", "NotaFiscalC", txbCodigo.Text, "");
                if (existe3 == true)
                {
                    MessageBox.Show("Cadastro não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                bool existe4 = verifica.buscaRegistro("CodCliente", "ContaReceber", txbCodigo.Text, "");
                if (existe4 == true)
                {
                    MessageBox.Show("Cadastro não pode ser excluido, pois já existe registro!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The log entry is written before the DELETE runs, with the description passed as
                // both the first and the last argument.
                Variaveis.InsereLog log = new Variaveis.InsereLog();
                log.insereLog(txbDescricao.Text, "CARTAO", "DELETE", txbDescricao.Text);

                conn.conectar();
                // Deletes by codigo only; limpaTela then re-enables and empties the code box.
                comando.CommandText = "delete from Cliente where Codigo = @codigo";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                comando.ExecuteNonQuery();
                conn.desconectar();
                limpaTela();
                MessageBox.Show("Cadastro Excluido com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Cuidado, você pode perder informações", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// Opens the card search dialog modally. parametros.codigo is zeroed first, so a dialog
        /// closed without a choice leaves 0 and the code box stays empty. A chosen code is only
        /// placed in the box; the record is read when the box loses focus, through txbCodigo_Leave
        /// and BuscaCartao.
        /// </summary>
        private void clienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.codigo = 0;
            limpaTela();
            BuscaCartao buscaC = new BuscaCartao();
            limpaTela();
            buscaC.ShowDialog();
            if (parametros.codigo != 0)
            txbCodigo.Text = parametros.codigo.ToString();

        }

        /// <summary>
        /// Marks Enter handled so the key character isn't passed to the focused control once
        /// Cartao_KeyDown has already turned it into a Tab.
        /// </summary>
        private void Cartao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same Esc rule as Cartao_KeyDown while the code box has focus: an empty code
        /// closes the form, and a filled one clears the screen.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                //Se codigo = '' Sair se nao limpa a tela;
                if (txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                    limpaTela();
                }
            }
        }

        /// <summary>
        /// Loads the card whose codigo is in the code box, or does nothing when the box is empty.
        /// The query only matches rows with TipoCliente 'CARTAO'. No match clears the screen and
        /// reports it, and any exception while querying or filling the fields clears the screen
        /// with a not-found message. A successful load disables the code box until limpaTela
        /// re-enables it.
        /// </summary>
        private void BuscaCartao()
        {
            if (txbCodigo.Text == "")
            {
                conn.desconectar();
                return;
            }
            conn.desconectar();
            try
            {
                conn.desconectar();
                // Formats the save time on the server. Style 103 gives day/month/year, and style
                // 14 cut to 8 characters gives hours:minutes:seconds; a space joins the two.
                // isnull turns a missing rate into 0, so float.Parse below never sees an empty
                // value.
                string query = "select Nome, TipoCartao, Dias, CONVERT(VARCHAR(10), DataHoraUltimaGravacao, 103) " +
                    "+ ' '  + convert(VARCHAR(8), DataHoraUltimaGravacao, 14) as DataHoraUltimaGravacao, " +
                    "UsuarioUltimaGravacao, isnull(TaxaCartao,0) TaxaCartao, CodPlanoContas, CodCentroCusto, CodFornecedor FROM Cliente " +
                    "WHERE codigo = @codigo and TipoCliente = 'CARTAO'";

                using (SqlCommand cmd3 = new SqlCommand(query, conn.conectar()));
                conn.conectar();
                using (SqlCommand cmd4 = new SqlCommand(query, conn.conectar()))
                {
                    cmd4.Parameters.AddWithValue("@codigo", txbCodigo.Text);
                    conn.conectar();
                    using (SqlDataReader dr = cmd4.ExecuteReader())
                    {
                        // No row means the code doesn't exist or isn't a card. The screen is
                        // cleared, and the early return leaves the code box enabled.
                        if (!dr.HasRows)
                        {
                            limpaTela();
                            MessageBox.Show("Nenhum dado foi encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            conn.desconectar();
                            return;
                        }

                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // Parsed first, so a rate that can't be parsed throws before any
                                // field is filled and control goes to the catch below.
                                float taxa = float.Parse(dr["TaxaCartao"].ToString());
                                this.txbDescricao.Text = dr[0].ToString();
                                // Maps the stored letter back to the display text, the reverse of
                                // the save handler's mapping. An unknown letter leaves the combo
                                // as it was.
                                if (dr[1].ToString() == "C") cmbTipoCartao.Text = "Crédito"; else if (dr[1].ToString() == "D") cmbTipoCartao.Text = "Débito"; else if (dr[1].ToString() == "A") cmbTipoCartao.Text = "Alimentação"; else if (dr[1].ToString() == "R") cmbTipoCartao.Text = "Refeição";
                                this.txbDiasVencimento.Text = dr[2].ToString();
                                // The status bar shows the last user followed by the formatted
                                // save time, columns 4 and 3 of the query.
                                this.toolUsuariodata.Text = dr[4].ToString() + " " + dr[3].ToString();
                                txbCodCentroCusto.Text = dr["CodCentroCusto"].ToString();
                                txbCodPlanoContas.Text = dr["CodPlanoContas"].ToString();
                                // Descriptions are looked up from the codes just read, since only
                                // codes are stored on the card row.
                                txbDescricaoCentroCusto.Text = busca.buscaCampoTabela("Descricao", "CentroCusto", txbCodCentroCusto.Text);
                                txbDescricaoPlanoContas.Text = busca.buscaCampoTabela("Descricao", "PlanoContas", txbCodPlanoContas.Text);
                                txbCodFornecedor.Text = dr["CodFornecedor"].ToString();
                                txbFornecedor.Text = busca.buscaCampoTabela("Nome", "Fornecedor", txbCodFornecedor.Text);
                                // N2 gives two decimals with the current culture's separators; for
                                // example, 2.5 shows as 2,50 under a comma-decimal culture.
                                txbTaxa.Text = taxa.ToString("N2");
                            }
                        }
                        // Locks the key after a load, so the UPDATE in the save handler targets
                        // the loaded row.
                        txbCodigo.Enabled = false;
                    }
                }
            }
            catch (Exception)
            {
                limpaTela();
                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodigo.Focus();
            }
            conn.desconectar();
        }

        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            BuscaCartao();
        }
        /// <summary>
        /// Returns every field to its empty state. Codes and descriptions go blank, the rate goes
        /// back to '0,00' so the save handler's float.Parse has a value, the type goes back to
        /// Crédito and the status text is cleared. The code box is re-enabled, emptied and focused.
        /// </summary>
        private void limpaTela()
        {
            txbCodFornecedor.Text = "";
            txbFornecedor.Text = "";
            txbCodCentroCusto.Text = "";
            txbDescricaoCentroCusto.Text = "";
            txbCodPlanoContas.Text = "";
            txbDescricaoPlanoContas.Text = "";
            txbTaxa.Text = "0,00";
            this.txbCodigo.Enabled = true;
            this.txbCodigo.Text = "";
            this.txbCodigo.Focus();
            this.cmbTipoCartao.Text = "Crédito";
            this.txbDescricao.Text = "";
            this.txbDiasVencimento.Text = "";
            toolUsuariodata.Text = "";
        }

        /// <summary>
        /// Limpar Tela button; it has the same effect as Esc with a loaded record.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            limpaTela();
        }

        /// <summary>
        /// Restores '0,00' when the rate is left empty, so saving doesn't parse an empty string.
        /// </summary>
        private void txbTaxa_Leave(object sender, EventArgs e)
        {
            if (txbTaxa.Text == "") txbTaxa.Text = "0,00";
        }

        /// <summary>
        /// Resolves what was typed in the chart-of-accounts description box into a code. Empty text
        /// clears the code. Text starting with a digit is treated as an exact code, and any other
        /// text becomes a substring search on Descricao. One match fills both boxes, several open
        /// PesquisaPlanoContas seeded with the typed text, and none clears both boxes and keeps
        /// focus here.
        /// </summary>
        private void txbDescricaoPlanoContas_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoPlanoContas.Text == "")
                {
                    txbCodPlanoContas.Text = "";
                    return;
                }
                // Exact-code path. When no row matches, Read returns false and reading column 0
                // throws; the inner catch turns that into the not-found message and clears both
                // boxes.
                if (char.IsDigit(txbDescricaoPlanoContas.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        // Both queries in this handler keep only codes whose characters 9 to 11
                        // aren't zero, so other codes are never accepted by either path.
                        string query = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and codigo = @codigo";

                        SqlCommand cmd3 = new SqlCommand(query, conn.conectar());
                        cmd3.Parameters.AddWithValue("@codigo", txbDescricaoPlanoContas.Text);
                        conn.conectar();
                        using (IDataReader dr = cmd3.ExecuteReader())
                        {
                            dr.Read();
                            txbCodPlanoContas.Text = (dr)[0].ToString();
                            txbDescricaoPlanoContas.Text = (dr)[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbCodPlanoContas.Focus();
                        txbCodPlanoContas.Text = "";
                        txbDescricaoPlanoContas.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbDescricaoPlanoContas.Focus();

                    }
                }
                else
                {
                    conn.desconectar();
                    string query = "SELECT Codigo, Descricao FROM PlanoContas WHERE SUBSTRING(Codigo, 9, 3) <> 0 and Descricao like  '%' + @descricao + '%'";

                    SqlCommand cmd3 = new SqlCommand(query, conn.conectar());
                    cmd3.Parameters.AddWithValue("@descricao", txbDescricaoPlanoContas.Text);
                    conn.conectar();
                    using (SqlDataReader dr = cmd3.ExecuteReader())
                    {

                        if (!dr.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbDescricaoPlanoContas.Text = "";
                            txbCodPlanoContas.Text = "";
                            conn.desconectar();
                            txbDescricaoPlanoContas.Focus();
                            return;
                        }

                        // Counts the matches while keeping the last row read; the count alone
                        // decides between filling the boxes directly and opening the search
                        // dialog. For example, a word found in two descriptions gives contador 2
                        // and opens the dialog.
                        int contador = 0;
                        string codigoplanocontas = "";
                        string descricaoplanocontas = "";
                        while (dr.Read())
                        {
                            codigoplanocontas = dr[0].ToString();
                            descricaoplanocontas = dr[1].ToString();
                            contador = contador + 1;

                        }
                        if (contador != 1)
                        {
                            conn.desconectar();
                            // codigoplanocontas is cleared first, so an empty value after the
                            // dialog means nothing was chosen. The dialog returns the code there
                            // and the description in parametros.pesquisa.
                            parametros.codigoplanocontas = "";
                            parametros.pesquisa = txbDescricaoPlanoContas.Text;
                            PesquisaPlanoContas pesquisaPlanoContas = new PesquisaPlanoContas();
                            pesquisaPlanoContas.ShowDialog();
                            if (parametros.codigoplanocontas != "")
                            {
                                txbDescricaoPlanoContas.Text = parametros.pesquisa;
                                txbCodPlanoContas.Text = parametros.codigoplanocontas;
                            }
                            else
                            {
                                txbCodPlanoContas.Text = "";
                                txbDescricaoPlanoContas.Focus();
                            }
                        }
                        else
                        {
                            txbDescricaoPlanoContas.Text = descricaoplanocontas;
                            txbCodPlanoContas.Text = codigoplanocontas;
                        }
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // Any other failure in the lookup, such as a connection error, is shown with its
                // message.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same resolution as the chart-of-accounts lookup, against CentroCusto and without the
        /// code-digit filter. The code is read as an integer, and parametros.codigo, with 0 meaning
        /// nothing chosen, carries the dialog result.
        /// </summary>
        private void txbDescricaoCentroCusto_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbDescricaoCentroCusto.Text == "")
                {
                    txbCodCentroCusto.Text = "";
                    return;
                }
                if (char.IsDigit(txbDescricaoCentroCusto.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string query = "SELECT Codigo, Descricao FROM CentroCusto WHERE codigo = @codigo";

                        SqlCommand cmd3 = new SqlCommand(query, conn.conectar());
                        cmd3.Parameters.AddWithValue("@codigo", txbDescricaoCentroCusto.Text);
                        conn.conectar();
                        using (IDataReader dr = cmd3.ExecuteReader())
                        {
                            dr.Read();
                            txbCodCentroCusto.Text = (dr)[0].ToString();
                            txbDescricaoCentroCusto.Text = (dr)[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbCodCentroCusto.Focus();
                        txbCodCentroCusto.Text = "";
                        txbDescricaoCentroCusto.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbDescricaoCentroCusto.Focus();

                    }
                }
                else
                {
                    conn.desconectar();
                    string query = "SELECT Codigo, Descricao FROM CentroCusto WHERE Descricao like  '%' + @descricao + '%'";

                    SqlCommand cmd3 = new SqlCommand(query, conn.conectar());
                    cmd3.Parameters.AddWithValue("@descricao", txbDescricaoCentroCusto.Text);
                    conn.conectar();
                    using (SqlDataReader dr = cmd3.ExecuteReader())
                    {

                        if (!dr.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbDescricaoCentroCusto.Text = "";
                            txbCodCentroCusto.Text = "";
                            conn.desconectar();
                            txbDescricaoCentroCusto.Focus();
                            return;
                        }

                        int contador = 0;
                        int codCentroCusto = 0;
                        string descCentroCusto = "";
                        while (dr.Read())
                        {
                            // Convert.ToInt32 requires numeric codes; a non-numeric one throws and
                            // reaches the outer catch, which shows the error.
                            codCentroCusto = Convert.ToInt32(dr[0].ToString());
                            descCentroCusto = dr[1].ToString();
                            contador = contador + 1;

                        }
                        if (contador != 1)
                        {
                            conn.desconectar();
                            // parametros.codigo is also used by the card search and the supplier
                            // lookup, so it is zeroed here before PesquisaCentroCusto sets it.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbDescricaoCentroCusto.Text;
                            PesquisaCentroCusto pesquisaCentroCusto = new PesquisaCentroCusto();
                            pesquisaCentroCusto.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbDescricaoCentroCusto.Text = parametros.pesquisa;
                                txbCodCentroCusto.Text = parametros.codigo.ToString();
                            }
                            else
                            {
                                txbCodCentroCusto.Text = "";
                                txbDescricaoCentroCusto.Focus();
                            }
                        }
                        else
                        {
                            txbDescricaoCentroCusto.Text = descCentroCusto;
                            txbCodCentroCusto.Text = codCentroCusto.ToString();
                        }
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same resolution again against Fornecedor, limited to rows with Inativo = 'N' in both the
        /// exact-code and the name search, so an inactive supplier is reported as not found.
        /// </summary>
        private void txbFornecedor_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbFornecedor.Text == "")
                {
                    txbCodFornecedor.Text = "";
                    return;
                }
                if (char.IsDigit(txbFornecedor.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string query = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and codigo = @codigo";

                        SqlCommand cmd3 = new SqlCommand(query, conn.conectar());
                        cmd3.Parameters.AddWithValue("@codigo", txbFornecedor.Text);
                        conn.conectar();
                        using (IDataReader dr = cmd3.ExecuteReader())
                        {
                            dr.Read();
                            txbCodFornecedor.Text = (dr)[0].ToString();
                            txbFornecedor.Text = (dr)[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        txbFornecedor.Focus();
                        txbCodFornecedor.Text = "";
                        txbFornecedor.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbFornecedor.Focus();

                    }
                }
                else
                {
                    conn.desconectar();
                    string query = "SELECT Codigo, Nome FROM Fornecedor WHERE Inativo = 'N' and nome like  '%' + @nome + '%'";

                    SqlCommand cmd3 = new SqlCommand(query, conn.conectar());
                    cmd3.Parameters.AddWithValue("@nome", txbFornecedor.Text);
                    conn.conectar();
                    using (SqlDataReader dr = cmd3.ExecuteReader())
                    {

                        if (!dr.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txbFornecedor.Text = "";
                            txbCodFornecedor.Text = "";
                            conn.desconectar();
                            txbFornecedor.Focus();
                            return;
                        }

                        int contador = 0;
                        int codFornecedor = 0;
                        string descFornecedor = "";
                        while (dr.Read())
                        {
                            codFornecedor = Convert.ToInt32(dr[0].ToString());
                            descFornecedor = dr[1].ToString();
                            contador = contador + 1;

                        }
                        if (contador != 1)
                        {
                            conn.desconectar();
                            // Zeroed for the same reason as in the cost-center lookup; a non-zero
                            // value after PesquisaFornecedor closes is the chosen supplier's code.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbFornecedor.Text;
                            PesquisaFornecedor pesquisaFornecedor = new PesquisaFornecedor();
                            pesquisaFornecedor.ShowDialog();
                            if (parametros.codigo != 0)
                            {
                                txbFornecedor.Text = parametros.pesquisa;
                                txbCodFornecedor.Text = parametros.codigo.ToString();
                            }
                            else
                            {
                                txbCodFornecedor.Text = "";
                                txbFornecedor.Focus();
                            }
                        }
                        else
                        {
                            txbFornecedor.Text = descFornecedor;
                            txbCodFornecedor.Text = codFornecedor.ToString();
                        }
                    }
                }
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens supplier registration without blocking this form. Nothing is read back, so a newly
        /// registered supplier is picked up by typing it into the supplier box, whose Leave lookup
        /// fills the code.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Fornecedor fornecedor = new Fornecedor(null, null, null, null, null, null, null, null, null, null, null, null);
            fornecedor.Show();
        }

        /// <summary>
        /// Opens chart-of-accounts registration modally; as with the other CAD buttons, the result
        /// isn't read back here.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            PlanoContas planoContas = new PlanoContas();
            planoContas.ShowDialog();
        }

        /// <summary>
        /// Opens cost-center registration modally; the description box's Leave lookup is how a new
        /// entry reaches this form.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            CentroCusto centroCusto = new CentroCusto();
            centroCusto.ShowDialog();
        }
    }
}
