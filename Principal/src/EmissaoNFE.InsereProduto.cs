/*
 * Handles the editing side of an electronic invoice (NF-e) form: saving its header, deleting the
 * latest note, loading a product's tax rule, adding computed item rows to the product grid, and
 * proposing the next note number. Product data flows from buscaTributacaoProduto, which fills
 * price and tax rates into the entry boxes, through the quantity and price handlers, which refresh
 * the line total, into btnInserir_Click_1, which computes ICMS, ST, IPI and tax-estimate amounts,
 * appends a grid row and resets the boxes. Money and rates sit in the controls as comma-decimal
 * text such as "1.234,56" and are either read with decimal.Parse or rewritten to dot-decimal
 * strings before going to SQL Server. The methods share the conn object, the comando command,
 * running fields such as totalprodutos, valortotalnota, qtdentrada, iten and itenrodape, and the
 * proximanfeemitente counter that both deletion and numbering read.
 */
using ACBrLib.Core;
using ACBrLib.Core.MDFe;
using ACBrLib.Core.NFe;
using Centralizador;
using MetroFramework;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.ServiceProcess;
using System.Globalization;
using System.Reflection.Emit;
using System.Globalization;
using System.Net.Mail;
using System.Data.SqlClient;
using MetroFramework.Controls;
using ACBrLib.BAL;
using RestSharp;
using Principal.Variaveis;
using Principal.Apagar;


