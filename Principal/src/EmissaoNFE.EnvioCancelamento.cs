/*
 * Handles the invoice form's totals, its send flow and its cancellation flow for an NFe. Item
 * values are summed from fixed columns of dgvProduto into fields and labels, and the leave
 * handlers turn blank numeric boxes into "0,00" so those sums can parse them. criaNFE checks the
 * form, saves the note, calls doc.emitirNFE and reloads the stored note; on "OK" it calls
 * movimentaEstoque. Cancellation asks for a reason through parametros.motivocancelamento, then
 * cancelaNfe sends a Unimake cancel event and marks NotaFiscalC and VendaC. Each SQL query opens
 * and closes the shared conn helper around itself.
 */
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using ACBrLib.NFe;
using ACBrLib.Mail;
using Unimake.Security.Platform;
using Unimake.Business.DFe.Utility;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Unidanfe.Ui.Wpf;
using Unimake.Unidanfe.Configuration;
using Unimake.Unidanfe;
using Unimake.Unidanfe.Pdf;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Unimake.Business.DFe.Xml;

namespace Principal
{
    public partial class EmissaoNFE : Form
    {
        /// <summary>
        /// Recalculates every total from the item grid: column 6 is the item value, 19 to 22 are
        /// the ICMS and ICMS ST bases and values, 29 is IPI, 23 and 24 are the approximate state
        /// and federal taxes, and 5 is the quantity. Empty cells count as zero. Each sum is
        /// formatted with "N2" and parsed back, which rounds it to two places. txbOutrasDespesas,
        /// txbValorIPIDevolvido, txbDesconto and txbValorFrete must hold numbers, or decimal.Parse
        /// throws.
        /// </summary>
        private void atualizaTotais()
        {
            // totalprodutos is kept in a field because txbDesconto_Leave compares the discount
            // against it.
            totalprodutos = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? (object)0)).ToString("N2"));

            decimal produtos = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? (object)0)).ToString("N2"));
            decimal total_Produto = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[6].Value ?? (object)0)).ToString("N2"));
            decimal baseICMS = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[19].Value ?? (object)0)).ToString("N2"));
            decimal valorICMS = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[20].Value ?? (object)0)).ToString("N2"));
            decimal baseICMSST = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[21].Value ?? (object)0)).ToString("N2"));
            decimal valorICMSST = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[22].Value ?? (object)0)).ToString("N2"));
            decimal valorIPI = decimal.Parse(dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[29].Value ?? (object)0)).ToString("N2"));


            // valortotalnota holds only products plus other expenses plus returned IPI minus
            // discount; ICMS ST, IPI and freight are added only to the label below. Example:
            // products 100, expenses 10, returned IPI 0, discount 5 gives 105.
            valortotalnota = produtos + decimal.Parse(txbOutrasDespesas.Text) + decimal.Parse(txbValorIPIDevolvido.Text) - decimal.Parse(txbDesconto.Text);

            //########## CÁLCULO TOTAL APROXIMADO DOS TRIBUTOS FEDERAIS E ESTADUAIS ##########
            txbTotalTributosEstaduais.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[23].Value ?? (object)0)).ToString("N2");
            txbTotalTributosNacionais.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[24].Value ?? (object)0)).ToString("N2");
            lblQntEntrada.Text = dgvProduto.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[5].Value ?? (object)0)).ToString("N2");
            lblQuantidade.Text = dgvProduto.RowCount.ToString();
            lblBaseICMS.Text = baseICMS.ToString("N2");
            lblValorICMS.Text = valorICMS.ToString("N2");
            lblBaseICMSST.Text = baseICMSST.ToString("N2");
            lblValorICMSST.Text = valorICMSST.ToString("N2");
            decimal valorFrete = decimal.Parse(txbValorFrete.Text);
            // Continuing the example: with ICMS ST 3, IPI 2 and freight 8, the label shows 105 + 3
            // + 2 + 8 = 118,00.
            lblTotalNota.Text = (valortotalnota + valorICMSST + valorIPI + valorFrete).ToString("N2");
            lblTotalProduto.Text = total_Produto.ToString("N2");
            lblValorIPI.Text = valorIPI.ToString("N2");



        }
        /// <summary>
        /// This and the following leave handlers put "0,00" into an emptied box so that later
        /// decimal.Parse calls on it get a number instead of an empty string.
        /// </summary>
        private void txbICMS_Leave(object sender, EventArgs e)
        {
            if (txbICMS.Text == "")
                txbICMS.Text = "0,00";
        }

        private void txbICMSST_Leave(object sender, EventArgs e)
        {
            if (txbICMSST.Text == "")
                txbICMSST.Text = "0,00";
        }

        private void txbRedICMSST_Leave(object sender, EventArgs e)
        {
            if (txbRedICMSST.Text == "")
                txbRedICMSST.Text = "0,00";
        }

        private void txbIVA_Leave(object sender, EventArgs e)
        {
            if (txbIVA.Text == "")
                txbIVA.Text = "0,00";
        }

        private void txbIPI_Leave(object sender, EventArgs e)
        {
            if (txbIPI.Text == "")
                txbIPI.Text = "0,00";
        }

        /// <summary>
        /// The expense value takes part in valortotalnota, so both the note totals and the payment
        /// totals are recalculated after it changes.
        /// </summary>
        private void txbOutrasDespesas_Leave(object sender, EventArgs e)
        {
            if (txbOutrasDespesas.Text == "")
                txbOutrasDespesas.Text = "0,00";
            atualizaTotais();
            atualizaTotaisPagamento();
        }

        private void txbDesconto_Leave(object sender, EventArgs e)
        {
            if (txbDesconto.Text == "")
                txbDesconto.Text = "0,00";
            // A non-zero discount has to be strictly below the product total, so a discount equal
            // to the total is refused as well. Totals are only recalculated once a valid discount
            // has been entered.
            if (decimal.Parse(txbDesconto.Text) > 0 && decimal.Parse(txbDesconto.Text) >= totalprodutos)
            {
                // Focus goes back to the discount box so the user corrects it before any total is
                // recalculated.
                MessageBox.Show("Desconto maior que o valor total da nota!");
                txbDesconto.Focus();
            }
            else
            {
                atualizaTotais();
                atualizaTotaisPagamento();
            }
        }

        /// <summary>
        /// A new sale price triggers the unit price calculation as soon as the field is left.
        /// </summary>
        private void txbPrecoVenda_Leave(object sender, EventArgs e)
        {
            calculaPrecoUnitario();
        }

        private void txbQuantidade_Leave(object sender, EventArgs e)
        {
            // A blank quantity defaults to 1, not zero, before the quantity calculation runs.
            if (txbQuantidade.Text == "")
                txbQuantidade.Text = "1";
            calculaQuantidade();
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // The progress window is shown and refreshed before the long send call, because
            // criaNFE runs on the UI thread and the window would not paint otherwise.
            Aplicacoes.ValidandoNotaFiscal validandoNotaFiscal = new Aplicacoes.ValidandoNotaFiscal();
            validandoNotaFiscal.Show();
            validandoNotaFiscal.Refresh();
            criaNFE(false);
            validandoNotaFiscal.Hide();
            // Pending notes are reloaded after every attempt, whether or not the send succeeded.
            buscaNotasPendentes();
        }

        /// <summary>
        /// Reports connectivity by requesting a fixed public web page. Any exception, including a
        /// timeout or a DNS failure, gives false; a received response gives true.
        /// </summary>
        public static bool IsConnected()
        {
            Uri Url = new Uri("https://www.google.com.br/");
            WebRequest WebRequest;
            WebRequest = System.Net.WebRequest.Create(Url);
            try
            {
                System.Net.WebResponse objetoResp;
                objetoResp = WebRequest.GetResponse();
                objetoResp.Close();
                WebRequest = null;
                return true;
            }
            catch (Exception ex)
            {
                WebRequest = null;
                return false;
            }
        }

        /// <summary>
        /// Checks the form, saves the note and sends it through doc.emitirNFE; previa is passed
        /// straight through, and a "PRÉVIA" answer shows no message. Each failed check shows a
        /// message, moves focus to the field involved and returns before anything is saved.
        /// Exceptions are caught and shown, so no exception from the send leaves this method.
        /// </summary>
        private void criaNFE(bool previa)
        {
            try
            {
                // lblDiferenca must read exactly "0,00", meaning the payments cover the total.
                // Only notes whose purpose is DEVOLUÇÃO skip this check.
                if (lblDiferenca.Text != "0,00")
                {
                    if (cmbFinalidade.Text != "DEVOLUÇÃO")
                    {
                        MessageBox.Show("Deve ser inserido pelo menos um pagamento");
                        tabDados.SelectedTab = tabPagamento;
                        cmbMeioPagamento.Focus();
                        return;
                    }
                }

                // Notes with status CANCELADA, INUTILIZADA or ENVIADA are refused here, before any
                // saving.
                if (txbStatusNFe.Text == "CANCELADA")
                {
                    MessageBox.Show("Não pode enviar nota cancelada!");
                    txbCodigo.Focus();
                    return;
                }

                if (txbStatusNFe.Text == "INUTILIZADA")
                {
                    MessageBox.Show("Não pode enviar nota inutlizada!");
                    txbCodigo.Focus();
                    return;
                }

                if (txbStatusNFe.Text == "ENVIADA")
                {
                    MessageBox.Show("Não pode enviar uma nota enviada!");
                    txbCodigo.Focus();
                    return;
                }

                // A return note must cite at least one referenced key in dgvChaveReferenciada.
                if (cmbFinalidade.Text == "DEVOLUÇÃO")
                {
                    if (dgvChaveReferenciada.RowCount < 1)
                    {
                        MessageBox.Show("Deve ser informado pelo menos uma chave de referência!");
                        tabDados.SelectedTab = tabReferencia;
                        txbChaveReferenciada.Focus();
                        return;
                    }
                }

                // The address checks only test for empty text, so a value made of spaces passes.
                // Focus goes to the customer name in each case.
                if (txbEstado.Text == "")
                {
                    MessageBox.Show("Estado não pode ficar em branco!");
                    txbNomeCliente.Focus();
                    return;
                }

                if (txbCPF.Text == "")
                {
                    MessageBox.Show("CPF/CNPJ não pode ficar em branco!");
                    txbNomeCliente.Focus();
                    return;
                }

                if (txbCidade.Text == "")
                {
                    MessageBox.Show("Cidade não pode ficar em branco!");
                    txbNomeCliente.Focus();
                    return;
                }

                if (txbCEP.Text == "")
                {
                    MessageBox.Show("CEP não pode ficar em branco!");
                    txbNomeCliente.Focus();
                    return;
                }

                if (txbNumeroEndereco.Text == "")
                {
                    MessageBox.Show("Endereço não pode ficar em branco!");
                    txbNomeCliente.Focus();
                    return;
                }

                // The note is saved before sending, because emitirNFE is given only the note code
                // and works from the stored record; a note whose items were not stored is not sent.
                chamaGravaNota();
                // When notaFiscalDFalhou is set, the method stops before emitting.
                if (notaFiscalDFalhou) return;

                string retorno = doc.emitirNFE(parametros.CodEmpresa, txbCodigo.Text, previa, ACBrNFe, false);
                // The header and items are reloaded so txbStatusNFe shows the status stored after
                // the send, which the PROCESSANDO check below reads.
                buscaNotaFiscalC(int.Parse(txbCodigo.Text));
                buscaNotaFiscalD();

                // Stock moves only on "OK". Any other answer except "PRÉVIA" is shown to the user
                // as text.
                if (retorno == "OK")
                {
                    movimentaEstoque(false);
                    Aplicacoes.MensagemNotaEmitida mensagemNota = new Aplicacoes.MensagemNotaEmitida();
                    mensagemNota.ShowDialog();
                }
                else if (retorno != "PRÉVIA")
                    MessageBox.Show(retorno);

                //Validando caso a nota esteja processando
                if (txbStatusNFe.Text == "PROCESSANDO")
                {
                    // A note still PROCESSANDO gets a single second send with the same arguments;
                    // it is not retried in a loop, and the note is reloaded again afterwards.
                    retorno = doc.emitirNFE(parametros.CodEmpresa, txbCodigo.Text, previa, ACBrNFe, false);

                    if (retorno == "OK")
                    {
                        movimentaEstoque(false);
                        Aplicacoes.MensagemNotaEmitida mensagemNota = new Aplicacoes.MensagemNotaEmitida();
                        mensagemNota.ShowDialog();
                    }
                    else if (retorno != "PRÉVIA")
                        MessageBox.Show(retorno);

                    buscaNotaFiscalC(int.Parse(txbCodigo.Text));
                    buscaNotaFiscalD();
                }

            } 
            catch(Unimake.Exceptions.ValidarXMLException err1)
            {
                MessageBox.Show(err1.Message);
            }
            catch (System.Security.Cryptography.CryptographicException err)
            {                
                MessageBox.Show("Ocorreu uma falha ao tentar utilizar o certificado digital para assinatura. Certificado digital não foi localizado." + "\r\n\r\nErro: " + err.Message);                
            }
            catch (Unimake.Exceptions.CertificadoDigitalException err)
            {
                MessageBox.Show("Ocorreu uma falha ao tentar utilizar o certificado digital. Certificado digital não foi localizado.\r\n\r\nErro: " + err.Message);
            }
            catch (Exception err)
            {
                MessageBox.Show("Ocorreu uma falha na tentativa de envio da NFe.\r\n\r\nErro: " + err.Message);
            }
        }

        /// <summary>
        /// Writes one stock movement per grid row, but only when the note type's MovimentaEstoque
        /// flag is 'S'; a NULL flag reads as 'N'. If several TipoNotaFiscal rows match, the last
        /// one read decides the direction. With cancelamento true the direction is reversed, so
        /// cancelling a note cancels out the stock effect it had when issued.
        /// </summary>
        private void movimentaEstoque(bool cancelamento)
        {
            string entradasaida = "";
            string movimentaestoque = "";
            // The helper is closed first so the next conectar starts from a closed connection.
            conn.desconectar();
            string sql = "select SaidaEntrada, isnull(MovimentaEstoque, 'N') MovimentaEstoque from TipoNotaFiscal where Codigo = @codigo";
            SqlCommand cmt = new SqlCommand(sql, conn.conectar());
            cmt.Parameters.AddWithValue("@codigo", txbCodTipoNotaFiscal.Text);
            conn.conectar();
            SqlDataReader dr = cmt.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    entradasaida = dr["SaidaEntrada"].ToString();
                    movimentaestoque = dr["MovimentaEstoque"].ToString();
                }
            }
            conn.desconectar();

            if (movimentaestoque == "S")
            {
                Estoque estoque = new Estoque();
                for (int i = 0; i < dgvProduto.Rows.Count; i++)
                {

                    string motivo = "Emissão da nota fiscal: " + txbCodigo.Text;

                    // On the first row, a cancelled 'S' becomes 'E' and then "Entrada". On later
                    // rows entradasaida already holds "Entrada" or "Saida", which matches neither
                    // check, so the swap and the mapping leave it as it is.
                    if (cancelamento)
                    {
                        if (entradasaida == "S")
                            entradasaida = "E";
                        else if (entradasaida == "E")
                            entradasaida = "S";
                        motivo = "Cancelamento da nota fiscal: " + txbCodigo.Text;
                    }

                    if (entradasaida == "S")
                        entradasaida = "Saida";
                    else if (entradasaida == "E")
                        entradasaida = "Entrada";

                    // Column 1 holds the product code and column 5 the quantity, the same column
                    // atualizaTotais sums for lblQntEntrada. A null cell here throws.
                    string codproduto = dgvProduto.Rows[i].Cells[1].Value.ToString();
                    decimal quantidade = decimal.Parse(dgvProduto.Rows[i].Cells[5].Value.ToString());
                    // The quantity goes to the stock routine as a float, reached by formatting the
                    // decimal and parsing the text.
                    estoque.insereEstoque(codproduto, entradasaida, float.Parse(quantidade.ToString()), parametros.CodEmpresa, motivo, parametros.usuario);
                }
            }

        }

        /// <summary>
        /// Only the exact text "HOMOLOGAÇÃO" selects the test environment; any other value,
        /// including an empty one, selects production.
        /// </summary>
        private Unimake.Business.DFe.Servicos.TipoAmbiente buscaAmbiente()
        {
            Unimake.Business.DFe.Servicos.TipoAmbiente tipoAmbiente = 0;
            if (ambienteemitente == "HOMOLOGAÇÃO")
                tipoAmbiente = Unimake.Business.DFe.Servicos.TipoAmbiente.Homologacao;
            else
                tipoAmbiente = Unimake.Business.DFe.Servicos.TipoAmbiente.Producao;
            return tipoAmbiente;
        }

        /// <summary>
        /// Despite its name, this handler runs the cancellation. It requires a loaded note whose
        /// status is ENVIADA.
        /// </summary>
        private void btnConsultarNFe_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve ser escolhido uma nota para realizar o cancelamento");
                txbCodigo.Focus();
                return;
            }

            if (txbStatusNFe.Text != "ENVIADA")
            {
                MessageBox.Show("A nota fiscal deve estar enviada para realizar o cancelamento!");
                txbCodigo.Focus();
                return;
            }


            // DialogResult.Yes formats as "Yes", so the upper-cased text is compared with "YES".
            if (MessageBox.Show("Deseja realmente cancelar a NFe", "Nota Fiscal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
            {
                // The reason dialog reports back through parametros.motivocancelamento; an empty
                // or null value aborts the cancellation.
                MotivoCancelamentoNFe motivoCancelamentoNFe = new MotivoCancelamentoNFe();
                motivoCancelamentoNFe.ShowDialog();
                if (parametros.motivocancelamento == "" || parametros.motivocancelamento == null)
                    return;

                conn.desconectar();
                string codigonotafiscalc = "";
                // txbCodigo is matched against NumeroNota to find the NotaFiscalC key. When no row
                // matches, codigonotafiscalc stays empty and only the VendaC update in cancelaNfe
                // finds nothing.
                string sqlnotafiscalc = "select Codigo from NotaFiscalC where NumeroNota = @numero and CodEmp = @codemp and ModeloNota = 'NFE'";
                SqlCommand cmt = new SqlCommand(sqlnotafiscalc, conn.conectar());
                cmt.Parameters.AddWithValue("@numero", txbCodigo.Text);
                cmt.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dtr = cmt.ExecuteReader();
                if (dtr.Read())
                {
                    codigonotafiscalc = dtr["Codigo"].ToString();
                }
                conn.desconectar();

                bool retorno = cancelaNfe(parametros.motivocancelamento, codigonotafiscalc);
                if (retorno)
                {
                    // Stock is reversed only when cancelaNfe reports success.
                    movimentaEstoque(true);
                    var saidaNFe = MessageBox.Show("Deseja enviar a NFe por E-mail?", "Nota Fiscal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Builds and sends a single NFe cancel event and returns true only when the authority
        /// accepts it. Key, protocol and certificate are read from the database first, and
        /// NomeArquivoXML is used as the access key. On acceptance, NotaFiscalC and VendaC are
        /// marked cancelled. Every error path shows a message and returns false.
        /// </summary>
        private bool cancelaNfe(string motivo, string codigoNotaFiscalC)
        {
            string nomearquivoxml = "";
            conn.desconectar();
            string protocolo = "";
            // isnull turns a missing file name into "0", so the event is then built with "0" as
            // its key instead of failing here.
            string sql = "select isnull(NomeArquivoXML,0) as NomeArquivoXML, Protocolo from NotaFiscalC where NumeroNota = @numero and CodEmp = @codemp and ModeloNota = 'NFE'";
            SqlCommand cmt = new SqlCommand(sql, conn.conectar());
            cmt.Parameters.AddWithValue("@numero", txbCodigo.Text);
            cmt.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dtr = cmt.ExecuteReader();
            if (dtr.Read())
            {
                nomearquivoxml = dtr["NomeArquivoXML"].ToString();
                protocolo = dtr["Protocolo"].ToString();
            }

            conn.desconectar();

            // The batch carries exactly one event. NSeqEvento is fixed at 1, so this builds only
            // the first cancel event for a key.
            var envEvento = new EnvEvento
            {
                Versao = "1.00",
                IdLote = "000000000000001",
                Evento = new List<Evento>()
                {
                    new Evento
                    {
                        Versao = "1.00",
                        InfEvento = new InfEvento(new DetEventoCanc
                        {
                            NProt = protocolo,
                            Versao = "1.00",
                            XJust = motivo
                        })
                        {
                            // COrgao comes from the issuer's state code, and TpAmb follows the
                            // configured issuer environment.
                            COrgao = UFEmitente(estadoEmitente),
                            ChNFe = nomearquivoxml,
                            CNPJ = cnpjemitente,
                            DhEvento = System.DateTime.Now,
                            TpEvento = TipoEventoNFe.Cancelar,
                            NSeqEvento = 1,
                            VerEvento = "1.00",
                            TpAmb = buscaAmbiente()
                        }
                    }
                }
            };

            try
            {
                //Atribuir uma configuração
                string certificado = "";
                conn.desconectar();
                string sql1 = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = @codemp";
                SqlCommand cm1 = new SqlCommand(sql1, conn.conectar());
                cm1.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader dr1 = cm1.ExecuteReader();
                if (dr1.Read())
                {
                    // A stored "0", produced by isnull, means no certificate was chosen; the
                    // method returns false before contacting the web service. If no Empresa row
                    // exists, certificado stays empty.
                    if (dr1["CertificadoDigital"].ToString() == "0")
                    {
                        MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                        return false;
                    }
                    certificado = dr1["CertificadoDigital"].ToString();
                }
                conn.desconectar();
                string CertificadoDigital = certificado;
                Unimake.Security.Platform.CertificadoDigital CertificadoDigital2 = new Unimake.Security.Platform.CertificadoDigital();
                X509Certificate2 X509Certificado = CertificadoDigital2.BuscarCertificadoDigital(CertificadoDigital);

                Unimake.Business.DFe.Servicos.Configuracao configuracao = new Unimake.Business.DFe.Servicos.Configuracao
                {
                    TipoDFe = Unimake.Business.DFe.Servicos.TipoDFe.NFe,
                    CertificadoDigital = X509Certificado
                };

                var recepcaoEvento = new RecepcaoEvento(envEvento, configuracao);
                recepcaoEvento.Executar();

                // 128 is the batch-level status checked here. Any other batch status skips the
                // switch and ends at the final return false with no message.
                if (recepcaoEvento.Result.CStat == 128)
                {
                    switch (recepcaoEvento.Result.RetEvento[0].InfEvento.CStat)
                    {
                        // Event statuses 135 and 155 are both treated as an accepted cancellation;
                        // any other status is shown with its code and reason.
                        case 135:
                        case 155:
                            // The processed event XML returned by the service is what gets stored
                            // in XMLCancelamento.
                            var nfeCanceladaXmlElement = recepcaoEvento.ProcEventoNFeResult[0].GerarXML();
                            var nfeCanceladaXmlString = nfeCanceladaXmlElement.OuterXml;

                            //Alterar status
                            try
                            {
                                conn.desconectar();
                                conn.conectar();
                                // The note is matched by number, company and model 'NFE', the same
                                // keys used by the lookups above.
                                comando.CommandText = "update NotaFiscalC set Status = 'CANCELADA', XMLCancelamento = @xml, DataCancelamento = getdate() where NumeroNota = @numero and CodEmp = @codemp and ModeloNota = 'NFE'";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@xml", nfeCanceladaXmlString);
                                comando.Parameters.AddWithValue("@numero", txbCodigo.Text);
                                comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                                conn.desconectar();
                                conn.conectar();
                                // The linked sale row is found through the NotaFiscalC code passed
                                // in by the caller.
                                comando.CommandText = "update VendaC set StatusSAT = 'CANCELADA' where CodNotaFiscalC = @codnotafiscalc";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@codnotafiscalc", codigoNotaFiscalC);
                                comando.ExecuteNonQuery();
                                comando.Parameters.Clear();
                                conn.desconectar();
                            }
                            catch (Exception err1)
                            {
                                // A failed status update is only reported; the method still shows
                                // success and returns true, because the cancellation was already
                                // accepted by the authority.
                                MessageBox.Show("Não alterou o status: " + err1.Message);
                            }
                            MessageBox.Show("Nota fiscal cancelada com sucesso!");
                            // The whole note is reloaded so the form shows the CANCELADA status.
                            buscaNotaTudo();
                            return true;
                        default:
                            MessageBox.Show("Nota não cancelada - Motivo: " + recepcaoEvento.Result.RetEvento[0].InfEvento.CStat.ToString() + " " + recepcaoEvento.Result.RetEvento[0].InfEvento.XMotivo);
                            break;
                    }
                }
            }
            catch (Unimake.Exceptions.ValidarXMLException err)
            {
                MessageBox.Show(err.Message);
                return false;
            }
            catch (System.Security.Cryptography.CryptographicException err)
            {
                MessageBox.Show("Ocorreu uma falha ao tentar utilizar o certificado digital para assinatura. Certificado digital não foi localizado." + "\r\n\r\nErro: " + err.Message);
                return false;
            }
            catch (Unimake.Exceptions.CertificadoDigitalException err)
            {
                MessageBox.Show("Ocorreu uma falha ao tentar utilizar o certificado digital. Certificado digital não foi localizado.\r\n\r\nErro: " + err.Message);
                return false;
            }
            catch (Exception err)
            {
                MessageBox.Show("Ocorreu uma falha na tentativa de envio da NFe.\r\n\r\nErro: " + err.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Maps a two-letter state code to UFBrasil through 27 exact, case-sensitive comparisons.
        /// An empty, lower-case or unknown code returns the enum value 0.
        /// </summary>
        private Unimake.Business.DFe.Servicos.UFBrasil UFEmitente(string uf)
        {
            Unimake.Business.DFe.Servicos.UFBrasil objEstado = 0;
            if (uf != "")
            {
                if (uf == "RO")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.RO;
                if (uf == "AC")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.AC;
                if (uf == "AM")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.AM;
                if (uf == "RR")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.RR;
                if (uf == "PA")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.PA;
                if (uf == "AP")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.AP;
                if (uf == "TO")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.TO;
                if (uf == "MA")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.MA;
                if (uf == "PI")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.PI;
                if (uf == "CE")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.CE;
                if (uf == "RN")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.RN;
                if (uf == "PB")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.PB;
                if (uf == "PE")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.PE;
                if (uf == "AL")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.AL;
                if (uf == "SE")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.SE;
                if (uf == "BA")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.BA;
                if (uf == "MG")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.MG;
                if (uf == "ES")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.ES;
                if (uf == "RJ")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.RJ;
                if (uf == "SP")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.SP;
                if (uf == "PR")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.PR;
                if (uf == "SC")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.SC;
                if (uf == "RS")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.RS;
                if (uf == "MS")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.MS;
                if (uf == "MT")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.MT;
                if (uf == "GO")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.GO;
                if (uf == "DF")
                    objEstado = Unimake.Business.DFe.Servicos.UFBrasil.DF;
            }
            return objEstado;
        }

        private void buscarVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // parametros.codigo is reset first so that closing the list without a choice leaves it
            // at 0, and the current screen is then left untouched.
            parametros.codigo = 0;
            ListarNotasFiscais listarNotasFiscais = new ListarNotasFiscais();
            listarNotasFiscais.ShowDialog();
            if (parametros.codigo != 0)
            {
                // The screen is cleared before the chosen code is written, so data from the
                // previous note does not stay on the form.
                LimpaTela();
                txbCodigo.Text = parametros.codigo.ToString();
            }
        }

        private void txbCodigo_Leave(object sender, EventArgs e)
        {
            // The full note is reloaded each time the code field loses focus, even when its text
            // has not changed.
            buscaNotaTudo();
        }
    }
}
