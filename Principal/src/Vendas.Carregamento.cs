/*
 * Prepares a sales screen when it opens, then handles keyboard navigation, discount authorization,
 * adding or editing items in the product grid, and recalculating the footer totals. Vendas_Load
 * reads the terminal from the ini file and reads dynamic parameters, user permissions and company
 * rows from the database. It stores the results in form fields such as emitenfefinalvenda,
 * percentualdescontovendas, emitesat and codigoclientepadrao, and shows or hides controls to
 * match. When an item is added, btnInserir_Click runs verificaDesconto, which sets
 * controladordesconto, and then checks stock. It then either rewrites the grid row being edited or
 * reads the product and appends a new row. Each successful path ends with limpaProduto and
 * atualizaTotais, and atualizaTotais sums the grid columns that btnInserir_Click fills.
 */
using ACBrLib.Core.NFe;
using ACBrLib.NFe;
using DalsaRa.Principal.Venda;
using Microsoft.Toolkit.Uwp.Notifications;
using Principal.Classes;
using Principal.Venda;
using static Principal.Classes.DocumentosEletronicos;
using RestSharp;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Unimake.Business.DFe.Security;
using ZXing;
using static ACBrLib.Core.ACBrLib;
using System.Net.Http;

namespace Principal
{
    public partial class Vendas : Form
    {
        /// <summary>
        /// Runs once when the form loads and applies every setting for this company and terminal.
        /// The whole body is inside one try, so an exception at any step shows its message and
        /// skips every step after it. The controls that would have been configured later keep their
        /// designer state.
        /// </summary>
        private void Vendas_Load(object sender, EventArgs e)
        {
            try
            {
                // Two lookup helpers are used for the rest of the load: bs reads general flags and
                // values, and bsEmp reads flags for a given company code.
                BuscaParametros bs = new BuscaParametros();
                BuscaParametrosEmpresa bsEmp = new BuscaParametrosEmpresa();

                #region CARREGA NRO. TERMINAL DO INI                
                string busca = ini.IniReadValue("CAIXA", "Terminal");
                txbTerminal.Text = busca;                
                #endregion

                // Attaches the shared command to an open connection before the parameter lookups.
                // The connection is closed again after the footer labels are reset.
                comando.Connection = conn.conectar();
                txbNumeroAFV.Text = "";
                // PARÂMETRO RELACIONADO COM APP EXTERNO PARA UTILIZAR NO 
                string parametrointegracaoappforcavendas = parametrodinamico.buscaParametroDinamico("UTILIZA_INTEGRACAO_PEDIDO_FORCA_VENDAS", parametros.CodEmpresa, "INTEGRAÇÃO", "UTILIZA APLICAÇÃO PARA INTEGRAÇÃO DE PEDIDOS ATRAVÉS DO APP FORÇA DE VENDAS. S=SIM N=NÃO. PADRÃO=N", "N");
                // Only the exact value "S" shows the external order number field, its label and
                // the menu entry. Any other value only hides the menu entry and leaves the field's
                // visibility as designed.
                if (parametrointegracaoappforcavendas == "S")
                {
                    txbNumeroAFV.Visible = true;
                    lblAFV.Visible = true;
                    aFVToolStripMenuItem.Visible = true;
                }
                else
                {
                    aFVToolStripMenuItem.Visible = false;
                }

                lblUsuario.Text = parametros.usuario;
                // Footer and tax labels start at "0,00", in the comma-decimal format that
                // atualizaTotais later writes with N2 and reads back with decimal.Parse.
                txbCustoRodape.Text = "0,00";
                txbValorVendaRodape.Text = "0,00";
                txbMargemRodape.Text = "0,00";
                lblBaseICMS.Text = "0,00";
                lblValorICMS.Text = "0,00";
                lblBaseICMSST.Text = "0,00";
                lblValorICMSST.Text = "0,00";
                conn.desconectar();

                #region Carregando Logo da Empresa   
                // Reads the company logo as raw image bytes. A null or empty value leaves the
                // panel's current background unchanged.
                string aabusca = "select Logo from Empresa where Codigo = @codigo";
                SqlCommand aacomando = new SqlCommand(aabusca, conn.conectar());
                aacomando.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();
                SqlDataReader aaleitura = aacomando.ExecuteReader();
                if (aaleitura.HasRows)
                {
                    while (aaleitura.Read())
                    {
                        if (aaleitura["Logo"] != DBNull.Value && aaleitura["Logo"].ToString() != "")
                        {
                            // The stream is disposed as soon as Image.FromStream returns, and the
                            // image is assigned directly to the panel.
                            using (var ms = new System.IO.MemoryStream((byte[])aaleitura["Logo"]))
                            {
                                panelLogo.BackgroundImage = Image.FromStream(ms);
                            }
                        }
                    }
                }
                conn.desconectar();

                #endregion

                #region Carregando parametros na tela
                descontoCashBack = "";
                lblSAT.Text = "";

                #region busca Parametros                
                txbEstoque.Text = "0,00";
                txbPrecoVenda.Text = "0,00";
                txbQuantidade.Text = "1";
                txbPrecoVendaTotal.Text = "0,00";
                lblDesconto.Text = "0,00";

                // Each buscaParamentros call returns a bool. A false result leaves the matching
                // field or control in its designer state, so baixacartaoautomatico is assigned
                // only when the flag is true.
                if(bs.buscaParamentros("BaixaCartaoAutomatico"))
                    baixacartaoautomatico = "S";

                if (!bs.buscaParamentros("AlteraPrecoUnitario"))
                    txbPrecoVenda.Enabled = false;

                if (!bs.buscaParamentros("AlteraPrecoTotal"))
                    txbPrecoVendaTotal.Enabled = false;

                #region BUSCA PERMISSAO DO USUARIO
                buscaPermissaoUsuario busper = new buscaPermissaoUsuario();
                // Hides the cost and margin panel only when the permission lookup returns exactly
                // "N" for the logged-in user.
                if (busper.permissaoUsuario("VisualizaCustoMargemVenda", "PERMISSAO", "VISUALIZAR_CUSTO", parametros.usuario, parametros.senhausuario, "VENDAS", "PERMITE VISUALIZAR O CUSTO DO PRODUTO NA TELA DE VENDAS") == "N")
                    panelCustoVendaMargem.Visible = false;                
                #endregion

                #region PARÂMETROS RELACIONADOS COM VENDAS

                // Every buscaParametroDinamico call receives a key, the company, a group, a
                // description and a default value. The default is "N" for most flags here and "S"
                // for the sales-code field and the seller field, so those two stay on unless they
                // are turned off.
                utilizacashback = parametrodinamico.buscaParametroDinamico("UTLIZA_CASHBACK", parametros.CodEmpresa, "FINANEIRO", "UTILIZA CASHBACK PARA CRIAR DESCONTO AO CLIENTE NAS VENDAS ATRAVÉS DOS PONTOS ACUMULADOS S=SIM N=NÃO PADRÃO=N, PARÂMETRO RELACIONADO FATOR_CONVERSAO_CASHBACK", "N");
                pdUtilizaBalancaVendas = parametrodinamico.buscaParametroDinamico("UTILIZA_BALANCA_VENDAS", parametros.CodEmpresa, "VENDA", "UTILIZA BALANÇA LIGADA DIRETAMENTE NO VENDAS. S = SIM, N = NÃO. PADRÃO = N", "N");
                // The scale label setting must be an integer string, as with the default "4". Any
                // other text makes int.Parse throw, and the outer catch then ends the load at this
                // point.
                pdQuantidadeDigitoCodigoProdutoBalanca = int.Parse(parametrodinamico.buscaParametroDinamico("QUANTIDADE_DIGITOS_CODIGO_PRODUTO_BALANCA", parametros.CodEmpresa, "PDV", "QUANTIDADE DE DIGITOS PARA BUSCAR O CÓDIGO DO PRODUTO NA LEITURA DA ETIQUETA DA BALANÇA, EX: 4 OU 5 PADRÃO: 4", "4"));
                pdEmiteBoletoVenda = parametrodinamico.buscaParametroDinamico("EMITE_BOLETO_VENDA", parametros.CodEmpresa, "VENDA", "EMITE BOLETO BANCÁRIO AO FINALIZAR A VENDA. S=SIM N=NÃO PADRÃO:M", "N");
                pdInformarDataVenda = parametrodinamico.buscaParametroDinamico("INFORMAR_DATA_VENDA_MOVIMENTO", parametros.CodEmpresa, "VENDA", "INFORMAR DATA DA VENDA EM TODAS AS VENDAS PARA QUE POSSA SER ALTERADO A DATA DO MOVIMENTO PARA DATA ESCOLHIDO NO ATO DA VENDA. S=SIM, N=NÃO, PADRÃO:N", "N");
                impressaocentralizador = parametrodinamico.buscaParametroDinamico("UTILIZA_IMPRESSAO_CENTRALIZADOR", parametros.CodEmpresa, "PDV", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");
                utilizaobservacao = parametrodinamico.buscaParametroDinamico("UTILIZA_OBSERVACAO_VENDA", parametros.CodEmpresa, "VENDA", "UTILIZA OBSERVAÇÃO NA VENDA (APRESENTA TELA DE OBSERVAÇÃO NO FINAL DA VENDA). S=SIM, N=NÃO, PADRÃO=N", "N");
                utiliza_fechamento_vendas_separado = parametrodinamico.buscaParametroDinamico("FECHAMENTO_VENDA_SEPARADO", parametros.CodEmpresa, "VENDA", "UTILIZA FECHAMENTO DE VENDAS SEPARADO (MÓDULO DE FECHAMENTO DE VENDA) AO FINALIZAR O PEDIDO A VENDA É REGISTRADA NO FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N");
                venda_vista_pendente_fechamento_vendas = parametrodinamico.buscaParametroDinamico("DEIXAR_SOMENTE_VENDA_VISTA_PENDENTE_FECHAMENTO", parametros.CodEmpresa, "VENDA", "DEIXAR SOMENTE VENDA A VISTA PENDENTE PARA FECHAMENTO NO VENDA SEPARADO, VERIFICAR PD: FECHAMENTO_VENDA_SEPARADO, DEVE ESTAR COMO S. S=SIM, N=NÃO, PADRÃO=N", "N");
                pdFormaPagamentoFechamentoVendaSeparado = parametrodinamico.buscaParametroDinamico("FORMA_PAGAMENTO_FECHAMENTO_VENDA_SEPARADO", parametros.CodEmpresa, "VENDA", "UTILIZA FORMA DE PAGAMENTO NA VENDA QUANDO O FECHAMENTO DE VENDA É SEPARADO, OU SEJA, NA REALIZAÇÃO DA VENDA, CRIA UMA PRÉ FORMA DE PAGAMENTO PARA ENVIAR PARA O CAIXA SEPARADO S=SIM, N=NÃO, PADRÃO=N", "N");
                utilizacodigotelavendas = parametrodinamico.buscaParametroDinamico("UTILIZA_CODIGO_TELA_VENDAS", parametros.CodEmpresa, "VENDA", "UTILIZA O CAMPO CÓDIGO NA TELA INCIAL DO VENDAS (O CAMPO CÓDIGO É UTILIZA PARA BUSCAR UMA VENDA JÁ REALIZADA). S = SIM, N = NÃO. PADRÃO = S", "S");
                // With the sales-code field turned off, the code box stays empty. The Escape key
                // then always asks before closing instead of clearing the screen (see
                // Vendas_KeyDown).
                if (utilizacodigotelavendas == "N")
                {
                    txbCodigo.Enabled = false;
                    txbCodigo.Visible = false;
                    lblCodigoVenda.Visible = false;
                }

                if (parametrodinamico.buscaParametroDinamico("UTILIZA_AGENTE_VENDEDOR", parametros.CodEmpresa, "VENDA", "UTILIZA AGENTE VENDEDOR NO VENDAS. S=SIM N=NÃO, PADRÃO:N", "N") == "N")
                {
                    lblAgenteVendedor.Visible = false;
                    txbCodAgenteVendedor.Visible = false;
                    txbNomeAgenteVendedor.Visible = false;
                }

                // When sales are closed in a separate module, the cashier, return and exchange
                // menus are hidden from this screen.
                if (utiliza_fechamento_vendas_separado == "S")
                {
                    caixaToolStripMenuItem.Visible = false;
                    devoluçãoDeProdutosToolStripMenuItem.Visible = false;
                    trocaDeProdutosToolStripMenuItem.Visible = false;
                }

                // PARÂMETRO QUE DEFINE SE PODE ALTERAR O NOME DO PRODUTO QUANDO REALIZAR UMA VENDA
                if (parametrodinamico.buscaParametroDinamico("PERMITE_ALTERAR_DESCRICAO_PRODUTO", parametros.CodEmpresa, "VENDA", "PERMITE ALTERAR A DESCRIÇÃO DO PRODUTO ANTES DE INSERIR NA VENDA. S=SIM N=NÃO. PADRÃO=N", "N") == "S")
                {
                    txbNomeProduto.Enabled = true;
                }

                utiliza_vendedor = parametrodinamico.buscaParametroDinamico("UTILIZA_VENDEDOR_VENDAS", parametros.CodEmpresa, "VENDA", "UTILIZA VENDEDOR NO MÓDULO DE VENDAS, ISSO VAI ALTERAR TAMBÉM OUTROS MODULOS RELACIONADOS S=SIM, N=NÃO, PADRÃO=S", "S");

                if (utiliza_vendedor == "N")
                {
                    txbCodVendedor.Visible = false;
                    txbNomeVendedor.Visible = false;
                    lblVendedor.Visible = false;
                }

                utiliza_impressao_vendas = parametrodinamico.buscaParametroDinamico("UTILIZA_IMPRESSAO_VENDAS", parametros.CodEmpresa, "VENDA", "UTILIZA IMPRESSÃO DO PEDIDO NO FINAL DA VENDA S=SIM, N=NÃO, PADRÃO=S", "S");
                inserepixmovimentacaobancaria = parametrodinamico.buscaParametroDinamico("INSERE_MOVIMENTACAO_BANCARIA_PIX", parametros.CodEmpresa, "FINANEIRO", "INSERE MOVIMENTAÇÃO AUTOMÁTICA NAS MOVIMENTAÇÕES BANCÁRIAS QUANDO VENDA EM PIX: S=SIM, N=NÃO, PADRÃO N", "N");
                #endregion

                // BUSCANDO PARAMENTRO DE PERCENTUAL DE DESCONTO PARA DEFINIR SE EXIBE OU NÃO PEDIR LOGIN/SENHA
                percentualdescontovendas = decimal.Parse(bs.buscaParamentrosValor("PercentualDescontoVenda").ToString());

                // Stored as text and not interpreted during the load.
                impressaonfce = bsEmp.buscaParamentrosEmpresaString("ImpressaoNFCE", parametros.CodEmpresa);

                #region PARÂMETROS RELACIONADOS COM VENDAS FINANCEIRO
                // NF-e at the end of the sale needs both the general flag and the company's own
                // NF-e flag. Only then is the fiscal panel shown and tax calculated per item in
                // atualizaTotais.
                if(bs.buscaParamentros("EmiteNFEFinalizarVenda") && bsEmp.buscaParamentrosEmpresa("EmiteNFE", parametros.CodEmpresa))
                {
                    emitenfefinalvenda = true;
                    panelFiscal.Visible = true;
                }
                    
                #endregion

                #region PARÂMETROS RELACIONADOS COM A FORMA DE COBRANÇA NO VENDAS
                // With cash and term pricing on, both radio buttons are shown, cash is
                // preselected, and their captions come from the stored parameter texts.
                if (bs.buscaParamentros("PrecoPrazoVendas"))
                {
                    utilizaprecoprazo = "S";
                    radioPrecoPrazo.Visible = true;
                    radioPrecoVista.Visible = true;
                    radioPrecoVista.Checked = true;
                    radioPrecoVista.Text = bs.buscaParamentrosString("DescricaoPrecoVista");
                    radioPrecoPrazo.Text = bs.buscaParamentrosString("DescricaoPrecoPrazo");
                }
                else
                {
                    utilizaprecoprazo = "N";
                    radioPrecoPrazo.Visible = false;
                    radioPrecoVista.Visible = false;
                }
                #endregion

                #region BUSCANDO O CLIENTE PADRÃO (PARÂMETRO DINAMICO)
                codigoclientepadrao = parametrodinamico.buscaParametroDinamico("COD_CLIENTE_PADRAO_VENDAS", parametros.CodEmpresa, "VENDA", "CÓDIGO DO CLIENTE PADRÃO PARA O VENDAS. PADRÃO: 0 (QUANDO ESTÁ COM 0, NÃO TEM CLIENTE PADRÃO)", "0");
                {
                    // "0" means no default customer. Any other code is copied into the customer
                    // fields by clientePadraoVendas.
                    if (codigoclientepadrao != "0")
                    {
                        clientePadraoVendas();
                    }
                }
                #endregion

                #region BUSCA SE POSSUI NFCe E/OU SAT PARA SER UTILIZADO
                // The ISNULL makes a null column come back as 0. In the checks below, only a
                // stored "S" enables NFC-e or SAT.
                string comandoSatNfce = "SELECT isnull(EmiteSAT,0) as EmiteSAT, isnull(EmiteNFCE,0) as EmiteNFCE from Empresa where codigo = @codigo";
                SqlCommand satNfce = new SqlCommand(comandoSatNfce, conn.conectar());
                satNfce.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();

                var satNfceLeitura = satNfce.ExecuteReader();
                if (satNfceLeitura.HasRows)
                {
                    satNfceLeitura.Read();

                    if (satNfceLeitura["EmiteNFCE"].ToString() == "S")
                        emitenfce = "SIM";
                    else
                        emitenfce = "NÃO";

                    // SAT is enabled only when the company flag is "S" and sales are not closed in
                    // a separate module. In every other case emitesat becomes "NÃO".
                    if (satNfceLeitura["EmiteSAT"].ToString() == "S" && utiliza_fechamento_vendas_separado == "N")
                    {
                        emitesat = "SIM";

                        #region VERIFICAR SE O UNINFE ESTÁ ABERTO PARA RETORNAR O SAT, TAMBÉM VERIFICAR SE O CENTRALIZADOR OU CONFIGURAÇÃO DA IMPRESSORA ESTA ATIVO
                        string btservidor = ini.IniReadValue("CONEXAO", "Servidor");
                        // Builds the UNC path of the shared documents folder on the server named
                        // in the ini file. If the folder cannot be reached, SAT is switched off
                        // for this session after a warning.
                        string btcaminho = "\\\\" + btservidor + "\\" + "Documentos Eletronicos";
                        if (!Directory.Exists(btcaminho))
                        {
                            MessageBox.Show("Não foi possível localizar a pasta DOCUMENTOS ELETRONICOS compartilhada, a emissão de SAT foi bloqueado, verifique com o suporte!!!", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            emitesat = "NÃO";
                        }
                        else
                        {
                            // BUSCA PARAMENTRO PARA SER VERIFICADO SE O UNINFE ESTÁ ABERTO NO SERVIDOR E SO CONTINUA CASO EXISTA O ARQUIVO EXECUTADO PELO UNINFE CONSULTANDO O SAT, ESSE PARAMETRO ESTA RELACIONADO COM O VERIFICA_IMPRESSAO_CENTRALIZADOR_FUNCIONANDO
                            string parametroverificaUNINFEAberto = parametrodinamico.buscaParametroDinamico("VERIFICA_UNINFE_ESTA_ABERTO", parametros.CodEmpresa, "PDV", "VERIFICA SE O UNINFE ESTÁ ABERTO NO SERVIDOR", "N");
                            // Optional handshake with the service that processes the shared
                            // folder. A small request file is written to SAT\Envio, and the code
                            // waits for that service's reply file in SAT\Retorno.
                            if (parametroverificaUNINFEAberto == "S")
                            {
                                #region Gerando XML LoteEnvioEnviarLote
                                XDocument xconsulta = new XDocument(new XDeclaration("1.0", "utf-8", null));

                                XNamespace ncabecalho = "http://www.prefeitura.sp.gov.br/nfe";
                                // The request document contains only a ConsInf root element with
                                // xServ set to "CONS-INF". The XNamespace declared above is not
                                // applied to either element.
                                XElement xcons = new XElement("ConsInf",
                                new XElement("xServ", "CONS-INF"));

                                xconsulta.Add(xcons);

                                XmlDocument documento = new XmlDocument();
                                using (XmlReader reader = xconsulta.CreateReader())
                                {
                                    documento.Load(reader);
                                }

                                //VAI SER UTILIZADO STREAM DEVIDO O GERADO VIA ARQUIVO, E O ENVIO DE QUALQUER SERVIÇO PELO ACBR SEMPRE OCORRE ERRO DEVIDO a UTF8N
                                var consulta = StringXmlToStreamUTF8(documento.OuterXml);
                                documento.CreateXmlDeclaration("1.0", "utf-8", null);
                                documento.Load(consulta);
                                documento.Save("\\\\" + btservidor + "\\\\" + "Documentos Eletronicos" + "\\\\" + "SAT" + "\\\\" + "Envio" + "\\\\" + "uninfe-cons-inf.xml");

                                #endregion

                                string caminhoarqrecebfinal = "\\\\" + btservidor + "" + "\\\\" + "Documentos Eletronicos" + "\\\\" + "SAT" + "\\\\" + "Retorno" + "\\\\" + "uninfe-ret-cons-inf.xml";

                                DateTime aulddantes = DateTime.Now;
                                BuscandoGerenciadorSAT bsg = new BuscandoGerenciadorSAT();
                                // Polls for the reply every 100 ms while the wait form is shown.
                                // If the reply appears, the code waits 3000 ms, deletes the reply
                                // file and goes on. If 12000 ms pass first, it warns the user,
                                // deletes the request file and closes the sales form.
                                while (true)
                                {
                                    DateTime auladgora = DateTime.Now;
                                    TimeSpan deftempo = auladgora.Subtract(aulddantes);
                                    long defmilissegundos = (Int32)deftempo.TotalMilliseconds;
                                    if (File.Exists(caminhoarqrecebfinal))
                                    {
                                        // This pause comes before the delete, so the code gives
                                        // the writer of the reply time to finish before the file
                                        // is removed.
                                        System.Threading.Thread.Sleep(3000);

                                        String caminhoRetornoSat = "\\\\" + btservidor + "" + "\\\\" + "Documentos Eletronicos" + "\\\\" + "SAT" + "\\\\" + "Retorno" + "\\\\" + "uninfe-ret-cons-inf.xml";
                                        bool existeRetorno = File.Exists(caminhoRetornoSat);
                                        if (existeRetorno)
                                        {
                                            File.Delete("\\\\" + btservidor + "" + "\\\\" + "Documentos Eletronicos" + "\\\\" + "SAT" + "\\\\" + "Retorno" + "\\\\" + "uninfe-ret-cons-inf.xml");
                                        }
                                        break;
                                    }
                                    bsg.Show();
                                    if (defmilissegundos >= 12000)
                                    {
                                        bsg.Hide();
                                        MessageBox.Show("Sistema configurado para utilizar SAT, abra o UniNFe no servidor para que o sistema seja liberado!", "SAT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                        File.Delete("\\\\" + btservidor + "" + "\\\\" + "Documentos Eletronicos" + "\\\\" + "SAT" + "\\\\" + "Envio" + "\\\\" + "uninfe-cons-inf.xml");
                                        // Close is called from inside the Load handler. The loop
                                        // still breaks, and the rest of the load then runs on the
                                        // form that is closing.
                                        Close();
                                        break;
                                    }
                                    System.Threading.Thread.Sleep(100);
                                }
                                // Hides the wait form on both exits from the loop, because the
                                // loop calls Show again on every pass.
                                bsg.Hide();
                            }
                        }
                        #endregion
                    }
                    else
                        emitesat = "NÃO";
                }
                conn.desconectar();
                #endregion
                conn.desconectar();

                #region QUERY PARA BUSCAR AS INFORMAÇÕES PARA INSERIR NA NFCE
                // Loads the issuer's company data. From it, the address, phone, trade name and
                // CNPJ are kept for the NFC-e and SAT documents.
                string conscsts = "SELECT Razao, Fantasia, Cnpj, Ie, isnull(ProximaNFE,0) as ProximaNFE, EmiteNFE, RegimeEmpresa, isnull(CNAE, 0) as CNAE, isnull(ModeloNFe,0) as ModeloNFe, isnull(SerieNFe,0) as SerieNFe, ObservacaoNotaFiscal, Endereco, Bairro, Cidade, Telefone, NumeroEndereco, IBGE, CEP, AmbienteNFCE, isnull(IDTokenNFCE,0) IDTokenNFCE, CSCNFCE, isnull(CNPJSoftwareHouse,0) as CNPJSoftwareHouse, isnull(AssinaturaSoftwareHouse,0) as AssinaturaSoftwareHouse, isnull(CNPJEmitenteSAT,0) as CNPJEmitenteSAT, isnull(IEEmitenteSAT,0) as IEEmitenteSAT, VersaoXMLSAT FROM Empresa WHERE Codigo = @codigo";
                SqlCommand conscst = new SqlCommand(conscsts, conn.conectar());
                conscst.Parameters.AddWithValue("@codigo", parametros.CodEmpresa.ToString());
                conn.conectar();

                var leconscst = conscst.ExecuteReader();
                if (leconscst.Read())
                {
                    enderecoemitente = leconscst["Endereco"].ToString();
                    bairroemitente = leconscst["Bairro"].ToString();
                    cidadeemitente = leconscst["Cidade"].ToString();
                    telefoneemitente = leconscst["Telefone"].ToString();
                    //Retirando Caracteres especiais do numero de telefone, para gerar o numero para utilizar no QRCODE do SAT
                    telefoneemitente = telefoneemitente.Replace(".", "");
                    telefoneemitente = telefoneemitente.Replace("-", "");
                    telefoneemitente = telefoneemitente.Replace("(", "");
                    telefoneemitente = telefoneemitente.Replace(")", "");
                    fantasiaemitente = leconscst["Fantasia"].ToString();
                    lblEmpresa.Text = fantasiaemitente;
                    cnpjemitentenfce = leconscst["Cnpj"].ToString();
                    // Strips the formatting from the CNPJ. For example, "12.345.678/0001-90"
                    // becomes "12345678000190".
                    cnpjemitentenfce = cnpjemitentenfce.Replace(".", "");
                    cnpjemitentenfce = cnpjemitentenfce.Replace("-", "");
                    cnpjemitentenfce = cnpjemitentenfce.Replace("/", "");
                }
                #endregion

                string vstroio = ini.IniReadValue("CAIXA", "Terminal");
                txbTerminal.Text = vstroio;
                txbDataAtual.Text = DateTime.Now.ToString("dd/MM/yyyy");
                
                if (impressaocentralizador == "S")
                {
                    // The ACBr NFe object is created only when printing and drawer opening go
                    // through the central file. It is constructed with two empty strings.
                    ACBrNFe = new ACBrLib.NFe.ACBrNFe("", "");
                }

                // A final connection test: an SQL failure shows the full exception text but does
                // not stop the form from opening.
                try
                {
                    conn.conectar();
                }
                catch (SqlException ex)
                {
                    MessageBox.Show("Falha ao efetuar a conexão. Erro: " + ex);
                }

                conn.desconectar();
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Fills the customer code and name with the default customer. The name is read from the
        /// Cliente table by code, and the name box is disabled so the default cannot be renamed by
        /// hand.
        /// </summary>
        private void clientePadraoVendas()
        {
            txbCodFornecedor.Text = codigoclientepadrao;
            txbFornecedor.Text = tb.buscaCampoTabela("Nome", "Cliente", codigoclientepadrao);
            txbFornecedor.Enabled = false;
        }

        #region VALIDAÇÕES DE CAMPOS E BOTÕES
        private void txbCodFornecedor_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txbCodProduto_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Escape (key value 27) asks before closing when no sale code is loaded, and clears the
        /// screen when one is loaded. Enter is turned into Tab, and Shift+Enter into Shift+Tab, so
        /// Enter moves focus between fields.
        /// </summary>
        private void Vendas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue.Equals(27))
            {
                if (txbCodigo.Text == "")
                {
                    if (MessageBox.Show("Confirma Saída de Vendas?", "Vendas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1).ToString().ToUpper() == "YES")
                    {
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Cuidado, você pode perder a venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    LimpaTela();
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send((e.Shift ? "+" : "") + "{TAB}");
            }
        }

        private void Vendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the Enter character as handled so it is not processed further after KeyDown
            // has already turned it into a Tab.
            if (e.KeyChar == (char)Keys.Return)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region VERIFICA DESCONTO
        /// <summary>
        /// Sets controladordesconto, which btnInserir_Click reads straight after this call.
        /// precovendadigitado is the reference price. A current unit price above that reference, or
        /// a reference of 0, always passes and avoids the division below.
        /// </summary>
        private void verificaDesconto()
        {
            // CASO O PREÇO SEJA MAIOR QUE O DIGITADO INICIALMENTE PODE CONTINUAR
            if (decimal.Parse(txbPrecoVenda.Text) > precovendadigitado || precovendadigitado == 0)
            {
                controladordesconto = true;
            }
            else //CASO CONTRÁRIO VERIFICA SE O VALOR BATE COM O PERCENTUAL DE DESCONTO PARAMETRIZADO, CASO SIM DA DIREITO DE VENDA CASO NÃO SOLICITA USUÁRIO E OPERADOR
            {
                // Discount as a percentage of the reference price. For example, a reference of
                // 10,00 and a price of 9,00 give (9/10)*100-100 = -10, and Math.Abs turns it into
                // 10. If the configured limit is 5, 10 > 5 and authorization is required.
                decimal percentualbateu = (((decimal.Parse(txbPrecoVenda.Text) / precovendadigitado) * 100) - 100);
                percentualbateu = Math.Abs(percentualbateu);

                if (percentualbateu > percentualdescontovendas)
                {
                    // AQUI É VERIFICADO DE CERTO QUE ACIMA DE X% TEM QUE SOLICITAR SENHA E TBM CASO CONTRÁRIO TENHO QUE VER USUÁRIO QUE POSSUI PERMISSÃO E COLOCAR NOS FUNCIONARIOS
                    parametros.permissaousuario = "";
                    parametros.permissaosenha = "";

                    UsuarioSenha formlogin = new UsuarioSenha("Liberar Desconto");
                    formlogin.ShowDialog();

                    string controle = parametros.permissaousuario;
                    string controlesenha = parametros.permissaosenha;

                    if (controle == "" && controlesenha == "")
                    {
                        controladordesconto = false;
                    }
                    else
                    {
                        #region VALIDAÇÃO USUARIO NORMAL
                        {
                            BuscaPermissao buspermissao = new BuscaPermissao();

                            // BUSCANDO PERCENTUAL DE DESCONTO CADASTRADO
                            if (buspermissao.buscaPermissaoValor("PercentualDescontoVenda", controle, controlesenha) > 0)
                            {
                                if (percentualbateu > decimal.Parse(buspermissao.buscaPermissaoValor("PercentualDescontoVenda", controle, controlesenha).ToString()))
                                {
                                    controladordesconto = false;
                                }
                                else controladordesconto = true;
                            }
                            else if (buspermissao.buscaPermissaoValor("PercentualDescontoVenda", controle, controlesenha) == -1)
                            {
                                MessageBox.Show("Usuário não encontrado, verifique!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                controladordesconto = false;
                            }
                            else
                            {
                                controladordesconto = true;
                            }
                        }
                        #endregion
                    }
                }
                else
                {
                    controladordesconto = true;
                }
            }
        }
        #endregion

        #region EVENTOS Btn INSERIR
        /// <summary>
        /// Validates the input, then either updates the row being edited (panelAlterandoItem
        /// visible) or appends a new grid row. Each successful path clears the product fields and
        /// recalculates the totals. Any early return leaves the entered values in place for
        /// correction.
        /// </summary>
        private void btnInserir_Click(object sender, EventArgs e)
        {
            if (txbQuantidade.Text == "")
            {
                MessageBox.Show("Não é permitido quantidade vazia!");
                txbQuantidade.Focus();
                return;
            }

            if (!panelAlterandoItem.Visible && txbCodProduto.Text == "")
            {
                MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txbBuscaProduto.Focus();
                return;
            }

            // Must run before anything is written to the grid, because it sets controladordesconto
            // and may open a login dialog.
            verificaDesconto();
            
            if (!controladordesconto)
            {
                MessageBox.Show("Desconto não permitido, verifique!");
                txbPrecoVenda.Focus();
                return;
            }

            // Discount in money for this line: reference price times quantity minus the line
            // total. For example, 10,00 x 3 - 27,00 = 3,00. A total above the reference gives a
            // negative value, which is clamped to 0.
            decimal caldescontoprodutocusto = ((precovendadigitado * decimal.Parse(txbQuantidade.Text))) - decimal.Parse(txbPrecoVendaTotal.Text);

            // VERIFICA SE CALCULO DO DESCONTO FOR DIFERENTE DE MENOS UM ZERA O DESCONTO, CAIU NESSE PONTO FOI PORQUE O USUARIO COLOCOU UM PRECO DE VENDA ACIMA DO PERMITIDO E COM ISSO O DESCONTO PODE FICAR NEGATIVO, SENDO ASSIM ENTRA ESSA REGRA PARA RETORNAR VALOR POSITIVO E NÃO BUGAR A TELA E O RELATÓRIO DE VENDAS POSTERIORMENTE
            if (caldescontoprodutocusto < 0)
                caldescontoprodutocusto = 0;

            // BUSCAR DIRETO DA TABELA DE ESTOQUE CASO CONTRARIO QUANDO O ITEM JÁ FOI INSERIDO E SEGUE COM ENTRADA ELE TRAZ O QUE ESTA NO ITEM DA VENDA
            var buscaemestoque = est.verificaEstoqueNegativo(txbCodProduto.Text, parametros.CodEmpresa, float.Parse(txbQuantidade.Text));

            // The stock check returns "N" to block the item, and "A" to warn that stock is lower
            // than the quantity while still letting the item be added.
            if (buscaemestoque == "N")
            {
                MessageBox.Show("Não é permitido estoque negativo para este produto!", "Erro");
                txbBuscaProduto.Focus();
                return;
            }

            if (buscaemestoque == "A")
            {
                MessageBox.Show("ESTOQUE ATUAL MENOR QUE A QUANTIDADE SOLICITADA", "Erro");
            }

            #region SE ESTOUVER ALTERANDO ITEM NÃO IRÁ INSERIR PRODUTO NOVO
            // Editing mode finds the row whose item number (column 0) matches lblItem. It rewrites
            // code, name, unit price, quantity (three decimals), total and discount, and returns
            // without adding a new row. The unit, cost and EAN columns keep their old values.
            if (panelAlterandoItem.Visible)
            {
                for (int a = 0; a < dgvProduto.Rows.Count; a++)
                {
                    if (dgvProduto.Rows[a].Cells[0].Value.ToString() == lblItem.Text)
                    {
                        if (txbQuantidade.Text == "")
                        {
                            MessageBox.Show("Não é permitido quantidade vazia!");
                            return;
                        }

                        decimal qtdaltera = decimal.Parse(txbQuantidade.Text);

                        // Quantities of zero or less are rejected only here, in editing mode. New
                        // items are checked only for an empty text.
                        if (qtdaltera <= 0)
                        {
                            MessageBox.Show("Não é permitido quantidade zerada!");
                            return;
                        }
                        
                        dgvProduto.Rows[a].Cells[1].Value = txbCodProduto.Text;
                        dgvProduto.Rows[a].Cells[2].Value = txbNomeProduto.Text;                        
                        dgvProduto.Rows[a].Cells[4].Value = txbPrecoVenda.Text;
                        dgvProduto.Rows[a].Cells[5].Value = qtdaltera.ToString("N3");
                        dgvProduto.Rows[a].Cells[6].Value = txbPrecoVendaTotal.Text;
                        dgvProduto.Rows[a].Cells[11].Value = caldescontoprodutocusto;
                        dgvProduto.Enabled = true;
                        atualizaTotais();
                        limpaProduto();
                        btnInserir.Text = "Inserir";
                        panelAlterandoItem.Visible = false;
                    }
                }
                return;
            }
            #endregion

            #region VALIDAÇÕES PARA INSERIR PRODUTO EM ITEM
            else
            {
                if (txbNomeProduto.Text == "")
                {
                    MessageBox.Show("Nome do produto não pode ficar em branco!!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbNomeProduto.Focus();
                    return;
                }

                #region Verifica Campo Codpdrod Ficou Vazio
                if (txbCodProduto.Text == "")
                {
                    MessageBox.Show("Produto não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbBuscaProduto.Focus();
                    return;
                }
                #endregion
                #region Verifica Campo Preço Ficou Vazio
                // Only the exact text "0,00" counts as an empty price here.
                if (txbPrecoVenda.Text == "0,00")
                {
                    MessageBox.Show("Valor não pode ficar em branco !!!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txbPrecoVenda.Focus();
                    return;
                }
                #endregion
            }
            #endregion

            #region VARIAVEIS LOCAIS
            string permitedecimal = "";
            #endregion

            #region BUSCANDO PERMITE DECIMAL PARA SER VERIFICADO SE PODE TER DECIMAIS E EAN PARA PREENCHER O NCM
            conn.desconectar();

            // The product must be active and have a price row for this company. If no row matches,
            // nothing is added, but the fields are still cleared and the totals recalculated
            // below.
            string buscaPermiteDecimal = "SELECT prd.Codigo, Descricao, Unidade, PermiteDecimal, EAN FROM Produto as prd inner join ProdutoPreco as pre on pre.CodProduto = prd.Codigo WHERE prd.Codigo = @codproduto and Ativo = 'S' and pre.CodEmp = @codemp";
            SqlCommand comando = new SqlCommand(buscaPermiteDecimal, conn.conectar());
            comando.Parameters.AddWithValue("@codproduto", txbCodProduto.Text);
            comando.Parameters.AddWithValue("@codemp", parametros.CodEmpresa.ToString());
            conn.conectar();

            var lecomando = comando.ExecuteReader();
            if (lecomando.Read())
            {
                permitedecimal = lecomando["PermiteDecimal"].ToString();

                #region VERIFICANDO SE PERMITE DECIMAL
                if (permitedecimal == "N")
                {
                    // When decimals are not allowed, any fractional quantity is rejected. For
                    // example, 2,5 % 1 = 0,5, which is not 0.
                    if (decimal.Parse(txbQuantidade.Text) % 1 != 0)
                    {
                        MessageBox.Show("Produto não permite decimal, verifique no cadastro!");
                        txbBuscaProduto.Focus();
                        conn.desconectar();
                        return;
                    }
                }
                #endregion

                string eanReplace = lecomando["EAN"].ToString();
                var validaEan = validarEan13(eanReplace);

                // A code that fails the EAN-13 check is stored as blank in column 10 instead of
                // the raw value.
                if (!validaEan)
                    eanReplace = "";
                // Column order: item number, product code, name, unit, unit price, quantity (N3),
                // line total, cost, two zero fields, EAN, and discount (N2). atualizaTotais sums
                // columns 5, 6 and 11.
                dgvProduto.Rows.Add(iten, System.Convert.ToInt32(lecomando["Codigo"]), txbNomeProduto.Text, lecomando["Unidade"].ToString(), txbPrecoVenda.Text, decimal.Parse(txbQuantidade.Text).ToString("N3"), txbPrecoVendaTotal.Text, precocusto, 0, 0, eanReplace, caldescontoprodutocusto.ToString("N2"));
                dgvProduto.ClearSelection();
                qtdentrada += decimal.Parse(txbQuantidade.Text);
                // iten is the next item number written to column 0. It only grows, so removing or
                // editing rows never reuses a number.
                itenrodape++;
                iten++;
                // Scrolls so the new last row is visible.
                dgvProduto.FirstDisplayedScrollingRowIndex = dgvProduto.RowCount - 1;
            }
            conn.desconectar();
            #endregion

            limpaProduto();
            atualizaTotais();
            txbBuscaProduto.Focus();
        }

        #region LIMPA PRODUTO INSERIDO
        /// <summary>
        /// Resets the product entry fields and the per-item cost, sale and margin footer. The
        /// quantity goes back to 1 and the price fields become empty instead of "0,00".
        /// </summary>
        private void limpaProduto()
        {
            panelImagemProduto.Visible = false;
            txbCodProduto.Text = "";
            txbQuantidade.Text = "1";
            txbPrecoVenda.Text = "";
            txbNomeProduto.Text = "";
            txbPrecoVendaTotal.Text = "";
            txbCustoRodape.Text = "0,00";
            txbValorVendaRodape.Text = "0,00";
            txbMargemRodape.Text = "0,00";
            txbEstoque.Text = "";
            #endregion

            txbNomeProduto.Focus();
        }
        #endregion

        #region ATUALIZA TOTAIS
        /// <summary>
        /// Recalculates all footer totals from the grid, so the grid is the single source of the
        /// sale totals. The ICMS and ST tax figures are computed only when NF-e is issued at the
        /// end of the sale, and otherwise they stay at 0.
        /// </summary>
        private void atualizaTotais()
        {
            decimal baseicmsrodape = 0;
            decimal basestrodape = 0;
            decimal valoricmsrodape = 0;
            decimal valorstrodape = 0;

            if (emitenfefinalvenda)
            {
                // For each row, the customer's state and contributor type are fetched again and
                // passed with the product code, quantity and unit price to the tax calculation.
                // The ICMS and ST bases and values are then added up across all rows.
                for (int x = 0; x < dgvProduto.Rows.Count; x++)
                {
                    dadosCliente cli = new dadosCliente();
                    cli = doc.buscaDadosCliente(txbCodFornecedor.Text);

                    string codigo = dgvProduto.Rows[x].Cells[1].Value.ToString();
                    string quantidade = dgvProduto.Rows[x].Cells[5].Value.ToString();
                    string unitario = dgvProduto.Rows[x].Cells[4].Value.ToString();
                    impostoProduto imp = new impostoProduto();
                    imp = doc.calculaImpostoProduto(codigo, quantidade, unitario, parametros.CodEmpresa, cli.UF, cli.codigoTipoContribuinte, "1", "");
                    baseicmsrodape += imp.baseICMS;
                    valoricmsrodape += imp.valorICMS;
                    basestrodape += imp.baseST;
                    valorstrodape += imp.valorST;
                }
            }

            lblBaseICMS.Text = baseicmsrodape.ToString("N2");
            lblValorICMS.Text = valoricmsrodape.ToString("N2");
            lblBaseICMSST.Text = basestrodape.ToString("N2");
            lblValorICMSST.Text = valorstrodape.ToString("N2");

            #region SOMA TODOS OS PRODUTOS E SOMAS OS SERVIÇOS, DPOIS SOMA AMBOS PARA TER O TOTAL DA VENDA, AQUI SOMA O TOTAL GERAL DA VENDA
            // Adds up column 6 (line totals). A null cell counts as 0, and the result is formatted
            // with N2 so it can be parsed back below.
            string somatotalprodutos = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Cast<DataGridViewRow>(dgvProduto.Rows), i => System.Convert.ToDecimal(i.Cells[6].Value ?? 0)).ToString("N2");
            #endregion

            // The sale total includes substitution tax, read back from its label. For example,
            // products at 100,00 plus ST at 5,50 show 105,50.
            decimal somatotalvenda = decimal.Parse(somatotalprodutos) + decimal.Parse(lblValorICMSST.Text);
            txbValorTotalVenda.Text = somatotalvenda.ToString("N2");

            #region SOMA TODOS OS CAMPOS DE QUANTIDADE DA GRADE DE PRODUTOS
            // Adds up column 5 (quantities) into the quantity label. lblQuantidade, set below,
            // holds the number of grid rows instead.
            lblQntEntrada.Text = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Cast<DataGridViewRow>(dgvProduto.Rows), i => System.Convert.ToDecimal(i.Cells[5].Value ?? 0)).ToString("N2");
            #endregion
            // AQUI SOMA TODOS OS DESCONTOS
            lblDesconto.Text = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Cast<DataGridViewRow>(dgvProduto.Rows), i => System.Convert.ToDecimal(i.Cells[11].Value ?? 0)).ToString("N2");
            lblQuantidade.Text = dgvProduto.RowCount.ToString();
        }
        #endregion
    }
}
