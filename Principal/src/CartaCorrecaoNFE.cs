/*
 * Sends a correction letter (CC-e) event for one NF-e and records what comes back. The constructor
 * receives the note's key, number, customer e-mail and issuer state. The Load handler then reads
 * the company's environment and CNPJ into fields that btnEnviar_Click uses later. On send, the
 * click handler checks the text, works out the next event sequence from the XML last stored for
 * the note, builds the event, loads the company certificate and submits it through the Unimake
 * RecepcaoEvento service. On acceptance it saves the returned XML in NotaFiscalC, writes
 * distribution files to a monthly network folder and can e-mail the letter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Unimake.Business.DFe.Servicos;
using Unimake.Business.DFe.Servicos.NFe;
using Unimake.Business.DFe.Xml.NFe;

namespace Principal
{
    public partial class CartaCorrecaoNFE : Form
    {
        /// <summary>
        /// The caller supplies the values for one note: chave becomes the event's ChNFe, numeronota
        /// keys the database lookups, and email is both shown and kept as the default recipient.
        /// </summary>
        public CartaCorrecaoNFE(string chave, string numeronota, string email, string ufemitente)
        {
            InitializeComponent();
            chavenfe = chave;
            txbNumeroNota.Text = numeronota;
            emailcliente = email;
            txbEmail.Text = email;
            this.ufemitente = ufemitente;


        }

        /// <summary>
        /// Both are shared by the handlers: comando gets its Connection assigned in the Load
        /// handler, so the update in btnEnviar_Click relies on Load having run first.
        /// </summary>
        Conexao conn = new Conexao();
        SqlCommand comando = new SqlCommand();

        /// <summary>
        /// Filled by the Load handler from the Empresa row; while they stay empty, buscaAmbiente
        /// yields Producao and the event carries an empty CNPJ.
        /// </summary>
        string ambienteemitente = "";
        string chavenfe = "";
        string cnpjemitente = "";
        string emailcliente = "";
        string ufemitente = "";
        /// <summary>
        /// The path is built from the current working directory, not the executable's folder; only
        /// the CONEXAO/Servidor entry is read, to build the network save path.
        /// </summary>
        IniFile ini = new IniFile(Environment.CurrentDirectory.ToString() + "\\Parametros.ini");

        private void btnSair_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        private void CartaCorrecaoNFE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the next control through a simulated Tab, and Shift+Enter
                // sends Shift+Tab to move back.
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void CartaCorrecaoNFE_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking Enter as handled stops the keypress from reaching the focused control after
            // KeyDown has already moved focus.
            if (e.KeyChar == Convert.ToInt16(Keys.Enter))
            {
                e.Handled = true;
            }
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {

            string correcao = txbCorrecao.Text;

            // A text of 14 characters or fewer is refused before any database or network work; the
            // designer caps the box at 1000, so accepted lengths run from 15 to 1000.
            if (correcao.Length < 15)
            {
                MessageBox.Show("Correção deve possuir no mínimo 15 caracteres!");
                txbCorrecao.Focus();
                return;
            }

            // The sequence continues from the last accepted correction stored for this note.
            int seqEvento = 1;
            conn.desconectar();
            // Reads the processed-event XML saved by an earlier accepted correction for this note,
            // if there is one, so a new letter does not reuse the previous sequence number.
            SqlCommand cmdsequencia = new SqlCommand("SELECT XMLCartaCorrecao FROM NotaFiscalC WHERE NumeroNota = @NumeroNota and ModeloNota = 'NFE' and CodEmp = @CodEmp", conn.conectar());
            cmdsequencia.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text);
            cmdsequencia.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
            object xmlAnterior = cmdsequencia.ExecuteScalar();
            conn.desconectar();
            // A missing row, NULL or empty column keeps the sequence at 1; if the stored XML has
            // nSeqEvento 2, the new event is sent as 3.
            if (xmlAnterior != null && xmlAnterior != DBNull.Value && xmlAnterior.ToString() != "")
            {
                XmlDocument docAnterior = new XmlDocument();
                docAnterior.LoadXml(xmlAnterior.ToString());
                XmlNodeList seqs = docAnterior.GetElementsByTagName("nSeqEvento");
                int seqAnterior;
                if (seqs.Count > 0 && int.TryParse(seqs[0].InnerText, out seqAnterior))
                    seqEvento = seqAnterior + 1;
            }

            // The batch always holds exactly one event under a fixed lot id; the later code reads
            // Evento[0] and RetEvento[0] on that basis.
            var envEvento = new EnvEvento
            {
                Versao = "1.00",
                IdLote = "000000000000001",
                Evento = new System.Collections.Generic.List<Evento>()
           };

            var evento = new Evento
            {
                Versao = "1.00",
                InfEvento = new InfEvento(new DetEventoCCE
                {
                    Versao = "1.00",
                    XCorrecao = txbCorrecao.Text
                })
                {
                    // COrgao comes from the issuer state passed to the constructor; DhEvento,
                    // taken from the local clock here, also picks the month folder after
                    // acceptance.
                    COrgao = UFEmitente(ufemitente),
                    ChNFe = chavenfe,
                    CNPJ = cnpjemitente,
                    DhEvento = DateTime.Now,
                    TpEvento = TipoEventoNFe.CartaCorrecao,
                    NSeqEvento = seqEvento,
                    VerEvento = "1.00",
                    TpAmb = buscaAmbiente()
                }
}; envEvento.Evento.Add(evento);
                
            string chaveCertificado = "";
            string certificado;
            conn.desconectar();
            // isnull turns a NULL certificate column into 0, so an unset certificate reads as the
            // string "0" and stops the send with a message.
            string selecionacertificado = "SELECT isnull(CertificadoDigital,0) as CertificadoDigital FROM Empresa WHERE Codigo = @Codigo";
            SqlCommand cmdcertificado = new SqlCommand(selecionacertificado, conn.conectar());
            cmdcertificado.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dtrcertificado = cmdcertificado.ExecuteReader();
            if (dtrcertificado.Read())
            {
                if (dtrcertificado["CertificadoDigital"].ToString() == "0")
                {
                    MessageBox.Show("Deve selecionar um certificado digital primeiro!");
                    return;
                }

                // The stored value is passed as it stands to BuscarCertificadoDigital to locate
                // the certificate used to sign the request.
                chaveCertificado = dtrcertificado["CertificadoDigital"].ToString();

            } conn.desconectar();


            //Carregar o certificado digital
            certificado = chaveCertificado;
            var certificadoDigital1 = new Unimake.Security.Platform.CertificadoDigital();
            var cert = certificadoDigital1.BuscarCertificadoDigital(certificado);
            
            var configuracao = new Configuracao
            {
                TipoDFe = TipoDFe.NFe,
                CertificadoDigital = cert
            };
           


            try
            {
                var recepcaoEvento = new RecepcaoEvento(envEvento, configuracao);




                recepcaoEvento.Executar();

                // Status 128 only means the batch was processed; the event's own status must then
                // be 135 or 155 before it is treated as accepted.
                if (recepcaoEvento.Result.CStat == 128)
                {
                    switch (recepcaoEvento.Result.RetEvento[0].InfEvento.CStat)
                    {
                        case 135:
                        case 155:
                            // The processed-event XML is kept in Result, saved to NotaFiscalC
                            // (where the next send reads its nSeqEvento) and later handed to
                            // Unidanfe as the file to e-mail.
                            string Result = recepcaoEvento.ProcEventoNFeResult[0].GerarXML().OuterXml;
                            try
                            {
                                conn.desconectar();
                                conn.conectar();
                                // The update matches on note number, NFE model and company code,
                                // the same key as the sequence lookup above, so the two stay in
                                // step.
                                comando.CommandText = "update NotaFiscalC set DataEmissaoCartaCorrecao = getdate(), XMLCartaCorrecao = @XMLCartaCorrecao where NumeroNota = @NumeroNota and ModeloNota = 'NFE' and CodEmp = @CodEmp";
                                comando.Parameters.Clear();
                                comando.Parameters.AddWithValue("@XMLCartaCorrecao", Result);
                                comando.Parameters.AddWithValue("@NumeroNota", txbNumeroNota.Text);
                                comando.Parameters.AddWithValue("@CodEmp", parametros.CodEmpresa.ToString());
                                comando.ExecuteNonQuery();
                                conn.desconectar();
                            }
                            catch (Exception r)
                            {
                                // A database failure only shows a message; execution goes on to
                                // save the files and offer the e-mail.
                                MessageBox.Show("Não alterou o status: " + r.Message);
                            }

                            string Servidor = ini.IniReadValue("CONEXAO", "Servidor");
                            int idmes = envEvento.Evento[0].InfEvento.DhEvento.Month;
                            int idano = envEvento.Evento[0].InfEvento.DhEvento.Year;
                            // Each doubled backslash in the literal becomes two in the path, and
                            // the folder name is the four-digit year followed by the two-digit
                            // month, so an event in month 7 goes to a folder ending in that year
                            // plus 07.
                            string caminhopdf = "\\\\" + Servidor + "\\\\Documentos Eletronicos\\\\NFe\\\\CartaCorrecao\\\\" + idano.ToString("0000") + idmes.ToString("00") + "\\";

                            if (!Directory.Exists(caminhopdf))
                            {
                                Directory.CreateDirectory(caminhopdf);
                            }


                            // Writes the distribution XML into the monthly folder created just
                            // above.
                            recepcaoEvento.GravarXmlDistribuicao(caminhopdf);

                            MessageBox.Show("Carta de correção emitida com sucesso!", "Carta de Correção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            DialogResult resultado = MessageBox.Show("Deseja enviar a Carta de Correção por E-mail?", "Carta de Correção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            // DialogResult.Yes converts to "Yes", so the upper-cased text matches
                            // only when the user picks Yes.
                            if (resultado.ToString().ToUpper() == "YES")
                            {
                                // The static parametros.emailenvionfe carries the address into
                                // EmailEnvioNFe and carries the edited address back out.
                                parametros.emailenvionfe = emailcliente;

                                EmailEnvioNFe email = new EmailEnvioNFe();
                                email.ShowDialog();
                                // Clearing the address in the dialog returns early, which skips
                                // this.Close(), so the form stays open even though the letter was
                                // already accepted.
                                if (parametros.emailenvionfe == "" || parametros.emailenvionfe is null) return;
                                emailcliente = parametros.emailenvionfe;

                                var configEmail = new Unimake.Unidanfe.Configurations.UnidanfeConfiguration
                                {
                                    Arquivo = Result,
                                    Visualizar = false,
                                    Imprimir = false,
                                    EnviaEmail = true,
                                    Email = emailcliente,
                                    EmailCC = "",
                                    EmailCCO = ""
                                };
                                // Unidanfe gets the XML text in Arquivo with viewing and printing
                                // turned off, so its only job here is sending the e-mail.
                                Unimake.Unidanfe.UnidanfeServices.Execute(configEmail);


                                MessageBox.Show("Email enviado!");
                            }



                            this.Close();

                            break;

                        default:
                            // A rejected event shows its own status code and reason and leaves the
                            // form open, so the text can be changed and sent again.
                            MessageBox.Show("Carta de correção não enviada! - Motivo: " + recepcaoEvento.Result.RetEvento[0].InfEvento.CStat.ToString() + " " + recepcaoEvento.Result.RetEvento[0].InfEvento.XMotivo);
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("Carta de correção não enviada! - Motivo: " + recepcaoEvento.Result.CStat.ToString() + " " + recepcaoEvento.Result.XMotivo);
                }

            }
            catch (Exception ex)
            {
                // Errors thrown while building the service, sending, or in the file and e-mail
                // steps not caught above all end here as a message box.
                MessageBox.Show(ex.Message);
            }


           
            
        }

        Unimake.Business.DFe.Servicos.UFBrasil UFEmitente(string uf)
        {
            // Any code outside the 27 listed states, including an empty string, returns
            // default(UFBrasil) unchanged.
            Unimake.Business.DFe.Servicos.UFBrasil ufbrasil = default(UFBrasil);

            if (uf != "")
            {
                if (uf == "RO")
                    ufbrasil = UFBrasil.RO;
                if (uf == "AC")
                    ufbrasil = UFBrasil.AC;
                if (uf == "AM")
                    ufbrasil = UFBrasil.AM;
                if (uf == "RR")
                    ufbrasil = UFBrasil.RR;
                if (uf == "PA")
                    ufbrasil = UFBrasil.PA;
                if (uf == "AP")
                    ufbrasil = UFBrasil.AP;
                if (uf == "TO")
                    ufbrasil = UFBrasil.TO;
                if (uf == "MA")
                    ufbrasil = UFBrasil.MA;
                if (uf == "PI")
                    ufbrasil = UFBrasil.PI;
                if (uf == "CE")
                    ufbrasil = UFBrasil.CE;
                if (uf == "RN")
                    ufbrasil = UFBrasil.RN;
                if (uf == "PB")
                    ufbrasil = UFBrasil.PB;
                if (uf == "PE")
                    ufbrasil = UFBrasil.PE;
                if (uf == "AL")
                    ufbrasil = UFBrasil.AL;
                if (uf == "SE")
                    ufbrasil = UFBrasil.SE;
                if (uf == "BA")
                    ufbrasil = UFBrasil.BA;
                if (uf == "MG")
                    ufbrasil = UFBrasil.MG;
                if (uf == "ES")
                    ufbrasil = UFBrasil.ES;
                if (uf == "RJ")
                    ufbrasil = UFBrasil.RJ;
                if (uf == "SP")
                    ufbrasil = UFBrasil.SP;
                if (uf == "PR")
                    ufbrasil = UFBrasil.PR;
                if (uf == "SC")
                    ufbrasil = UFBrasil.SC;
                if (uf == "RS")
                    ufbrasil = UFBrasil.RS;
                if (uf == "MS")
                    ufbrasil = UFBrasil.MS;
                if (uf == "MT")
                    ufbrasil = UFBrasil.MT;
                if (uf == "GO")
                    ufbrasil = UFBrasil.GO;
                if (uf == "DF")
                    ufbrasil = UFBrasil.DF;

            }
            return ufbrasil;
        }

        TipoAmbiente buscaAmbiente()
        {
            // The check is an exact match on the upper-case accented text; any other value,
            // including an empty one, selects Producao.
            TipoAmbiente ambiente = TipoAmbiente.Homologacao;

            if (ambienteemitente == "HOMOLOGAÇÃO")
                ambiente = TipoAmbiente.Homologacao;
            else
                ambiente = TipoAmbiente.Producao;


            return ambiente;
        }

        private void CartaCorrecaoNFE_Load(object sender, EventArgs e)
        {
            // Assigns the shared command's connection once, which the update in btnEnviar_Click
            // later depends on.
            comando.Connection = conn.conectar();
            conn.desconectar();

            // Many columns are selected, but only AmbienteNFE and Cnpj are read from the row.
            string seleciona = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFE FROM Empresa WHERE Codigo = @Codigo";
            SqlCommand cmd = new SqlCommand(seleciona, conn.conectar());
            cmd.Parameters.AddWithValue("@Codigo", parametros.CodEmpresa.ToString());
            conn.conectar();
            SqlDataReader dtr = cmd.ExecuteReader();
            if (dtr.Read())
            {
                ambienteemitente = dtr["AmbienteNFE"].ToString();
                cnpjemitente = dtr["Cnpj"].ToString();
                // Removing dots, the hyphen and the slash turns a formatted CNPJ such as
                // 11.222.333/0001-44 into 11222333000144 for the event's CNPJ field.
                cnpjemitente = cnpjemitente.Replace(".", "");
                cnpjemitente = cnpjemitente.Replace("-", "");
                cnpjemitente = cnpjemitente.Replace("/", "");



            }
        }
    }
}
