/*
 * Looks up and fills the invoice header fields that the user identifies by typing into a name box:
 * the invoice type, the recipient (customer or supplier) and the carrier. Each lookup follows the
 * same pattern. Text that starts with a digit is treated as a code. Any other text is a partial
 * match on the name, where one row fills the boxes directly and several rows open a modal search
 * dialog whose choice comes back through the shared parametros fields. Every query goes through
 * the shared conn object, with conn.desconectar called before a query and conn.conectar supplying
 * its connection. The order of use matters: the recipient lookup refuses to run until the invoice
 * type has filled its code box, and it then derives the destination combo from the emitter's and
 * recipient's states. The file also prints a label-format DANFE for an already sent invoice,
 * queries the NFe service status using the company's certificate, and starts a preview emission.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using SizeF = System.Drawing.SizeF;

namespace Principal
{
    public partial class EmissaoNFE : Form
    {
        /// <summary>
        /// Resets the header of a new invoice, then resolves the invoice type typed into
        /// txbNomeTipoNotaFiscal. On success, both the code and name boxes hold the matched row,
        /// and the Saída/Entrada radios follow the type's SaidaEntrada column. On failure, the code
        /// box ends up empty, which makes txbNomeCliente_Leave refuse the recipient lookup.
        /// </summary>
        private void buscaTipoNotaFiscal()
        {
            // In the custom format strings, "/" is the current culture's date separator, not a
            // literal slash. The entry stamp keeps hours and minutes, while the exit date keeps
            // only the day.
            txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
            txbDataSaida.Text = DateTime.Now.ToString("dd/MM/yyyy");
            numeronota = 0;
            buscaNumeroNota();
            // Reset on every call, so anything typed in the observation box before the type lookup
            // is replaced by observacaopadraonotafiscal.
            txbObervacao.Text = observacaopadraonotafiscal;
            try
            {
                // An empty name clears only the code and returns early, so the Saída/Entrada
                // radios keep whatever state they had.
                if (txbNomeTipoNotaFiscal.Text == "")
                {
                    txbCodTipoNotaFiscal.Text = "";
                    return;
                }

                // Only the first character picks the mode. For example, "12" and "1A" both take
                // the code path, while "A1" does a description search.
                if (Char.IsDigit(txbNomeTipoNotaFiscal.Text[0]))
                {
                    try
                    {
                        // Each query calls conn.desconectar first, then passes conn.conectar() to
                        // the command and calls conn.conectar() again before executing. Every
                        // lookup in this file repeats that sequence.
                        conn.desconectar();
                        string CmdString =
                            "SELECT Codigo, Descricao FROM TipoNotaFiscal WHERE codigo = @codigo ";
                        SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeTipoNotaFiscal.Text);
                        conn.conectar();

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            // The result of Read is not checked. When no row has the code, reading
                            // dr[0] throws, and the catch below reports it as "not found".
                            dr.Read();
                            txbCodTipoNotaFiscal.Text = dr[0].ToString();
                            txbNomeTipoNotaFiscal.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the code lookup, not only a missing row, lands here. It
                        // empties both boxes and returns focus to the name box, so the later
                        // SaidaEntrada query is skipped because the code box is empty.
                        txbNomeTipoNotaFiscal.Focus();
                        txbCodTipoNotaFiscal.Text = "";
                        txbNomeTipoNotaFiscal.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbNomeTipoNotaFiscal.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    // The typed text may appear anywhere in Descricao. It is passed as a parameter
                    // and concatenated with the wildcards inside SQL, not in the C# string.
                    string CmdString = "SELECT Codigo, Descricao FROM TipoNotaFiscal WHERE Descricao like  '%' + @pesquisa + '%' ";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@pesquisa", txbNomeTipoNotaFiscal.Text);
                    conn.conectar();
                    SqlDataReader reader = cmd.ExecuteReader();
                    // An empty result is reported and both boxes are cleared before returning.
                    // This exits ahead of the SaidaEntrada query and the final disconnect below,
                    // so desconectar is called here too.
                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbNomeTipoNotaFiscal.Text = "";
                        txbCodTipoNotaFiscal.Text = "";
                        conn.desconectar();
                        txbNomeTipoNotaFiscal.Focus();
                        return;
                    }

                    // The loop reads every matching row but keeps only the last one, counting as
                    // it goes. The kept values are used only when exactly one row matched. For
                    // example, three matches give linhas = 3 and open the dialog instead.
                    int linhas = 0;
                    int codigo = 0;
                    string nome = "";
                    while (reader.Read())
                    {
                        // Convert.ToInt32 throws on a Codigo that is not a whole number. The outer
                        // catch then shows the exception text under "Erro".
                        codigo = System.Convert.ToInt32(reader[0].ToString());
                        nome = reader[1].ToString();
                        linhas++;
                    }

                    if (linhas == 1)
                    {
                        txbNomeTipoNotaFiscal.Text = nome;
                        txbCodTipoNotaFiscal.Text = codigo.ToString();
                    }
                    else
                    {
                        conn.desconectar();
                        // parametros.codigo is zeroed first so a code left over from an earlier
                        // search is not mistaken for a choice. A value still 0 after the dialog
                        // closes is treated as no selection.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeTipoNotaFiscal.Text;
                        PesquisaTipoNotaFiscal telaPesquisa = new PesquisaTipoNotaFiscal();
                        telaPesquisa.ShowDialog();
                        // On a selection, the dialog's description replaces the partial text the
                        // user typed.
                        if (parametros.codigo != 0)
                        {
                            txbNomeTipoNotaFiscal.Text = parametros.pesquisa;
                            txbCodTipoNotaFiscal.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            // Without a selection, the code is cleared but the typed text stays in
                            // the name box for another try.
                            txbCodTipoNotaFiscal.Text = "";
                            txbNomeTipoNotaFiscal.Focus();
                        }
                    }
                }

                conn.desconectar();


                // Runs only when a type code was settled by one of the paths above. SaidaEntrada
                // "S" checks radioSaida. Any other value, including an empty or null column
                // (DBNull.ToString() gives ""), checks radioEntrada.
                if (txbCodTipoNotaFiscal.Text != "")
                {
                    conn.desconectar();

                    string CmdString = "SELECT SaidaEntrada FROM TipoNotaFiscal WHERE codigo = @codigo ";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", txbCodTipoNotaFiscal.Text);
                    conn.conectar();

                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        dr.Read();
                        if (dr["SaidaEntrada"].ToString() == "S")
                            radioSaida.Checked = true;
                        else
                            radioEntrada.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports errors not caught by the inner code-path catch, such as failures in the
                // description search, the dialog or the SaidaEntrada query, using the exception's
                // own message.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txbNomeTipoNotaFiscal_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaving the recipient box first requires an invoice type. Without one, focus goes back
        /// to the type box and no lookup happens.
        /// </summary>
        private void txbNomeCliente_Leave(object sender, EventArgs e)
        {
            if (txbCodTipoNotaFiscal.Text == "")
            {
                MessageBox.Show("Deve ser informado o tipo de nota fiscal!");
                txbNomeTipoNotaFiscal.Focus();
                return;
            }
            else
            {
                // Only a checked radioCliente searches customers. Every other radio state searches
                // suppliers.
                if (radioCliente.Checked) buscaCliente();
                else buscaFornecedor();

                // The destination combo changes only when a recipient code was found, so a failed
                // lookup leaves its previous value. The state comparison is exact text. For
                // example, estadoEmitente "SP" with txbEstado "SP" gives "1 - Operação Interna",
                // while "RJ" (or "sp") gives "2 - Operação Interestadual".
                if (txbCodCliente.Text != "")
                {
                    if (estadoEmitente == txbEstado.Text)
                    {
                        cmbDestinoOperacao.Text = "1 - Operação Interna";
                    }
                    else
                        cmbDestinoOperacao.Text = "2 - Operação Interestadual";
                }
            }
        }

        /// <summary>
        /// Empties the code and the details of the invoice's customer or supplier. The name box is
        /// left as it is.
        /// </summary>
        private void limpaDestinatario()
        {
            // lblIBGE, lblFisicaJuridica and lblClienteFornecedor are not touched here, so after
            // clearing they still show the previous recipient's values.
            txbCodCliente.Text = "";
            txbCPF.Text = "";
            txbRG.Text = "";
            txbEndereco.Text = "";
            txbCidade.Text = "";
            txbBairro.Text = "";
            txbEstado.Text = "";
            txbContribuinteICMS.Text = "";
            txbCodTipoContribuinte.Text = "";
            txbNomeTipoContribuinte.Text = "";
            txbNumeroEndereco.Text = "";
            txbCEP.Text = "";
            txbEmail.Text = "";
        }

        /// <summary>
        /// Resolves the recipient among customers whose Inativo column is 'N', filling fourteen
        /// columns into the recipient boxes. A name search matches either Nome or Apelido. After
        /// resolving, it sets lblClienteFornecedor to "C". When a city is present, it also reads
        /// the city's IBGE value and the customer's FisicaJuridica.
        /// </summary>
        public void buscaCliente()
        {
            try
            {
                // An empty name clears only the code box. It returns before lblClienteFornecedor,
                // the other recipient boxes or the labels are updated.
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }

                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string CmdString =
                            "SELECT Codigo, Nome, CPF, RG, Endereco, NomeCidade, Bairro, UF, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte, NumeroEndereco, CEP, Email FROM Cliente WHERE Inativo = 'N' and codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                        // The typed text is bound as the code parameter, so a code belonging to an
                        // inactive customer finds no row and ends in the catch below.
                        cmd.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                        conn.conectar();

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            // The result of Read is not checked. A missing or inactive code makes
                            // dr[0] throw, which the catch turns into the not-found message.
                            dr.Read();
                            // Columns are read by position, so these indexes must follow the
                            // SELECT list order exactly. For example, index 11 is NumeroEndereco
                            // and 13 is Email. buscaFornecedor reads by name, and its SELECT
                            // orders the columns differently.
                            txbCodCliente.Text = dr[0].ToString();
                            txbNomeCliente.Text = dr[1].ToString();
                            txbCPF.Text = dr[2].ToString();
                            txbRG.Text = dr[3].ToString();
                            txbEndereco.Text = dr[4].ToString();
                            txbCidade.Text = dr[5].ToString();
                            txbBairro.Text = dr[6].ToString();
                            txbEstado.Text = dr[7].ToString();
                            txbContribuinteICMS.Text = dr[8].ToString();
                            txbCodTipoContribuinte.Text = dr[9].ToString();
                            txbNomeTipoContribuinte.Text = dr[10].ToString();
                            txbNumeroEndereco.Text = dr[11].ToString();
                            txbCEP.Text = dr[12].ToString();
                            txbEmail.Text = dr[13].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        txbNomeCliente.Focus();
                        // After clearing, execution continues to the code after the search
                        // branches. lblClienteFornecedor is still set to "C", but the IBGE query
                        // is skipped because limpaDestinatario emptied the city box.
                        txbNomeCliente.Text = "";
                        limpaDestinatario();
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    string CmdString =
                        "SELECT Codigo, Nome, CPF, RG, Endereco, NomeCidade, Bairro, UF, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte, NumeroEndereco, CEP, Email FROM Cliente WHERE Inativo = 'N' and (nome like  '%' + @pesquisa + '%' or Apelido like  '%' + @pesquisa + '%')";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@pesquisa", txbNomeCliente.Text);
                    conn.conectar();
                    SqlDataReader reader = cmd.ExecuteReader();
                    // No match clears the recipient and returns. This happens before
                    // lblClienteFornecedor and the IBGE/FisicaJuridica labels are updated, so
                    // those labels keep their old values.
                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbNomeCliente.Text = "";
                        limpaDestinatario();
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }

                    // As in the type search, each row overwrites these locals, so only the last
                    // row survives. They reach the boxes only when linhas is exactly 1.
                    int linhas = 0;
                    int codigo = 0;
                    string nome = "";
                    string cpf = "";
                    string rg = "";
                    string endereco = "";
                    string cidade = "";
                    string bairro = "";
                    string estado = "";
                    string contribuinteicms = "";
                    string codtipocontribuinte = "";
                    string nometipocontribuinte = "";
                    string numeroendereco = "";
                    string cep = "";
                    string email = "";
                    while (reader.Read())
                    {
                        codigo = System.Convert.ToInt32(reader[0].ToString());
                        nome = reader[1].ToString();
                        cpf = reader[2].ToString();
                        rg = reader[3].ToString();
                        endereco = reader[4].ToString();
                        cidade = reader[5].ToString();
                        bairro = reader[6].ToString();
                        estado = reader[7].ToString();
                        contribuinteicms = reader[8].ToString();
                        codtipocontribuinte = reader[9].ToString();
                        nometipocontribuinte = reader[10].ToString();
                        numeroendereco = reader[11].ToString();
                        cep = reader[12].ToString();
                        email = reader[13].ToString();
                        linhas++;
                    }


                    if (linhas == 1)
                    {
                        txbNomeCliente.Text = nome;
                        txbCodCliente.Text = codigo.ToString();
                        txbCPF.Text = cpf;
                        txbRG.Text = rg;
                        txbEndereco.Text = endereco;
                        txbCidade.Text = cidade;
                        txbBairro.Text = bairro;
                        txbEstado.Text = estado;
                        txbContribuinteICMS.Text = contribuinteicms;
                        txbCodTipoContribuinte.Text = codtipocontribuinte;
                        txbNomeTipoContribuinte.Text = nometipocontribuinte;
                        txbNumeroEndereco.Text = numeroendereco;
                        txbCEP.Text = cep;
                        txbEmail.Text = email;
                    }
                    else
                    {
                        conn.desconectar();
                        // parametros.codigo is zeroed so that 0 after the dialog means no choice.
                        // PesquisaCliente returns every detail through parametros fields named
                        // with the cliente suffix. It also returns codtipocontribuintenotafiscal,
                        // which is turned into text for the box.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;
                        PesquisaCliente telaPesquisa = new PesquisaCliente(false);
                        telaPesquisa.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                            txbCPF.Text = parametros.cpfcliente;
                            txbRG.Text = parametros.rgcliente;
                            txbEndereco.Text = parametros.enderecocliente;
                            txbCidade.Text = parametros.cidadecliente;
                            txbBairro.Text = parametros.bairrocliente;
                            txbEstado.Text = parametros.estadocliente;
                            txbContribuinteICMS.Text = parametros.contribuinteicmscliente;
                            txbCodTipoContribuinte.Text = parametros.codtipocontribuintenotafiscal.ToString();
                            txbNomeTipoContribuinte.Text = parametros.nometipocontribuintenotafiscal;
                            txbNumeroEndereco.Text = parametros.numeroenderecocliente;
                            txbCEP.Text = parametros.cependerecocliente;
                            txbEmail.Text = parametros.emailcliente;
                        }
                        else
                        {
                            // Cancelling the dialog clears the details but keeps the typed name,
                            // and the code stays empty. The caller then leaves the destination
                            // combo unchanged.
                            limpaDestinatario();
                            txbNomeCliente.Focus();
                        }
                    }
                }

                conn.desconectar();

                // Set on every path that reaches here, including a failed code lookup and a
                // cancelled dialog, as long as nothing threw outside the inner catch.
                lblClienteFornecedor.Text = "C";

                // Gated on the city box rather than the code. The IBGE value comes from the Cidade
                // row joined through the customer's CodCidade, not from the NomeCidade text shown
                // in the box. If the join finds no row, reading dr["IBGE"] throws and the outer
                // catch shows the error.
                if (txbCidade.Text != "")
                {
                    conn.desconectar();

                    string CmdString =
                        "select b.IBGE, a.FisicaJuridica from Cliente as a inner join Cidade as b on a.CodCidade = b.Codigo where a.Codigo = @codigo";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", txbCodCliente.Text);
                    conn.conectar();

                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        dr.Read();
                        lblIBGE.Text = dr["IBGE"].ToString();
                        lblFisicaJuridica.Text = dr["FisicaJuridica"].ToString();
                    }

                    conn.desconectar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirrors buscaCliente over the Fornecedor table. Differences: the address number comes
        /// from the Numero column, columns are read by name, the multi-match dialog is
        /// PesquisaFornecedor, and lblClienteFornecedor becomes "F". Supplier details travel
        /// through the same parametros fields that the customer search uses.
        /// </summary>
        public void buscaFornecedor()
        {
            try
            {
                if (txbNomeCliente.Text == "")
                {
                    txbCodCliente.Text = "";
                    return;
                }

                if (Char.IsDigit(txbNomeCliente.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string CmdString =
                            "SELECT Codigo, Nome, CPF, RG, Endereco, NomeCidade, Bairro, UF, Numero, CEP, Email, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte FROM Fornecedor WHERE Inativo = 'N' and codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                        // As with customers, only rows with Inativo = 'N' can match, so an
                        // inactive supplier's code is treated as not found.
                        cmd.Parameters.AddWithValue("@codigo", txbNomeCliente.Text);
                        conn.conectar();

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            dr.Read();
                            // Reading by column name keeps these assignments correct even though
                            // this SELECT lists Numero, CEP and Email before the ICMS columns,
                            // unlike the customer query.
                            txbCodCliente.Text = dr["Codigo"].ToString();
                            txbNomeCliente.Text = dr["Nome"].ToString();
                            txbCPF.Text = dr["CPF"].ToString();
                            txbRG.Text = dr["RG"].ToString();
                            txbEndereco.Text = dr["Endereco"].ToString();
                            txbCidade.Text = dr["NomeCidade"].ToString();
                            txbBairro.Text = dr["Bairro"].ToString();
                            txbEstado.Text = dr["UF"].ToString();
                            txbNumeroEndereco.Text = dr["Numero"].ToString();
                            txbCEP.Text = dr["CEP"].ToString();
                            txbEmail.Text = dr["Email"].ToString();
                            txbContribuinteICMS.Text = dr["ContribuinteICMS"].ToString();
                            txbCodTipoContribuinte.Text = dr["CodTipoContribuinte"].ToString();
                            txbNomeTipoContribuinte.Text = dr["NomeTipoContribuinte"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        txbNomeCliente.Focus();
                        // Clears the name and details after any failure in the code lookup.
                        // Execution then reaches the "F" assignment, with the IBGE query skipped
                        // because the city box is empty.
                        txbNomeCliente.Text = "";
                        limpaDestinatario();
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbNomeCliente.Focus();
                    }
                }
                else
                {
                    conn.desconectar();
                    string CmdString =
                        "SELECT Codigo, Nome, CPF, RG, Endereco, NomeCidade, Bairro, UF, Numero, CEP, Email, ContribuinteICMS, CodTipoContribuinte, NomeTipoContribuinte FROM Fornecedor WHERE Inativo = 'N' and (nome like  '%' + @pesquisa + '%' or Apelido like  '%' + @pesquisa + '%')";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@pesquisa", txbNomeCliente.Text);
                    conn.conectar();
                    SqlDataReader reader = cmd.ExecuteReader();
                    // No match clears the recipient and returns before lblClienteFornecedor or the
                    // IBGE labels change.
                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbNomeCliente.Text = "";
                        limpaDestinatario();
                        conn.desconectar();
                        txbNomeCliente.Focus();
                        return;
                    }

                    int linhas = 0;
                    int codigo = 0;
                    string nome = "";
                    string cpf = "";
                    string rg = "";
                    string endereco = "";
                    string cidade = "";
                    string bairro = "";
                    string estado = "";
                    string contribuinteicms = "";
                    string codtipocontribuinte = "";
                    string nometipocontribuinte = "";
                    string numeroendereco = "";
                    string cep = "";
                    string email = "";
                    while (reader.Read())
                    {
                        // Convert.ToInt32 throws if Codigo is not a whole number, which sends
                        // control to the outer catch with its raw message.
                        codigo = System.Convert.ToInt32(reader["Codigo"].ToString());
                        nome = reader["Nome"].ToString();
                        cpf = reader["CPF"].ToString();
                        rg = reader["RG"].ToString();
                        endereco = reader["Endereco"].ToString();
                        cidade = reader["NomeCidade"].ToString();
                        bairro = reader["Bairro"].ToString();
                        estado = reader["UF"].ToString();
                        numeroendereco = reader["Numero"].ToString();
                        cep = reader["CEP"].ToString();
                        email = reader["Email"].ToString();
                        contribuinteicms = reader["ContribuinteICMS"].ToString();
                        codtipocontribuinte = reader["CodTipoContribuinte"].ToString();
                        nometipocontribuinte = reader["NomeTipoContribuinte"].ToString();
                        linhas++;
                    }


                    if (linhas == 1)
                    {
                        txbNomeCliente.Text = nome;
                        txbCodCliente.Text = codigo.ToString();
                        txbCPF.Text = cpf;
                        txbRG.Text = rg;
                        txbEndereco.Text = endereco;
                        txbCidade.Text = cidade;
                        txbBairro.Text = bairro;
                        txbEstado.Text = estado;
                        txbNumeroEndereco.Text = numeroendereco;
                        txbCEP.Text = cep;
                        txbEmail.Text = email;
                        txbContribuinteICMS.Text = contribuinteicms;
                        txbCodTipoContribuinte.Text = codtipocontribuinte;
                        txbNomeTipoContribuinte.Text = nometipocontribuinte;
                    }
                    else
                    {
                        conn.desconectar();
                        // The chosen supplier comes back in the parametros fields with the cliente
                        // suffix, such as cpfcliente and estadocliente. Any screen that reads
                        // those fields sees the last search of either kind.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeCliente.Text;
                        PesquisaFornecedor telaPesquisa = new PesquisaFornecedor();
                        telaPesquisa.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeCliente.Text = parametros.pesquisa;
                            txbCodCliente.Text = parametros.codigo.ToString();
                            txbCPF.Text = parametros.cpfcliente;
                            txbRG.Text = parametros.rgcliente;
                            txbEndereco.Text = parametros.enderecocliente;
                            txbCidade.Text = parametros.cidadecliente;
                            txbBairro.Text = parametros.bairrocliente;
                            txbEstado.Text = parametros.estadocliente;
                            txbNumeroEndereco.Text = parametros.numeroenderecocliente;
                            txbCEP.Text = parametros.cependerecocliente;
                            txbEmail.Text = parametros.emailcliente;
                            txbContribuinteICMS.Text = parametros.contribuinteicmscliente;
                            txbCodTipoContribuinte.Text = parametros.codtipocontribuintenotafiscal.ToString();
                            txbNomeTipoContribuinte.Text = parametros.nometipocontribuintenotafiscal;
                        }
                        else
                        {
                            limpaDestinatario();
                            txbNomeCliente.Focus();
                        }
                    }
                }

                conn.desconectar();

                // Marks the recipient as a supplier. This is also reached after a failed code
                // lookup or a cancelled dialog.
                lblClienteFornecedor.Text = "F";

                if (txbCidade.Text != "")
                {
                    conn.desconectar();

                    // Same IBGE/FisicaJuridica lookup as for customers, joined through the
                    // supplier's CodCidade.
                    string CmdString =
                        "select b.IBGE, a.FisicaJuridica from Fornecedor as a inner join Cidade as b on a.CodCidade = b.Codigo where a.Codigo = @codigo";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", txbCodCliente.Text);
                    conn.conectar();

                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        dr.Read();
                        lblIBGE.Text = dr["IBGE"].ToString();
                        lblFisicaJuridica.Text = dr["FisicaJuridica"].ToString();
                    }

                    conn.desconectar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txbNomeProduto_Leave(object sender, EventArgs e)
        {
        }

        private void txbCFOP_Leave(object sender, EventArgs e)
        {
            BuscarCFOP();
        }

        /// <summary>
        /// Resolves the carrier in two steps. The first step settles only the code and name, using
        /// the same digit-or-name rule. The second step queries by the settled code to fill CPF,
        /// RG, address, city and UF. An empty name clears all seven carrier boxes and returns.
        /// </summary>
        private void txbNomeTransportadora_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txbNomeTransportadora.Text == "")
                {
                    txbCodTransportadora.Text = "";
                    txbCPFTransportadora.Text = "";
                    txbRGTransportadora.Text = "";
                    txbEnderecoTransportadora.Text = "";
                    txbCidadeTransportadora.Text = "";
                    txbUFTransportadora.Text = "";
                    return;
                }

                if (Char.IsDigit(txbNomeTransportadora.Text[0]))
                {
                    try
                    {
                        conn.desconectar();
                        string CmdString = "SELECT Codigo, Nome FROM Transportadora WHERE codigo = @codigo";
                        SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", txbNomeTransportadora.Text);
                        conn.conectar();

                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            // The result of Read is not checked. A code with no row makes dr[0]
                            // throw, and the catch clears every carrier box.
                            dr.Read();
                            txbCodTransportadora.Text = dr[0].ToString();
                            txbNomeTransportadora.Text = dr[1].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        txbNomeTransportadora.Focus();
                        txbCodTransportadora.Text = "";
                        txbNomeTransportadora.Text = "";
                        txbCPFTransportadora.Text = "";
                        txbRGTransportadora.Text = "";
                        txbEnderecoTransportadora.Text = "";
                        txbCidadeTransportadora.Text = "";
                        txbUFTransportadora.Text = "";
                        MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbNomeTransportadora.Focus();
                    }
                }
                else
                {
                    // Matches the typed text anywhere in the carrier's name. Unlike the customer
                    // and supplier searches, there is no nickname alternative.
                    string CmdString = "SELECT Codigo, Nome FROM Transportadora WHERE nome like  '%' + @pesquisa + '%'";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@pesquisa", txbNomeTransportadora.Text);
                    conn.conectar();
                    SqlDataReader reader = cmd.ExecuteReader();
                    // No match clears every carrier box and returns before the detail query.
                    if (!reader.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        txbCodTransportadora.Text = "";
                        txbNomeTransportadora.Text = "";
                        txbCPFTransportadora.Text = "";
                        txbRGTransportadora.Text = "";
                        txbEnderecoTransportadora.Text = "";
                        txbCidadeTransportadora.Text = "";
                        txbUFTransportadora.Text = "";
                        conn.desconectar();
                        txbNomeTransportadora.Focus();
                        return;
                    }

                    int linhas = 0;
                    int codigo = 0;
                    string nome = "";
                    // Only the last row is kept. It is used only when linhas ends at exactly 1,
                    // and two or more matches open PesquisaTransportadora.
                    while (reader.Read())
                    {
                        codigo = System.Convert.ToInt32(reader[0].ToString());
                        nome = reader[1].ToString();
                        linhas++;
                    }

                    if (linhas == 1)
                    {
                        txbNomeTransportadora.Text = nome;
                        txbCodTransportadora.Text = codigo.ToString();
                    }
                    else
                    {
                        conn.desconectar();
                        // The dialog only returns a code and a name. The other carrier details
                        // come from the detail query below, keyed on that code.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbNomeTransportadora.Text;
                        PesquisaTransportadora telaPesquisa = new PesquisaTransportadora();
                        telaPesquisa.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbNomeTransportadora.Text = parametros.pesquisa;
                            txbCodTransportadora.Text = parametros.codigo.ToString();
                        }
                        else
                        {
                            // Clearing the code here sends control to the else branch below, which
                            // also empties the carrier's detail boxes.
                            txbCodTransportadora.Text = "";
                            txbNomeTransportadora.Focus();
                        }
                    }
                }

                // Runs after every successful resolution, whether by code, by a single match or by
                // the dialog, and overwrites all five detail boxes from the Transportadora row.
                if (txbCodTransportadora.Text != "")
                {
                    conn.desconectar();

                    string CmdString =
                        "SELECT Codigo, Nome, Endereco, Cidade, Cpf, Rg, UF FROM Transportadora WHERE codigo = @codigo";
                    SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
                    cmd.Parameters.AddWithValue("@codigo", txbCodTransportadora.Text);
                    conn.conectar();

                    using (IDataReader dr = cmd.ExecuteReader())
                    {
                        dr.Read();
                        txbCPFTransportadora.Text = dr["Cpf"].ToString();
                        txbRGTransportadora.Text = dr["Rg"].ToString();
                        txbEnderecoTransportadora.Text = dr["Endereco"].ToString();
                        txbCidadeTransportadora.Text = dr["Cidade"].ToString();
                        txbUFTransportadora.Text = dr["UF"].ToString();
                    }
                }
                else
                {
                    //Isso retira qualquer dado de endereço caso alterasse de transportadora
                    txbCPFTransportadora.Text = "";
                    txbRGTransportadora.Text = "";
                    txbEnderecoTransportadora.Text = "";
                    txbCidadeTransportadora.Text = "";
                    txbUFTransportadora.Text = "";
                }

                // A single disconnect covers both the detail query and the clearing branch.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void radioCliente_Click(object sender, EventArgs e)
        {
            // Both radio click handlers run the same test on the current checked state, so the
            // label follows whichever radio ends up checked. If neither is checked, the label is
            // left as it was.
            if (radioCliente.Checked)
                lblCliFor.Text = "Cliente";
            else if (radioFornecedor.Checked)
                lblCliFor.Text = "Fornecedor";
        }

        private void radioFornecedor_Click(object sender, EventArgs e)
        {
            // Same logic as radioCliente_Click, repeated in this handler.
            if (radioCliente.Checked)
                lblCliFor.Text = "Cliente";
            else if (radioFornecedor.Checked)
                lblCliFor.Text = "Fornecedor";
        }

        private void imprimirModoEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs an invoice number already loaded into txbCodigo. That number, the company code
            // and model 'NFE' select the NotaFiscalC row.
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve ser buscado uma nota para realizar a impressão!");
                return;
            }

            string nomearquivo = "";
            string dataemissao = "";
            string caminhoarquivoemitida = "";
            string caminhoarquivocancelada = "";

            //Comando com SQL para buscar os dados da nota 
            conn.desconectar();

            // isnull turns a null NomeArquivoXML into "0". Together with an empty name, this is
            // treated as "no XML generated".
            string CmdString =
                "select isnull(NomeArquivoXML,0) as NomeArquivoXML, DataEmissao, XMLNFE, XMLCancelamento from NotaFiscalC where NumeroNota = @numeronota and CodEmp = @codemp and ModeloNota = 'NFE'";
            SqlCommand cmd = new SqlCommand(CmdString, conn.conectar());
            cmd.Parameters.AddWithValue("@numeronota", txbCodigo.Text);
            cmd.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            // If no row matches, nomearquivo stays empty, and the check below shows the "XML não
            // foi gerado" message.
            if (dr.Read())
            {
                dataemissao = dr["DataEmissao"].ToString();
                nomearquivo = dr["NomeArquivoXML"].ToString();
                caminhoarquivoemitida = dr["XMLNFE"].ToString();
                caminhoarquivocancelada = dr["XMLCancelamento"].ToString();
            }

            conn.desconectar();

            // Covers both a missing row and a row whose XML file name is null or empty.
            if (nomearquivo == "0" || nomearquivo == "")
            {
                MessageBox.Show("XML não foi gerado para essa nota!");
                return;
            }
            else
            {
                // Only an invoice whose status box reads exactly "ENVIADA" is shown. Any other
                // status ends the method with no message. The configuration asks Unidanfe to
                // display the XMLNFE path using the "DANFE_ETIQ" layout, without printing or
                // emailing.
                if (txbStatusNFe.Text == "ENVIADA")
                {
                    //Carrega o frontend do unidanfe e passar os caminhos do DANFE E DO XML.
                    Unimake.Unidanfe.Configurations.UnidanfeConfiguration unidanfe = new Unimake.Unidanfe.Configurations.UnidanfeConfiguration()
                    {
                        Arquivo = caminhoarquivoemitida,
                        Visualizar = true,
                        Imprimir = false,
                        EnviaEmail = false,
                        Configuracao = "DANFE_ETIQ"
                    };
                    Unimake.Unidanfe.UnidanfeServices.Execute(unidanfe);

                    return;
                }
            }
        }

        /// <summary>
        /// Queries the NFe status service for the emitter's state and environment, signing with the
        /// company's certificate, and shows the returned status code and reason in a message box.
        /// </summary>
        private void statusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Pegando o certificado digital da empresa.
                   string nomecertificado = "";

            conn.desconectar();
            string CmdStringbuscapar = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = @codigo";
            SqlCommand cmdbuscapar = new SqlCommand(CmdStringbuscapar, conn.conectar());
            cmdbuscapar.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
            conn.conectar();

            SqlDataReader drbuscapar = cmdbuscapar.ExecuteReader();
            if (drbuscapar.Read())
            {
                // isnull maps a null CertificadoDigital to "0", so "0" means no certificate is
                // configured and the check stops before anything is sent.
                if (drbuscapar["CertificadoDigital"].ToString() == "0")
                {
                    MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                    return;
                }

                nomecertificado = drbuscapar["CertificadoDigital"].ToString();
            }

            conn.desconectar();

            //Chamando as variaveis para utilizar no sistema.
            string thumbprint = nomecertificado;

            // The value stored in Empresa.CertificadoDigital is passed on as a thumbprint. The
            // lookup only finds a certificate if that column holds its thumbprint.
            Unimake.Security.Platform.CertificadoDigital certificado = new Unimake.Security.Platform.CertificadoDigital();

            //Buscar o certificado digital do computador.
            System.Security.Cryptography.X509Certificates.X509Certificate2 certificadoDigital = certificado.BuscarCertificadoDigital(thumbprint);

            //Consulta Status Serviço

            Unimake.Business.DFe.Xml.NFe.ConsStatServ consStatServ = new Unimake.Business.DFe.Xml.NFe.ConsStatServ
            {
                Versao = "4.00",
                CUF = UFEmitente(estadoEmitente),
                TpAmb = this.buscaAmbiente()
            };

            // The request is configured as a normal-emission NFe with the certificate found above.
            // The state code and environment come from UFEmitente(estadoEmitente) and
            // buscaAmbiente, set on consStatServ.
            Unimake.Business.DFe.Servicos.Configuracao configuracao = new Unimake.Business.DFe.Servicos.Configuracao
            {
                TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFe,
                TipoEmissao = Unimake.Business.DFe.Servicos.TipoEmissao.Normal,
                CertificadoDigital = certificadoDigital
            };

            Unimake.Business.DFe.Servicos.NFe.StatusServico servicoStatusServico = new Unimake.Business.DFe.Servicos.NFe.StatusServico(consStatServ, configuracao);
            servicoStatusServico.Executar();

            // Shows the numeric CStat followed by the XMotivo text taken from the service's
            // response.
            MessageBox.Show(servicoStatusServico.Result.CStat.ToString() + " " + servicoStatusServico.Result.XMotivo);
        }

        private void btnPrevia_Click(object sender, EventArgs e)
        {
            // The preview button calls criaNFE with the named argument previa set to true.
            criaNFE(previa: true);
        }
    }
}
