/*
 * Runs a form that keeps a client's recurring billing entries in the LancamentoEventos table. The
 * user first picks a client, which loads that client's rows into the grid. Next they pick a
 * service ("evento") by code or by part of its name, enter the quantity and unit price (the total
 * is computed when either box loses focus), and set a MM/AAAA period, a day of the month and the
 * months to bill. The Inserir button then inserts a new row, or updates the row loaded by a double
 * click in the grid, while the Delete key removes the selected row. The methods share the
 * connection wrapper, the save command and the codigoEdicao edit marker. The static parametros
 * object carries the typed text, the chosen code and the chosen name to and from the search
 * dialogs.
 */
using Principal;
using Principal.Classes;
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Financeiro.Aplicacoes
{
    public partial class LancamentoAutomatico : Form
    {
        /// <summary>
        /// Shared by every query on the form. Each method calls desconectar and then conectar
        /// before it queries, and calls desconectar again when it is done.
        /// </summary>
        Conexao conn = new Conexao();
        /// <summary>
        /// Used only by btnInserirServico_Click for INSERT and UPDATE. Its Connection is assigned
        /// in the Load handler, so saving relies on Load having run, and its Parameters are cleared
        /// before each save so nothing from a previous save remains.
        /// </summary>
        SqlCommand comando = new SqlCommand();
        /// <summary>
        /// Turns a CodServico into its Servico.Descricao, both for the grid rows and when a row is
        /// loaded for editing.
        /// </summary>
        BuscaCampoTabela campo = new BuscaCampoTabela();
        /// <summary>
        /// A value of 0 means the next save inserts a new row. Any other value is the Codigo of the
        /// LancamentoEventos row loaded by a double click, and the save updates that row. It goes
        /// back to 0 after a successful save, or when the row being edited is deleted.
        /// </summary>
        private int codigoEdicao = 0;

        public LancamentoAutomatico()
        {
            InitializeComponent();
        }

        #region "Geral"
        private void LancamentoAutomatico_Load(object sender, EventArgs e)
        {
            // These defaults match the reset after each save. The "0,00" text is the exact value
            // that btnInserirServico_Click rejects as an empty price, and the comma shows the
            // decimal format the form expects throughout.
            txbQuantidadeServico.Text = "1";
            txbPrecoUnitarioServico.Text = "0,00";
            txbPrecoTotalServico.Text = "0,00";
            // Binds the shared save command once, for the whole life of the form.
            comando.Connection = conn.conectar();
        }
        #endregion "Geral"

        #region "Campos"
        //cliente
        private void txbNomeCliente_Leave(object sender, EventArgs e)
        {
            try
            {
                // Clearing the hidden code when the name is empty makes the save reject a missing
                // client, because validation checks txbCodCliente and not the name.
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }

                // The first character chooses the lookup. Text such as "12" is matched exactly
                // against Codigo, while text such as "SILVA" goes through the LIKE search below.
                if (char.IsDigit(txbNomeCliente.Text[0]))
                {
                    //buscar pelo codigo
                    try
                    {
                        conn.desconectar();
                        string sql = "SELECT Codigo, Nome FROM Cliente WHERE codigo = @Codigo";

                        SqlCommand buscaRapida = new SqlCommand(sql, conn.conectar());
                        buscaRapida.Parameters.AddWithValue("@Codigo", txbNomeCliente.Text);
                        conn.conectar();
                        using (IDataReader reader = buscaRapida.ExecuteReader())
                        {
                            // The result of Read is not checked. If no client has that code,
                            // reading reader[0] throws, and the catch below handles it as "not
                            // found".
                            reader.Read();

                            txbCodCliente.Text = reader[0].ToString();
                            txbNomeCliente.Text = reader[1].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        // Both boxes are cleared so that no partial client stays selected after a
                        // failed code lookup.
                        txbNomeCliente.Focus();
                        txbCodCliente.Text = "";
                        txbNomeCliente.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Focus();
                    }

                }
                else
                {
                    //buscar pelo nome
                    conn.desconectar();
                    string sql = "SELECT Codigo, Nome FROM Cliente WHERE nome like @Nome";

                    SqlCommand buscaRapida = new SqlCommand(sql, conn.conectar());
                    // The pattern has wildcards on both sides, so typing "SIL" matches both
                    // "SILVA" and "BRASIL".
                    buscaRapida.Parameters.AddWithValue("@Nome", "%" + txbNomeCliente.Text + "%");
                    conn.conectar();
                    SqlDataReader DR = buscaRapida.ExecuteReader();
                    if (!DR.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txbNomeCliente.Text = "";
                        txbCodCliente.Text = "";
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }
                    else
                    {
                        // The loop counts every match and keeps only the last one. The count then
                        // decides whether that match is used directly or the search dialog is
                        // opened.
                        int Contador = 0;
                        int Codigo = 0;
                        string Nome = "";
                        while (DR.Read())
                        {
                            Codigo = Convert.ToInt32(DR[0].ToString());
                            Nome = DR[1].ToString();
                            Contador += 1;
                        }

                        // Any count other than one opens the search dialog, and with no rows the
                        // method has already returned above. So exactly one match fills the boxes
                        // at once, and two or more let the user choose.
                        if (Contador != 1)
                        {
                            conn.desconectar();
                            // parametros works as a channel to the dialog. codigo is reset to 0 so
                            // that a nonzero value afterwards means a client was chosen, and
                            // pesquisa passes in the typed text and brings back the chosen name.
                            parametros.codigo = 0;
                            parametros.pesquisa = txbNomeCliente.Text;
                            PesquisaCliente pesquisaCliente = new PesquisaCliente(false, false);
                            pesquisaCliente.ShowDialog();

                            if (parametros.codigo != 0)
                            {
                                txbNomeCliente.Text = parametros.pesquisa;
                                txbCodCliente.Text = parametros.codigo.ToString();
                            }
                            else
                                txbNomeCliente.Focus();

                        }
                        else
                        {
                            txbNomeCliente.Text = Nome;
                            txbCodCliente.Text = Codigo.ToString();
                        }
                    }

                }
                conn.desconectar();

                // The grid is reloaded whenever a client code ends up set, whether it came from a
                // code lookup, a single match or the dialog.
                if (txbCodCliente.Text != "")
                {
                    buscaLancamento(txbCodCliente.Text);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        //servico
        private void txbBuscaServico_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter starts the lookup, and every other key goes through unchanged.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    if (txbBuscaServico.Text == "")
                    {
                        txbCodServico.Text = "";
                        return;
                    }
                    int Codigo = 0;
                    string Descricao = "";
                    decimal dPrecoVenda = 0.0M, dPrecoCusto = 0.0M;
                    if (char.IsDigit(txbBuscaServico.Text[0]))
                    {
                        //buscar pelo codigo
                        try
                        {
                            conn.desconectar();
                            // REPLACE swaps the dot for a comma, for example "12.50" becomes
                            // "12,50", so that decimal.Parse reads the price in a culture that
                            // uses a comma decimal. The query also keeps only active services
                            // (Inativo = 'N') that have a price row for the current company.
                            string sql = "SELECT prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, REPLACE(PrecoVenda, '.', ',') as PrecoVenda FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo "
                            + "WHERE prd.codigo = @Codigo and Inativo = 'N' and pre.CodEmp = @CodEmp";

                            SqlCommand buscaRapida = new SqlCommand(sql, conn.conectar());
                            buscaRapida.Parameters.AddWithValue("@Codigo", txbBuscaServico.Text);
                            buscaRapida.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                            conn.conectar();
                            using (IDataReader reader = buscaRapida.ExecuteReader())
                            {
                                // As with the client lookup, the result of Read is not checked, so
                                // a missing code throws and lands in the catch. The catch shows
                                // the exception text followed by the "not found" notice.
                                reader.Read();
                                Codigo = int.Parse(reader[0].ToString());
                                Descricao = reader[1].ToString();
                                dPrecoVenda = decimal.Parse(reader[3].ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            txbBuscaServico.Focus();
                            txbCodServico.Text = "";
                            txbNomeServico.Text = "";
                            MessageBox.Show(ex.Message + "Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbBuscaServico.Focus();
                            return;
                        }

                        // After a successful code lookup, only the name and code boxes are filled.
                        txbNomeServico.Text = Descricao;
                        txbCodServico.Text = Codigo.ToString();
                    }
                    else
                    {
                        //buscar pelo nome
                        conn.desconectar();
                        // TOP 3 is enough to tell zero, one or several matches apart, so Contador
                        // is never more than 3.
                        string sql = "SELECT top 3 prd.Codigo, Descricao, REPLACE(PrecoCusto, '.', ',') as PrecoCusto, REPLACE(PrecoVenda, '.', ',') as PrecoVenda FROM Servico as prd inner join ServicoPreco as pre on pre.CodServico = prd.Codigo "
                            + "WHERE Descricao like @Descricao and Inativo = 'N' and pre.CodEmp = @CodEmp ";

                        SqlCommand buscaRapida = new SqlCommand(sql, conn.conectar());
                        buscaRapida.Parameters.AddWithValue("@Descricao", "%" + txbBuscaServico.Text + "%");
                        buscaRapida.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();
                        SqlDataReader DR = buscaRapida.ExecuteReader();
                        if (!DR.HasRows)
                        {
                            MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txbCodServico.Text = "";
                            txbNomeServico.Text = "";
                            conn.desconectar();
                            txbBuscaServico.Focus();
                            return;
                        }
                        else
                        {
                            int Contador = 0;
                            int codigoServico = 0;
                            string nomeServico = "";
                            string precoCustoTexto = "";
                            string precoVendaTexto = "";
                            while (DR.Read())
                            {
                                codigoServico = Convert.ToInt32(DR[0].ToString());
                                nomeServico = DR[1].ToString();
                                precoCustoTexto = DR[2].ToString();
                                precoVendaTexto = DR[3].ToString();
                                Contador += 1;
                            }

                            // Two or three matches open PesquisaServico for the current company,
                            // using the same parametros handshake as the client search.
                            if (Contador != 1)
                            {
                                conn.desconectar();
                                parametros.codigo = 0;
                                parametros.pesquisa = txbBuscaServico.Text;
                                PesquisaServico pesquisaServico = new PesquisaServico(parametros.CodEmpresa);
                                pesquisaServico.ShowDialog();

                                if (parametros.codigo != 0)
                                {
                                    txbNomeServico.Text = parametros.pesquisa;
                                    txbCodServico.Text = parametros.codigo.ToString();
                                    // Once a service is chosen in the dialog, a Tab is sent to
                                    // move focus on to the next field, or a Shift+Tab to move back
                                    // when Shift was held.
                                    SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");

                                }
                                else
                                    txbBuscaServico.Focus();
                            }
                            else
                            {
                                txbNomeServico.Text = nomeServico;
                                txbCodServico.Text = codigoServico.ToString();
                            }
                        }

                    }
                    conn.desconectar();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The search box is emptied after every Enter, found or not. The chosen service
                // stays in txbNomeServico and txbCodServico.
                txbBuscaServico.Text = "";
            }
        }
        #endregion "Campos"

        #region "KeyDown"
        //Chama o evento de fechar o form se apertar a tecla ESC 
        private void LancamentoAutomatico_KeyDown(object sender, KeyEventArgs e)
        {
            // These form-level keys work only because KeyPreview is on, so the form sees keys
            // before the focused control does. Escape closes the form, and Enter acts as Tab, or
            // as Shift+Tab when Shift is held.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }
        //Remove som do enter
        private void LancamentoAutomatico_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                // Marking Enter as handled in KeyPress stops the text box from processing the
                // character, while the Tab sent from KeyDown still moves focus.
                e.Handled = true;
                return;
            }
        }
        #endregion "KeyDown"

        #region "Gravar"
        private void btnInserirServico_Click(object sender, EventArgs e)
        {
            // The checks run in order, and the first one that fails shows its message, moves focus
            // to the field and ends the click. Nothing is saved until every check passes.
            if (txbCodCliente.Text == "")
            {
                MessageBox.Show("Cliente não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeCliente.Focus();
            }
            else if (txbNomeServico.Text == "")
            {
                MessageBox.Show("Descrição do serviço não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbNomeServico.Focus();
            }
            else if (txbQuantidadeServico.Text == "")
            {
                MessageBox.Show("Quantidade não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbQuantidadeServico.Focus();
            }
            else if (!decimal.TryParse(txbQuantidadeServico.Text, out decimal qtdValida) || qtdValida <= 0)
            {
                MessageBox.Show("Quantidade não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbQuantidadeServico.Focus();
            }
            else if (txbCodServico.Text == "")
            {
                MessageBox.Show("Evento não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbCodServico.Focus();
            }
            else if (txbPrecoUnitarioServico.Text == "0,00")
            {
                MessageBox.Show("Valor não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbPrecoUnitarioServico.Focus();
            }
            else if (!decimal.TryParse(txbPrecoUnitarioServico.Text, out decimal precoValido) || precoValido <= 0)
            {
                MessageBox.Show("Preço unitário não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbPrecoUnitarioServico.Focus();
            }
            else if (txbInicioPeriodo.Text == "")
            {
                MessageBox.Show("Início do período não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbInicioPeriodo.Focus();
            }
            else if (txbFimPeriodo.Text == "")
            {
                MessageBox.Show("Fim do período não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbFimPeriodo.Focus();
            }
            else if (txbDiaMes.Text == "")
            {
                MessageBox.Show("Dias não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbDiaMes.Focus();
            }
            else
            {
                decimal dQtdServico = decimal.Parse(txbQuantidadeServico.Text);
                // The month check runs only after every field check has passed. It returns before
                // anything touches the database.
                if (!PeloMenosUmMesSelecionado())
                {
                    MessageBox.Show("Selecione pelo menos um mês !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    chkJaneiro.Focus();
                    return;
                }
                try
                {
                    // Each number is turned from the comma-decimal display form into dot-decimal
                    // text for the parameters. For example, "1.234,56" first becomes "1234,56" and
                    // then "1234.56". The total is taken from its box as last computed by the
                    // Leave handlers, and is not recomputed here.
                    string Quant = txbQuantidadeServico.Text;
                    Quant = Quant.Replace(".", "");
                    Quant = Quant.Replace(',', '.');
                    string PrUnit = txbPrecoUnitarioServico.Text;
                    PrUnit = PrUnit.Replace(".", "");
                    PrUnit = PrUnit.Replace(',', '.');
                    string PrTotal = txbPrecoTotalServico.Text;
                    PrTotal = PrTotal.Replace(".", "");
                    PrTotal = PrTotal.Replace(',', '.');
                        conn.desconectar();
                        conn.conectar();
                    // The edit marker picks the statement. The UPDATE changes every column except
                    // CodCliente, so a row stays with the client it was created for.
                    if (codigoEdicao == 0)
                    {
                        comando.CommandText = @"INSERT INTO LancamentoEventos (
                            CodCliente,
                            CodServico,
                            Complemento,
                            Quantidade,
                            PrecoUnitario,
                            PrecoTotal,
                            InicioPeriodo,
                            FimPeriodo,
                            DiaMes,
                            FaturaJaneiro,
                            FaturaFevereiro,
                            FaturaMarco,
                            FaturaAbril,
                            FaturaMaio,
                            FaturaJunho,
                            FaturaJulho,
                            FaturaAgosto,
                            FaturaSetembro,
                            FaturaOutubro,
                            FaturaNovembro,
                            FaturaDezembro
                        )
                        VALUES (
                            @CodCliente,
                            @CodServico,
                            @Complemento,
                            @Quantidade,
                            @PrecoUnitario,
                            @PrecoTotal,
                            @InicioPeriodo,
                            @FimPeriodo,
                            @DiaMes,
                            @Jan,
                            @Fev,
                            @Mar,
                            @Abr,
                            @Mai,
                            @Jun,
                            @Jul,
                            @Ago,
                            @Set,
                            @Out,
                            @Nov,
                            @Dez
                        )";
                    }
                    else
                    {
                        comando.CommandText = @"UPDATE LancamentoEventos SET
                            CodServico = @CodServico,
                            Complemento = @Complemento,
                            Quantidade = @Quantidade,
                            PrecoUnitario = @PrecoUnitario,
                            PrecoTotal = @PrecoTotal,
                            InicioPeriodo = @InicioPeriodo,
                            FimPeriodo = @FimPeriodo,
                            DiaMes = @DiaMes,
                            FaturaJaneiro = @Jan,
                            FaturaFevereiro = @Fev,
                            FaturaMarco = @Mar,
                            FaturaAbril = @Abr,
                            FaturaMaio = @Mai,
                            FaturaJunho = @Jun,
                            FaturaJulho = @Jul,
                            FaturaAgosto = @Ago,
                            FaturaSetembro = @Set,
                            FaturaOutubro = @Out,
                            FaturaNovembro = @Nov,
                            FaturaDezembro = @Dez
                        WHERE Codigo = @Codigo";
                        comando.Parameters.AddWithValue("@Codigo", codigoEdicao);
                    }
                    // Clearing removes the parameters left by the previous save. The @Codigo
                    // parameter for an update is added again just below.
                    comando.Parameters.Clear();
                    if (codigoEdicao == 0)
                    {
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                    }
                    else
                    {
                        comando.Parameters.AddWithValue("@Codigo", codigoEdicao);
                    }
                        comando.Parameters.AddWithValue("@CodServico", txbCodServico.Text);
                        comando.Parameters.AddWithValue("@Complemento", txbComplemento.Text);      
                        comando.Parameters.AddWithValue("@Quantidade", Quant);  
                        comando.Parameters.AddWithValue("@PrecoUnitario", PrUnit);  
                        comando.Parameters.AddWithValue("@PrecoTotal", PrTotal);  
                        comando.Parameters.AddWithValue("@InicioPeriodo", txbInicioPeriodo.Text);
                        comando.Parameters.AddWithValue("@FimPeriodo", txbFimPeriodo.Text);  
                        comando.Parameters.AddWithValue("@DiaMes", txbDiaMes.Text);  
                        // Each month is stored as "S" or "N", the same values that
                        // dgvServico_CellDoubleClick compares with when it ticks the boxes.
                        comando.Parameters.AddWithValue("@Jan", chkJaneiro.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Fev", chkFevereiro.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Mar", chkMarco.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Abr", chkAbril.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Mai", chkMaio.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Jun", chkJunho.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Jul", chkJulho.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Ago", chkAgosto.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Set", chkSetembro.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Out", chkOutubro.Checked ? "S" : "N");  
                        comando.Parameters.AddWithValue("@Nov", chkNovembro.Checked ? "S" : "N");
                        comando.Parameters.AddWithValue("@Dez", chkDezembro.Checked ? "S" : "N");
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                }
                catch (Exception erroSalvar)
                {
                    // Returning here skips the grid refresh and the form reset, so the values the
                    // user typed stay in place for another try.
                    MessageBox.Show(erroSalvar.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //Atualizar grid
                buscaLancamento(txbCodCliente.Text);

                // The form is reset to the same defaults as in Load. The client stays selected,
                // and codigoEdicao goes back to 0 so the next save inserts a new row.
                txbCodServico.Text = "";
                txbQuantidadeServico.Text = "1";
                txbPrecoUnitarioServico.Text = "0,00";
                txbNomeServico.Text = "";
                txbPrecoTotalServico.Text = "0,00";
                txbComplemento.Text = "";
                txbInicioPeriodo.Text = "";
                txbFimPeriodo.Text = "";
                txbDiaMes.Text = "";
                chkJaneiro.Checked = false;
                chkFevereiro.Checked = false;
                chkMarco.Checked = false;
                chkAbril.Checked = false;
                chkMaio.Checked = false;
                chkJunho.Checked = false;
                chkJulho.Checked = false;
                chkAgosto.Checked = false;
                chkSetembro.Checked = false;
                chkOutubro.Checked = false;
                chkNovembro.Checked = false;
                chkDezembro.Checked = false;
                codigoEdicao = 0;
                btnInserirServico.Text = "Inserir";
                txbBuscaServico.Focus();
            }
        }
        #endregion "Gravar"

        #region "Grid"
        private void buscaLancamento(string codigoCliente)
        {
            try
            {
                // The rows are cleared first so that repeated calls, after every save or client
                // change, do not list the same rows twice.
                dgvServico.Rows.Clear();
                conn.desconectar();
                string sql = @"SELECT 
                            Codigo,
                            CodCliente,
                            CodServico,
                            Complemento,
                            Quantidade,
                            PrecoUnitario,
                            PrecoTotal,
                            InicioPeriodo,
                            FimPeriodo,
                            DiaMes,
                            FaturaJaneiro,
                            FaturaFevereiro,
                            FaturaMarco,
                            FaturaAbril,
                            FaturaMaio,
                            FaturaJunho,
                            FaturaJulho,
                            FaturaAgosto,
                            FaturaSetembro,
                            FaturaOutubro,
                            FaturaNovembro,
                            FaturaDezembro
                        FROM LancamentoEventos
                        WHERE CodCliente = @CodCliente;
                        ";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@CodCliente", codigoCliente);
                conn.conectar();
                using (IDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        decimal quantidade, precoUnitario, precoTotal;
                        // The stored values are read as text and parsed in the current culture,
                        // then shown with N2. For example, a quantity of 2 shows as "2,00" in a
                        // culture that uses a comma decimal.
                        quantidade = decimal.Parse(dr["Quantidade"].ToString());
                        precoUnitario = decimal.Parse(dr["PrecoUnitario"].ToString());
                        precoTotal = decimal.Parse(dr["PrecoTotal"].ToString());

                        // The values follow the grid's column order. Codigo goes in the hidden
                        // first column, which the delete and double-click handlers read back
                        // through Cells[0]. The description is looked up separately for each row.
                        dgvServico.Rows.Add(
                            dr["Codigo"].ToString(),
                            campo.buscaCampoTabela("Descricao", "Servico", dr["CodServico"].ToString()),
                            dr["Complemento"].ToString(),
                            quantidade.ToString("N2"),
                            precoUnitario.ToString("N2"),
                            precoTotal.ToString("N2")
                        );

                        dgvServico.ClearSelection();
                        // Scrolling after each added row leaves the grid showing the last row
                        // returned.
                        dgvServico.FirstDisplayedScrollingRowIndex = dgvServico.RowCount - 1;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while loading, including a parse error, shows the same notice, and
                // the grid keeps whatever rows were added before the failure.
                MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion "Grid"

        #region "Funções"
        private bool PeloMenosUmMesSelecionado()
        {
            // The result is true as soon as any one of the twelve month boxes is ticked.
            bool marcado =
                chkJaneiro.Checked ||
                chkFevereiro.Checked ||
                chkMarco.Checked ||
                chkAbril.Checked ||
                chkMaio.Checked ||
                chkJunho.Checked ||
                chkJulho.Checked ||
                chkAgosto.Checked ||
                chkSetembro.Checked ||
                chkOutubro.Checked ||
                chkNovembro.Checked ||
                chkDezembro.Checked;

            return marcado;
        }
        #endregion "Funções"

        #region "Calculos"
        private void txbQuantidadeServico_Leave(object sender, EventArgs e)
        {
            QuantidadeServico();
        }
        private void QuantidadeServico()
        {
            // A service must be chosen before the quantity is accepted. When none is, focus goes
            // back to the service search.
            if (txbCodServico.Text == "")
            {
                MessageBox.Show("Serviço não pode ficar em branco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbBuscaServico.Focus();
                return;
            }

            // An empty quantity is treated as 1, the same default used in Load and after each
            // save.
            if (txbQuantidadeServico.Text == "")
                txbQuantidadeServico.Text = "1";

            if (!decimal.TryParse(txbQuantidadeServico.Text, out decimal Quantidade))
            {
                MessageBox.Show("Quantidade inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbQuantidadeServico.Focus();
                return;
            }
            decimal PrecoUnitario = decimal.Parse(txbPrecoUnitarioServico.Text);

            // For example, a quantity of 3 and a unit price of 12,50 give 37,50, which is shown as
            // "37,50".
            decimal PrecoTotal = Quantidade * PrecoUnitario;
            txbPrecoTotalServico.Text = PrecoTotal.ToString("N2");
        }

        private void txbPrecoUnitarioServico_Leave(object sender, EventArgs e)
        {
            calculaPrecoUnitarioServico();
        }
        private void calculaPrecoUnitarioServico()
        {
            try
            {
                // An empty price becomes "0,00", so the multiplication gives a total of zero
                // instead of failing to parse.
                if (txbPrecoUnitarioServico.Text == "")
                    txbPrecoUnitarioServico.Text = "0,00";

                // A quantity or price that cannot be parsed is caught below, and the total is left
                // as it was.
                decimal Quantidade = decimal.Parse(txbQuantidadeServico.Text);
                decimal PrecoUnitario = decimal.Parse(txbPrecoUnitarioServico.Text);

                decimal PrecoTotal = Quantidade * PrecoUnitario;
                txbPrecoTotalServico.Text = PrecoTotal.ToString("N2");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        #endregion "Calculos"

        #region "Validações"

        private void btnTodosMeses_Click(object sender, EventArgs e)
        {
            // Se algum mês estiver marcado → desmarca todos; senão → marca todos
            bool marcarTudo = !PeloMenosUmMesSelecionado();
            chkJaneiro.Checked = marcarTudo;
            chkFevereiro.Checked = marcarTudo;
            chkMarco.Checked = marcarTudo;
            chkAbril.Checked = marcarTudo;
            chkMaio.Checked = marcarTudo;
            chkJunho.Checked = marcarTudo;
            chkJulho.Checked = marcarTudo;
            chkAgosto.Checked = marcarTudo;
            chkSetembro.Checked = marcarTudo;
            chkOutubro.Checked = marcarTudo;
            chkNovembro.Checked = marcarTudo;
            chkDezembro.Checked = marcarTudo;
        }

        private void txbInicioPeriodo_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txbInicioPeriodo.Text)) return;

            // The slashes are removed and the rest must be six digits in MMYYYY order. For
            // example, "022026" and "02/2026" both become "02/2026", but "2/2026" leaves five
            // digits and is rejected.
            string dataLimpa = txbInicioPeriodo.Text.Replace("/", "").Trim();
            if (dataLimpa.Length == 6)
            {
                string mesStr = dataLimpa.Substring(0, 2);
                string anoStr = dataLimpa.Substring(2, 4);

                if (int.TryParse(mesStr, out int mes) && int.TryParse(anoStr, out int ano))
                {
                    // Only months 1 to 12 and years 2000 to 2100 are accepted. The text is then
                    // rewritten as zero-padded MM/AAAA, which is the exact text saved.
                    if (mes >= 1 && mes <= 12 && ano >= 2000 && ano <= 2100)
                    {
                        txbInicioPeriodo.Text = $"{mes:00}/{ano:0000}";
                        return;
                    }
                }
            }

            // Focus goes back to the box with its text selected, so the user can type over the
            // value that was rejected.
            MessageBox.Show("Data inválida! Use o formato MM/AAAA (ex: 02/2026)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txbInicioPeriodo.Focus();
            txbInicioPeriodo.SelectAll();
        }

        private void txbFimPeriodo_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txbFimPeriodo.Text)) return;

            // This follows the same MMYYYY rules and rewriting as the start of the period.
            string dataLimpa = txbFimPeriodo.Text.Replace("/", "").Trim();
            if (dataLimpa.Length == 6)
            {
                string mesStr = dataLimpa.Substring(0, 2);
                string anoStr = dataLimpa.Substring(2, 4);

                if (int.TryParse(mesStr, out int mes) && int.TryParse(anoStr, out int ano))
                {
                    if (mes >= 1 && mes <= 12 && ano >= 2000 && ano <= 2100)
                    {
                        txbFimPeriodo.Text = $"{mes:00}/{ano:0000}";
                        return;
                    }
                }
            }

            MessageBox.Show("Data inválida! Use o formato MM/AAAA (ex: 02/2026)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txbFimPeriodo.Focus();
            txbFimPeriodo.SelectAll();
        }

        private void txbDiaMes_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txbDiaMes.Text)) return;

            // Any whole number from 1 to 31 is accepted. An empty box is left as is here and is
            // rejected later by the save validation.
            if (int.TryParse(txbDiaMes.Text, out int dia) && dia >= 1 && dia <= 31)
            {
                return;
            }

            MessageBox.Show("Dia inválido! Digite um valor entre 1 e 31.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txbDiaMes.Focus();
            txbDiaMes.SelectAll();
        }
        #endregion "Validações"

        #region "Editar/Excluir"
        private void ExcluirRegistro(int codigo)
        {
            conn.desconectar();
            conn.conectar();

            // This local command is separate from the form's shared comando, so a delete does not
            // change the save command's text or parameters.
            SqlCommand comando = new SqlCommand();
            comando.Connection = conn.conectar();
            comando.CommandText = "DELETE FROM LancamentoEventos WHERE Codigo = @Codigo";
            comando.Parameters.AddWithValue("@Codigo", codigo);
            comando.ExecuteNonQuery();

            conn.desconectar();

            // If the deleted row is the one being edited, the form leaves edit mode, so the next
            // save inserts a new row instead of updating a Codigo that no longer exists.
            if (codigo == codigoEdicao)
            {
                codigoEdicao = 0;
                btnInserirServico.Text = "Inserir";
            }

            MessageBox.Show("Registro excluído com sucesso!");
        }

        private void dgvServico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (dgvServico.CurrentRow != null)
                {
                    // Cells[0] is the hidden Codigo column filled by buscaLancamento, which holds
                    // the primary key of the row.
                    int idSelecionado = Convert.ToInt32(dgvServico.CurrentRow.Cells[0].Value);
                    DialogResult confirm = MessageBox.Show("Deseja realmente excluir este registro?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (confirm == DialogResult.Yes)
                    {
                        ExcluirRegistro(idSelecionado);
                    }
                }
            }
        }

        private void dgvServico_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the column header gives RowIndex -1, which is ignored.
            if (e.RowIndex < 0) return;

            try
            {
                int id = Convert.ToInt32(dgvServico.Rows[e.RowIndex].Cells[0].Value);

                conn.desconectar();
                string sql = @"SELECT 
                            Codigo,
                            CodServico,
                            Complemento,
                            Quantidade,
                            PrecoUnitario,
                            PrecoTotal,
                            InicioPeriodo,
                            FimPeriodo,
                            DiaMes,
                            FaturaJaneiro,
                            FaturaFevereiro,
                            FaturaMarco,
                            FaturaAbril,
                            FaturaMaio,
                            FaturaJunho,
                            FaturaJulho,
                            FaturaAgosto,
                            FaturaSetembro,
                            FaturaOutubro,
                            FaturaNovembro,
                            FaturaDezembro
                        FROM LancamentoEventos
                        WHERE Codigo = @Codigo";

                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@Codigo", id);
                conn.conectar();

                using (IDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Setting the edit marker switches the next save to an UPDATE of this
                        // Codigo. The button text changes to "Alterar" below to show that mode.
                        codigoEdicao = Convert.ToInt32(reader["Codigo"]);
                        txbCodServico.Text = reader["CodServico"].ToString();
                        txbNomeServico.Text = campo.buscaCampoTabela("Descricao", "Servico", reader["CodServico"].ToString());
                        txbComplemento.Text = reader["Complemento"].ToString();

                        // The numbers are shown with N2, so a stored quantity of 2 appears as
                        // "2,00". On save, dots are removed and commas are turned back into dots.
                        txbQuantidadeServico.Text = Convert.ToDecimal(reader["Quantidade"]).ToString("N2");
                        txbPrecoUnitarioServico.Text = Convert.ToDecimal(reader["PrecoUnitario"]).ToString("N2");
                        txbPrecoTotalServico.Text = Convert.ToDecimal(reader["PrecoTotal"]).ToString("N2");

                        // The period and the day are loaded as stored text, which the Leave
                        // handlers had already put into MM/AAAA form and checked before the row
                        // was saved.
                        txbInicioPeriodo.Text = reader["InicioPeriodo"].ToString();
                        txbFimPeriodo.Text = reader["FimPeriodo"].ToString();
                        txbDiaMes.Text = reader["DiaMes"].ToString();

                        chkJaneiro.Checked = reader["FaturaJaneiro"].ToString() == "S";
                        chkFevereiro.Checked = reader["FaturaFevereiro"].ToString() == "S";
                        chkMarco.Checked = reader["FaturaMarco"].ToString() == "S";
                        chkAbril.Checked = reader["FaturaAbril"].ToString() == "S";
                        chkMaio.Checked = reader["FaturaMaio"].ToString() == "S";
                        chkJunho.Checked = reader["FaturaJunho"].ToString() == "S";
                        chkJulho.Checked = reader["FaturaJulho"].ToString() == "S";
                        chkAgosto.Checked = reader["FaturaAgosto"].ToString() == "S";
                        chkSetembro.Checked = reader["FaturaSetembro"].ToString() == "S";
                        chkOutubro.Checked = reader["FaturaOutubro"].ToString() == "S";
                        chkNovembro.Checked = reader["FaturaNovembro"].ToString() == "S";
                        chkDezembro.Checked = reader["FaturaDezembro"].ToString() == "S";

                        btnInserirServico.Text = "Alterar";
                    }
                }

                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
