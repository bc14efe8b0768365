/*
 * Runs the NF-e emission form's handlers for printing the DANFE, voiding a number range,
 * correction letters, e-mail and the payment, referenced-key and freight fields. Each printing or
 * e-mail path reads the stored note from NotaFiscalC by the number in txbCodigo and the current
 * company. It then hands the stored XML to ACBr or to Unidanfe, depending on pdTipoImpessaoDanfe.
 * Voiding builds a request, signs it with the company's stored certificate and updates the
 * matching rows when SEFAZ answers 102. The payment grid, its total labels and the note total are
 * kept in step through atualizaTotaisPagamento.
 */
using ACBrLib.Core.NFe;
using ACBrLib.NFe;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Unimake.Business.DFe.Xml.NFe;
using Unimake.Security.Platform;
using Unimake.Unidanfe;
using Unimake.Unidanfe.Configurations;
using Principal.Classes;
using Principal.Aplicacoes;

namespace Principal
{
    public partial class EmissaoNFE : Form
    {
        //***Metodo para imprimir nota fiscal***//
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // The outer catch shows only the message of any exception not handled by the inner
            // blocks, such as a failed query or a Unidanfe error.
            try
            {
                // A note must be loaded first, because the query below filters on this number.
                if (txbCodigo.Text == "")
                {
                    MessageBox.Show("Deve ser buscado uma nota para realizar a impressão!");
                    return;
                }

                if (txbStatusNFe.Text == "INUTILIZADA")
                {
                    MessageBox.Show("Não é possível imprimir uma nota inutilizada!");
                    return;
                }

                // The dialog is modal, so the IMPRESSAO/IMPRESSAODANFE ini value is read only
                // after it closes. That value sets the ACBr orientation and is also passed to
                // Unidanfe as its Configuracao.
                ImpressaoDANFE imp = new ImpressaoDANFE();
                imp.ShowDialog();
                string pdTipoImpresso = ini.IniReadValue("IMPRESSAO", "IMPRESSAODANFE");

                SqlCommand comandoimpressao;
                string dataemissao = "";
                string arquivoxml = "";
                string xmlnfe = "";
                string xmlcancelamento = "";

                conn.desconectar();
                // isnull turns a NULL NomeArquivoXML into 0, which the check below treats the same
                // as an empty name. The note number goes in as a parameter, while the company code
                // is concatenated into the text.
                string qryverificaimpressao = "select isnull(NomeArquivoXML,0) as NomeArquivoXML, DataEmissao, XMLNFE, XMLCancelamento from NotaFiscalC where NumeroNota = @NumeroNota and CodEmp = '" + parametros.CodEmpresa.ToString() + "' and ModeloNota = 'NFE'";
                comandoimpressao = new SqlCommand(qryverificaimpressao, conn.conectar());
                comandoimpressao.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
                conn.conectar();
                SqlDataReader dataimp = comandoimpressao.ExecuteReader();
                // Only the first matching row is read. With no row, all four strings stay empty
                // and the XML-name check stops the method.
                if (dataimp.Read())
                {
                    dataemissao = dataimp["DataEmissao"].ToString();
                    arquivoxml = dataimp["NomeArquivoXML"].ToString();
                    xmlnfe = dataimp["XMLNFE"].ToString();
                    xmlcancelamento = dataimp["XMLCancelamento"].ToString();
                }
                conn.desconectar();
                // Both "0" (from isnull) and "" (no row) mean no XML file was recorded for the
                // note, so nothing is printed.
                if (arquivoxml == "0" || arquivoxml == "")
                {
                    MessageBox.Show("XML não foi gerado para essa nota!");
                    return;
                }

                // Only the texts RETRATO and PAISAGEM change the ACBr layout; any other value
                // leaves TipoDANFE as it was last set.
                if (pdTipoImpresso == "RETRATO")
                {
                    ACBrNFe.Config.DANFe.TipoDANFE = TipoDANFE.tiRetrato;

                }
                else if (pdTipoImpresso == "PAISAGEM")
                {
                    ACBrNFe.Config.DANFe.TipoDANFE = TipoDANFE.tiPaisagem;
                }

                // Each status branch picks ACBr when pdTipoImpessaoDanfe is "A" and Unidanfe
                // otherwise. PENDENTE and PROCESSANDO print the note XML as stored, with no event
                // attached.
                if (txbStatusNFe.Text == "PENDENTE" || txbStatusNFe.Text == "PROCESSANDO")
                {
                    if (pdTipoImpessaoDanfe == "A")
                    {
                        try
                        {
                            // Clearing the list before loading means ACBr holds only this note
                            // when Imprimir runs.
                            ACBrNFe.LimparLista();
                            ACBrNFe.CarregarXML(xmlnfe);
                            ACBrNFe.Imprimir("", 1, "", true, null, null, null);
                        }
                        catch (Exception error)
                        {
                            MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Unidanfe gets the XML content read from XMLNFE, opens it for viewing and
                        // neither prints directly nor sends e-mail.
                        var configuracao = new UnidanfeConfiguration
                        {
                            Arquivo = xmlnfe,
                            Visualizar = true,
                            Imprimir = false,
                            EnviaEmail = false,
                            Configuracao = pdTipoImpresso
                        };

                        UnidanfeServices.Execute(configuracao);
                    }
                }
                else if (txbStatusNFe.Text == "CANCELADA")
                {
                    if (pdTipoImpessaoDanfe == "A")
                    {
                        try
                        {

                            // The event list is cleared first. If either XML is empty, the method
                            // returns inside the try with no message.
                            ACBrNFe.LimparListaEventos();
                            if (string.IsNullOrEmpty(xmlcancelamento)) return;
                            if (string.IsNullOrEmpty(xmlnfe)) return;
                            // Cancellation printing needs the original note XML and the
                            // cancellation event XML together.
                            ACBrNFe.ImprimirEvento(xmlnfe, xmlcancelamento);
                        }
                        catch (Exception error)
                        {
                            MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Cancelada marks the Unidanfe output as a cancelled note; the other
                        // settings match the pending branch.
                        var configuracao = new UnidanfeConfiguration
                        {
                            Arquivo = xmlnfe,
                            Visualizar = true,
                            Cancelada = true,
                            Imprimir = false,
                            EnviaEmail = false,
                            Configuracao = pdTipoImpresso
                        };

                        UnidanfeServices.Execute(configuracao);
                    }
                }
                else
                {
                    // Every other status, for example ENVIADA, uses the same ACBr calls as the
                    // pending branch.
                    if (pdTipoImpessaoDanfe == "A")
                    {
                        try
                        {
                            ACBrNFe.LimparLista();
                            ACBrNFe.CarregarXML(xmlnfe);
                            ACBrNFe.Imprimir("", 1, "", true, null, null, null);
                        }
                        catch (Exception error)
                        {
                            MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Only this branch passes the caminhologo logo path to Unidanfe.
                        var configuracao = new UnidanfeConfiguration
                        {
                            Arquivo = xmlnfe,
                            Visualizar = true,
                            Imprimir = false,
                            EnviaEmail = false,
                            Configuracao = pdTipoImpresso,
                            Logotipo = caminhologo
                        };

                        UnidanfeServices.Execute(configuracao);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        //***Metodo para inutilizar nota fiscal***//
        private void inutilizarNota(int numeroinicial, int numerofinal, string justificativa)
        {
            // Any exception before the SEFAZ result, such as a certificate or communication error,
            // is shown by the catch below, and no row is updated.
            try
            {
                //***Linha de comando para inutilizar numeração da nota fiscal.***//
                comando.Connection = conn.conectar();
                // Ano is the two-digit year of the current clock, so a range is always voided
                // under the current year. The emitter's CNPJ, state, series and environment come
                // from the form's fields and helpers.
                var inutNFe = new InutNFe
                {
                    Versao = "4.00",
                    InfInut = new InutNFeInfInut
                    {
                        Ano = DateTime.Now.ToString("yy"),
                        CNPJ = cnpjemitente,
                        CUF = UFEmitente(estadoEmitente),
                        Mod = ModeloDFe.NFe,
                        NNFIni = numeroinicial,
                        NNFFin = numerofinal,
                        Serie = serieemitente,
                        TpAmb = buscaAmbiente(),
                        XJust = justificativa
                    }
                };

                String cert = "";

                conn.desconectar();
                // isnull maps a NULL certificate to 0, so a company with no certificate yields the
                // string "0".
                string qrydocumento = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = '" + parametros.CodEmpresa.ToString() + "'";
                SqlCommand comandodocumento = new SqlCommand(qrydocumento, conn.conectar());
                conn.conectar();
                SqlDataReader datadocumento = comandodocumento.ExecuteReader();
                if (datadocumento.Read())
                {
                    // Returning here stops the voiding before any request is sent. If no Empresa
                    // row matches, cert stays "" and is still passed on.
                    if (datadocumento["CertificadoDigital"].ToString() == "0")
                    {
                        MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                        return;
                    }
                    cert = datadocumento["CertificadoDigital"].ToString();
                }
                conn.desconectar();


                var certificadoDigital = cert;
                var certificadoSelecionado = new CertificadoDigital();
                // The stored CertificadoDigital value is resolved to a certificate object, which
                // the configuration uses to sign and send the request.
                var certificado = certificadoSelecionado.BuscarCertificadoDigital(certificadoDigital);

                var configuracao = new Unimake.Business.DFe.Servicos.Configuracao
                {
                    TipoDFe = TipoDFe.NFe,
                    CertificadoDigital = certificado
                };
                var inutilizacao = new Inutilizacao(inutNFe, configuracao);
                // Executar sends the request synchronously; Result holds the SEFAZ answer read by
                // the switch.
                inutilizacao.Executar();

                // Only status 102 is handled. Any other code leaves the rows unchanged and shows
                // no message.
                switch (inutilizacao.Result.InfInut.CStat)
                {
                    case 102:
                        // The range is inclusive; for example, 10 to 12 runs three updates, for
                        // notes 10, 11 and 12.
                        for (int i = numeroinicial; i <= numerofinal; i++)
                        {
                            try
                            {
                                conn.conectar();
                                // The shared comando, whose Connection was set at the start, is
                                // reused for each number. An error shows its message and returns,
                                // leaving earlier numbers already marked.
                                comando.CommandText = "update NotaFiscalC set Status = 'INUTILIZADA' where ModeloNota = 'NFE' and NumeroNota = '" + i + "' and CodEmp = '" + parametros.CodEmpresa.ToString() + "'";
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                            catch (Exception erro)
                            {
                                MessageBox.Show(erro.Message);
                                return;
                            }
                        }
                        MessageBox.Show("Numeração inutilizada com sucesso!!!", "Inutilização", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }
        //***Abrir tela para permitir ao usuario configurar seus dados***//
        private void dgvProduto_DoubleClick(object sender, EventArgs e)
        {
            // An empty grid does nothing. Otherwise a selected row is needed, because
            // SelectedRows[0] is read directly.
            if (dgvProduto.RowCount > 0)
            {
                // Column 0 (item number) and column 1 (product code) are passed to OpcoesItemNFe
                // through parametros. The note number is passed only when one is loaded.
                parametros.itencancelar = Convert.ToInt32(dgvProduto.SelectedRows[0].Cells[0].Value.ToString());
                parametros.codigo = Convert.ToInt32(dgvProduto.SelectedRows[0].Cells[1].Value.ToString());
                if (txbCodigo.Text != "") parametros.numeronotafiscal = Convert.ToInt32(txbCodigo.Text);

                OpcoesItemNFe opc = new OpcoesItemNFe();
                opc.ShowDialog();

                String ncmproduto = "";
                String cestproduto = "";

                conn.desconectar();
                // The inner join returns no row when the product's NCM is missing from the NCM
                // table. In that case both values stay "" and overwrite the grid cells below.
                string qryncmproduto = "select isnull(a.NCM,'') as NCM, isnull(b.CEST,'') as CEST from produto as a inner join NCM as b on a.NCM = b.NCM where a.Codigo = '" + parametros.codigo.ToString() + "'";
                SqlCommand comandoncmproduto = new SqlCommand(qryncmproduto, conn.conectar());
                conn.conectar();
                SqlDataReader datancmproduto = comandoncmproduto.ExecuteReader();
                if (datancmproduto.Read())
                {
                    ncmproduto = datancmproduto["NCM"].ToString();
                    cestproduto = datancmproduto["CEST"].ToString();
                }
                conn.desconectar();

                // Every row whose item number matches gets the refreshed NCM in column 16 and CEST
                // in column 25.
                for (int x = 0; x < dgvProduto.Rows.Count; x++)
                {
                    if (dgvProduto.Rows[x].Cells[0].Value.ToString() == parametros.itencancelar.ToString())
                    {
                        dgvProduto.Rows[x].Cells[16].Value = ncmproduto;
                        dgvProduto.Rows[x].Cells[25].Value = cestproduto;
                    }
                }
            }
        }

        //***Insere uma nova linha no Grid de Pagamento***//
        private void btnInserirPagamento_Click(object sender, EventArgs e)
        {
            // A payment can only be added once the note has at least one product.
            if (dgvProduto.RowCount < 1)
            {
                MessageBox.Show("Não existem produtos nessa NFe, verifique!");
            }
            else
            {
                string varindpag = cmbIndPagamento.Text;
                // A value is required for every payment type except "Sem Pagamento", which also
                // forces the indicator text to "Sem Pagamento".
                if (cmbMeioPagamento.Text != "Sem Pagamento")
                {
                    if (txbValorPagamento.Text == "")
                    {
                        MessageBox.Show("Valor está em braco, verifique!");
                        txbValorPagamento.Focus();
                        return;
                    }
                }
                else
                {
                    varindpag = "Sem Pagamento";
                }

                codigopagamento = codigopagamento + 1;

                // For Prazo the due date must be strictly after today; a due date of today is
                // rejected.
                if (cmbIndPagamento.Text == "Prazo")
                {
                    DateTime dataAtual = DateTime.Today;
                    DateTime datepag = DateTime.Parse(datePagamento.Text);
                    if (datepag <= dataAtual)
                    {
                        MessageBox.Show("Quando escolhido o Ind Pagamento como Prazo, a data de vencimento deve ser maior que a data do dia!");
                        datePagamento.Focus();
                        return;
                    }

                }

                // An empty grid restarts the numbering at 1, so codes begin again after all
                // payments are removed.
                if (dgvPagamento.Rows.Count == 0) codigopagamento = 1;

                // The cells go in as text: code, payment type, indicator, value and date. The
                // value in column 3 is what atualizaTotaisPagamento sums.
                dgvPagamento.Rows.Add(codigopagamento, cmbMeioPagamento.Text, varindpag, txbValorPagamento.Text, datePagamento.Text);
                dgvPagamento.ClearSelection(); // Limpa Seleção
                // Scrolling to the last row keeps the new payment in view.
                dgvPagamento.FirstDisplayedScrollingRowIndex = dgvPagamento.RowCount - 1; // Scroll Automático

                // Limpar e Recondiconar Foco
                txbValorPagamento.Text = "";
                datePagamento.Text = DateTime.Now.ToShortDateString();
                cmbMeioPagamento.SelectedIndex = 0;
                cmbIndPagamento.SelectedIndex = 0;
                cmbMeioPagamento.Focus();

                // Totals are recomputed after the entry fields are reset.
                atualizaTotaisPagamento();
            }
        }

        //***Atualizar Total do Pagamento e a Diferença Entre a NFe e o Total do Pagamento***//
        private void atualizaTotaisPagamento()
        {
            // The note total is copied from lblTotalNota, so it must be current before this runs.
            lblTotalNotaPagamento.Text = lblTotalNota.Text;
            // A null cell counts as 0. A cell that is not numeric makes Convert.ToDecimal throw,
            // and nothing here catches it.
            lblTotalPagamento.Text = dgvPagamento.Rows.Cast<DataGridViewRow>().Sum(i => Convert.ToDecimal(i.Cells[3].Value ?? 0)).ToString("N2");

            // Both labels are parsed with the current culture that formatted them. For example, a
            // note total of 150.00 with payments of 100.00 and 30.00 gives a difference of 20.00;
            // overpaying gives a negative number.
            decimal diferenca = decimal.Parse(lblTotalNotaPagamento.Text) - decimal.Parse(lblTotalPagamento.Text);
            lblDiferenca.Text = diferenca.ToString("N2");
        }
        //***Atualizar Total do Pagamento e a Diferença Entre a NFe e o Total do Pagamento***//
        private void tabPagamento_Click(object sender, EventArgs e)
        {
            atualizaTotaisPagamento();
        }
        //*** Botão para enviar o E-mail da NFe ***//
        private void btnEnviarEmail_Click(object sender, EventArgs e)
        {
            enviarEmailNFe();
        }
        private void enviarEmailNFe()
        {
            // The progress window is shown before validation and hidden again on every path below.
            EnviandoMensagem msg = new EnviandoMensagem("EMAIL");
            msg.Show();

            if (txbCodigo.Text == "0" || txbCodigo.Text == "")
            {
                MessageBox.Show("Deve ser escolhido uma nota para enviar o E-mail!");
                txbCodigo.Focus();
                msg.Hide();
            }
            else if (txbStatusNFe.Text == "PENDENTE" || txbStatusNFe.Text == "PROCESSANDO" || (txbStatusNFe.Text == "INUTILIZADA"))
            {
                MessageBox.Show("Deve enviado a nota para depois enviar o e-mail");
                msg.Hide();
            }
            else
            {
                // An empty string from enviarEmailDanfe counts as success; any other text is shown
                // as the error.
                string envio = doc.enviarEmailDanfe(txbCodigo.Text, parametros.CodEmpresa);

                if (envio == "")
                {
                    MessageBox.Show("E-mail enviado com sucesso");
                }
                else
                {
                    MessageBox.Show(envio);
                }
                msg.Hide();
            }
        }

        private void dgvPagamento_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvPagamento_AllowUserToDeleteRowsChanged(object sender, EventArgs e)
        {

        }

        private void dgvPagamento_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        //***Atualizar Total do Pagamento ao excluir linha***//
        private void dgvPagamento_KeyDown(object sender, KeyEventArgs e)
        {
            int indice = dgvPagamento.RowCount;
            // Deleting a row also raises RowsRemoved, which recalculates the totals too.
            if (e.KeyValue.Equals((int)Keys.Delete)) //Tecla Delete
            {
                atualizaTotaisPagamento();
            }
        }
        //***Abrir tela de consultar quantidade de serviço prestado pela SEFAZ***//
        private void disponibilidadeSEFAZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisponibilidadeSEFAZ consulta = new DisponibilidadeSEFAZ();
            consulta.ShowDialog();
        }
        //***Abrir tela de consultar  NFe***//
        private void consultarChaveNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConsultaChaveNFe consulta = new ConsultaChaveNFe();
            consulta.ShowDialog();
        }
        //***Abrir link SEFAZ***//
        private void linkConsultaChaveResumida_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The URL comes from the link's LinkData, which has to be set on the LinkLabel or
            // ToString throws.
            Process.Start(e.Link.LinkData.ToString());
        }
        //***Abrir link SEFAZ***//
        private void linkConsultaDisponibilidadeSefaz_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(e.Link.LinkData.ToString());
        }
        //***Botão para inserir chave NFe para envio, essa opção se aplica basicamente 
        //*** na devolução sendo que voce pode devolver mais de uma NFe e pode devolver apenas produtos especifico
        //*** de uma NFe. Qualquer duvida ver com o contador.
        private void btnInserirChave_Click(object sender, EventArgs e)
        {
            string chaveNFe = txbChaveReferenciada.Text;


            // Only the length is checked: any 44-character text is accepted, digits or not.
            if (chaveNFe.Length != 44)
            {
                MessageBox.Show("Chave digitada não possui o tamanho correto de 44 caracteres, verifique!");
                txbChaveReferenciada.Focus();
            }
            else
            {
                // indice is a form-level counter used as the row number of the referenced key.
                indice = indice + 1;

                dgvChaveReferenciada.Rows.Add(indice, txbChaveReferenciada.Text);
                dgvChaveReferenciada.ClearSelection(); // Limpa Seleção
                dgvChaveReferenciada.FirstDisplayedScrollingRowIndex = dgvChaveReferenciada.RowCount - 1; // Scroll Automático

                txbChaveReferenciada.Text = "";
                txbChaveReferenciada.Focus();
            }
        }

        private void dgvChaveReferenciada_CellClick(object sender, DataGridViewCellEventArgs e)
        {


        }
        //***Validar se o EAN 13 passado corretamente***//
        private bool validarEan13(string ean13)
        {
            // Inputs of any other length return false without parsing. A 13-character string with
            // a non-digit makes Convert.ToByte throw.
            if (ean13.Length == 13)
            {
                // The first 12 characters are the data digits; the last one is the check digit
                // being tested.
                string codigo = ean13.Substring(0, ean13.Length - 1);

                byte digito = Convert.ToByte(ean13.Substring(ean13.Length - 1));
                byte X;
                short S = 0;

                for (byte i = 0; i < 12; i++)
                {
                    // Odd positions (i = 0, 2, ...) weigh 1 and even positions weigh 3. For
                    // 4006381333931 this gives 4+0+3+1+3+9 = 20 plus 3×(0+6+8+3+3+3) = 69, so S =
                    // 89.
                    if (((i + 1) % 2) != 0) X = Convert.ToByte(codigo.Substring(i, 1)); else X = (Byte)(Convert.ToByte(codigo.Substring(i, 1)) * 3);
                    S = (Int16)(S + X);
                }

                // X is the next multiple of ten above S, using integer division: 89/10 = 8, so X =
                // 90. When S is already a multiple of ten, such as 90, X becomes 100.
                X = (Byte)((Convert.ToInt16(S / 10) + 1) * 10);

                // N = X − S; in the example, 90 − 89 = 1, matching the last digit. A difference of
                // exactly 10 means S was a multiple of ten, so the check digit is 0.
                byte N = (Byte)(((X - S == 10)) ? 0 : X - S);

                String NDigito_str = N.ToString();


                if (digito == N) return true; else return false;
            }
            else
                return false; // tam. diferente de 13
        }
        //***Metodo para validar FinalidadeNFe***//
        private void cmbFinalidade_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A return ("DEVOLUÇÃO") blocks payment entry and shows the returned-IPI value and
            // percentage fields; any other purpose reverses this.
            if (cmbFinalidade.Text == "DEVOLUÇÃO")
            {
                txbValorPagamento.Enabled = false;
                datePagamento.Enabled = false;
                btnInserirPagamento.Enabled = false;

                lblValorIPIDevolvido.Visible = true;
                txbValorIPIDevolvido.Visible = true;
                lblPercentualIPIDevolvido.Visible = true;
                txbPercentualIPIDevolvido.Visible = true;
            }
            else
            {
                txbValorPagamento.Enabled = true;
                datePagamento.Enabled = true;
                btnInserirPagamento.Enabled = true;

                lblValorIPIDevolvido.Visible = false;
                txbValorIPIDevolvido.Visible = false;
                lblPercentualIPIDevolvido.Visible = false;
                txbPercentualIPIDevolvido.Visible = false;
            }
        }

        private void txtValor1_TextChanged(object sender, EventArgs e)
        {

        }

        private void txbPercentualIPIDevolvido_Leave(object sender, EventArgs e)
        {
            // Leaving the field empty restores "0,00", keeping a comma-decimal number in it.
            if (txbPercentualIPIDevolvido.Text == "") txbPercentualIPIDevolvido.Text = "0,00";
        }

        private void enviarCartaDeCorreçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text != "")
            {
                // The correction-letter dialog opens only for ENVIADA notes. Whatever the status,
                // the code below then prints the stored letter if there is one.
                if (txbStatusNFe.Text == "ENVIADA")
                {
                    CartaCorrecaoNFE cce = new CartaCorrecaoNFE(txbChaveNFE.Text, txbCodigo.Text, txbEmail.Text, estadoEmitente);
                    cce.ShowDialog();
                }

                SqlCommand comandoimpressao;

                string arquivoxml = "";
                string dataemissao = "";
                string xmlcce = "";
                string xmlnfe = "";

                conn.desconectar();
                // The same NotaFiscalC lookup as printing, but it reads the correction-letter XML
                // with the note XML.
                string qryverificaimpressao = "select isnull(NomeArquivoXML,0) as NomeArquivoXML, DataEmissaoCartaCorrecao, XMLCartaCorrecao, XMLNFE from NotaFiscalC where NumeroNota = @NumeroNota and CodEmp = '" + parametros.CodEmpresa.ToString() + "' and ModeloNota = 'NFE'";
                comandoimpressao = new SqlCommand(qryverificaimpressao, conn.conectar());
                comandoimpressao.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
                conn.conectar();
                SqlDataReader dataimp = comandoimpressao.ExecuteReader();
                if (dataimp.Read())
                {
                    dataemissao = dataimp["DataEmissaoCartaCorrecao"].ToString();
                    arquivoxml = dataimp["NomeArquivoXML"].ToString();
                    xmlcce = dataimp["XMLCartaCorrecao"].ToString();
                    xmlnfe = dataimp["XMLNFE"].ToString();
                }
                conn.desconectar();

                if (arquivoxml == "0" || arquivoxml == "")
                {
                    MessageBox.Show("XML não foi gerado para essa nota!");
                    return;
                }

                // An empty XMLCartaCorrecao, including no matching row, means no letter was
                // issued, so nothing is printed.
                if (xmlcce == "")
                {
                    MessageBox.Show("Não foi emitido carta de correção para essa nota fiscal!");
                    return;
                }

                try
                {

                    ACBrNFe.LimparListaEventos();
                    // ACBr prints the letter as an event of the note, so both XMLs are passed.
                    ACBrNFe.ImprimirEvento(xmlnfe, xmlcce);
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Nota fiscal deve ser enviada para criar a carta de correção!");
            }
        }

        //***Metodo para chamar a tela de inutilizar numeração inicial e final de uma NFe***//
        private void inutilizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // buscaNotasPendentes runs after this block whether the user answers yes or no.
            if (DialogResult.Yes == MessageBox.Show("Deseja realmente inutilizar numerações de notas", "Nota Fiscal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                // The dialog returns the range and justification only through the parametros
                // fields read below.
                InutilizacaoNFe ian = new InutilizacaoNFe();
                ian.ShowDialog();

                // A missing justification or a zero start or end number means the dialog was left
                // incomplete, so no request is sent.
                if (parametros.justificativainutilizacao == "" || parametros.justificativainutilizacao == null) return;
                if (parametros.numeroinicial == 0) return;
                if (parametros.numerofinal == 0) return;

                inutilizarNota(parametros.numeroinicial, parametros.numerofinal, parametros.justificativainutilizacao);
            }
            buscaNotasPendentes();
        }

        private void imprimirCartaDeCorreçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve ser buscado uma nota para realizar a impressão!");
            }
            else
            {
                String arquivoxml = "";
                String dataemissao = "";
                String xmlcce = "";
                String xmlnfe = "";

                conn.desconectar();
                string qryverificaimpressao = "select isnull(NomeArquivoXML,0) as NomeArquivoXML, DataEmissaoCartaCorrecao, XMLCartaCorrecao, XMLNFE from NotaFiscalC where NumeroNota = @NumeroNota and CodEmp = '" + parametros.CodEmpresa.ToString() + "' and ModeloNota = 'NFE'";
                SqlCommand comandoimpressao = new SqlCommand(qryverificaimpressao, conn.conectar());
                comandoimpressao.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
                conn.conectar();
                SqlDataReader localizarStatus = comandoimpressao.ExecuteReader();
                if (localizarStatus.Read())
                {
                    dataemissao = localizarStatus["DataEmissaoCartaCorrecao"].ToString();
                    arquivoxml = localizarStatus["NomeArquivoXML"].ToString();
                    xmlcce = localizarStatus["XMLCartaCorrecao"].ToString();
                    xmlnfe = localizarStatus["XMLNFE"].ToString();
                }
                conn.desconectar();
                if (arquivoxml == "0" || arquivoxml == "")
                {
                    MessageBox.Show("XML não foi gerado para essa nota!");
                    return;
                }

                if (xmlcce == "")
                {
                    MessageBox.Show("Não foi emitido carta de correção para essa nota fiscal!");
                    return;
                }

                try
                {

                    ACBrNFe.LimparListaEventos();
                    ACBrNFe.ImprimirEvento(xmlnfe, xmlcce);
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void enviarEmailCartaDeCorreçãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A blank or "0" note number is rejected before any query runs.
            if (txbCodigo.Text == "0" || txbCodigo.Text == "")
            {
                MessageBox.Show("Deve ser escolhido uma nota para enviar o E-mail!");
                txbCodigo.Focus();
            }
            else
            {
                String arquivoxml = "";
                String emailcliente = "";
                String dataemissao = "";
                String xmlcce = "";

                conn.desconectar();
                // isnull turns a NULL e-mail into 0, so the dialog may be prefilled with "0".
                string qryverificaimpressao = "select isnull(NomeArquivoXML,0) as NomeArquivoXML, isnull(Email,0) as Email, DataEmissaoCartaCorrecao, XMLCartaCorrecao from NotaFiscalC where NumeroNota = @NumeroNota and CodEmp = '" + parametros.CodEmpresa.ToString() + "' and ModeloNota = 'NFE'";
                SqlCommand comandoimpressao = new SqlCommand(qryverificaimpressao, conn.conectar());
                comandoimpressao.Parameters.AddWithValue("@NumeroNota", txbCodigo.Text);
                conn.conectar();
                SqlDataReader dataimp = comandoimpressao.ExecuteReader();
                if (dataimp.Read())
                {
                    arquivoxml = dataimp["NomeArquivoXML"].ToString();
                    emailcliente = dataimp["Email"].ToString();
                    dataemissao = dataimp["DataEmissaoCartaCorrecao"].ToString();
                    xmlcce = dataimp["XMLCartaCorrecao"].ToString();
                }
                conn.desconectar();
                if (arquivoxml == "0" || arquivoxml == "")
                {
                    MessageBox.Show("XML não foi gerado para essa nota!");
                    return;
                }

                if (xmlcce == "")
                {
                    MessageBox.Show("Não existe Carta de Correção para essa nota!");
                    return;
                }

                // The stored address is passed to EmailEnvioNFe through parametros.emailenvionfe
                // and read back after the dialog closes. A null or empty value cancels the send.
                parametros.emailenvionfe = emailcliente;
                EmailEnvioNFe emailap = new EmailEnvioNFe();
                emailap.ShowDialog();
                if (parametros.emailenvionfe == "" || parametros.emailenvionfe == null) return;
                emailcliente = parametros.emailenvionfe;

                // Unidanfe only e-mails the correction-letter XML, with no preview or printing and
                // no copy recipients.
                var configuracao = new UnidanfeConfiguration
                {
                    Arquivo = xmlcce,
                    Visualizar = false,
                    Imprimir = false,
                    EnviaEmail = true,
                    Email = emailcliente,
                    EmailCC = "",
                    EmailCCO = ""
                };
                UnidanfeServices.Execute(configuracao);
                // This message appears once Execute returns. There is no try block here, so an
                // exception from Execute leaves the method before it.
                MessageBox.Show("Email enviado!");
            }
        }

        //***Metodo para limpar a tela de Emissão da NFe***//
        private void toolLimpar_Click(object sender, EventArgs e)
        {
            LimpaTela();
        }

        private void calculaPrecoTotal()
        {
            try
            {
                // Unit price = total ÷ quantity, shown with four decimals; for example, 10,00 for
                // 3 units gives 3,3333.
                decimal qtd = decimal.Parse(txbQuantidade.Text);
                decimal preco = decimal.Parse(txbPrecoVendaTotal.Text);
                decimal varpreco = preco / qtd;
                txbPrecoVenda.Text = varpreco.ToString("N4");
            }
            catch
            {
                MessageBox.Show("Sem produto", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void txbPrecoVendaTotal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                calculaPrecoTotal();
            }
        }

        private void txbPrecoVendaTotal_Leave(object sender, EventArgs e)
        {
            calculaPrecoTotal();
        }

        private void txbQuantidadeTransportadora_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                acertapesoeqtd();
            }
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void acertapesoeqtd()
        {
            // Empty weight, quantity and volume fields become "0", so later reads always find a
            // number. This runs on Enter or on leaving any of these fields.
            if (txbPesoLiquidoTransportadora.Text == "") txbPesoLiquidoTransportadora.Text = "0";
            if (txbPesoBrutoTransportadora.Text == "") txbPesoBrutoTransportadora.Text = "0";
            if (txbQuantidadeTransportadora.Text == "") txbQuantidadeTransportadora.Text = "0";
            if (txbNumeroVolumeTransportadora.Text == "") txbNumeroVolumeTransportadora.Text = "0";
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void txbPesoBrutoTransportadora_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                acertapesoeqtd();
            }
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void txbPesoLiquidoTransportadora_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                acertapesoeqtd();
            }
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void txbQuantidadeTransportadora_Leave(object sender, EventArgs e)
        {
            acertapesoeqtd();
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void txbPesoBrutoTransportadora_Leave(object sender, EventArgs e)
        {
            acertapesoeqtd();
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void txbPesoLiquidoTransportadora_Leave(object sender, EventArgs e)
        {
            acertapesoeqtd();
        }

        private void txbNomeTransportadora_KeyDown(object sender, KeyEventArgs e)
        {
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void txbNumeroVolumeTransportadora_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                acertapesoeqtd();
            }
        }

        //***Acerta o peso e a quantidade dos produtos nos fretes***//
        private void txbNumeroVolumeTransportadora_Leave(object sender, EventArgs e)
        {
            acertapesoeqtd();
        }

        private void dgvProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
            }
        }

        private void dgvProduto_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvProduto_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removing a product changes the note total, so the product totals are recalculated
            // first and the payment difference then uses the new note total.
            atualizaTotais();
            atualizaTotaisPagamento();
        }

        private void dgvPagamento_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            atualizaTotaisPagamento();
        }

        private void cmbMeioPagamento_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "Sem Pagamento" locks the value to the note total and the date to today. Any other
            // type clears the value for entry.
            if (cmbMeioPagamento.Text == "Sem Pagamento")
            {
                txbValorPagamento.Enabled = false;
                datePagamento.Enabled = false;
                txbValorPagamento.Text = lblTotalNotaPagamento.Text;
                datePagamento.Text = DateTime.Now.ToShortDateString();
            }
            else
            {
                txbValorPagamento.Enabled = true;
                datePagamento.Enabled = true;
                txbValorPagamento.Text = "";
                datePagamento.Text = DateTime.Now.ToShortDateString();
            }
        }
    }
}
