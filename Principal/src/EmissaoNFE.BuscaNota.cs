/*
 * Fills and clears a WinForms NF-e emission screen from SQL Server. It looks up the customer and
 * the company's next note number, loads a saved note's header, payments and referenced keys by
 * number and company, resets every field for a new note, and writes the product grid into
 * NotaFiscalD. Keyboard handlers drive the flow: Enter in the code box loads through
 * buscaNotaTudo, Escape clears or closes, and Enter elsewhere moves focus like Tab. The methods
 * share conn, parametros.CodEmpresa, the grids and the counters codigopagamento, iten and indice.
 * buscaNotaFiscalC must run before the other loaders, because it sets txbCodigo and
 * lblCodNotaFiscalC and later reads and inserts use them.
 */
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Sql;


namespace Principal
{
    public partial class EmissaoNFE : Form
    {
        /// <summary>
        /// Puts the company's next note number into txbNumeroNota and then either opens the
        /// customer search dialog, when no customer code is typed, or fills the customer fields
        /// from the Cliente row with that code.
        /// </summary>
        private void BuscarCliente()
        {
            // Locks the note-code box so a loaded note cannot be switched while a customer is
            // being set up; LimpaTela is what enables it again.
            txbCodigo.Enabled = false;

            conn.desconectar();

            // ProximaNFE is aliased as Codigo, so the reader below picks it up by that name.
            string sql1 = "SELECT ProximaNFE as Codigo from Empresa where Codigo = @CodEmpresa";
            SqlCommand cmd1 = new SqlCommand(sql1, conn.conectar());
            cmd1.Parameters.AddWithValue("@CodEmpresa", parametros.CodEmpresa.ToString());
            conn.conectar();
            using (SqlDataReader DR = cmd1.ExecuteReader())
            if (DR.HasRows)
            {
                // If several rows match, the last one read wins; if none match, txbNumeroNota
                // keeps whatever it held before.
                while (DR.Read())
                {
                    txbNumeroNota.Text = Convert.ToString(DR["Codigo"]);
                }
            }

            conn.desconectar();

           
            // An empty code means the user wants to pick a customer rather than type one.
            if (txbCodCliente.Text == "")
            {
                // Zeroing the shared value first lets a dialog closed without a choice be told
                // apart: the code stays 0 and the box stays empty. Only the code box is filled
                // here; the name and address fields are filled on a later call that finds the code
                // already typed.
                parametros.codigo = 0;
                buscaCliente f = new buscaCliente();
                f.ShowDialog();
                if (parametros.codigo != 0)
                    txbCodCliente.Text = parametros.codigo.ToString();
            }
            else
            {
                try
                {
                    conn.desconectar();

                    string sql = "SELECT Nome, CPF, ContribuinteICMS, RG, Endereco, Cidade, Bairro FROM Cliente WHERE codigo = @Codigo";
                    SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                    // The typed text goes in as it is, so a non-numeric code reaches the query and
                    // fails there, which also ends in the catch below.
                    cmd.Parameters.AddWithValue("@Codigo", txbCodCliente.Text);
                    conn.conectar();

                    using (IDataReader DR = cmd.ExecuteReader())
                    {
                        // The result of Read is not checked: with no matching row the first column
                        // access throws, and the catch treats that as "not found".
                        DR.Read();
                        txbNomeCliente.Text = DR[0].ToString();
                        txbCPF.Text = DR[1].ToString();
                        txbContribuinteICMS.Text = DR[2].ToString();
                        txbRG.Text = DR[3].ToString();
                        txbEndereco.Text = DR[4].ToString();
                        txbCidade.Text = DR[5].ToString();
                        txbBairro.Text = DR[6].ToString();
                    }
                }
                catch (Exception)
                {

                    // Only the code and name are cleared here; the CPF, RG, address and other
                    // customer fields keep their previous values.
                    txbCodCliente.Focus();
                    txbCodCliente.Text = "";
                    txbNomeCliente.Text = "";
                    MessageBox.Show("Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Form-level key handler: Escape first clears a loaded note and only asks to close the
        /// form when nothing is loaded; Enter acts as Tab.
        /// </summary>
        private void EmissaoNFE_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyValue.Equals((int)Keys.Escape))
            {
                // With a note code present, Escape clears the screen instead of leaving; the
                // return also skips the Enter check below.
                if (txbCodigo.Text != "")
                {
                    LimpaTela();
                    txbCodigo.Text = "";
                    txbCodigo.Focus();
                    return;
                }
                // DialogResult.Yes.ToString() gives "Yes", so upper-casing it and comparing with
                // "YES" detects the Yes button.
                if (MessageBox.Show("Confirma Saída?", "Nota Fiscal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                {
                    Close();
                }
                else
                {
                    // Answering No only shows a warning, and the form stays open with its data.
                    MessageBox.Show("Cuidado, você pode perder a nota", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            if (e.KeyCode == Keys.Return)
            {
                // "+" is the SendKeys Shift modifier, so Enter moves focus forward and Shift+Enter
                // moves it back, as Tab and Shift+Tab do.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}"); //concept for all controls
            }
        }

        private void EmissaoNFE_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return; marking it handled keeps it out of the focused
            // control, so Enter only moves focus through the KeyDown handler.
            if (e.KeyChar == 13)
            {
                e.Handled = true; //Disable for enter pressed
            }
        }

        /// <summary>
        /// Escape in the code box closes the form at once when the box is empty, with no
        /// confirmation, unlike the form-level handler; Enter loads or starts a note.
        /// </summary>
        private void txbCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals((int)Keys.Escape))
            {
                if(txbCodigo.Text == "")
                {
                    Close();
                }
                else
                {
                  // Empties the product grid before LimpaTela runs, and LimpaTela clears it again
                  // along with every other field.
                  dgvProduto.Rows.Clear();
                  LimpaTela();
                }
            }

            if (e.KeyCode == Keys.Return)
            {
                buscaNotaTudo();
            }
        }

        /// <summary>
        /// Refreshes the pending-note notice, then either prepares a new note (empty code) or loads
        /// the note whose number is typed.
        /// </summary>
        private void buscaNotaTudo()
        {
            listaNotas.Clear();
            // The list is replaced by the result of doc.buscaNFEPendente for the current company,
            // so the count below is for that company only.
            listaNotas = doc.buscaNFEPendente(parametros.CodEmpresa);
            // The button is shown only when at least one note is pending and is not hidden here
            // when none are. For example, 3 pending notes give "Existem 3  notas pendentes!", then
            // a line break and "Clique aqui para listar!".
            if (listaNotas.Count > 0)
            {
                btnNFEPendente.Visible = true;
                btnNFEPendente.Text = "Existem " + listaNotas.Count.ToString() + "  notas pendentes! \nClique aqui para listar!";
            }

            // Empty code: a new note gets the current date and time for emission and exit, and the
            // number comes from buscaNumeroNota.
            if (txbCodigo.Text == "")
            {
                txbDataAtual.Text = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm");
                txbDataSaida.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
                txbHoraSaidaNFe.Text = System.DateTime.Now.ToString("HH:mm");
                // Resetting first means the box shows whatever numeronota holds after
                // buscaNumeroNota returns, and 0 if it is left unchanged.
                numeronota = 0;
                buscaNumeroNota();
                txbNumeroNota.Text = Convert.ToString(numeronota);
                // Locked so the new note's number cannot be swapped for a lookup until LimpaTela
                // runs.
                txbCodigo.Enabled = false;
            }
            else
            {
                // Non-numeric text is rejected here, before buscaNotaFiscalC's own try block.
                int codigoNota;
                if (!Int32.TryParse(txbCodigo.Text, out codigoNota))
                {
                    MessageBox.Show("Registro não encontrado!", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbCodigo.Focus();
                    return;
                }
                // The header loads first because it rewrites txbCodigo from the record, and the
                // payment query reads txbCodigo. For example, typing "0042" parses to 42, the
                // header puts "42" back in the box, and the payments are then fetched for "42".
                buscaNotaFiscalC(codigoNota);
                buscaNotaFiscalPagamento();
                buscaNotaFiscalD();
                buscaNotaFiscalChaveReferenciada();
            }
        }

        /// <summary>
        /// Rebuilds the payment grid from NotaFiscalPagamento for the note in txbCodigo and the
        /// current company, numbering the rows from 1.
        /// </summary>
        private void buscaNotaFiscalPagamento()
        {
            // Restarts the row counter so the rows read below are numbered 1, 2, 3, and so on.
            codigopagamento = 0;
            // The DataSource is cleared before Rows.Clear because the grid cannot clear rows while
            // it is data-bound.
            dgvPagamento.DataSource = null;
            dgvPagamento.Rows.Clear();
            dgvPagamento.Refresh();
            conn.desconectar();
            // Style 103 in CONVERT formats the due date as dd/mm/yyyy text, which goes into the
            // grid unchanged.
            string sql = "SELECT MeioPagamento, IndicadorPagamento, Valor, convert(varchar, DataVencimento, 103) as DataVencimento FROM NotaFiscalPagamento WHERE NumeroNota  = @NumeroNota and CodEmp = @CodEmp";
            SqlCommand cmd = new SqlCommand(sql, conn.conectar());
            cmd.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
            cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // The value goes through text and is parsed with the current culture, then shown
                // with N2. Under pt-BR, 1500.5 becomes "1500,5", parses back to 1500.5 and shows
                // as "1.500,50".
                decimal valor = Decimal.Parse(reader["Valor"].ToString());
                codigopagamento = codigopagamento + 1;
                dgvPagamento.Rows.Add(codigopagamento, reader["MeioPagamento"].ToString(), reader["IndicadorPagamento"].ToString(), valor.ToString("N2"), reader["DataVencimento"].ToString());
                dgvPagamento.ClearSelection();
                // Scrolls so the row just added is visible, which leaves the last payment in view.
                dgvPagamento.FirstDisplayedScrollingRowIndex = dgvPagamento.RowCount - 1;
                // The totals are recomputed after every row, so after the loop they cover all
                // rows; with no rows they are not recomputed here.
                atualizaTotaisPagamento();
            }
            conn.desconectar();

        }

        /// <summary>
        /// Loads the NF-e header for the given number and the current company into the screen's
        /// fields; if no row is found or any field fails to convert, the screen is cleared and a
        /// "not found" message is shown.
        /// </summary>
        private void buscaNotaFiscalC(int codigonotafiscal)
        {
            conn.desconectar();
            try
            {
                conn.desconectar();
                // Only ModeloNota 'NFE' rows match. isnull turns missing transport quantities,
                // weights and freight into 0. CONVERT style 103 gives dd/mm/yyyy and style 14 cut
                // to 8 characters gives hh:mi:ss, so the date columns arrive as "dd/mm/yyyy
                // hh:mi:ss" text.
                string sql = "select Codigo, NumeroNota, CodCliente, NomeCliente, CPF, RG, ContribuinteICMS, Finalidade, Status, BaseICMS, ValorICMS, BaseICMSST, ValorICMSST, ValorIPI, TotalProdutos, TotalNota, Desconto, OutrasDespesas, DadosAdicionais, ModeloNota, DataHora, Usuario, CodTipoNotaFiscal, NomeTipoNotaFiscal, CodDestinoOperacao, NomeDestinoOperacao, Endereco, Cidade, Bairro, Estado, CodTipoContribuinte, NomeTipoContribuinte, NaturezaOperacao, NumeroEndereco, CEP, Email, Chave, IBGE, FisicaJuridica, CONVERT(VARCHAR(10), DataHoraEmissao, 103) + ' '  + convert(VARCHAR(8), DataHoraEmissao, 14) as DataHoraEmissao, CONVERT(VARCHAR(10), DataHoraSaida, 103) + ' '  + convert(VARCHAR(8), DataHoraSaida, 14) as DataHoraSaida, TotalIPIDevolvido, TipoTransportadora, CodTransportadora, NomeTransportadora, CNPJTransportadora, IETransportadora, EnderecoTransportadora, CidadeTransportadora, PlacaTransportadora, UFVeiculoTransportadora, isnull(QuantidadeTransportadora,0) as QuantidadeTransportadora, isnull(PesoBrutoTransportadora,0) as PesoBrutoTransportadora, isnull(PesoLiquidoTransportadora,0) as PesoLiquidoTransportadora, EspecieTransportadora, MarcaTransportadora, UFTransportadora, NumeroVolumeTransportadora, ClienteFornecedor, EntradaSaida, NumeroPedidoCliente, isnull(ValorFrete,0) ValorFrete from NotaFiscalC WHERE NumeroNota = @NumeroNota and CodEmp = @CodEmp and ModeloNota = 'NFE'";
                SqlCommand cmd = new SqlCommand(sql, conn.conectar());
                cmd.Parameters.AddWithValue("@NumeroNota", codigonotafiscal.ToString());
                cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                conn.conectar();
                using (IDataReader DR = cmd.ExecuteReader())
                {
                    // As in BuscarCliente, Read is not checked; with no row the first field access
                    // throws and the catch below handles it.
                    DR.Read();
                    // The loaded note's number is shown in txbCodigo, so the new-note number box
                    // is emptied.
                    txbNumeroNota.Text = "";
                    // This header key is what InsereNotaFiscalD uses as CodNotaFiscalC when
                    // txbCodigo is not empty.
                    lblCodNotaFiscalC.Text = DR["Codigo"].ToString();
                    // Writes back the stored number, so a typed value such as "0042" is replaced
                    // by the number as stored in NumeroNota.
                    txbCodigo.Text = DR["NumeroNota"].ToString();
                    txbCodTipoNotaFiscal.Text = DR["CodTipoNotaFiscal"].ToString();
                    txbNomeTipoNotaFiscal.Text = DR["NomeTipoNotaFiscal"].ToString();
                    txbCodCliente.Text = DR["CodCliente"].ToString();
                    txbNomeCliente.Text = DR["NomeCliente"].ToString();
                    txbCPF.Text = DR["CPF"].ToString();
                    txbRG.Text = DR["RG"].ToString();
                    txbEndereco.Text = DR["Endereco"].ToString();
                    txbCidade.Text = DR["Cidade"].ToString();
                    txbBairro.Text = DR["Bairro"].ToString();
                    txbEstado.Text = DR["Estado"].ToString();
                    txbContribuinteICMS.Text = DR["ContribuinteICMS"].ToString();
                    cmbFinalidade.Text = DR["Finalidade"].ToString();
                    cmbDestinoOperacao.Text = DR["NomeDestinoOperacao"].ToString();
                    txbCodTipoContribuinte.Text = DR["CodTipoContribuinte"].ToString();
                    txbNomeTipoContribuinte.Text = DR["NomeTipoContribuinte"].ToString();
                    txbNaturezaOperacao.Text = DR["NaturezaOperacao"].ToString();
                    txbStatusNFe.Text = DR["Status"].ToString();
                    txbDataAtual.Text = DR["DataHoraEmissao"].ToString();
                    // The dd/mm/yyyy text is parsed with the current culture, which has to read
                    // day before month; the result is then split into the date box and an HH:mm
                    // time box.
                    DateTime dataSaida = DateTime.Parse(DR["DataHoraSaida"].ToString());
                    txbDataSaida.Text = dataSaida.ToString("dd/MM/yyyy");
                    txbHoraSaidaNFe.Text = dataSaida.ToString("HH:mm");
                    txbObervacao.Text = DR["DadosAdicionais"].ToString();
                    txbNumeroEndereco.Text = DR["NumeroEndereco"].ToString();
                    txbCEP.Text = DR["CEP"].ToString();
                    txbEmail.Text = DR["Email"].ToString();
                    txbChaveNFE.Text = DR["Chave"].ToString();
                    lblIBGE.Text = DR["IBGE"].ToString();
                    lblFisicaJuridica.Text = DR["FisicaJuridica"].ToString();
                    // ValorFrete is wrapped in isnull, so a missing freight shows as zero
                    // formatted with N2.
                    txbValorFrete.Text = Decimal.Parse(DR["ValorFrete"].ToString()).ToString("N2");

                    // The tax and total columns below have no isnull, so a NULL one becomes an
                    // empty string, Decimal.Parse throws, and the catch clears the whole screen.
                    decimal valorBaseICMS = Decimal.Parse(DR["BaseICMS"].ToString());
                    lblBaseICMS.Text = valorBaseICMS.ToString("N2");

                    decimal valorICMS = Decimal.Parse(DR["ValorICMS"].ToString());
                    lblValorICMS.Text = valorICMS.ToString("N2");

                    decimal BaseICMSST = Decimal.Parse(DR["BaseICMSST"].ToString());
                    lblBaseICMSST.Text = BaseICMSST.ToString("N2");

                    decimal ValorICMSST = Decimal.Parse(DR["ValorICMSST"].ToString());
                    lblValorICMSST.Text = ValorICMSST.ToString("N2");

                    decimal ValorIPI = Decimal.Parse(DR["ValorIPI"].ToString());
                    lblValorIPI.Text = ValorIPI.ToString("N2");

                    decimal TotalProdutos = Decimal.Parse(DR["TotalProdutos"].ToString());
                    lblTotalProduto.Text = TotalProdutos.ToString("N2");

                    decimal TotalNota = Decimal.Parse(DR["TotalNota"].ToString());
                    lblTotalNota.Text = TotalNota.ToString("N2");

                    decimal OutrasDespesas = Decimal.Parse(DR["OutrasDespesas"].ToString());
                    txbOutrasDespesas.Text = OutrasDespesas.ToString("N2");

                    decimal Desconto = Decimal.Parse(DR["Desconto"].ToString());
                    txbDesconto.Text = Desconto.ToString("N2");

                    decimal TotalIPIDevolvido = Decimal.Parse(DR["TotalIPIDevolvido"].ToString());
                    txbValorIPIDevolvido.Text = TotalIPIDevolvido.ToString("N2");

                    // Status colours: PENDENTE red, ENVIADA blue, CANCELADA and INUTILIZADA black,
                    // and any other value green.
                    if (DR["Status"].ToString() == "PENDENTE") txbStatusNFe.ForeColor = System.Drawing.Color.Red;
                    else if (DR["Status"].ToString() == "ENVIADA") txbStatusNFe.ForeColor = System.Drawing.Color.Blue;
                    else if (DR["Status"].ToString() == "CANCELADA") txbStatusNFe.ForeColor = System.Drawing.Color.Black;
                    else if (DR["Status"].ToString() == "INUTILIZADA") txbStatusNFe.ForeColor = System.Drawing.Color.Black;
                    else txbStatusNFe.ForeColor = System.Drawing.Color.Green;

                    // A freight type that matches none of the six codes leaves the radio buttons
                    // as they were, which after LimpaTela is CIF.
                    if (DR["TipoTransportadora"].ToString() == "CIF") radioCIF.Checked = true;
                    else if (DR["TipoTransportadora"].ToString() == "DES") radioDES.Checked = true;
                    else if (DR["TipoTransportadora"].ToString() == "FOB") radioFOB.Checked = true;
                    else if (DR["TipoTransportadora"].ToString() == "REM") radioREM.Checked = true;
                    else if (DR["TipoTransportadora"].ToString() == "SEM") radioSEM.Checked = true;
                    else if (DR["TipoTransportadora"].ToString() == "TER") radioTER.Checked = true;
                    

                    
                    
                    txbCodTransportadora.Text = DR["CodTransportadora"].ToString();
                    txbNomeTransportadora.Text = DR["NomeTransportadora"].ToString();
                    txbCPFTransportadora.Text = DR["CNPJTransportadora"].ToString();
                    txbRGTransportadora.Text = DR["IETransportadora"].ToString();
                    txbEnderecoTransportadora.Text = DR["EnderecoTransportadora"].ToString();
                    txbCidadeTransportadora.Text = DR["CidadeTransportadora"].ToString();
                    txbPlacaTranportadora.Text = DR["PlacaTransportadora"].ToString();
                    cmbUFTransportadora.Text = DR["UFVeiculoTransportadora"].ToString();
                    // These three come through isnull, so a missing value shows as zero with two
                    // decimals.
                    decimal valorQuantidade = Decimal.Parse(DR["QuantidadeTransportadora"].ToString());
                    txbQuantidadeTransportadora.Text = valorQuantidade.ToString("N2");
                    decimal valorPesoBruto = Decimal.Parse(DR["PesoBrutoTransportadora"].ToString());
                    txbPesoBrutoTransportadora.Text = valorPesoBruto.ToString("N2");
                    decimal valorPesoLiquido = Decimal.Parse(DR["PesoLiquidoTransportadora"].ToString());
                    txbPesoLiquidoTransportadora.Text = valorPesoLiquido.ToString("N2");
                    txbEspecieTransportadora.Text = DR["EspecieTransportadora"].ToString();
                    txbMarcaTransportadora.Text =DR["MarcaTransportadora"].ToString();
                    txbUFTransportadora.Text = DR["UFTransportadora"].ToString();
                    txbNumeroVolumeTransportadora.Text = DR["NumeroVolumeTransportadora"].ToString();


                    // Only "F" marks a supplier; any other value, including an empty one, is
                    // treated as a customer.
                    if (DR["ClienteFornecedor"].ToString() == "F")
                    {
                        lblClienteFornecedor.Text = "F";
                        lblCliFor.Text = "Fornecedor";
                        radioFornecedor.Checked = true;
                    }
                    else
                    {
                        lblClienteFornecedor.Text = "C";
                        lblCliFor.Text = "Cliente";
                        radioCliente.Checked = true;
                    }

                    // Only "E" selects entry; anything else is shown as an exit note.
                    if (DR["EntradaSaida"].ToString() == "E")
                    {
                        radioEntrada.Checked = true;
                    }
                    else
                    {
                        radioSaida.Checked = true;
                    }
                    txbNumeroPedidoXPed.Text = DR["NumeroPedidoCliente"].ToString();
                    // Locks the code box while a note is loaded; LimpaTela enables it again.
                    txbCodigo.Enabled = false;
                }
            }
            catch (Exception)
            {
                // Any exception in the block lands here, not only a missing row, and the screen is
                // reset to new-note defaults.
                dgvProduto.Rows.Clear();
                LimpaTela();
                MessageBox.Show("Registro não encontrado!", "NFe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbCodigo.Focus();
            }

            conn.desconectar();
        }

        /// <summary>
        /// Resets every field, grid and counter to the state of a new, empty note and returns focus
        /// to the code box on the first tab.
        /// </summary>
        public void LimpaTela()
        {
            txbNumeroPedidoXPed.Text = "";
            // Setting SelectedIndex to 0 requires the combo to hold at least one item; an empty
            // list throws here.
            cmbOrigem.SelectedIndex = 0;
            // Money defaults are written as "0,00", the comma-decimal form the N2 values take
            // under pt-BR.
            txbValorFrete.Text = "0,00";
            // Empties the pending-note list without touching btnNFEPendente's visibility.
            listaNotas.Clear();
            radioSaida.Checked = true;
            txbUFTransportadora.Text = "";
            radioCliente.Checked = true;
            lblClienteFornecedor.Text = "C";
            datePagamento.Text = DateTime.Now.ToShortDateString();
            txbCodTransportadora.Text = "";
            txbNomeTransportadora.Text = "";
            txbCPFTransportadora.Text = "";
            txbRGTransportadora.Text = "";
            txbEnderecoTransportadora.Text = "";
            txbCidadeTransportadora.Text = "";
            txbQuantidadeTransportadora.Text = "0";
            txbPesoBrutoTransportadora.Text = "0";
            txbPesoLiquidoTransportadora.Text = "0";
            txbNumeroVolumeTransportadora.Text = "0";
            // CIF is the default freight type, the one buscaNotaFiscalC leaves in place when a
            // stored type matches none of its codes.
            radioCIF.Checked = true;
            txbPlacaTranportadora.Text = "";
            cmbUFTransportadora.Text = "";
            txbEspecieTransportadora.Text = "";
            txbMarcaTransportadora.Text = "";

            txbCodigo.Enabled = true;
            txbValorPagamento.Enabled = true;
            datePagamento.Enabled = true;
            btnInserirPagamento.Enabled = true;
            // indice, codigopagamento and iten are restarted so the next items and payments are
            // numbered from the start.
            indice = 0;
            dgvProduto.Rows.Clear();
            dgvPagamento.Rows.Clear();
            dgvChaveReferenciada.Rows.Clear();
            txbChaveReferenciada.Text = "";
            cmbMeioPagamento.SelectedIndex = 0;
            cmbIndPagamento.SelectedIndex = 0;
            codigopagamento = 0;
            txbValorPagamento.Text = "";
            lblTotalNotaPagamento.Text = "";
            lblTotalPagamento.Text = "";
            lblDiferenca.Text = "";
            txbNomeProduto.Text = "";
            txbStatusNFe.Text = "";
            txbChaveNFE.Text = "";
            lblTotalProduto.Text = "0,00";
            lblQuantidade.Text = "0";
            txbNumeroNota.Text = "";
            txbCodCliente.Text = "";
            txbNomeCliente.Text = "";
            lblQntEntrada.Text = "0";
            txbCEP.Text = "";
            txbNumeroEndereco.Text = "";
            txbEmail.Text = "";
            txbObervacao.Text = "";
            txbValorIPIDevolvido.Text = "0,00";
            // Item numbering restarts at 1 for the next product added.
            iten = 1;
            txbCodigo.Enabled = true;
            txbCodigo.Text = "";
            // Focus goes back to the code box so the next key pressed starts a lookup or a new
            // note.
            txbCodigo.Focus();
            txbICMS.Text = "0,00";
            txbICMSST.Text = "0,00";
            txbIPI.Text = "0,00";
            cmbCSOSN.Text = "";
            cmbCSTPISCOFINS.Text = "";
            txbNCM.Text = "";
            txbCFOP.Text = "";
            txbDescricaoCFOP.Text = "";
            // After the text is cleared, SelectedIndex -1 also removes any selected item from the
            // list.
            cmbCSTPISCOFINS.SelectedIndex = -1;
            cmbCSOSN.SelectedIndex = -1;
            cmbFinalidade.SelectedIndex = 0;
            txbCodTipoNotaFiscal.Text = "";
            txbNomeTipoNotaFiscal.Text = "";
            txbCodTipoContribuinte.Text = "";
            txbNomeTipoContribuinte.Text = "";
            txbDataAtual.Text = System.DateTime.Now.ToString("dd/MM/yyyy HH:mm");
            txbDataSaida.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            txbHoraSaidaNFe.Text = System.DateTime.Now.ToString("HH:mm");
            txbOutrasDespesas.Text = "0,00";
            txbDesconto.Text = "0,00";
            cmbDestinoOperacao.SelectedIndex = 0;
            // Set after SelectedIndex 0, so "NORMAL" is what the combo shows when that text
            // matches an item.
            cmbFinalidade.Text = "NORMAL";
            lblBaseICMS.Text = "0,00";
            lblValorICMS.Text = "0,00";
            lblBaseICMSST.Text = "0,00";
            lblValorICMSST.Text = "0,00";
            lblValorIPI.Text = "0,00";
            lblTotalNota.Text = "0,00";
            lblTotalProduto.Text = "0,00";
            txbContribuinteICMS.Text = "";
            txbCPF.Text = "";
            txbRG.Text = "";
            txbEndereco.Text = "";
            txbCidade.Text = "";
            txbBairro.Text = "";
            txbEstado.Text = "";
            txbNaturezaOperacao.Text = "";
            lblIBGE.Text = "";
            lblCodNotaFiscalC.Text = "";
            lblFisicaJuridica.Text = "";
            txbTotalTributosEstaduais.Text = "";
            txbTotalTributosNacionais.Text = "";
            // Returns the user to the first tab, whichever tab they were on.
            tabDados.SelectedTab = tabDadosNFE;
        }

        /// <summary>
        /// Inserts one NotaFiscalD row for each product grid row, taking the values from fixed cell
        /// positions, so the grid's column order must match the indices used here.
        /// </summary>
        public void InsereNotaFiscalD()
        {
            string sql3 = "insert into NotaFiscalD (CodNotaFiscalC, CodProduto, NomeProduto, Quantidade, PrecoUnitario, PrecoTotal, CSOSN, ICMS, ICMSST, CSTPisCofins, IPI, NCM, CFOP, DescricaoCFOP, CodEmp, Unidade, RedICMS, RedICMSST, IVA, CSTIPI, BaseICMS, ValorICMS, BaseICMSST, ValorICMSST, ImpEstUn, ImpNaciUN, CEST, EAN, NumeroNota, PercIPIDevolvido, ValorIPIDevolvido, ValorIPI, OrigemCST, BaseIPI, CodCSTIBSCBC, CodClassificacaoTributaria, AliquotaDiferido) " +
            "values (@CodNotaFiscalC, @CodProduto, @NomeProduto, @Quantidade, @PrecoUnitario, @PrecoTotal, @CSOSN, @ICMS, @ICMSST, " +
            "@CSTPisCofins, @IPI, @NCM, @CFOP, @DescricaoCFOP, @CodEmp, @Unidade, @RedICMS, @RedICMSST, @IVA, " +
            "@CSTIPI, @BaseICMS, @ValorICMS, @BaseICMSST, @ValorICMSST, @ImpEstUn, @ImpNaciUN, @CEST, @EAN, @NumeroNota, @PercIPIDevolvido, @ValorIPIDevolvido, @ValorIPI, @OrigemCST, @BaseIPI ,@CodCSTIBSCBC, @CodClassificacaoTributaria, @AliquotaDiferido)";
            // The rows go in one transaction: a failed row leaves none of them and sets
            // notaFiscalDFalhou, on which saving and sending stop.
            notaFiscalDFalhou = false;
            SqlTransaction transacao = null;
            try
            {
                // Each command below is built on conn.conectar() and bound to this transaction;
                // SqlClient requires a command's connection to be the one the transaction was
                // begun on.
                transacao = conn.conectar().BeginTransaction();
                for (int i = 0; i < this.dgvProduto.RowCount; i++)
                {

                    SqlCommand cmd = new SqlCommand(sql3, conn.conectar());
                    cmd.Transaction = transacao;
                    {
                        // Each numeric cell is turned from pt-BR text into dot-decimal text:
                        // thousand dots are removed, then the comma becomes a dot. For example,
                        // "1.234,56" becomes "1234,56" and then "1234.56", which SQL Server
                        // converts when it stores the value.
                        string vlrTotal = Convert.ToString(dgvProduto.Rows[i].Cells[6].Value); // Valor Total
                        vlrTotal = vlrTotal.Replace(".", ""); vlrTotal = vlrTotal.Replace(',', '.');
                        string vlrUnit = Convert.ToString(dgvProduto.Rows[i].Cells[4].Value); // Valor Unitario
                        vlrUnit = vlrUnit.Replace(".", ""); vlrUnit = vlrUnit.Replace(',', '.');
                        string quant = Convert.ToString(dgvProduto.Rows[i].Cells[5].Value); // Quantidade
                        quant = quant.Replace(".", ""); quant = quant.Replace(',', '.');
                        string icms = Convert.ToString(dgvProduto.Rows[i].Cells[8].Value); // ICMS
                        icms = icms.Replace(".", ""); icms = icms.Replace(',', '.');
                        string icmsst = Convert.ToString(dgvProduto.Rows[i].Cells[10].Value); // ICMS ST
                        icmsst = icmsst.Replace(".", ""); icmsst = icmsst.Replace(',', '.');
                        string ipi = Convert.ToString(dgvProduto.Rows[i].Cells[15].Value); // IPI
                        ipi = ipi.Replace(".", ""); ipi = ipi.Replace(',', '.');
                        string redICM = Convert.ToString(dgvProduto.Rows[i].Cells[9].Value); // Redução ICMS
                        redICM = redICM.Replace(".", ""); redICM = redICM.Replace(',', '.');
                        string redSTICM = Convert.ToString(dgvProduto.Rows[i].Cells[11].Value); // Redução ICMS ST
                        redSTICM = redSTICM.Replace(".", ""); redSTICM = redSTICM.Replace(',', '.');
                        string iva = Convert.ToString(dgvProduto.Rows[i].Cells[12].Value); // IVA
                        iva = iva.Replace(".", ""); iva = iva.Replace(',', '.');
                        string vlrBaseICMS = Convert.ToString(dgvProduto.Rows[i].Cells[19].Value); // Valor da Base ICMS
                        vlrBaseICMS = vlrBaseICMS.Replace(".", ""); vlrBaseICMS = vlrBaseICMS.Replace(',', '.');
                        string vlrICMS = Convert.ToString(dgvProduto.Rows[i].Cells[20].Value); // Valor da ICMS
                        vlrICMS = vlrICMS.Replace(".", ""); vlrICMS = vlrICMS.Replace(',', '.');
                        string vlrBaseICMSST = Convert.ToString(dgvProduto.Rows[i].Cells[21].Value); // Valor da Base ICMS ST
                        vlrBaseICMSST = vlrBaseICMSST.Replace(".", ""); vlrBaseICMSST = vlrBaseICMSST.Replace(',', '.');
                        string vlrICMSST = Convert.ToString(dgvProduto.Rows[i].Cells[22].Value); // Valor da ICMS ST
                        vlrICMSST = vlrICMSST.Replace(".", ""); vlrICMSST = vlrICMSST.Replace(',', '.');
                        string ImpEstUn = Convert.ToString(dgvProduto.Rows[i].Cells[23].Value); // Tributos
                        ImpEstUn = ImpEstUn.Replace(".", ""); ImpEstUn = ImpEstUn.Replace(',', '.');
                        string ImpNaciUn = Convert.ToString(dgvProduto.Rows[i].Cells[24].Value); // Tributos
                        ImpNaciUn = ImpNaciUn.Replace(".", ""); ImpNaciUn = ImpNaciUn.Replace(',', '.');
                        string percDevolvido = Convert.ToString(dgvProduto.Rows[i].Cells[28].Value); // Percentual IPI Devolvido
                        percDevolvido = percDevolvido.Replace(".", ""); percDevolvido = percDevolvido.Replace(',', '.');
                        string vlrDevolvido = Convert.ToString(dgvProduto.Rows[i].Cells[27].Value); // Valor IPI Devolvido
                        vlrDevolvido = vlrDevolvido.Replace(".", ""); vlrDevolvido = vlrDevolvido.Replace(',', '.');
                        string vlrIPI = Convert.ToString(dgvProduto.Rows[i].Cells[29].Value); // Valor IPI
                        vlrIPI = vlrIPI.Replace(".", ""); vlrIPI = vlrIPI.Replace(',', '.');
                        string vlrIPIBase = Convert.ToString(dgvProduto.Rows[i].Cells[31].Value); // Valor Base IPI
                        vlrIPIBase = vlrIPIBase.Replace(".", ""); vlrIPIBase = vlrIPIBase.Replace(',', '.');
                        string percDiferida = Convert.ToString(dgvProduto.Rows[i].Cells[34].Value); //Aliquota ICMS Diferida
                        percDiferida = percDiferida.Replace(".", ""); percDiferida = percDiferida.Replace(',', '.');

                        // A new note (empty code box) is linked by the codigonota field and the
                        // number in txbNumeroNota; a loaded note uses the header key in
                        // lblCodNotaFiscalC and the number in txbCodigo.
                        if (txbCodigo.Text == "")
                        {
                            cmd.Parameters.AddWithValue("@CodNotaFiscalC", codigonota);
                            cmd.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@CodNotaFiscalC", lblCodNotaFiscalC.Text);
                            cmd.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
                        }

                        // Raw cell values are passed as they are; a null value gives a parameter
                        // with no value, which SqlClient rejects as not supplied, and that also
                        // ends in the catch.
                        cmd.Parameters.AddWithValue("@CodProduto", dgvProduto.Rows[i].Cells[1].Value);
                        cmd.Parameters.AddWithValue("@NomeProduto", dgvProduto.Rows[i].Cells[2].Value);
                        cmd.Parameters.AddWithValue("@Quantidade", quant);
                        cmd.Parameters.AddWithValue("@PrecoUnitario", vlrUnit);
                        cmd.Parameters.AddWithValue("@PrecoTotal", vlrTotal);
                        cmd.Parameters.AddWithValue("@CSOSN", dgvProduto.Rows[i].Cells[7].Value);
                        cmd.Parameters.AddWithValue("@ICMS", icms);
                        cmd.Parameters.AddWithValue("@ICMSST", icmsst);
                        cmd.Parameters.AddWithValue("@CSTPisCofins", dgvProduto.Rows[i].Cells[13].Value);
                        cmd.Parameters.AddWithValue("@IPI", ipi);
                        // This is the only cell read with ToString(), so a null NCM cell throws
                        // here; the catch below takes back the rows inserted before it and shows
                        // the message.
                        cmd.Parameters.AddWithValue("@NCM", dgvProduto.Rows[i].Cells[16].Value.ToString());
                        cmd.Parameters.AddWithValue("@CFOP", dgvProduto.Rows[i].Cells[17].Value);
                        cmd.Parameters.AddWithValue("@DescricaoCFOP", dgvProduto.Rows[i].Cells[18].Value);
                        cmd.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa);
                        cmd.Parameters.AddWithValue("@Unidade", dgvProduto.Rows[i].Cells[3].Value);
                        cmd.Parameters.AddWithValue("@RedICMS", redICM);
                        cmd.Parameters.AddWithValue("@RedICMSST", redSTICM);
                        cmd.Parameters.AddWithValue("@IVA", iva);
                        cmd.Parameters.AddWithValue("@CSTIPI", dgvProduto.Rows[i].Cells[14].Value);
                        cmd.Parameters.AddWithValue("@BaseICMS", vlrBaseICMS);
                        cmd.Parameters.AddWithValue("@ValorICMS", vlrICMS);
                        cmd.Parameters.AddWithValue("@BaseICMSST", vlrBaseICMSST);
                        cmd.Parameters.AddWithValue("@ValorICMSST", vlrICMSST);
                        cmd.Parameters.AddWithValue("@ImpEstUn", ImpEstUn);
                        cmd.Parameters.AddWithValue("@ImpNaciUn", ImpNaciUn);
                        cmd.Parameters.AddWithValue("@CEST", dgvProduto.Rows[i].Cells[25].Value);
                        cmd.Parameters.AddWithValue("@EAN", dgvProduto.Rows[i].Cells[26].Value);
                        cmd.Parameters.AddWithValue("@PercIPIDevolvido", percDevolvido);
                        cmd.Parameters.AddWithValue("@ValorIPIDevolvido", vlrDevolvido);
                        cmd.Parameters.AddWithValue("@ValorIPI", vlrIPI);
                        cmd.Parameters.AddWithValue("@OrigemCST", dgvProduto.Rows[i].Cells[30].Value);
                        cmd.Parameters.AddWithValue("@BaseIPI", vlrIPIBase);
                        cmd.Parameters.AddWithValue("@CodCSTIBSCBC", dgvProduto.Rows[i].Cells[32].Value);
                        cmd.Parameters.AddWithValue("@CodClassificacaoTributaria", dgvProduto.Rows[i].Cells[33].Value);
                        cmd.Parameters.AddWithValue("@AliquotaDiferido", percDiferida);
                        cmd.CommandText = sql3;
                        cmd.ExecuteNonQuery();
                    }
                }
                // Committed only after every row has been inserted, so the items are stored all
                // together or not at all.
                transacao.Commit();
            }
            catch (Exception erro)
            {
                // The null check covers a failure in BeginTransaction itself, when no transaction
                // exists yet to roll back.
                transacao?.Rollback();
                notaFiscalDFalhou = true;
                MessageBox.Show(erro.Message, "Mensagem", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The first tab is selected whether the inserts succeeded or failed.
            tabDados.SelectedTab = tabDadosNFE;
        }

        /// <summary>
        /// Leaving this box runs the customer lookup, which searches the Cliente table with the
        /// code typed in txbCodCliente.
        /// </summary>
        private void txbCodFornecedor_Leave(object sender, EventArgs e)
        {
            BuscarCliente();
        }
    }
}
