/*
 * Reads and writes one CRM card, together with its products, services, notes, e-mails and agenda
 * entries, between the form's controls and SQL Server tables. salvarCard decides between an insert
 * and an update by whether txbCodigo is "0", and writes the card row first. It then calls the
 * insereCRM* helpers, which delete the card's child rows and re-insert them from the grids. All
 * database steps share the form's conn and comando fields, so each step closes and reopens the
 * connection and clears comando's parameters before reusing it. Grid edits only reach the database
 * when salvarCard runs, either from the Save menu or after a note is added.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Principal;

namespace CRM
{
    public partial class Card : Form
    {

        /// <summary>
        /// Recomputes the three total boxes from the grids, so it must run after any grid row
        /// changes. Product totals come from cell 6 and service totals from cell 5, the same cells
        /// the insert helpers read as PrecoTotal.
        /// </summary>
        private void atualizaTotais()
        {

            // A null cell counts as 0. "N2" formats with the current culture, so in a culture
            // using "," as the decimal mark 1234.5 becomes "1.234,50".
            txbTotalProduto.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");

            txbTotalServico.Text = dgvServico.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");

            // Parses the two boxes back with the same current culture they were formatted in, so
            // the round trip keeps the value. For example, "1.234,50" + "100,00" gives "1.334,50".
            txbTotalGeral.Text = (decimal.Parse(txbTotalProduto.Text) + decimal.Parse(txbTotalServico.Text)).ToString("N2");
        }

        /// <summary>
        /// Sets controladordesconto to true when the price in txbPrecoVenda may be used and to
        /// false when it is refused. Above percentualdescontovendas, approval needs credentials
        /// entered in a modal dialog.
        /// </summary>
        private void verificaDesconto()
        {
            decimal precotela = decimal.Parse(txbPrecoVenda.Text);

            // A screen price above precovendadigitado is a markup, not a discount, so it is always
            // accepted. An equal price falls through to the else branch and gives a discount of 0.
            if (precotela > precovendadigitado)
            {
                controladordesconto = true;
            }
            else
            {
                // Gives the discount as a percentage of precovendadigitado. With
                // precovendadigitado 200 and a screen price of 180: 180/200*100 = 90, minus 100 is
                // -10, and Math.Abs makes it 10.
                decimal desconto = (((precotela / precovendadigitado) * 100) - 100);

                desconto = Math.Abs(desconto);

                if (desconto > percentualdescontovendas)
                {
                    // Both shared fields are cleared before the dialog so that values from an
                    // earlier prompt can't carry over. If the dialog is closed without filling
                    // them, both stay empty and the discount is refused below.
                    parametros.permissaousuario = "";
                    parametros.permissaosenha = "";

                    UsuarioSenha senha = new UsuarioSenha("Liberar Desconto");
                    senha.ShowDialog();

                    string usuario = parametros.permissaousuario;
                    string psw = parametros.permissaosenha;

                    if ((usuario == "") && (psw == ""))
                    {
                        controladordesconto = false;
                    }
                    else if ((usuario == "MILAFEN") && (psw == System.Configuration.ConfigurationManager.AppSettings["SenhaSuporte"]))
                    {
                        controladordesconto = true;
                    }
                    else
                    {
                        // The lookup returns the discount limit of the given user for
                        // "PercentualDescontoVenda". A positive limit is compared with the
                        // computed discount. -1 means the user was not found. Any other result
                        // sets the flag to true.
                        BuscaPermissao buscaper = new BuscaPermissao();
                        if (buscaper.buscaPermissaoValor("PercentualDescontoVenda", usuario, psw) > 0)
                        {
                            if (desconto > buscaper.buscaPermissaoValor("PercentualDescontoVenda", usuario, psw))
                            {
                                controladordesconto = false;
                            }
                            else
                                controladordesconto = true;
                        }
                        else if (buscaper.buscaPermissaoValor("PercentualDescontoVenda", usuario, psw) == -1)
                        {
                            MessageBox.Show("Usuário não encontrado, verifique!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            controladordesconto = false;
                        }
                        else
                        {
                            controladordesconto = true;
                        }
                    }

                }
                else
                {
                    controladordesconto = true;
                }
            }
        }

        /// <summary>
        /// Closes the form after saving, unless salvarCard returned early on a blank description
        /// or a failed insert, so that the user's edits stay on screen.
        /// </summary>
        private void salvarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            salvarCard();
            // After an update of a finalized card the code is already nonzero, so the form still
            // closes even though salvarCard only showed a message.
            if (txbDescricaoCard.Text != "" && txbCodigo.Text != "0")
                Close();
        }

        private void salvarCard()
        {
            // A code of "0" marks a card that has no database row yet, so it is inserted. Any
            // other value is treated as the code of an existing row and updated.
            if (txbCodigo.Text == "0")
            {
                if (txbDescricaoCard.Text == "" || txbDescricaoCard.Text == "")
                {
                    MessageBox.Show("Descrição não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Turns the culture-formatted total into an invariant decimal string before it
                    // is sent as a parameter. For example, "1.234,50" loses its thousands dot to
                    // give "1234,50", and then the comma becomes a dot to give "1234.50".
                    string totalservico = txbTotalServico.Text;
                    totalservico = totalservico.Replace(".", "");
                    totalservico = totalservico.Replace(',', '.');

                    string totalproduto = txbTotalProduto.Text;
                    totalproduto = totalproduto.Replace(".", "");
                    totalproduto = totalproduto.Replace(',', '.');

                    string totalgeral = txbTotalGeral.Text;
                    totalgeral = totalgeral.Replace(".", "");
                    totalgeral = totalgeral.Replace(',', '.');

                    // Reparses the date picker's displayed text and sends it as an ISO date
                    // string, so the server reads it the same way whatever the client culture.
                    string dataprevfecha = (DateTime.Parse(datePrevisaoFechamento.Text)).ToString("yyyy-MM-dd");

                    // The funnel stage is stored as a two-letter code. If no radio button is
                    // checked, an empty string is saved.
                    string funil = "";

                    //RadioButtons Funil

                    if (radioReuniaoAgendada.Checked == true)
                    {
                        funil = "RA";
                    }
                    else if (radioEnvioProposta.Checked == true)
                    {
                        funil = "EP";
                    }
                    else if (radioFollowUp.Checked == true)
                    {
                        funil = "FU";
                    }
                    else if (radioNegociacao.Checked == true)
                    {
                        funil = "NO";
                    }
                    else if (radioFechamento.Checked == true)
                    {
                        funil = "FC";
                    }
                    else if (radioImplantacao.Checked == true)
                    {
                        funil = "IM";
                    }

                    try
                    {
                        // Closes before opening so that the connection starts from a known state
                        // whatever the previous step left it in.
                        conn.desconectar();
                        conn.conectar();
                        // comando is shared across the form's methods, so parameters left from an
                        // earlier command must be removed or the names would collide.
                        comando.Parameters.Clear();
                        // The trailing SELECT returns the identity value produced by this INSERT
                        // within the same scope, so ExecuteScalar yields the new card's code.
                        comando.CommandText = "INSERT INTO CRMC(Descricao, DataHoraUltimaGravacao, UsuarioUltimaGravacao, DataPrevisaoFechamento, DataCriacao, Funil, TotalServico, TotalProduto, TotalGeral, UsuarioCard, Status, CodEmp, CodCliente, NomeCliente, Whats, Ligacao, Email, Telegram, EmailCliente, Telefone, Celular) " +
                            "VALUES (@Descricao, getdate(), @UsuarioUltimaGravacao, @DataPrevisaoFechamento, getdate(), @Funil, @TotalServico, @TotalProduto, @TotalGeral, @UsuarioCard, @Status, @CodEmp, @CodCliente, @NomeCliente, @Whats, @Ligacao, @Email, @Telegram, @EmailCliente, @Telefone, @Celular); SELECT CAST(SCOPE_IDENTITY() AS INT)";
                        comando.Parameters.AddWithValue("@Descricao", txbDescricaoCard.Text);
                        comando.Parameters.AddWithValue("@UsuarioUltimaGravacao", parametros.usuarioCRM ?? "");
                        comando.Parameters.AddWithValue("@DataPrevisaoFechamento", dataprevfecha);
                        comando.Parameters.AddWithValue("@Funil", funil);
                        comando.Parameters.AddWithValue("@TotalServico", totalservico);
                        comando.Parameters.AddWithValue("@TotalProduto", totalproduto);
                        comando.Parameters.AddWithValue("@TotalGeral", totalgeral);
                        comando.Parameters.AddWithValue("@UsuarioCard", cmbUsuario.Text);
                        comando.Parameters.AddWithValue("@Status", cmbStatus.Text);
                        // The card row takes CodEmpresaCRM, while the product and service helpers
                        // write parametros.CodEmpresa into CodEmp.
                        comando.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaCRM.ToString());
                        comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                        comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                        comando.Parameters.AddWithValue("@Whats", (chkWhats.Checked == true ? "S" : "N"));
                        comando.Parameters.AddWithValue("@Ligacao", (chkLigacao.Checked ? "S" : "N"));
                        comando.Parameters.AddWithValue("@Email", (chkEmail.Checked ? "S" : "N"));
                        comando.Parameters.AddWithValue("@Telegram", (chkTelegram.Checked ? "S" : "N"));
                        comando.Parameters.AddWithValue("@EmailCliente", txbEmail.Text);
                        comando.Parameters.AddWithValue("@Telefone", txbTelefone.Text);
                        comando.Parameters.AddWithValue("@Celular", txbCelular.Text);
                        // The code of this insert itself, so the child inserts below use it as
                        // their foreign key.
                        codigocrm = Convert.ToInt32(comando.ExecuteScalar());
                        conn.desconectar();
                    }
                    catch (Exception err)
                    {
                        // If the insert fails, the method returns here, so no child rows are
                        // written for a card that was never created.
                        MessageBox.Show(err.Message);
                        return;
                    }

                    // A card created already as CONCLUIDO gets its DataFinalizacao in a second
                    // statement. The insert's parameters are still attached to comando, but this
                    // text uses none of them.
                    if (cmbStatus.Text == "CONCLUIDO")
                    {
                        conn.desconectar();
                        conn.conectar();
                        comando.CommandText = "update CRMC set DataFinalizacao = getdate() where Codigo = '" + codigocrm + "'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    // The helpers run in this order after the card row exists, so each one has a
                    // valid CodCRMC. Each helper catches its own errors, so a failure in one does
                    // not stop the next. insereAgenda is not called from this path.
                    insereCRMProdutos(codigocrm);
                    insereCRMServicos(codigocrm);
                    insereCRMAnotacoes(codigocrm);
                    insereCRMEmail(codigocrm);

                    // Showing the new code switches the next save into update mode, and it also
                    // lets the menu handler's close check pass.
                    txbCodigo.Text = codigocrm.ToString();
                }
            }
            else
            {
                // A card flagged as finalized can't be updated at all, and neither the card nor
                // its child rows are written.
                if (cardfinalizado == true)
                {
                    MessageBox.Show("Não pode atualizar um card finalizado!", "Card", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (txbDescricaoCard.Text == "" || txbDescricaoCard.Text == "")
                {
                    MessageBox.Show("Descrição não pode ficar em branco!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    string totalservico = txbTotalServico.Text;
                    totalservico = totalservico.Replace(".", "");
                    totalservico = totalservico.Replace(',', '.');

                    string totalproduto = txbTotalProduto.Text;
                    totalproduto = totalproduto.Replace(".", "");
                    totalproduto = totalproduto.Replace(',', '.');

                    string totalgeral = txbTotalGeral.Text;
                    totalgeral = totalgeral.Replace(".", "");
                    totalgeral = totalgeral.Replace(',', '.');

                    string dataprevfecha = (DateTime.Parse(datePrevisaoFechamento.Text)).ToString("yyyy-MM-dd");

                    string funil = "";

                    //RadioButtons Funil

                    if (radioReuniaoAgendada.Checked == true)
                    {
                        funil = "RA";
                    }
                    else if (radioEnvioProposta.Checked == true)
                    {
                        funil = "EP";
                    }
                    else if (radioFollowUp.Checked == true)
                    {
                        funil = "FU";
                    }
                    else if (radioNegociacao.Checked == true)
                    {
                        funil = "NO";
                    }
                    else if (radioFechamento.Checked == true)
                    {
                        funil = "FC";
                    }
                    else if (radioImplantacao.Checked == true)
                    {
                        funil = "IM";
                    }

                    // Holds an extra SET clause that is appended to the update only when the
                    // status is PERDIDO. It sets the finish date and the loss reason.
                    string perdidoDtFinal = "";

                    if (cmbStatus.Text == "PERDIDO")
                    {
                        // The reason is cleared first, so a stale value from an earlier card is
                        // not saved if the dialog leaves motivo unset.
                        Principal.parametros.motivoperdidocrm = "";
                        Principal.Motivo_Perdido perdido = new Principal.Motivo_Perdido();
                        perdido.ShowDialog();
                        Principal.parametros.motivoperdidocrm = perdido.motivo;

                        perdidoDtFinal = " , DataFinalizacao = getdate(), MotivoPerdido = @MotivoPerdido";

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        // A lost card closes all of its agenda entries by marking them RESOLVIDO.
                        // This runs before the card row itself is updated.
                        comando.CommandText = "Update Agenda set Status = 'RESOLVIDO' where CodCRMC = @CodCRMC";
                        comando.Parameters.AddWithValue("@CodCRMC", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }

                    string concluidoDtFinal = "";
                    // CONCLUIDO also stamps DataFinalizacao and resolves the card's agenda
                    // entries. The message dialog is modal, so the update waits until the user
                    // closes it.
                    if (cmbStatus.Text == "CONCLUIDO")
                    {
                        concluidoDtFinal = " , DataFinalizacao = getdate()";

                        MensagemConluido mensagem = new MensagemConluido();
                        mensagem.ShowDialog();

                        conn.desconectar();
                        conn.conectar();
                        comando.Parameters.Clear();
                        comando.CommandText = "Update Agenda set Status = 'RESOLVIDO' where CodCRMC = @CodCRMC";
                        comando.Parameters.AddWithValue("@CodCRMC", txbCodigo.Text);
                        comando.ExecuteNonQuery();
                        conn.desconectar();
                    }


                    conn.desconectar();
                    conn.conectar();
                    comando.Parameters.Clear();
                    // When neither status applies, both fragments are empty strings and only leave
                    // extra spaces before WHERE, which SQL ignores.
                    comando.CommandText =
                        "update CRMC set Descricao = @Descricao, DataHoraUltimaGravacao = getdate()" +
                        ", UsuarioUltimaGravacao = @UsuarioUltimaGravacao, DataPrevisaoFechamento = @DataPrevisaoFechamento" +
                        ", Funil = @Funil, TotalServico = @TotalServico, TotalProduto = @TotalProduto, TotalGeral = @TotalGeral" +
                        ", UsuarioCard = @UsuarioCard, Status = @Status, CodCliente = @CodCliente, NomeCliente = @NomeCliente, Whats = @Whats, Ligacao = @Ligacao, Email = @Email, Telegram = @Telegram, EmailCliente = @EmailCliente, Telefone = @Telefone, Celular = @Celular " + perdidoDtFinal + " " + concluidoDtFinal +
                        " where Codigo = @Codigo";
                    comando.Parameters.AddWithValue("@Descricao", txbDescricaoCard.Text);
                    comando.Parameters.AddWithValue("@UsuarioUltimaGravacao", Principal.parametros.usuarioCRM ?? "");
                    comando.Parameters.AddWithValue("@DataPrevisaoFechamento", dataprevfecha);
                    comando.Parameters.AddWithValue("@Funil", funil);
                    comando.Parameters.AddWithValue("@TotalServico", totalservico);
                    comando.Parameters.AddWithValue("@TotalProduto", totalproduto);
                    comando.Parameters.AddWithValue("@TotalGeral", totalgeral);
                    comando.Parameters.AddWithValue("@UsuarioCard", cmbUsuario.Text);
                    comando.Parameters.AddWithValue("@Status", cmbStatus.Text);
                    comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                    comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                    comando.Parameters.AddWithValue("@Whats", (chkWhats.Checked == true ? "S" : "N"));
                    comando.Parameters.AddWithValue("@Ligacao", (chkLigacao.Checked ? "S" : "N"));
                    comando.Parameters.AddWithValue("@Email", (chkEmail.Checked ? "S" : "N"));
                    comando.Parameters.AddWithValue("@Telegram", (chkTelegram.Checked ? "S" : "N"));
                    comando.Parameters.AddWithValue("@EmailCliente", txbEmail.Text);
                    comando.Parameters.AddWithValue("@Telefone", txbTelefone.Text);
                    comando.Parameters.AddWithValue("@Celular", txbCelular.Text);
                    // This parameter is always added, even when the text does not reference it.
                    // The ?? "" matters because a null value passed to AddWithValue is sent as a
                    // missing parameter.
                    comando.Parameters.AddWithValue("@MotivoPerdido", Principal.parametros.motivoperdidocrm ?? "");
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    // Child rows of an existing card are replaced from the grids on every save, so
                    // rows removed from a grid also disappear from the database.
                    insereCRMProdutos(int.Parse(txbCodigo.Text));
                    insereCRMServicos(int.Parse(txbCodigo.Text));
                    insereCRMAnotacoes(int.Parse(txbCodigo.Text));
                    insereCRMEmail(int.Parse(txbCodigo.Text));

                }
            }
        }

        /// <summary>
        /// Loads the highest CRMC code into the codigocrm field, or 0 when the table is empty
        /// because of isnull. If the reader returns more than one row, the last row read wins.
        /// </summary>
        private void buscaCodigoCRM()
        {
            conn.desconectar();
            string query = "select isnull(max(codigo),0) as Codigo from CRMC";
            // conn.conectar() returns the connection that the command runs on.
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();
            SqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    codigocrm = Convert.ToInt32(reader["Codigo"]);
                }
            }
            conn.desconectar();
        }

        /// <summary>
        /// Replaces all CRMProdutos rows of the given card with the rows now in dgvProduto. The
        /// parameter shadows the codigocrm field. Grid cells are read as 0 item, 1 code, 2 name, 3
        /// unit, 4 unit price, 5 quantity, 6 total and 7 cost.
        /// </summary>
        public void insereCRMProdutos(int codigocrm)
        {
            conn.desconectar();

            string sqlProdutos =
                "insert into CRMProdutos(CodCRMC, CodProduto, NomeProduto, Quantidade, PrecoVenda, Unidade, " +
                "Iten, CodEmp, PrecoTotal, PrecoCusto, DescontoTotal) " +
                "values (@CodCRMC, @CodProduto, @NomeProduto, @Quantidade, @PrecoVenda, @Unidade, " +
                "@Iten, @CodEmp, @PrecoTotal, @PrecoCusto, @DescontoTotal)";

            try
            {
                conn.desconectar();
                conn.conectar();
                // The delete runs outside any transaction. If an insert below fails, the old rows
                // are already gone and only the rows inserted before the failure remain.
                comando.CommandText = "delete from CRMProdutos where CodCRMC = '" + codigocrm + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                for (int i = 0; i <= dgvProduto.RowCount - 1; i++)
                {
                    // A new command is built for each row, so parameters never pile up across
                    // iterations.
                    SqlCommand cmd = new SqlCommand(sqlProdutos, conn.conectar());

                    // Convert.ToString turns a null cell into "". The dot/comma swap then turns
                    // "1.234,50" into "1234.50".
                    string precototal = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value);
                    precototal = precototal.Replace(".", "");
                    precototal = precototal.Replace(',', '.');

                    string precovend = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value);
                    precovend = precovend.Replace(".", "");
                    precovend = precovend.Replace(',', '.');

                    string precocust = Convert.ToString(dgvProduto.Rows[i].Cells[7].Value);
                    precocust = precocust.Replace(".", "");
                    precocust = precocust.Replace(',', '.');

                    string quant = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value);
                    quant = quant.Replace(".", "");
                    quant = quant.Replace(',', '.');

                    cmd.Parameters.AddWithValue("@CodCRMC", codigocrm);
                    cmd.Parameters.AddWithValue("@CodProduto", (dgvProduto.Rows[i].Cells[1].Value));
                    cmd.Parameters.AddWithValue("@NomeProduto", (dgvProduto.Rows[i].Cells[2].Value));
                    cmd.Parameters.AddWithValue("@Quantidade", (quant));
                    cmd.Parameters.AddWithValue("@PrecoVenda", (precovend));
                    cmd.Parameters.AddWithValue("@Unidade", (dgvProduto.Rows[i].Cells[3].Value));
                    cmd.Parameters.AddWithValue("@Iten", (dgvProduto.Rows[i].Cells[0].Value));
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    cmd.Parameters.AddWithValue("@PrecoTotal", (precototal));
                    cmd.Parameters.AddWithValue("@PrecoCusto", (precocust));
                    // The discount total is always written as 0 here.
                    cmd.Parameters.AddWithValue("@DescontoTotal", 0);


                    cmd.CommandText = sqlProdutos;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro");
            }
        }

        /// <summary>
        /// Replaces all CRMServicos rows of the given card with the rows in dgvServico. Cells are
        /// read as 0 item, 1 code, 2 name, 3 unit price, 4 quantity, 5 total and 6 cost. Services
        /// have no unit column, so the indices differ from the product grid.
        /// </summary>
        public void insereCRMServicos(int codigocrm)
        {
            conn.desconectar();

            string sqlServicos =
                "insert into CRMServicos(CodCRMC, CodServico, NomeServico, Quantidade, PrecoVenda, " +
                "Iten, CodEmp, PrecoTotal, PrecoCusto) " +
                "values (@CodCRMC, @CodServico, @NomeServico, @Quantidade, @PrecoVenda, " +
                "@Iten, @CodEmp, @PrecoTotal, @PrecoCusto)";


            try
            {
                conn.desconectar();
                conn.conectar();
                // Old rows are removed first, so a save followed by another save does not
                // duplicate services.
                comando.CommandText = "delete from CRMServicos where CodCRMC = '" + codigocrm + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                for (int i = 0; i <= dgvServico.RowCount - 1; i++)
                {
                    SqlCommand cmd = new SqlCommand(sqlServicos, conn.conectar());

                    string precototal = Convert.ToString(dgvServico.Rows[i].Cells[5].Value);
                    precototal = precototal.Replace(".", "");
                    precototal = precototal.Replace(',', '.');

                    string precovend = Convert.ToString(dgvServico.Rows[i].Cells[3].Value);
                    precovend = precovend.Replace(".", "");
                    precovend = precovend.Replace(',', '.');

                    string precocust = Convert.ToString(dgvServico.Rows[i].Cells[6].Value);
                    precocust = precocust.Replace(".", "");
                    precocust = precocust.Replace(',', '.');

                    string quant = Convert.ToString(dgvServico.Rows[i].Cells[4].Value);
                    quant = quant.Replace(".", "");
                    quant = quant.Replace(',', '.');

                    cmd.Parameters.AddWithValue("@CodCRMC", codigocrm);
                    cmd.Parameters.AddWithValue("@CodServico", (dgvServico.Rows[i].Cells[1].Value));
                    cmd.Parameters.AddWithValue("@NomeServico", (dgvServico.Rows[i].Cells[2].Value));
                    cmd.Parameters.AddWithValue("@Quantidade", (quant));
                    cmd.Parameters.AddWithValue("@PrecoVenda", (precovend));
                    cmd.Parameters.AddWithValue("@Iten", (dgvServico.Rows[i].Cells[0].Value));
                    cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                    cmd.Parameters.AddWithValue("@PrecoTotal", (precototal));
                    cmd.Parameters.AddWithValue("@PrecoCusto", (precocust));

                    cmd.CommandText = sqlServicos;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro");
            }
        }


        /// <summary>
        /// Replaces the card's Agenda rows with the rows in dgvAgenda. Cells are read as 0 date, 1
        /// time, 2 description, 3 status, 4 client code, 5 client name and 6 client e-mail. Each
        /// inserted row gets MostrouAviso "N".
        /// </summary>
        public void insereAgenda(int codigocrm)
        {
            conn.desconectar();

            string sqlAgenda =
                "INSERT INTO Agenda(Descricao, DataAgendamento, HoraAgendamento, CodCliente, NomeCliente, EmailCliente, DataHoraUltimaGravacao," +
                " UsuarioUltimaGravacao, CodEmp, Status, MostrouAviso, CodCRMC) " +
                "VALUES (@Descricao, @DataAgendamento, @HoraAgendamento, @CodCliente, @NomeCliente, @EmailCliente, getdate()," +
                " @UsuarioUltimaGravacao, @CodEmp, @Status, @MostrouAviso, @CodCRMC)";

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from Agenda where CodCRMC = '" + codigocrm + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                for (int i = 0; i <= dgvAgenda.RowCount - 1; i++)
                {
                    SqlCommand cmd = new SqlCommand(sqlAgenda, conn.conectar());

                    string dtagenda = dgvAgenda.Rows[i].Cells[0].Value.ToString();
                    // Reparses the grid date and sends it as yyyy-MM-dd. A null cell throws on
                    // ToString, which lands in the catch and stops the remaining rows.
                    dtagenda = DateTime.Parse(dgvAgenda.Rows[i].Cells[0].Value.ToString()).ToString("yyyy-MM-dd");


                    cmd.Parameters.AddWithValue("@Descricao", (dgvAgenda.Rows[i].Cells[2].Value));
                    cmd.Parameters.AddWithValue("@DataAgendamento", (dtagenda));
                    cmd.Parameters.AddWithValue("@HoraAgendamento", (dgvAgenda.Rows[i].Cells[1].Value));
                    cmd.Parameters.AddWithValue("@CodCliente", (dgvAgenda.Rows[i].Cells[4].Value));
                    cmd.Parameters.AddWithValue("@NomeCliente", (dgvAgenda.Rows[i].Cells[5].Value));
                    cmd.Parameters.AddWithValue("@EmailCliente", (dgvAgenda.Rows[i].Cells[6].Value));
                    cmd.Parameters.AddWithValue("@UsuarioUltimaGravacao", parametros.usuarioCRM);
                    cmd.Parameters.AddWithValue("@Status", (dgvAgenda.Rows[i].Cells[3].Value));
                    cmd.Parameters.AddWithValue("@CodEmp", Principal.parametros.CodEmpresaCRM);
                    cmd.Parameters.AddWithValue("@MostrouAviso", "N");
                    cmd.Parameters.AddWithValue("@CodCRMC", (codigocrm));


                    cmd.CommandText = sqlAgenda;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro");
            }
        }

        /// <summary>
        /// Replaces the card's CRMAnotacao rows with dgvAnotacao. Cells are read as 0 date-time, 1
        /// note text and 2 funnel label.
        /// </summary>
        public void insereCRMAnotacoes(int codigocrm)
        {
            conn.desconectar();

            string sqlAnotacoes =
                "insert into CRMAnotacao(CodCRMC, Anotacao, DataHora, Funil) " +
                "values (@CodCRMC, @Anotacao, @DataHora, @Funil)";

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from CRMAnotacao where CodCRMC = '" + codigocrm + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                for (int i = 0; i <= dgvAnotacao.RowCount - 1; i++)
                {
                    SqlCommand cmd = new SqlCommand(sqlAnotacoes, conn.conectar());

                    string dataHora = dgvAnotacao.Rows[i].Cells[0].Value.ToString();
                    // Keeps seconds, so notes added within the same minute still sort in the order
                    // they were entered.
                    dataHora = DateTime.Parse(dgvAnotacao.Rows[i].Cells[0].Value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                    cmd.Parameters.AddWithValue("@CodCRMC", codigocrm);
                    cmd.Parameters.AddWithValue("@Anotacao", (dgvAnotacao.Rows[i].Cells[1].Value));
                    cmd.Parameters.AddWithValue("@DataHora", (dataHora));
                    // Here the funnel value is the radio button's caption taken from the grid, not
                    // the two-letter code stored on the card row.
                    cmd.Parameters.AddWithValue("@Funil", (dgvAnotacao.Rows[i].Cells[2].Value.ToString()));
                    cmd.CommandText = sqlAnotacoes;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro");
            }
        }

        /// <summary>
        /// Replaces the card's CRMEmail rows with dgvEmail. Cells are read as 0 date-time, 1
        /// address, 2 subject and 3 message body.
        /// </summary>
        public void insereCRMEmail(int codigocrm)
        {
            conn.desconectar();

            string sqlEmail =
                "insert into CRMEmail(CodCRMC, DataHora, Email, Assunto, Mensagem) " +
                "values (@CodCRMC, @DataHora, @Email, @Assunto, @Mensagem)";

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "delete from CRMEmail where CodCRMC = '" + codigocrm + "'";
                comando.ExecuteNonQuery();
                conn.desconectar();

                conn.conectar();
                for (int i = 0; i <= dgvEmail.RowCount - 1; i++)
                {
                    SqlCommand cmd = new SqlCommand(sqlEmail, conn.conectar());

                    string dataHora = dgvEmail.Rows[i].Cells[0].Value.ToString();
                    dataHora = DateTime.Parse(dgvEmail.Rows[i].Cells[0].Value.ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                    cmd.Parameters.AddWithValue("@CodCRMC", codigocrm);
                    cmd.Parameters.AddWithValue("@DataHora", (dataHora));
                    cmd.Parameters.AddWithValue("@Email", (dgvEmail.Rows[i].Cells[1].Value));
                    cmd.Parameters.AddWithValue("@Assunto", (dgvEmail.Rows[i].Cells[2].Value));
                    cmd.Parameters.AddWithValue("@Mensagem", (dgvEmail.Rows[i].Cells[3].Value));
                    cmd.CommandText = sqlEmail;
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Erro");
            }
        }


        /// <summary>
        /// Adding a note saves the whole card at once, which also inserts the card if it is new,
        /// and then reloads it through buscaCard. If the description is blank, salvarCard only
        /// warns, and the new grid row is not stored.
        /// </summary>
        private void btnInserirAnotacao_Click(object sender, EventArgs e)
        {
            if (txbAnotacao.Text != "")
            {
                insereGridAnotacao(DateTime.Now, txbAnotacao.Text);
                txbAnotacao.Text = "";
                txbAnotacao.Focus();
                salvarCard();
                buscaCard();
            }
        }

        /// <summary>
        /// Labels the note with the caption of the checked funnel radio button. Only five of the
        /// six buttons are tested here, so with radioImplantacao checked, or with none checked, the
        /// funnel column gets an empty string.
        /// </summary>
        private void insereGridAnotacao(DateTime data, string anotacao)
        {
            string funil = "";

            if (radioReuniaoAgendada.Checked == true)
            {
                funil = radioReuniaoAgendada.Text;
            }
            else if (radioEnvioProposta.Checked == true)
            {
                funil = radioEnvioProposta.Text;
            }
            else if (radioFollowUp.Checked == true)
            {
                funil = radioFollowUp.Text;
            }
            else if (radioNegociacao.Checked == true)
            {
                funil = radioNegociacao.Text;
            }
            else if (radioFechamento.Checked == true)
            {
                funil = radioFechamento.Text;
            }


            dgvAnotacao.Rows.Add(data, anotacao, funil);
            dgvAnotacao.ClearSelection();
        }

        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {

        }

        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A code of 0 means the card has never been saved, so there is no row to delete.
            if (int.Parse(txbCodigo.Text) == 0)
            {
                MessageBox.Show("Não pode excluir card antes de inserir!");
                txbDescricaoCard.Focus();
            }
            else
            {
                // MessageBox returns DialogResult.Yes, whose string "Yes" becomes "YES" when
                // upper-cased.
                if (MessageBox.Show("Deseja realmente excluir?", "Excluir", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    // The one @Codigo parameter is added once and reused by every delete below,
                    // because CommandText changes but the parameters are not cleared.
                    comando.Parameters.Clear();
                    comando.Parameters.AddWithValue("@Codigo", txbCodigo.Text);

                    conn.desconectar();
                    conn.conectar();
                    // Products, services and notes are deleted before the CRMC row and agenda
                    // entries and e-mails after it. None of the steps are caught, so an exception
                    // stops the sequence partway.
                    comando.CommandText = "delete from CRMProdutos where CodCRMC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from CRMServicos where CodCRMC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from CRMAnotacao where CodCRMC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from CRMC where Codigo = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    conn.conectar();
                    comando.CommandText = "delete from Agenda where CodCRMC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();
                    conn.conectar();
                    comando.CommandText = "delete from CRMEmail where CodCRMC = @Codigo";
                    comando.ExecuteNonQuery();
                    conn.desconectar();

                    MessageBox.Show("Cadastro Excluido com Sucesso!", "Cadastro", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    this.Close();
                }
                else
                {
                    // Choosing No keeps the card and only shows a warning.
                    MessageBox.Show("Cuidado, você pode perder informações", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void txbNomeProduto_KeyDown_1(object sender, KeyEventArgs e)
        {
        }

        private void txbQuantidade_KeyDown_1(object sender, KeyEventArgs e)
        {
            // 27 is the Escape key code. With no card code the form closes. Otherwise the product
            // grid and the product entry fields are cleared.
            if (e.KeyValue.Equals(27))
            {
                if (txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                    dgvProduto.Rows.Clear();

                    txbCodCliente.Text = "";
                    txbNomeProduto.Text = "";
                    txbCodProduto.Text = "";
                    txbNomeProduto.Text = "";
                    txbQuantidade.Text = "";
                    txbPrecoVenda.Text = "";
                    txbCodigo.Focus();
                    txbNomeCliente.Text = "";
                }


            }

            // Enter and leaving the field both run the same quantity handling.
            if (e.KeyCode == Keys.Return)
            {
                Quantidade();
            }
        }

        private void txbQuantidade_Leave_1(object sender, EventArgs e)
        {
            Quantidade();
        }

        /// <summary>
        /// Enter and leaving the field both recalculate from the unit price.
        /// </summary>
        private void txbPrecoVenda_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaPrecoUnitario();
            }
        }

        private void txbPrecoVenda_Leave_1(object sender, EventArgs e)
        {
            calculaPrecoUnitario();
        }

        /// <summary>
        /// Enter and leaving the field both recalculate from the total price.
        /// </summary>
        private void txbPrecoVendaTotal_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaPrecoTotal();
            }
        }

        private void txbPrecoVendaTotal_Leave_1(object sender, EventArgs e)
        {
            calculaPrecoTotal();
        }


   
    }
}
