using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal
{
    public partial class PDV
    {
        string P(string nome, string descricao, string padrao)
        {
            return parametrodinamico.buscaParametroDinamico(nome, parametros.CodEmpresa, "PDV", descricao, padrao);
        }

        /// <summary>
        /// Reads the PDV's settings from the dynamic parameters (each created with its default when
        /// missing), the terminal from Parametros.ini, the company's fiscal documents, and starts on
        /// the sale left open on the terminal, if any.
        /// </summary>
        private void PDV_Load(object sender, EventArgs e)
        {
            comando.Connection = conn.conectar();
            WindowState = FormWindowState.Maximized;
            txbTerminal.Text = ini.IniReadValue("CAIXA", "Terminal");
            txbOperador.Text = parametros.usuario;
            txbDataAtual.Text = DateTime.Today.ToString("dd/MM/yyyy");
            txbRelogio.Text = DateTime.Now.ToString("HH:mm:ss");

            impressaocentralizador = P("UTILIZA_IMPRESSAO_CENTRALIZADOR", "UTILIZA IMPRESSÃO E ABERTURA DE GAVETA PELO ARQUIVO CENTRALIZADOR. S = SIM, N = NÃO. PADRÃO = N", "N");
            if (impressaocentralizador == "S")
                ACBrNFe = new ACBrLib.NFe.ACBrNFe("", "");
            pdUtilizaBalancaPDV = P("UTILIZA_BALANCA_PDV", "UTILIZA BALANÇA NO PDV. S = SIM, N = NÃO", "N");
            pdUtilizaVendedorPDV = P("UTILIZA_VENDEDOR_PDV", "PEDE O VENDEDOR AO FINALIZAR A VENDA NO PDV. S = SIM, N = NÃO", "N");
            pdPerguntaImpressaoPDV = P("PERGUNTA_IMPRESSAO_PDV", "PERGUNTA SE IMPRIME O CUPOM AO FINALIZAR A VENDA. S = SIM, N = NÃO", "N");
            pdValorAlertaCaixa = P("VALOR_ALERTA_RETIRADA_CAIXA", "VALOR EM DINHEIRO NO CAIXA A PARTIR DO QUAL O PDV ALERTA PARA A RETIRADA. 0 = NÃO ALERTA", "0");
            pdBloqueiaVendaRetiradaObrigatoria = P("BLOQUEIA_VENDA_RETIRADA_OBRIGATORIA", "BLOQUEIA A VENDA ATÉ A RETIRADA QUANDO O CAIXA PASSA DO VALOR DE ALERTA. S = SIM, N = NÃO", "N");
            pdVendaEspera = P("UTILIZA_VENDA_ESPERA_PDV", "PERMITE DEIXAR VENDAS EM ESPERA NO PDV. S = SIM, N = NÃO", "N");
            pdUtilizaCaixaCego = P("UTILIZA_CAIXA_CEGO", "UTILIZA CAIXA CEGO NO FECHAMENTO. S = SIM, N = NÃO", "N");
            pdUtilizaConferenciaPesoPDV = P("UTILIZA_CONFERENCIA_PESO_PDV", "CONFERE NA BALANÇA O PESO DA ETIQUETA. S = SIM, N = NÃO", "N");
            pdDivergenciaPermitidaConferenciaPesoPDV = P("DIVERGENCIA_PERMITIDA_CONFERENCIA_PESO_PDV", "DIVERGÊNCIA PERMITIDA NA CONFERÊNCIA DE PESO, EM PERCENTUAL", "5");
            pdModoEtiquetaBalanca = P("MODO_ETIQUETA_BALANCA", "VALOR DA ETIQUETA DA BALANÇA. E = VALOR DO ITEM, OUTRO = PREÇO POR KG", "V");
            pdTipoLeituraEtiquetaBalanca = P("TIPO_LEITURA_ETIQUETA_BALANCA", "LEITURA DA ETIQUETA DA BALANÇA. Q = A ETIQUETA TRAZ O PESO, OUTRO = TRAZ O VALOR", "V");
            int.TryParse(P("QUANTIDADE_DIGITOS_CODIGO_PRODUTO_BALANCA", "QUANTIDADE DE DÍGITOS DO CÓDIGO DO PRODUTO NA ETIQUETA DA BALANÇA", "4"), out pdQuantidadeDigitoCodigoProdutoBalanca);
            pdModeloBuscaProduto = P("MODELO_BUSCA_PRODUTO_PDV", "MODELO DA BUSCA DE PRODUTO NO PDV", "1");
            pdBaixaChequeVistaAutomatico = P("BAIXA_CHEQUE_VISTA_AUTOMATICO", "BAIXA CHEQUE A VISTA AUTOMATICO. S = SIM, N = NÃO", "N");
            pdImprimeExtratoClienteVendaCrediario = P("IMPRIME_EXTRATO_CLIENTE_VENDA_CREDIARIO", "IMPRIME O EXTRATO DO CLIENTE NA VENDA NO CREDIÁRIO. S = SIM, N = NÃO", "N");
            pdImprimeDuasViasCrediario = P("IMPRIME_DUAS_VIAS_CREDIARIO", "IMPRIME DUAS VIAS DA VENDA NO CREDIÁRIO. S = SIM, N = NÃO", "N");
            pdImprimeFichaProduto = P("IMPRIME_FICHA_PRODUTO", "IMPRIME FICHA DOS PRODUTOS DA VENDA. S = SIM, N = NÃO", "N");
            pdGravaLogCancelamentoItem = P("GRAVA_LOG_CANCELAMENTO_ITEM", "GRAVA LOG DO CANCELAMENTO DE ITEM. S = SIM, N = NÃO", "N");
            pdCalculaDescontoAutomatico = P("CALCULA_DESCONTO_AUTOMATICO", "CALCULA DESCONTO AUTOMÁTICO. S = SIM, N = NÃO", "N");
            pdSolicitaCPFNFCE = P("SOLICITA_CPF_NFCE", "SOLICITA CPF NA EMISSÃO DA NFC-E. S = SIM, N = NÃO", "N");
            pdControleTicket = P("FORMA_CONTROLA_TICKET", "FORMA DE CONTROLE DO TICKET", "N");
            pdIPTEF = P("IP_TEF", "IP DO SERVIDOR TEF", "");
            pdEmpresaTEF = P("NUMERO_EMPRESA_TEF", "NÚMERO DA EMPRESA NO TEF", "");
            pdNumeroTermilanTEF = P("NUMERO_TERMINAL_TEF", "NÚMERO DO TERMINAL NO TEF", "");
            emitesatcartao = P("EMITIR_SAT_VENDA_CARTAO", "EMITE SAT NAS VENDAS NO CARTÃO. S = SIM, N = NÃO", "N");
            emitesatpix = P("EMITIR_SAT_VENDA_PIX", "EMITE SAT NAS VENDAS NO PIX. S = SIM, N = NÃO", "N");
            emiteNFCECartao = P("EMITIR_NFCE_VENDA_CARTAO", "EMITE NFC-E NAS VENDAS NO CARTÃO. S = SIM, N = NÃO", "N");
            emiteNFCEPIX = P("EMITIR_NFCE_VENDA_PIX", "EMITE NFC-E NAS VENDAS NO PIX. S = SIM, N = NÃO", "N");
            obrigatorio_sat = P("OBRIGATORIO_SAT", "SAT OBRIGATÓRIO EM TODA VENDA. S = SIM, N = NÃO", "N");
            obrigatorioNFCE = P("OBRIGATORIO_NFCE", "NFC-E OBRIGATÓRIA EM TODA VENDA. S = SIM, N = NÃO", "N");
            estoquenegativo = P("PERMITE_ESTOQUE_NEGATIVO", "PERMITE VENDER COM ESTOQUE NEGATIVO. S = SIM, N = NÃO", "S");
            pedirclientepdv = P("PEDIR_CLIENTE_PDV", "PEDE O CLIENTE NO INÍCIO DA VENDA NO PDV. S = SIM, N = NÃO", "N");
            utilizacontrolevasilhame = P("UTILIZA_CONTROLE_VASILHAME", "UTILIZA CONTROLE DE VASILHAME. S = SIM, N = NÃO", "N");
            utilizaobservacao = P("UTILIZA_OBSERVACAO_VENDA", "PEDE OBSERVAÇÃO AO FINALIZAR A VENDA. S = SIM, N = NÃO", "N");
            utilizacashback = P("UTLIZA_CASHBACK", "UTILIZA CASHBACK. S = SIM, N = NÃO", "N");
            inserepixmovimentacaobancaria = P("INSERE_MOVIMENTACAO_BANCARIA_PIX", "INSERE MOVIMENTAÇÃO BANCÁRIA NAS VENDAS NO PIX. S = SIM, N = NÃO", "N");
            tipomensagemgelado = P("TIPO_MENSAGEM_PRODUTO_GELADO", "TIPO DA MENSAGEM DE PRODUTO GELADO", "N");
            pedirsenhaabrirgaveta = P("PEDIR_SENHA_ABRIR_GAVETA", "PEDE SENHA PARA ABRIR A GAVETA. S = SIM, N = NÃO", "N");
            fechavendaconsumer = P("FECHA_VENDA_CONSUMER_PDV", "FECHA NO PDV AS VENDAS DO CONSUMER. S = SIM, N = NÃO", "N");
            controlavendacpf = P("CONTROLA_VENDA_CPF", "CONTROLA VENDA POR CPF. S = SIM, N = NÃO", "N");
            baixacartaoautomatico = P("BAIXA_CARTAO_AUTOMATICO", "BAIXA CARTÃO AUTOMATICAMENTE. S = SIM, N = NÃO", "N");
            utilizaprecovistaprazo = P("UTILIZA_PRECO_VISTA_PRAZO", "UTILIZA PREÇO À VISTA E A PRAZO. S = SIM, N = NÃO", "N") == "S";
            utilizaincentivocliente = P("UTILIZA_INCENTIVO", "UTILIZA INCENTIVO. S = SIM, N = NÃO", "N") == "S";
            impressaonfce = P("IMPRESSAO_NFCE", "IMPRIME A NFC-E. S = SIM, N = NÃO", "S");

            utilizagaveta = iniCentralizador.IniReadValue("PDV", "UTILIZAGAVETA");
            gavetaDIN = iniCentralizador.IniReadValue("PDV", "GAVETADIN");
            gavetaCHV = iniCentralizador.IniReadValue("PDV", "GAVETACHV");
            gavetaCHP = iniCentralizador.IniReadValue("PDV", "GAVETACHP");
            gavetaCRC = iniCentralizador.IniReadValue("PDV", "GAVETACRC");
            gavetaCRD = iniCentralizador.IniReadValue("PDV", "GAVETACRD");
            gavetaPIX = iniCentralizador.IniReadValue("PDV", "GAVETAPIX");

            using (SqlConnection con = new Classes.ConexaoNova().Abrir())
            {
                SqlCommand cmd = new SqlCommand("select Fantasia, Cnpj, Telefone, isnull(EmiteSAT,'N') as EmiteSAT, isnull(EmiteNFCE,'N') as EmiteNFCE from Empresa where Codigo = @codigo", con);
                cmd.Parameters.AddWithValue("@codigo", parametros.CodEmpresa);
                using (SqlDataReader r = cmd.ExecuteReader())
                    if (r.Read())
                    {
                        fantasiaemitente = r["Fantasia"].ToString();
                        cnpjEmpresa = r["Cnpj"].ToString();
                        cnpjemitentenfce = cnpjEmpresa;
                        telefoneemitente = r["Telefone"].ToString();
                        emitesat = r["EmiteSAT"].ToString() == "S";
                        emitenfce = r["EmiteNFCE"].ToString() == "S";
                    }
            }
            menuEmiteSAT.Visible = emitesat;
            menuEmiteNFCe.Visible = emitenfce;
            chkContigencia.Visible = false;
            btnVendaEspera.Visible = pdVendaEspera == "S";
            aplicarCashBackToolStripMenuItem.Visible = utilizacashback == "S";

            LimpaTela();
            verificaVendaPendente("");
            txbProduto.Focus();
        }
    }
}
