/*
 * Event handlers and helpers for the invoice screen of the EmissaoNFE form. They import, export
 * and generate the note's XML, render the stored XML to PDF, search products for the item grid,
 * and pick or inspect the digital certificate. Most handlers follow the same pattern: check the
 * note number and status text boxes, then reopen the shared connection through conn.desconectar
 * and conn.conectar, then run a parameterised query on NotaFiscalC, Empresa or Produto. The
 * ACBrNFe object is shared by the XML and PDF paths and is disposed when the form closes. Values
 * that pass between this form and its child dialogs go through fields of parametros.
 */
using ACBrLib.Core.NFe;
using ACBrLib.NFe;
using Principal.Aplicacoes;
using Principal.Classes;
using Principal.Classes_TextBox;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Unimake.Security.Platform;

namespace Principal
{
    public partial class EmissaoNFE : Form
    {
        /// <summary>
        /// Stores an NFe XML chosen from disk as the authorised document of the current note. It
        /// needs a loaded note that is not yet ENVIADA. It keeps the XML only if the file's nNF
        /// matches the note number on screen.
        /// </summary>
        private void importarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Deve buscar uma nota para importar o XML");
                return;
            }
            if (txbStatusNFe.Text == "ENVIADA")
            {
                MessageBox.Show("Nota fiscal já foi enviada, não é possível importar o XML.");
                return;
            }
            XmlDocument MeuXml = new XmlDocument();
            string nomearquivo = "";
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "xml (*.xml)|*.xml|All files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                MeuXml.Load(dialog.FileName);
                nomearquivo = dialog.FileName;
            }

            // An empty name means the dialog was cancelled, so the handler does nothing further.
            if (nomearquivo != "")
            {
                // The whole document is taken as text before the key fields are read, because that
                // text is what gets saved in XmlNFE.
                string xml = GetXMLAsString(MeuXml);

                string chavenfe = "";

                //aqui ele pega a chave da NFE dentro do XML 
                using (XmlReader reader = XmlReader.Create(nomearquivo))
                {
                    // Each pass opens a fresh reader over the file. If the element appears more
                    // than once, each later match overwrites the earlier one.
                    while (reader.Read())
                    {
                        if (reader.Name.ToString() == "chNFe")
                        {
                            chavenfe = reader.ReadString();
                        }
                    }
                }

                using (XmlReader reader = XmlReader.Create(nomearquivo))
                {
                    string numeroNota = "";
                    while (reader.Read())
                    {
                        if (reader.Name.ToString() == "nNF")
                        {
                            numeroNota = reader.ReadString();

                        }
                    }
                    // This is an exact string comparison. For example, nNF "1234" in the XML
                    // against "01234" on screen is rejected, and nothing is written.
                    if (numeroNota != txbCodigo.Text)
                    {
                        MessageBox.Show("O número da nota no XMl está divergente do número da nota no sistema!");
                        return;
                    }
                }
                //pegando protocolo
                string protocolo = "";
                using (XmlReader reader = XmlReader.Create(nomearquivo))
                {
                    while (reader.Read())
                    {
                        if (reader.Name.ToString() == "nProt")
                        {
                            protocolo = reader.ReadString();
                        }
                    }
                }

                conn.desconectar();
                conn.conectar();
                // The same access key fills both Chave and NomeArquivoXML. gerarPDFAsync later
                // treats a non-empty NomeArquivoXML as proof that an XML exists. Status becomes
                // ENVIADA, which blocks a second import.
                comando.CommandText = "update NotaFiscalC set Status = 'ENVIADA', XmlNFE = @xml, Chave = @chave, NomeArquivoXML = @chave, Protocolo = @protocolo where NumeroNota = @numeroNota and CodEmp = @codEmp";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@xml", xml);
                comando.Parameters.AddWithValue("@chave", chavenfe);
                comando.Parameters.AddWithValue("@protocolo", protocolo);
                comando.Parameters.AddWithValue("@numeroNota", txbCodigo.Text);
                comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                comando.ExecuteNonQuery();
                conn.desconectar();
                // Reloads the note so the form shows the new status, key and protocol.
                buscaNotaTudo();
            }
        }

        /// <summary>
        /// Serialises the document through an XmlTextWriter into a StringWriter and returns the
        /// buffered text. The result contains the loaded markup, including its XML declaration if
        /// the file had one.
        /// </summary>
        public string GetXMLAsString(XmlDocument myxml)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            XmlTextWriter tx = new XmlTextWriter(sw);
            myxml.WriteTo(tx);

            return sw.ToString(); // Here's the actual data
        }

        /// <summary>
        /// Resolves what was typed in the product search box into one product, then fills the item
        /// fields and its taxation. Customer code, state, address number and, for a customer
        /// (lblClienteFornecedor "C"), taxpayer type must be filled first. If any is missing, the
        /// user is sent back to the invoice data tab.
        /// </summary>
        private void txbBuscaProduto_Leave(object sender, EventArgs e)
        {
            txbCodProduto.Text = "";
            if (txbCodCliente.Text == "")
            {
                MessageBox.Show("Deve ser informado o cliente!");
                tabDados.SelectedTab = tabDadosNFE;
                txbNomeCliente.Focus();
                return;
            }
            if (txbEstado.Text == "")
            {
                MessageBox.Show("Deve ser informado o estado do cliente!");
                tabDados.SelectedTab = tabDadosNFE;
                txbNomeCliente.Focus();
                return;
            }
            if (txbNumeroEndereco.Text == "")
            {
                MessageBox.Show("Deve ser informado o número do endereço!");
                tabDados.SelectedTab = tabDadosNFE;
                txbNomeCliente.Focus();
                return;
            }
            if (txbCodTipoContribuinte.Text == "" && lblClienteFornecedor.Text == "C")
            {
                MessageBox.Show("Deve ser informado o tipo de contribuinte do cliente!");
                tabDados.SelectedTab = tabDadosNFE;
                txbNomeCliente.Focus();
                return;
            }
            try
            {
                // An empty search box resets the item fields to blank, or to "0,00" for the tax
                // and value fields, and stops there.
                if (txbBuscaProduto.Text == "")
                {
                    txbCodProduto.Text = "";
                    txbPrecoVenda.Text = "";
                    txbNCM.Text = "";
                    txbICMS.Text = "0,00";
                    txbICMSST.Text = "0,00";
                    txbIPI.Text = "0,00";
                    txbPrecoVendaTotal.Text = "0,00";
                    cmbCSTIPI.Text = "";
                    txbRedICMS.Text = "0,00";
                    txbRedICMSST.Text = "0,00";
                    txbDiferido.Text = "0,00";
                    txbIVA.Text = "0,00";
                    cmbCSOSN.Text = "";
                    cmbCSTPISCOFINS.Text = "";
                    txbCFOP.Text = "";
                    txbDescricaoCFOP.Text = "";
                    return;
                }

                string cod = "";

                // Text starting with a digit is treated as a product code. Other text goes to the
                // description search below.
                if (char.IsDigit(txbBuscaProduto.Text[0]))
                {
                    try
                    {
                        cod = txbBuscaProduto.Text;

                        // A non-zero return replaces the typed text as the code. For example,
                        // typed text for which buscaProdutoEAN returns 15 is searched as code
                        // "15". A zero return keeps the typed text as the code.
                        int codigoGtin = buscaProd.buscaProdutoEAN(txbBuscaProduto.Text);

                        if (codigoGtin != 0)
                            cod = codigoGtin.ToString();

                        conn.desconectar();

                        string query = "select prd.Codigo, Descricao, PrecoVenda, NCM, prd.CSTPisCofins from Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where prd.codigo = @codigo " +
                        "and Ativo = 'S' and pre.CodEmp = @codEmp";

                        SqlCommand cmd = new SqlCommand(query, conn.conectar());
                        cmd.Parameters.AddWithValue("@codigo", cod);
                        cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                        conn.conectar();

                        using (IDataReader r = cmd.ExecuteReader())
                        {
                            // The result of Read is not checked. If no active product priced for
                            // this company matches, reading the columns throws. The catch below
                            // then clears the fields and reports that the record was not found.
                            r.Read();

                            decimal valor = decimal.Parse(r["PrecoVenda"].ToString());

                            txbCodProduto.Text = r["Codigo"].ToString();
                            txbNomeProduto.Text = r["Descricao"].ToString();
                            txbPrecoVenda.Text = valor.ToString("N2");
                            txbPrecoVendaTotal.Text = valor.ToString("N2");
                            txbNCM.Text = r["NCM"].ToString();
                            cmbCSTPISCOFINS.Text = r["CSTPisCofins"].ToString();
                            txbQuantidade.Text = "1";

                            // Column 0 is prd.Codigo, so tax data is loaded for the product just
                            // shown.
                            buscaTributacaoProduto(Convert.ToInt32(r[0].ToString()));

                        }


                    }
                    catch (Exception ex)
                    {
                        txbCodProduto.Text = "";
                        txbBuscaProduto.Text = "";
                        txbNomeProduto.Text = "";
                        MessageBox.Show(ex.Message + "Registro Não Encontrado !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbBuscaProduto.Focus();
                    }
                    // The search box is cleared after every code lookup, whether it succeeded or
                    // failed, so it is ready for the next entry.
                    txbBuscaProduto.Text = "";
                }
                else
                {

                    string query = "select prd.Codigo, Descricao, PrecoVenda, NCM, prd.CSTPisCofins from Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo where Descricao like " +
                        " @descricao and Ativo = 'S' and pre.CodEmp = @codEmp ";

                    SqlCommand cmd = new SqlCommand(query, conn.conectar());
                    // The description is wrapped in % so it matches anywhere in Descricao. For
                    // example, "parafuso" matches "CAIXA PARAFUSO 10MM".
                    cmd.Parameters.AddWithValue("@descricao", "%" + txbBuscaProduto.Text + "%");
                    cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                    conn.conectar();


                    SqlDataReader dr = cmd.ExecuteReader();

                    if (!dr.HasRows)
                    {
                        MessageBox.Show("Registro não encontrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txbCodProduto.Text = "";
                        txbNomeProduto.Text = "";
                        txbBuscaProduto.Text = "";
                        conn.desconectar();
                        txbBuscaProduto.Focus();
                        return;
                    }

                    int linha = 0;
                    int cod2 = 0;
                    string nome = "";
                    string valor = "";
                    string ncm = "";
                    string cstpiscofins = "";

                    // Every row is read only to count them. The variables end up holding the last
                    // row, which is used only when exactly one row matched.
                    while (dr.Read())
                    {
                        cod2 = Convert.ToInt32(dr["Codigo"].ToString());
                        nome = dr["Descricao"].ToString();
                        valor = dr["PrecoVenda"].ToString();
                        ncm = dr["NCM"].ToString();
                        cstpiscofins = dr["CSTPisCofins"].ToString();

                        cod2 = Convert.ToInt32(dr[0].ToString());
                        linha++;
                    }

                    if (linha == 1)
                    {
                        txbCodProduto.Text = cod2.ToString();
                        txbNomeProduto.Text = nome;
                        txbPrecoVenda.Text = valor;
                        txbPrecoVendaTotal.Text = valor;
                        txbNCM.Text = ncm;
                        cmbCSTPISCOFINS.Text = cstpiscofins;
                        txbQuantidade.Text = "1";
                        buscaTributacaoProduto(cod2);
                    }
                    else
                    {
                        conn.desconectar();
                        // parametros carries the search to PesquisaProduto and back. codigo is
                        // zeroed first, so a non-zero value after the dialog closes means a
                        // product was picked. pesquisa is reused to return its description.
                        parametros.codigo = 0;
                        parametros.pesquisa = txbBuscaProduto.Text;
                        PesquisaProduto psq = new PesquisaProduto(parametros.CodEmpresa, false);
                        psq.ShowDialog();
                        if (parametros.codigo != 0)
                        {
                            txbCodProduto.Text = parametros.codigo.ToString();
                            txbNomeProduto.Text = parametros.pesquisa;
                            txbPrecoVenda.Text = parametros.precovendanota;
                            txbPrecoVendaTotal.Text = parametros.precovendanota;
                            txbNCM.Text = parametros.ncm;
                            cmbCSTPISCOFINS.Text = parametros.cstpiscofins;
                            txbQuantidade.Text = "1";
                            buscaTributacaoProduto(parametros.codigo);
                        }
                        else
                            txbBuscaProduto.Focus();

                    }
                    txbBuscaProduto.Text = "";
                }

                // Closes the connection opened by whichever branch ran.
                conn.desconectar();

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens the pending notes dialog only when listaNotas has entries. A code above zero
        /// written back into parametros.codigo loads that note into the form.
        /// </summary>
        private void btnNFEPendente_Click(object sender, EventArgs e)
        {
            if (listaNotas.Count > 0)
            {
                parametros.codigo = 0;
                Aplicacoes.NotasFiscaisPendentes np = new Aplicacoes.NotasFiscaisPendentes(parametros.CodEmpresa);
                np.ShowDialog();

                if (parametros.codigo > 0)
                {
                    txbCodigo.Text = parametros.codigo.ToString();
                    buscaNotaTudo();
                }

            }
        }

        /// <summary>
        /// Shows validity dates, subject, issuer, serial number and thumbprint of the certificate
        /// whose thumbprint is stored for the current company.
        /// </summary>
        private void informaçõesDoCertificadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string thumbprint = "";

            conn.desconectar();
            // isnull turns a missing value into 0. The check below reads "0" as no certificate
            // having been chosen through selecionarCertificadoToolStripMenuItem_Click.
            string query = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = '" + parametros.CodEmpresa.ToString() + "'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                if(dr["CertificadoDigital"].ToString() == "0")
                {
                    MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                    return;
                }

                thumbprint = dr["CertificadoDigital"].ToString();
            }

            conn.desconectar();

            var aux = thumbprint;

            var certificadoDigital = new CertificadoDigital();

            X509Certificate2 cert;
            try
            {
                // The stored thumbprint is handed to the certificate lookup. Any exception it
                // raises is shown, and the handler stops.
                cert = certificadoDigital.BuscarCertificadoDigital(aux);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // The details are shown only when IsConnected returns true.
            if (!IsConnected())
            {
                MessageBox.Show("Não foi possível acessar o serviço da Nota Fiscal, verifique a conexão com a internet");
                return;
            }
            
            var certificado = cert;

            string infoCertificado = "Data validade inicial: " + certificado.NotBefore.ToString() + "\r\n\r\nData validade final: " + certificado.NotAfter.ToString() +
                "\r\n\r\nSujeito/Pessoa: " + certificado.Subject + "\r\n\r\nEmissor: " + certificado.Issuer + "\r\n\r\nSerial Number: " + certificado.SerialNumber +
                "\r\n\r\nThumbprint: " + certificado.Thumbprint;

            MessageBox.Show(infoCertificado);
            
        }

        /// <summary>
        /// Disposes the ACBrNFe object shared by the XML and PDF handlers once the form begins
        /// closing.
        /// </summary>
        private void EmissaoNFE_FormClosing(object sender, FormClosingEventArgs e)
        {
            ACBrNFe.Dispose();
        }

        /// <summary>
        /// Writes the stored XML of the current NFe into a folder the user picks, naming the file
        /// after the access key. An existing file with that name is overwritten, because the append
        /// flag is false.
        /// </summary>
        private void exportarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(txbCodigo.Text == "")
            {
                MessageBox.Show("Pesquise a nota para exportar o XML!");
                txbCodigo.Focus() ;
                return;
            }
            // Notes with blank, PROCESSANDO or PENDENTE status are refused, since they have no
            // authorised XML to export.
            if (txbStatusNFe.Text == "" || txbStatusNFe.Text == "PROCESSANDO" || txbStatusNFe.Text == "PENDENTE")
            {
                MessageBox.Show("Nota fiscal deve estar enviada para exportar o XML!");
                return;
            }
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            string pasta = "";
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                pasta = fbd.SelectedPath;
            }

            if(pasta == "")
            {
                MessageBox.Show("Pasta não pode ficar em branco!");
                return;
            }

            conn.desconectar();
            string xml = "";
            string xmlCacelamento = "";
            string query = "select xmlNfe, xmlCancelamento from NotaFiscalC WHERE CodEmp = @codEmp and NumeroNota = @numeroNota and ModeloNota = 'NFE'";
            SqlCommand cmd = new SqlCommand(query, conn.conectar());
            cmd.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
            cmd.Parameters.AddWithValue("@numeroNota", txbCodigo.Text);
            conn.conectar();

            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                xml = dr["XmlNFE"].ToString();
                xmlCacelamento = dr["XmlCancelamento"].ToString();
            }
            conn.desconectar();
            // The check uses XmlNFE even for cancelled notes. A note without authorisation XML is
            // refused even if it has cancellation XML.
            if(xml == "")
            {
                MessageBox.Show("XML não encontrado para esta nota fiscal!");
                return;
            }

            if (System.IO.Directory.Exists(pasta))
            {
                // An ENVIADA note exports its authorisation XML. A CANCELADA note exports its
                // XmlCancelamento content under the same key-based file name.
                if (txbStatusNFe.Text == "ENVIADA")
                {
                    using (StreamWriter sw = new StreamWriter(pasta + "\\" + txbChaveNFE.Text + ".xml", false))
                    {
                        sw.WriteLine(xml);
                    }
                }
                else if (txbStatusNFe.Text == "CANCELADA")
                {
                    using (StreamWriter sw = new StreamWriter(pasta + "\\" + txbChaveNFE.Text + ".xml", false))
                    {
                        sw.WriteLine(xmlCacelamento);
                    }
                }


                MessageBox.Show("Xml exportado com sucesso!");
            }
            else
            {
                MessageBox.Show("Pasta escolhida não existe");
                return;
            }


        }

        private void enviarEmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            enviarEmailNFe();
        }

        private void txbRedICMS_Leave_1(object sender, EventArgs e)
        {
            if (txbRedICMS.Text == "")
                txbRedICMS.Text = "0,00";
        }

        /// <summary>
        /// Lets the user pick a certificate and stores its thumbprint in Empresa.CertificadoDigital
        /// for the current company. informaçõesDoCertificadoToolStripMenuItem_Click reads it back
        /// from there. A null selection leaves the stored value unchanged.
        /// </summary>
        private void selecionarCertificadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var certificadoDigital = new CertificadoDigital();

            var certificadoSelecionado = certificadoDigital.AbrirTelaSelecao();

            if (certificadoSelecionado == null)
                return;

            string thumbprint = certificadoSelecionado.Thumbprint;            

            try
            {
                conn.desconectar();
                conn.conectar();
                comando.CommandText = "update Empresa set CertificadoDigital = @certificado where Codigo = @codEmp";
                comando.Parameters.Clear();
                comando.Parameters.AddWithValue("@certificado", thumbprint);
                comando.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                comando.ExecuteNonQuery();
                conn.desconectar();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        private void inutilizarNFeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Starts the PDF generation. The handler returns once gerarPDFAsync reaches its first
        /// await. Errors inside it are shown by its own catch.
        /// </summary>
        private void btnPDF_Click(object sender, EventArgs e)
        {
            gerarPDFAsync();

        }

        /// <summary>
        /// Renders the DANFE of an ENVIADA note to a PDF file chosen by the user. The PDF is built
        /// from the XML stored in NotaFiscalC, not from the form fields.
        /// </summary>
        private async Task gerarPDFAsync()
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Busque a nota fiscal para salvar em PDF");
                txbCodigo.Focus();
                return;
            }
            if (txbStatusNFe.Text != "ENVIADA")
            {
                MessageBox.Show("A nota fiscal deve estar enviada para gerar o pdf");
                txbCodigo.Focus();
                return;
            }

            ImpressaoDANFE frmImp = new ImpressaoDANFE();

            // The print options dialog closes before the ini is read, so any orientation saved
            // there applies to this PDF.
            frmImp.ShowDialog();

            var tipoimpressao = ini.IniReadValue("IMPRESSAO", "IMPRESSAODANFE");


            // Only RETRATO and PAISAGEM change the orientation. Any other value leaves TipoDANFE
            // as it was from earlier runs.
            if (tipoimpressao == "RETRATO")
            {
                ACBrNFe.Config.DANFe.TipoDANFE = TipoDANFE.tiRetrato;
            }
            else if (tipoimpressao == "PAISAGEM")
            {
                ACBrNFe.Config.DANFe.TipoDANFE = TipoDANFE.tiPaisagem;
            }

            try
            {
                string nomearquivo = "";
                string dataemissao = "";
                string xml = "";
                string xmlcancelamento = "";
                string nomeCliente = "";
                conn.desconectar();
                string query2 = "select isnull(NomeArquivoXML,0) as NomeArquivoXML, DataEmissao, XMLNFE, XMLCancelamento, NomeCliente from NotaFiscalC where NumeroNota = @numeroNota and CodEmp = @codEmp and ModeloNota = 'NFE'";
                SqlCommand cmd2 = new SqlCommand(query2, conn.conectar());
                cmd2.Parameters.AddWithValue("@numeroNota", txbCodigo.Text);
                cmd2.Parameters.AddWithValue("@codEmp", parametros.CodEmpresa.ToString());
                conn.conectar();

                SqlDataReader r2 = cmd2.ExecuteReader();
                if (r2.Read())
                {
                    dataemissao = r2["DataEmissao"].ToString();
                    nomearquivo = r2["NomeArquivoXML"].ToString();
                    xml = r2["XMLNFE"].ToString();
                    xmlcancelamento = r2["XMLCancelamento"].ToString();
                    nomeCliente = r2["NomeCliente"].ToString();
                }
                conn.desconectar();

                // NomeArquivoXML comes back as "0" when NULL, because of isnull, and it is blank
                // when never filled. Either way no XML is recorded for the note.
                if (nomearquivo == "0" || nomearquivo == "")
                {
                    MessageBox.Show("XML não foi gerado para essa nota!");
                    return;
                }
                // Empties the component's note list before loading, so the PDF holds only this
                // note and not ones loaded earlier.
                ACBrNFe.LimparLista();

                //aqui ele carrega os dados do XML para o componente ACBrNFe
                ACBrNFe.CarregarXML(xml);

                string nomeArquivo = "";
                using (SaveFileDialog salvarDialogo = new SaveFileDialog())
                {
                    salvarDialogo.Title = "Salvar NFe em PDF";
                    salvarDialogo.Filter = "Arquivos PDF (*.pdf)|*.pdf";
                    salvarDialogo.DefaultExt = "pdf";
                    salvarDialogo.AddExtension = true;

                    // Nome sugerido do arquivo
                    string nomeArquivoSugerido = "NOTA_FISCAL_" + txbCodigo.Text + "_" + nomeCliente + ".pdf";
                    salvarDialogo.FileName = nomeArquivoSugerido;

                    if (salvarDialogo.ShowDialog() == DialogResult.OK)
                    {
                        nomeArquivo = salvarDialogo.FileName;
                    }
                    else
                    {
                        return;
                    }
                }

                // FileMode.Create truncates an existing file. FileShare.None keeps the file locked
                // while the PDF is written.
                using (FileStream aStream = new FileStream(nomeArquivo, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // ImprimirPDF runs through Task.Run, so the form stays responsive while the
                    // PDF is built. The stream is flushed before the using block disposes it.
                    await Task.Run(() => ACBrNFe.ImprimirPDF(aStream));
                    await aStream.FlushAsync();
                }

                MessageBox.Show("PDF gerado com sucesso!", "Sucesso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void txbDiferido_Leave(object sender, EventArgs e)
        {
            if (txbDiferido.Text == "")
                txbDiferido.Text = "0,00";
        }

        /// <summary>
        /// Builds the XML of a note that has not been sent, through doc.emitirNFE with the shared
        /// ACBrNFe object. ENVIADA notes are refused and sent to the export menu, so their
        /// authorised XML is not rebuilt.
        /// </summary>
        private void gerarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (txbCodigo.Text == "")
            {
                MessageBox.Show("Busque uma nota para gerar o XML!");
                return;
            }
            if (txbStatusNFe.Text == "ENVIADA")
            {
                MessageBox.Show("Para gerar o XML de uma nota enviada, você deve seguir o seguinte passo!\nMenu Fiscal > Exportar XML");
                return;
            }

            string caminhoArquivoXML = doc.emitirNFE(parametros.CodEmpresa, txbCodigo.Text, false, ACBrNFe, true);

            MessageBox.Show("XML gerado com sucesso!!!");

        }

        /// <summary>
        /// A blank freight value becomes "0,00", which parses to zero. It then passes the negative
        /// check, and both totals are recalculated. A negative value stops before the totals
        /// change.
        /// </summary>
        private void txbValorFrete_Leave(object sender, EventArgs e)
        {
            if (txbValorFrete.Text == "")
                txbValorFrete.Text = "0,00";

            if (decimal.Parse(txbValorFrete.Text) < 0)
            {
                MessageBox.Show("Frete não pode ser negativo!");
                txbValorFrete.Focus();
                return;
            }


            atualizaTotais();
            atualizaTotaisPagamento();
        }

        /// <summary>
        /// Standard form disposal: when disposing is true, the designer's components container is
        /// disposed before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