namespace Principal
{
    public partial class EmissaoNFE : Form
    {
        /// <summary>
        /// Writes the form's header state back to the existing NotaFiscalC row of the current
        /// company and model NFE. Amounts are turned into dot-decimal strings, the date and hour
        /// fields are rebuilt as sortable strings, and all of it is sent in a single UPDATE through
        /// the shared comando. The date parsing runs before the try block, so an unparsable date or
        /// hour throws to the caller instead of reaching the message box below.
        /// </summary>
        private void atualizaNotaFiscalC()
        {
            string dataEmissao = txbDataAtual.Text;
            // The emission date is parsed with the current culture and re-emitted in
            // year-month-day order with hours and minutes, so the stored text no longer depends on
            // how the box displays it; the plain read just above is overwritten.
            dataEmissao = DateTime.Parse(txbDataAtual.Text).ToString("yyyy-MM-dd HH:mm");

            string dataSaida = txbDataSaida.Text;
            dataSaida = DateTime.Parse(txbDataSaida.Text).ToString("yyyy-MM-dd");

            // Only the date part of the exit date is kept and joined with the typed hour,
            // producing the "yyyy-MM-dd HH:mm" shape that the exact parse below requires.
            string tempo = dataSaida + " " + txbHoraSaidaNFe.Text;

            string formatString = "yyyy-MM-dd HH:mm";
            formatString = "yyyy-MM-dd HH:mm";
            // ParseExact with the invariant culture demands two-digit hours and minutes separated
            // by a colon, so an hour typed as "8:05" or "08h05" throws FormatException here; the
            // parsed value is then written out again with seconds added.
            DateTime sqlDate = DateTime.ParseExact(tempo, formatString, CultureInfo.InvariantCulture);

            string dataHoraSaida = sqlDate.ToString("yyyy-MM-dd HH:mm:ss");

            // Each amount goes from display form to dot-decimal: thousands dots are removed first
            // and only then does the comma become the decimal point, so "1.234,56" becomes
            // "1234.56"; in the opposite order the new decimal point would be removed as well.
            string tp = lblTotalProduto.Text;
            tp = tp.Replace(".", "");
            tp = tp.Replace(',', '.');

            string tn = lblTotalNota.Text;
            tn = tn.Replace(".", "");
            tn = tn.Replace(',', '.');

            string desc = txbDesconto.Text;
            desc = desc.Replace(".", "");
            desc = desc.Replace(',', '.');

            string outras = txbOutrasDespesas.Text;
            outras = outras.Replace(".", "");
            outras = outras.Replace(',', '.');

            string bicms = lblBaseICMS.Text;
            bicms = bicms.Replace(".", "");
            bicms = bicms.Replace(',', '.');

            string vicms = lblValorICMS.Text;
            vicms = vicms.Replace(".", "");
            vicms = vicms.Replace(',', '.');

            string bicmsst = lblBaseICMSST.Text;
            bicmsst = bicmsst.Replace(".", "");
            bicmsst = bicmsst.Replace(',', '.');

            string vicmsst = lblValorICMSST.Text;
            vicmsst = vicmsst.Replace(".", "");
            vicmsst = vicmsst.Replace(',', '.');

            string vipi = lblValorIPI.Text;
            vipi = vipi.Replace(".", "");
            vipi = vipi.Replace(',', '.');


            string vIPIDevolvido = txbValorIPIDevolvido.Text;
            vIPIDevolvido = vIPIDevolvido.Replace(".", "");
            vIPIDevolvido = vIPIDevolvido.Replace(',', '.');

            string quantidadeTransportadora = txbQuantidadeTransportadora.Text;
            quantidadeTransportadora = quantidadeTransportadora.Replace(".", "");
            quantidadeTransportadora = quantidadeTransportadora.Replace(',', '.');

            string pesoBrutoTransportadora = txbPesoBrutoTransportadora.Text;
            pesoBrutoTransportadora = pesoBrutoTransportadora.Replace(".", "");
            pesoBrutoTransportadora = pesoBrutoTransportadora.Replace(',', '.');

            string pesoLiquidoTransportadora = txbPesoLiquidoTransportadora.Text;
            pesoLiquidoTransportadora = pesoLiquidoTransportadora.Replace(".", "");
            pesoLiquidoTransportadora = pesoLiquidoTransportadora.Replace(',', '.');

            string valorFrete = txbValorFrete.Text;
            valorFrete = valorFrete.Replace(".", "");
            valorFrete = valorFrete.Replace(',', '.');

            // The freight mode comes from the first checked radio button in this order; with none
            // checked an empty string is stored.
            string tipoTransportadora = "";
            if (radioCIF.Checked) tipoTransportadora = "CIF";
            else if (radioDES.Checked) tipoTransportadora = "DES";
            else if (radioFOB.Checked) tipoTransportadora = "FOB";
            else if (radioREM.Checked) tipoTransportadora = "REM";
            else if (radioSEM.Checked) tipoTransportadora = "SEM";
            else if (radioTER.Checked) tipoTransportadora = "TER";

            // The destination code is the combo position plus one, so the first entry gives 1 and
            // no selection (index -1) gives 0.
            int codDestinoOperacao = cmbDestinoOperacao.SelectedIndex + 1;

            // Direction defaults to S and becomes E only when the entry radio button is checked.
            string E_S = "S";
            if (radioEntrada.Checked) E_S = "E";

            try
            {
                conn.desconectar();

                conn.conectar();

                // Freight mode, destination code, both timestamps, direction and company code are
                // written directly into the SQL text, while every other value goes in as a
                // parameter, the amounts as the dot-decimal strings built above. The WHERE clause
                // also pins ModeloNota to NFE and the current company, so no row of another model
                // or company can change.
                comando.CommandText = "update NotaFiscalC set CodCliente = @CodCliente, NomeCliente = @NomeCliente, CPF = @CPF, RG = @RG, ContribuinteICMS = @ContribuinteICMS, Finalidade = @Finalidade, Status = @Status, BaseICMS = @BaseICMS, ValorICMS = @ValorICMS, BaseICMSST = @BaseICMSST, ValorICMSST = @ValorICMSST, ValorIPI = @ValorIPI, TotalProdutos = @TotalProdutos, TotalNota = @TotalNota, Desconto = @Desconto, OutrasDespesas = @OutrasDespesas," +
                    " DadosAdicionais = @DadosAdicionais, ModeloNota = 'NFE',  Usuario = @Usuario, CodTipoNotaFiscal = @CodTipoNotaFiscal, NomeTipoNotaFiscal = @NomeTipoNotaFiscal, CodDestinoOperacao = '" + codDestinoOperacao.ToString() + "', NomeDestinoOperacao = @NomeDestinoOperacao, NaturezaOperacao = @NaturezaOperacao, Endereco = @Endereco, Bairro = @Bairro, Estado = @Estado, CodTipoContribuinte = @CodTipoContribuinte, NomeTipoContribuinte = @NomeTipoContribuinte, NumeroEndereco = @NumeroEndereco, CEP = @CEP, Email = @Email, IBGE = @IBGE, Cidade = @Cidade, FisicaJuridica = @FisicaJuridica, TotalIPIDevolvido = @TotalIPIDevolvido, TipoTransportadora = '" + tipoTransportadora + "', CodTransportadora = @CodTransportadora, NomeTransportadora = @NomeTransportadora, CNPJTransportadora = @CNPJTransportadora, IETransportadora = @IETransportadora, EnderecoTransportadora = @EnderecoTransportadora, CidadeTransportadora = @CidadeTransportadora, PlacaTransportadora = @PlacaTransportadora, UFVeiculoTransportadora = @UFVeiculoTransportadora," +
                    " QuantidadeTransportadora = @QuantidadeTransportadora, PesoBrutoTransportadora = @PesoBrutoTransportadora, PesoLiquidoTransportadora = @PesoLiquidoTransportadora, EspecieTransportadora = @EspecieTransportadora, MarcaTransportadora = @MarcaTransportadora, UFTransportadora = @UFTransportadora, NumeroVolumeTransportadora = @NumeroVolumeTransportadora, ClienteFornecedor = @ClienteFornecedor, DataHoraSaida = '" + dataHoraSaida + "', DataHoraEmissao = '" + dataEmissao + "', EntradaSaida = '" + E_S + "', NumeroPedidoCliente = @NumeroPedidoCliente, ValorFrete = @ValorFrete where NumeroNota = @NumeroNota and CodEmp = '" + parametros.CodEmpresa.ToString() + "' and ModeloNota = 'NFE'";
                // comando is a shared object, so its parameter list is emptied first to keep
                // parameters from an earlier statement from being sent with this one.
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@CodCliente", txbCodCliente.Text);
                comando.Parameters.AddWithValue("@NomeCliente", txbNomeCliente.Text);
                comando.Parameters.AddWithValue("@CPF", txbCPF.Text);
                comando.Parameters.AddWithValue("@RG", txbRG.Text);
                comando.Parameters.AddWithValue("@ContribuinteICMS", txbContribuinteICMS.Text);
                comando.Parameters.AddWithValue("@Finalidade", cmbFinalidade.Text);
                comando.Parameters.AddWithValue("@Status", txbStatusNFe.Text);
                comando.Parameters.AddWithValue("@BaseICMS", bicms);
                comando.Parameters.AddWithValue("@ValorICMS", vicms);
                comando.Parameters.AddWithValue("@BaseICMSST", bicmsst);
                comando.Parameters.AddWithValue("@ValorICMSST", vicmsst);
                comando.Parameters.AddWithValue("@ValorIPI", vipi);
                comando.Parameters.AddWithValue("@TotalProdutos", tp);
                comando.Parameters.AddWithValue("@TotalNota", tn);
                comando.Parameters.AddWithValue("@Desconto", desc);
                comando.Parameters.AddWithValue("@OutrasDespesas", outras);
                comando.Parameters.AddWithValue("@DadosAdicionais", txbObervacao.Text);
                comando.Parameters.AddWithValue("@Usuario", "" + parametros.usuario);
                comando.Parameters.AddWithValue("@CodTipoNotaFiscal", txbCodTipoNotaFiscal.Text);
                comando.Parameters.AddWithValue("@NomeTipoNotaFiscal", txbNomeTipoNotaFiscal.Text);
                comando.Parameters.AddWithValue("@NomeDestinoOperacao", cmbDestinoOperacao.Text);
                comando.Parameters.AddWithValue("@NaturezaOperacao", txbNaturezaOperacao.Text);
                comando.Parameters.AddWithValue("@Endereco", txbEndereco.Text);
                comando.Parameters.AddWithValue("@Bairro", txbBairro.Text);
                comando.Parameters.AddWithValue("@Estado", txbEstado.Text);
                comando.Parameters.AddWithValue("@CodTipoContribuinte", txbCodTipoContribuinte.Text);
                comando.Parameters.AddWithValue("@NomeTipoContribuinte", txbNomeTipoContribuinte.Text);
                comando.Parameters.AddWithValue("@NumeroEndereco", txbNumeroEndereco.Text);
                comando.Parameters.AddWithValue("@CEP", txbCEP.Text);
                comando.Parameters.AddWithValue("@Email", txbEmail.Text);
                comando.Parameters.AddWithValue("@IBGE", lblIBGE.Text);
                comando.Parameters.AddWithValue("@Cidade", txbCidade.Text);
                comando.Parameters.AddWithValue("@FisicaJuridica", lblFisicaJuridica.Text);
                comando.Parameters.AddWithValue("@TotalIPIDevolvido", vIPIDevolvido);
                comando.Parameters.AddWithValue("@CodTransportadora", txbCodTransportadora.Text);
                comando.Parameters.AddWithValue("@NomeTransportadora", txbNomeTransportadora.Text);
                comando.Parameters.AddWithValue("@CNPJTransportadora", txbCPFTransportadora.Text);
                comando.Parameters.AddWithValue("@IETransportadora", txbRGTransportadora.Text);
                comando.Parameters.AddWithValue("@EnderecoTransportadora", txbEnderecoTransportadora.Text);
                comando.Parameters.AddWithValue("@CidadeTransportadora", txbCidadeTransportadora.Text);
                comando.Parameters.AddWithValue("@PlacaTransportadora", txbPlacaTranportadora.Text);
                comando.Parameters.AddWithValue("@UFVeiculoTransportadora", cmbUFTransportadora.Text);
                comando.Parameters.AddWithValue("@QuantidadeTransportadora", quantidadeTransportadora);
                comando.Parameters.AddWithValue("@PesoBrutoTransportadora", pesoBrutoTransportadora);
                comando.Parameters.AddWithValue("@PesoLiquidoTransportadora", pesoLiquidoTransportadora);
                comando.Parameters.AddWithValue("@EspecieTransportadora", txbEspecieTransportadora.Text);
                comando.Parameters.AddWithValue("@MarcaTransportadora", txbMarcaTransportadora.Text);
                comando.Parameters.AddWithValue("@UFTransportadora", txbUFTransportadora.Text);
                comando.Parameters.AddWithValue("@NumeroVolumeTransportadora", txbNumeroVolumeTransportadora.Text);
                comando.Parameters.AddWithValue("@ClienteFornecedor", lblClienteFornecedor.Text);
                comando.Parameters.AddWithValue("@NumeroPedidoCliente", txbNumeroPedidoXPed.Text);
                comando.Parameters.AddWithValue("@ValorFrete", valorFrete);
                // The row is matched on NumeroNota using the text of txbCodigo, so that box must
                // hold the number of a saved note; when nothing matches, the UPDATE changes no row
                // and no message appears.
                comando.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
                comando.ExecuteNonQuery();
                // Emptied again so the next statement run through comando starts without these
                // parameters.
                comando.Parameters.Clear();

                conn.desconectar();
            }
            catch (Exception er)
            {
                // A database error is only shown as a message and the method returns normally, so
                // callers cannot tell that the save did not happen.
                MessageBox.Show(er.Message);
            }
        }
        /// <summary>
        /// Deletes the note loaded on screen with all its child rows, but only when it is the most
        /// recently numbered one, so the company's next-number counter can be stepped back without
        /// leaving a gap. The guards come first: an empty code, or a status of ENVIADA or
        /// CANCELADA, stops the deletion with a message.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve ser pesquisada uma nota para exclusão!");
                txbCodigo.Focus();
            }
            else if (txbStatusNFe.Text == "ENVIADA")
            {
                MessageBox.Show("Nota fiscal já enviada, não pode ser excluída");
                return;
            }
            else if (txbStatusNFe.Text == "CANCELADA")
            {
                MessageBox.Show("Nota fiscal cancelada, não pode ser excluída");
                return;
            }
            else
            {
                int proximoNumeroNota = 0;

                conn.desconectar();
                // ProximaNFE is the company's next note number and isnull maps a null to 0; if
                // several rows came back the loop keeps the last value, and with no row the number
                // stays 0.
                string sqlUltimaNFE = "select isnull(ProximaNFE,0) as ProximaNFE from Empresa where Codigo = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand sqUltimaNFE = new SqlCommand(sqlUltimaNFE, conn.conectar());
                conn.conectar();
                SqlDataReader rUltimaNfe = sqUltimaNFE.ExecuteReader();
                if (rUltimaNfe.HasRows == true)
                {
                    while (rUltimaNfe.Read())
                    {
                        proximoNumeroNota = int.Parse(rUltimaNfe["ProximaNFE"].ToString());
                    }
                }
                conn.desconectar();

                // Only the last issued number passes: with ProximaNFE at 101, only note 100 can be
                // deleted. int.Parse throws if the code box is not numeric, and nothing in this
                // method catches it.
                if (int.Parse(txbCodigo.Text) == (proximoNumeroNota - 1))
                {
                    // The dialog result is compared through its enum name, so Yes becomes "YES"
                    // after ToUpper; any other answer shows a warning and leaves the note
                    // untouched.
                    string delNotaFiscal = (MessageBox.Show("Confirma Exclusão da NFe?", "Nota Fiscal Eletrônica",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString();

                    if (delNotaFiscal.ToUpper() == "YES")
                    {
                        int numeroRegistro = 0;

                        conn.desconectar();

                        // The header's internal Codigo is looked up because the child tables point
                        // to the header by that key (CodNotaFiscalC), not by note number.
                        string sqlV = "select Codigo from NotaFiscalC where NumeroNota = @NumeroNota and ModeloNota = 'NFE' and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                        SqlCommand sqV = new SqlCommand(sqlV, conn.conectar());
                        sqV.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
                        conn.conectar();
                        SqlDataReader rV = sqV.ExecuteReader();
                        if (rV.HasRows == true)
                        {
                            while (rV.Read())
                            {
                                numeroRegistro = int.Parse(rV["Codigo"].ToString());
                            }
                        }

                        conn.desconectar();

                        // Codigo stays 0 when no header row matches, and the method stops here
                        // before any delete statement runs.
                        if (numeroRegistro == 0)
                        {
                            MessageBox.Show("Erro ao excluir, verifique com o suporte!");
                            return;
                        }

                        InsereLog insereLog = new InsereLog();

                        conn.desconectar();
                        conn.conectar();
                        // Child rows (referenced keys, payments, items) are removed before the
                        // header row they point to, each through its own statement on the shared
                        // comando.
                        comando.CommandText = "delete from NotaFiscalChaveReferenciada where CodNotaFiscalC = '" + numeroRegistro.ToString() + "'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        conn.conectar();
                        comando.CommandText = "delete from NotaFiscalPagamento where CodNotaFiscalC = '" + numeroRegistro.ToString() + "'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        conn.conectar();
                        comando.CommandText = "delete from NotaFiscalD where CodNotaFiscalC = '" + numeroRegistro.ToString() + "'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        conn.conectar();
                        comando.CommandText = "delete from NotaFiscalC where Codigo = '" + numeroRegistro.ToString() + "'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();

                        // Both the stored ProximaNFE and the in-memory proximanfeemitente are
                        // stepped back by one, so buscaNumeroNota offers the freed number again
                        // for the next new note.
                        proximoNumeroNota = proximoNumeroNota - 1;
                        proximanfeemitente -= 1;

                        conn.conectar();
                        comando.CommandText = "Update Empresa set ProximaNFE = '" + proximoNumeroNota.ToString() + "' where codigo = '" + parametros.CodEmpresa.ToString() + "'";
                        comando.ExecuteNonQuery();
                        conn.desconectar();


                        // The log entry reads the note number, total and client name from the
                        // screen, so it has to run before LimpaTela clears those fields.
                        insereLog.insereLog("NFE", "NFE", "DELETE", "DELETOU NFE: " + txbCodigo.Text + "VALOR: " + lblTotalNota.Text + "DO CLIENTE: " + txbNomeCliente.Text);


                        LimpaTela();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado, você pode perder a NFE", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("A nota fiscal não pode ser excluída, já foi emitida outras notas posteriomente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        private void txbFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
            
        }
        /// <summary>
        /// Puts into the codigonota field the highest NotaFiscalC Codigo of the current company;
        /// max returns a single row, and isnull turns the null of a company without notes into 0.
        /// </summary>
        private void buscaCodigoNotaFiscal()
        {
            conn.desconectar();
            string sqlUltimaNFE = "select isnull(max(codigo),0) as Codigo from NotaFiscalC where CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
            SqlCommand sqUltimaNFE = new SqlCommand(sqlUltimaNFE, conn.conectar());
            conn.conectar();
            SqlDataReader rUltimaNfe = sqUltimaNFE.ExecuteReader();
            if (rUltimaNfe.HasRows == true)
            {
                while (rUltimaNfe.Read())
                {
                    codigonota = Convert.ToInt32(rUltimaNfe["Codigo"]);
                }
            }
            conn.desconectar();
        }
        /// <summary>
        /// Pressing Enter in the tax-type name box runs the tax-type search.
        /// </summary>
        private void txbNomeTipoNotaFiscal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                buscaTipoNotaFiscal();
            }
        }
        private void txbNomeProduto_KeyDown_1(object sender, KeyEventArgs e)
        {
          
        }
        /// <summary>
        /// Validates the entry boxes, reads the active product and its IBPT rates, computes the
        /// item's tax amounts, appends one row to dgvProduto, refreshes the running totals and then
        /// resets the entry boxes. The tax chain below uses one running example: item total 100,00,
        /// IVA 40, IPI 10, ICMS 12, ICMS ST 18, no reductions and no deferral.
        /// </summary>
        private void btnInserir_Click_1(object sender, EventArgs e)
        {
            // The checks run in order and only the first failing one is reported. The zero-price
            // test compares the text with "0,00" exactly rather than parsing it.
            if (txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbBuscaProduto.Focus();
            }
            else if (txbNomeProduto.Text == "")
            {
                MessageBox.Show("Descrição do produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbBuscaProduto.Focus();
            }
            else if (txbPrecoVenda.Text == "0,00")
            {
                MessageBox.Show("Preço de venda não pode ficar zerado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txbBuscaProduto.Focus();
            }
            else if (txbNCM.Text == "")
            {
                MessageBox.Show("NCM está em branco, verifique!");
                txbBuscaProduto.Focus();
            }
            else if (txbCFOP.Text == "")
            {
                MessageBox.Show("CFOP está em branco, verifique!");
                txbCFOP.Focus();
                return;
            }
            else if (cmbCSTPISCOFINS.Text == "")
            {
                MessageBox.Show("CST Pis Cofins está em braco, verifique!");
                cmbCSTPISCOFINS.Focus();
                return;
            }
            else if (cmbCSOSN.Text == "")
            {
                MessageBox.Show("CSOSN está em braco, verifique!");
                cmbCSOSN.Focus();
                return;
            }
            else if (cmbCSTIPI.Text == "")
            {
                MessageBox.Show("CST IPI não pode ficar em branco");
                cmbCSTIPI.Focus();
            }
            else
            {
                try
                {
                    conn.desconectar();

                    string permiteDecimal = "";
                    // The product must be active; the left join keeps products whose NCM has no
                    // IBPT row, and isnull then yields 0 rates. Rates come back with a comma
                    // decimal so decimal.Parse below reads them the same way as the form's own
                    // texts.
                    string sqlNFE2 = @"SELECT a.Codigo, a.Descricao, Unidade, isnull(replace(b.AliqEstIBPTax, '.', ','),0) as AliqEstIBPTax,  isnull(REPLACE(b.AliqNacIBPTax, '.', ','),0) as AliqNacIBPTax, a.EAN, a.PermiteDecimal, a.CodCSTIBSCBC, a.CodClassificacaoTributaria , a.CEST FROM Produto a left join NCM b on a.NCM = b.NCM WHERE a.Codigo = @CodProduto and Ativo = 'S' ";
                    SqlCommand sqNFE2 = new SqlCommand(sqlNFE2, conn.conectar());
                    sqNFE2.Parameters.AddWithValue("@CodProduto", txbCodProduto.Text);
                    conn.conectar();
                    SqlDataReader rNFE2 = sqNFE2.ExecuteReader();

                    decimal valorNacional = 0;
                    decimal valorEstadual = 0;
                    decimal valorNacionalTotal = 0;
                    decimal valorEstadualTotal = 0;

                    // When no active product matches the code, no row is added, yet the entry
                    // boxes are still cleared after this block.
                    if (rNFE2.Read())
                    {
                        string ean = rNFE2["EAN"].ToString();

                        // An EAN that fails validarEan13 is carried on as an empty string.
                        if (!validarEan13(ean)) ean = "";

                        permiteDecimal = rNFE2["PermiteDecimal"].ToString();
                        decimal d_quantidade = decimal.Parse(txbQuantidade.Text);
                        // Products flagged PermiteDecimal N refuse fractional quantities: 2,5 % 1
                        // is 0,5, so the insert stops here and the entry boxes stay filled for
                        // correction.
                        if (permiteDecimal == "N" && d_quantidade % 1 != 0)
                        {
                            MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                            txbNomeProduto.Focus();
                            conn.desconectar();
                            return;
                        }

                        string vicms = txbICMS.Text;
                        string RedAlicms = txbRedICMS.Text;
                        string vicmsst = txbICMSST.Text;
                        string RedAlicmsst = txbRedICMSST.Text;
                        string IVA = txbIVA.Text;
                        string aipi = txbIPI.Text;
                        string Diferido = txbDiferido.Text;

                        // quantidade, valorvenda, valortotalnota, totalprodutos and qtdentrada are
                        // form fields; the last three accumulate across insertions, and
                        // totalprodutos is what the discount check in txbDesconto_KeyDown compares
                        // against.
                        quantidade = decimal.Parse(txbQuantidade.Text);
                        valorvenda = decimal.Parse(txbPrecoVendaTotal.Text);
                        decimal precosempercentual = decimal.Parse(txbPrecoVenda.Text);
                        valortotalnota = valorvenda + valortotalnota + decimal.Parse(txbOutrasDespesas.Text);
                        totalprodutos += valorvenda;
                        qtdentrada += quantidade;
                        decimal val = decimal.Parse(IVA);

                        decimal vIVA = 0;
                        // IVA is a percentage of the item total: 100,00 at 40 gives 40,00.
                        if (val > 0) vIVA = (valorvenda * val) / 100;

                        decimal vi = decimal.Parse(aipi);
                        decimal vaipi = 0;
                        // IPI works the same way: 100,00 at 10 gives 10,00.
                        if (vi > 0) vaipi = (valorvenda * vi) / 100;
                        decimal basicmsst = 0, aliqicmsst = 0;
                        // The ST base is item total plus the IVA and IPI amounts, and the ST
                        // amount is that base times the ST rate: 150,00 at 18 gives 27,00. A zero
                        // ST rate zeroes both.
                        if (decimal.Parse(vicmsst) > 0)
                        {
                            basicmsst = valorvenda + vIVA + vaipi;
                            aliqicmsst = ((valorvenda + vIVA + vaipi) * decimal.Parse(vicmsst)) / 100;
                        }
                        else
                        {
                            basicmsst = 0;
                            aliqicmsst = 0;
                        }

                        // A base reduction applies only when both the reduction and the ST rate
                        // are positive; a 10 reduction turns base 150,00 into 135,00 and the ST
                        // amount into 24,30.
                        if (decimal.Parse(RedAlicmsst) > 0 && decimal.Parse(vicmsst) > 0)
                        {
                            decimal vredst = (basicmsst * decimal.Parse(RedAlicmsst)) / 100;

                            basicmsst = basicmsst - vredst;
                            aliqicmsst = (basicmsst * decimal.Parse(vicmsst)) / 100;
                        }

                        decimal Aliqicms = decimal.Parse(vicms);
                        decimal RedAliqicms = decimal.Parse(RedAlicms);
                        decimal aliqDiferido = decimal.Parse(Diferido);

                        decimal Basicms = 0;
                        decimal vrranotrasOP = 0;
                        decimal baseunitvenda = 0;
                        decimal valordiferido = 0;
                        decimal aliqicmDevido = 0;

                        // The own ICMS base uses the same sum as the ST base, so ICMS 12 on 150,00
                        // gives 18,00; a zero rate zeroes both base and amount.
                        if (Aliqicms > 0)
                        {
                            Basicms = valorvenda + vIVA + vaipi;
                            vrranotrasOP = Basicms * (Aliqicms / 100);
                        }
                        else
                        {
                            Basicms = 0;
                            vrranotrasOP = 0;
                        }

                        // The ICMS reduction follows the same rule as the ST one and needs a
                        // positive ICMS rate.
                        if (RedAliqicms > 0 && Aliqicms > 0)
                        {
                            decimal ValorReducaoBaseCalculoICMS = Basicms * (RedAliqicms / 100);
                            Basicms = Basicms - ValorReducaoBaseCalculoICMS;
                            vrranotrasOP = Basicms * (Aliqicms / 100);
                        }

                        // The ICMS amount is rounded to cents before the deferred share is taken
                        // from it, and baseunitvenda ends up as the ICMS still due: with Diferido
                        // 50, 18,00 splits into 9,00 deferred and 9,00 due.
                        vrranotrasOP = Math.Round(vrranotrasOP, 2);
                        aliqicmDevido = vrranotrasOP * (aliqDiferido / 100);
                        aliqicmDevido = Math.Round(aliqicmDevido, 2);
                        baseunitvenda = vrranotrasOP - aliqicmDevido;
                        baseunitvenda = Math.Round(baseunitvenda, 2);
                        // With ST in play, the stored ST amount is net of the ICMS due: 27,00
                        // minus 18,00 leaves 9,00 in the running example.
                        if (decimal.Parse(vicmsst) > 0) aliqicmsst = aliqicmsst - baseunitvenda;
                        // valorNacional is read from the AliqEstIBPTax column and valorEstadual
                        // from AliqNacIBPTax; each is then applied as a percentage of the item
                        // total, so a rate of 13,45 on 200,00 gives 26,90.
                        valorNacional = decimal.Parse(rNFE2["AliqEstIBPTax"].ToString());
                        valorEstadual = decimal.Parse(rNFE2["AliqNacIBPTax"].ToString());
                        valorNacionalTotal = (valorNacional * valorvenda) / 100;
                        valorEstadualTotal = (valorEstadual * valorvenda) / 100;

                        // The returned IPI is a percentage of the item total; its value becomes
                        // the row's column 27.
                        decimal apipi = decimal.Parse(txbPercentualIPIDevolvido.Text);
                        decimal vipid = (valorvenda * apipi) / 100;
                       
                        // Value positions here follow the grid's column order, and code reads
                        // cells back by index, as the sum over index 27 just below does, so
                        // inserting or reordering values shifts what those readers get. Prices and
                        // bases show four decimals, tax estimates and IPI two, and the origin is
                        // stored as the combo index.
                        dgvProduto.Rows.Add(iten, Convert.ToInt32(rNFE2["Codigo"]), txbNomeProduto.Text, rNFE2["Unidade"].ToString(), precosempercentual.ToString("N4"), txbQuantidade.Text, valorvenda.ToString("N4"),
                        cmbCSOSN.Text, vicms, RedAlicms, vicmsst, RedAlicmsst, IVA, cmbCSTPISCOFINS.Text, cmbCSTIPI.Text, aipi, txbNCM.Text, txbCFOP.Text, txbDescricaoCFOP.Text, Basicms.ToString("N4"), baseunitvenda.ToString("N4"), basicmsst.ToString("N4"), aliqicmsst.ToString("N4"),
                        valorNacionalTotal.ToString("N2"), valorEstadualTotal.ToString("N2"), rNFE2["CEST"].ToString(), ean, vipid.ToString("N2"), txbPercentualIPIDevolvido.Text, vaipi.ToString("N2"), cmbOrigem.SelectedIndex,
                        txbPrecoVendaTotal.Text, rNFE2["CodCSTIBSCBC"].ToString(), rNFE2["CodClassificacaoTributaria"].ToString(),Diferido);

                        // itenrodape is the row count shown in the footer and iten the item number
                        // given to the next row; both only grow here.
                        itenrodape++;
                        lblQuantidade.Text = Convert.ToString(itenrodape);

                        lblQntEntrada.Text = Convert.ToString(qtdentrada);

                        iten = iten + 1;

                        dgvProduto.ClearSelection();
                        // Scrolls the grid so the newly added last row is visible.
                        dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;

                        // The returned-IPI box is recomputed over all rows instead of incremented,
                        // so it always equals the column sum; an empty cell counts as 0.
                        txbValorIPIDevolvido.Text = dgvProduto.Rows
                    .Cast<DataGridViewRow>()
                    .Sum(i => Convert.ToDecimal(i.Cells[27].Value ?? 0))
                    .ToString("N2");

                        // Item totals are refreshed before the payment totals, in the same order
                        // used by the discount and other-expenses handlers.
                        atualizaTotais();
                        atualizaTotaisPagamento();

                        // The first item's CFOP description becomes the operation nature; later
                        // items leave it as it is.
                        if (dgvProduto.RowCount == 1) txbNaturezaOperacao.Text = txbDescricaoCFOP.Text;
                    }

                    conn.desconectar();

                    // Entry boxes return to their defaults, quantity 1 and amounts or rates
                    // "0,00", which is the form the parsing above and the zero-price check expect.
                    cmbOrigem.SelectedIndex = 0;
                    txbCodProduto.Text = "";
                    txbNomeProduto.Text = "";
                    txbQuantidade.Text = "1";
                    txbPrecoVenda.Text = "0,00";
                    cmbCSOSN.SelectedItem = -1;
                    txbPrecoVendaTotal.Text = "0,00";
                    txbICMS.Text = "0,00";
                    txbRedICMS.Text = "0,00";
                    txbDiferido.Text = "0,00";
                    txbICMSST.Text = "0,00";
                    txbRedICMSST.Text = "0,00";
                    txbIVA.Text = "0,00";
                    cmbCSTIPI.SelectedItem = -1;
                    txbIPI.Text = "0,00";
                    txbPercentualIPIDevolvido.Text = "0,00";
                    txbBuscaProduto.Text = "";
                    txbNCM.Text = "";
                    txbCFOP.Text = "";
                    txbDescricaoCFOP.Text = "";
                    cmbCSTPISCOFINS.SelectedItem = -1;
                    txbBuscaProduto.Focus();
                    
                    
                    

                }
                catch (Exception er)
                {
                    // Any parse or database error is reported with a not-inserted suffix.
                    MessageBox.Show(er.Message + " Não inseriu!");
                }
            }
        }
        /// <summary>
        /// Pressing Enter in the quantity box recomputes the line total.
        /// </summary>
        private void txbQuantidade_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaQuantidade();
            }
        }
        /// <summary>
        /// A blank quantity is set to 1 before parsing; the line total is quantity times unit price
        /// shown with two decimals, and non-numeric text leads to the "Sem produto" message.
        /// </summary>
        private void calculaQuantidade()
        {
            if (txbQuantidade.Text == "") txbQuantidade.Text = "1";
            try
            {
                decimal q = decimal.Parse(txbQuantidade.Text);
                decimal v = decimal.Parse(txbPrecoVenda.Text);

                // With quantity 3 and unit price 1,3333 this shows "4,00", whereas
                // calculaPrecoUnitario shows "3,9999" for the same inputs.
                decimal pf = q * v;
                txbPrecoVendaTotal.Text = pf.ToString("N2");


            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void txbCFOP_KeyDown_1(object sender, KeyEventArgs e)
        {
           
        }
        /// <summary>
        /// Fills the entry boxes with the product's name, price, NCM and tax rule for the
        /// destination state, contributor type and note type on screen, limited to the current
        /// company.
        /// </summary>
        private void buscaTributacaoProduto(int codigodoprodutoencontrado)
        {
            try
            {
                conn.desconectar();

                conn.desconectar();

                // The inner joins return nothing for a product lacking a matching tax row, a CFOP
                // entry or a price row for the company; the product and company codes are written
                // into the SQL text, the other filters are parameters.
                string sqlNFE2 = @"select a.Codigo, a.Descricao, 
    REPLACE(PrecoCusto, '.',',') PrecoCusto, 
    REPLACE(PrecoVenda, '.',',') PrecoVenda, 
    a.NCM, b.CSOSN, b.ICMS, b.RedICMS, b.ICMSST, b.RedICMSST, b.IVA, b.CSTIPI, b.IPI, b.CFOP, c.Descricao as DescricaoCFOP,  b.CSOSN
            from Produto a
            inner join TributacaoD b on a.CodTributacao = b.CodTributacaoC
            inner join CFOP c on b.CFOP = c.CFOP
                         inner join ProdutoPreco as pre on pre.CodProduto = a.Codigo

        where b.UF = @UF and b.CodTipoContribuinte = @CodTipoContribuinte and b.CodTipoNotaFiscal = @CodTipoNotaFiscal and a.codigo = '" + codigodoprodutoencontrado.ToString() + "' and a.Ativo = 'S' and pre.CodEmp = '" + parametros.CodEmpresa.ToString() + "' and b.CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand sqNFE2 = new SqlCommand(sqlNFE2, conn.conectar());
                sqNFE2.Parameters.AddWithValue("@UF", txbEstado.Text);
                sqNFE2.Parameters.AddWithValue("@CodTipoContribuinte", txbCodTipoContribuinte.Text);
                sqNFE2.Parameters.AddWithValue("@CodTipoNotaFiscal", txbCodTipoNotaFiscal.Text);
                conn.conectar();
                SqlDataReader rNFE2 = sqNFE2.ExecuteReader();

                // With no match the tax boxes are reset and the method returns, leaving code, name
                // and price as they were.
                if (rNFE2.HasRows == false)
                {
                    txbICMS.Text = "0,00";
                    txbICMSST.Text = "0,00";
                    txbIPI.Text = "0,00";
                    txbRedICMS.Text = "0,00";
                    txbRedICMSST.Text = "0,00";
                    txbDiferido.Text = "0,00";
                    txbIVA.Text = "0,00";
                    cmbCSTIPI.Text = "";
                    txbCFOP.Text = "";
                    txbDescricaoCFOP.Text = "";
                    cmbCSOSN.Text = "";
                    return;
                }

                conn.desconectar();
                conn.conectar();

                // The query is run a second time so the row can be read inside a using block; only
                // the first row is read, so any further matching price or tax rows are ignored.
                using(SqlDataReader linha = sqNFE2.ExecuteReader())
                {
                    linha.Read();

                    // Rates are parsed and written back with two decimals so btnInserir_Click_1
                    // can read them with decimal.Parse.
                    decimal vicms = decimal.Parse(linha["ICMS"].ToString());
                    decimal RedAlicms = decimal.Parse(linha["RedICMS"].ToString());
                    decimal vicmsst = decimal.Parse(linha["ICMSST"].ToString());
                    decimal RedAlicmsst = decimal.Parse(linha["RedICMSST"].ToString());
                    decimal IVA = decimal.Parse(linha["IVA"].ToString());
                    decimal aipi = decimal.Parse(linha["IPI"].ToString());

                    txbCodProduto.Text = linha["Codigo"].ToString();
                    txbNomeProduto.Text = linha["Descricao"].ToString();
                    // The price arrives with its dot replaced by a comma; quantity resets to 1 so
                    // the line total equals the unit price. txbDiferido is not set on this path.
                    txbPrecoVenda.Text = linha["PrecoVenda"].ToString();
                    txbPrecoVendaTotal.Text = linha["PrecoVenda"].ToString();
                    txbNCM.Text = linha["NCM"].ToString();
                    txbQuantidade.Text = "1";
                    txbICMS.Text = vicms.ToString("N2");
                    txbICMSST.Text = vicmsst.ToString("N2");
                    txbIPI.Text = aipi.ToString("N2");
                    txbRedICMS.Text = RedAlicms.ToString("N2");
                    txbRedICMSST.Text = RedAlicmsst.ToString("N2");
                    txbIVA.Text = IVA.ToString("N2");
                    cmbCSTIPI.Text = linha["CSTIPI"].ToString();
                    txbCFOP.Text = linha["CFOP"].ToString();
                    txbDescricaoCFOP.Text = linha["DescricaoCFOP"].ToString();
                    cmbCSOSN.Text = linha["CSOSN"].ToString();
                }
                
            }
            catch (Exception err)
            {
                // On error the product code and name are blanked, which makes btnInserir_Click_1
                // refuse the line.
                txbNomeProduto.Focus();
                txbCodProduto.Text = "";
                txbNomeProduto.Text = "";
                MessageBox.Show(err.Message + "Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// For a new note (empty code) proposes the larger of max(NumeroNota)+1 over the company's
        /// NFE notes and proximanfeemitente: with max 99 and a counter of 105 the result is 105,
        /// with a counter of 90 it is 100, and with no notes the query gives 1. For a loaded note
        /// the number box is cleared.
        /// </summary>
        private void buscaNumeroNota()
        {
            if (txbCodigo.Text == "")
            {
                conn.desconectar();
                string sqlN = "select isnull(max(NumeroNota),0) + 1 as NumeroNota from NotaFiscalC where ModeloNota = 'NFE' and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand sqN = new SqlCommand(sqlN, conn.conectar());
                conn.conectar();
                SqlDataReader rN = sqN.ExecuteReader();
                if (rN.HasRows == true)
                {
                    while (rN.Read())
                    {
                        // A tie also takes proximanfeemitente, which gives the same number either
                        // way.
                        if (Convert.ToInt32(rN["NumeroNota"].ToString()) <= proximanfeemitente)
                        {
                            numeronota = proximanfeemitente;
                        }
                        else
                        {
                            numeronota = Convert.ToInt32(rN["NumeroNota"]);
                        }
                        
                    }
                }
                conn.desconectar();
                txbNumeroNota.Text = numeronota.ToString();
            }
            else
            {
                txbNumeroNota.Text = "";
            }
        }
        /// <summary>
        /// Menu shortcut that opens the NF-e data tab and puts focus on the tax-type name.
        /// </summary>
        private void abaDadosNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabDados.SelectedTab = tabDadosNFE;
            txbNomeTipoNotaFiscal.Focus();
        }
        private void abaProdutosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabDados.SelectedTab = tabProdutos;
            txbNomeProduto.Focus();
        }
        private void abaDadosAdicionaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabDados.SelectedTab = tabDadosAdicionais;
            txbObervacao.Focus();
        }
        private void abaPagamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabDados.SelectedTab = tabPagamento;
        }
        private void txbPrecoVenda_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaPrecoUnitario();
            }
        }
        /// <summary>
        /// Same product as calculaQuantidade but shown with four decimals and without the
        /// blank-quantity default, so an empty quantity fails to parse and shows the message.
        /// </summary>
        private void calculaPrecoUnitario()
        {
            try
            {
                decimal q = decimal.Parse(txbQuantidade.Text);
                decimal v = decimal.Parse(txbPrecoVenda.Text);

                decimal pf = q * v;

                txbPrecoVendaTotal.Text = pf.ToString("N4");
                
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
        private void txbOutrasDespesas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A blank value is set to "0,00" before the totals and then the payment totals are
                // recomputed.
                if (txbOutrasDespesas.Text == "") txbOutrasDespesas.Text = "0,00";

                atualizaTotais();
                atualizaTotaisPagamento();
            }
        }
        private void txbDesconto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A non-zero discount must be strictly below the products total, so a discount
                // equal to the total is refused.
                if (txbDesconto.Text != "" && decimal.Parse(txbDesconto.Text) > 0 && decimal.Parse(txbDesconto.Text) >= totalprodutos )
                {
                    MessageBox.Show("Desconto maior que o valor total da nota!");
                    txbDesconto.Focus();
                }
                else
                {
                    // The check above reads totalprodutos, the running sum built by
                    // btnInserir_Click_1; a blank entry skips it and is set to "0,00" here before
                    // the totals are refreshed.
                    if (txbDesconto.Text == "") txbDesconto.Text = "0,00";

                    atualizaTotais();
                    atualizaTotaisPagamento();
                }
            }
        }

    }
}
