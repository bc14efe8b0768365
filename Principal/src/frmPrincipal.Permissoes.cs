/*
 * Hides the main form's menu items and toolbar buttons that the logged-in user may not use, and
 * opens the receivables settlement window as an MDI child. The permission pass reads the user name
 * and password from parametros once. It then asks one Classes.buscaPermissaoUsuario instance about
 * each screen and each menu group, and hides the matching controls whenever the answer is exactly
 * "N". The sales closing entry also depends on a per-company dynamic parameter read through pd,
 * and one permission sets the exibirpainelinicioaplicacao field instead of a control. Apart from
 * that closing entry, the pass only ever hides things, so a control already hidden before the call
 * stays hidden.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Principal
{
    public partial class frmPrincipal : Form
    {

        /// <summary>
        /// Runs every permission check inside one try block. No control is written by more than one
        /// check, except the sales closing pair. An exception stops the pass where it occurs:
        /// controls already checked keep their new state, later ones keep what they had, and the
        /// error is shown to the user instead of propagating.
        /// </summary>
        private void permissoes()
        {
            // Called before any permission query. The same call is repeated after the last check,
            // but only on the path that finishes without an exception or the early return below.
            conn.desconectar();

            try
            {
                // The user "MILAFEN" skips every check. The method returns before any control is
                // hidden and before exibirpainelinicioaplicacao can be set to "N", and the closing
                // desconectar call is never reached.
                if (parametros.usuario == "MILAFEN")
                {
                    return;
                }

                // One checker instance serves every query below. Both of its methods are compared
                // only against "N", so any other result, including an empty string or null, leaves
                // the control as it was.
                Classes.buscaPermissaoUsuario bu = new Classes.buscaPermissaoUsuario();

                // The credentials are copied into locals once, so every check uses the same user
                // and password even if parametros changes while the pass runs.
                string usuario = parametros.usuario;
                string senha = parametros.senhausuario;

                // Each permissaoUsuario call below takes the credentials as its fourth and fifth
                // arguments and a group name as its sixth. A result of exactly "N" hides the menu
                // item and, where one exists, the toolbar button for the same screen.
                if (bu.permissaoUsuario("cliente", "MODULO", "CLIENTE", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CLIENTES") == "N")
                {
                    // Client access has two entry points, the menu item and the toolbar button.
                    // Both are hidden together so neither is left showing.
                    menuCliente.Visible = false;
                    btnCliente.Visible = false;
                }
                if (bu.permissaoUsuario("usu", "MODULO", "USUÁRIO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE USUÁRIOS") == "N")
                {
                    // User registration has only a menu item, so a single control is hidden here.
                    menuUsuario.Visible = false;
                }
                // Logs sits in the "CONFIGURACAO" group. This method makes no permissaoMenuModulo
                // call for that group, so this check affects only this item.
                if (bu.permissaoUsuario("Logs", "MODULO", "LOGS", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE LOGS") == "N")
                {
                    menuLog.Visible = false;
                }
                // Group-level check: "N" hides the whole menu item for the group. The per-item
                // checks still run and set their own items independently, and no later per-item
                // result makes the group visible again.
                if (bu.permissaoMenuModulo("CADASTROS", usuario, senha) == "N")
                {
                    cadastrosToolStripMenuItem.Visible = false;
                }
                // Products hides both the menu item and its toolbar button.
                if (bu.permissaoUsuario("Produtos", "MODULO", "PRODUTOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PRODUTOS") == "N")
                {
                    produtosToolStripMenuItem.Visible = false;
                    btnProduto.Visible = false;
                }
                // Condicional belongs to the "VENDER" group but is checked long before the VENDER
                // group check. Its own result alone decides this item.
                if (bu.permissaoUsuario("Condicional", "MODULO", "CONDICIONAL", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE CONDICIONAL") == "N")
                {
                    condicionalToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Fornecedor", "MODULO", "FORNECEDOR", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE FORNECEDORES") == "N")
                {
                    fornecedorToolStripMenuItem.Visible = false;
                    btnFornecedor.Visible = false;
                }
                if (bu.permissaoUsuario("Cartao", "MODULO", "CARTÃO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CARTÕES") == "N")
                {
                    cartãoToolStripMenuItem.Visible = false;
                }
                // The FINANCEIRO group check is independent of the financial item checks around
                // it; either one can hide its own control without affecting the other.
                if (bu.permissaoMenuModulo("FINANCEIRO", usuario, senha) == "N")
                {
                    financeiroToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ContaPagar", "MODULO", "CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTAS A PAGAR") == "N")
                {
                    contasAPagarToolStripMenuItem.Visible = false;
                }
                // Stock movement and product transfer use the "ESTOQUE" group, whose group check
                // comes later. The group result and these item results do not depend on each
                // other.
                if (bu.permissaoUsuario("MovEstoque", "MODULO", "MOVIMENTACAO_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÕES RELACIONADOS A MOVIMENTAÇÃO DE ESTOQUE") == "N")
                {
                    movimentaçãoDeEstoqueToolStripMenuItem1.Visible = false;
                }
                if (bu.permissaoUsuario("TransfProduto", "MODULO", "TRANSFERENCIA_PRODUTO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÕES RELACIONADOS TRANSFERÊNCIA DE PRODUTOS") == "N")
                {
                    transferênciaToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("LancamentoRapidoContaPagar", "MODULO", "LANCAMENTO_RAPIDO_CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LANÇAMENTO RÁPIDO DE CONTAS A PAGAR") == "N")
                {
                    lancRápidoPagarToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ListarContaPagar", "MODULO", "LISTAR_CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LISTAR CONTAS A PAGAR") == "N")
                {
                    listarContasAPagarToolStripMenuItem.Visible = false;
                }

                // Paying off payables hides the menu item and btnBaixaPagar together.
                if (bu.permissaoUsuario("BaixaPagar", "MODULO", "BAIXAR_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA DE CONTAS A PAGAR") == "N")
                {
                    baixaDePagarToolStripMenuItem.Visible = false;
                    btnBaixaPagar.Visible = false;
                }
                if (bu.permissaoUsuario("ContaReceber", "MODULO", "CONTAS_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTAS A RECEBER") == "N")
                {
                    contasAReceberToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("LancamentoRapidoContaReceber", "MODULO", "LANCAMENTO_RAPIDO_CONTAS_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LANÇAMENTO RÁPIDO DE CONTAS A RECEBER") == "N")
                {
                    lancRápidoToolStripMenuItem.Visible = false;
                }
                // Paying off receivables hides the menu item and btnBaixaReceber together. The
                // code passed here is "BAIXA_RECEBER", while the payables code above is
                // "BAIXAR_PAGAR"; the strings are passed exactly as written.
                if (bu.permissaoUsuario("BaixaReceber", "MODULO", "BAIXA_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA A RECEBER") == "N")
                {
                    baixaDeReceberToolStripMenuItem.Visible = false;
                    btnBaixaReceber.Visible = false;
                }
                if (bu.permissaoUsuario("EstornoBaixa", "MODULO", "ESTORNO_BAIXA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE ESTORNO DE BAIXA A RECEBER") == "N")
                {
                    estornoBaixaReceberToolStripMenuItem.Visible = false;
                }


                if (bu.permissaoUsuario("TipoConta", "MODULO", "TIPO_CONTA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO CONTA") == "N")
                {
                    tipoDeContasAPagarToolStripMenuItem.Visible = false;
                }
                // The FISCAL group check hides the whole fiscal menu item. The NFE, SAT, NCM and
                // CFOP checks that follow are still evaluated on their own.
                if (bu.permissaoMenuModulo("FISCAL", usuario, senha) == "N")
                {
                    fiscalToolStripMenuItem.Visible = false;
                }
                // Denying NFE hides both the nFe menu item and btnNotaFiscal.
                if (bu.permissaoUsuario("NFE", "MODULO", "NFE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE NOTA FISCAL") == "N")
                {
                    nFeToolStripMenuItem.Visible = false;
                    btnNotaFiscal.Visible = false;
                }
                if (bu.permissaoUsuario("SAT", "MODULO", "SAT", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE SAT") == "N")
                {
                    sATToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("NCM", "MODULO", "NCM", usuario, senha, "FISCAL", "ACESSAR CADASTRO DE NCM") == "N")
                {
                    nCMToolStripMenuItem1.Visible = false;
                }
                if (bu.permissaoUsuario("CFOP", "MODULO", "CFOP", usuario, senha, "FISCAL", "ACESSAR ACADASTRO DE CFOP") == "N")
                {
                    cFOPToolStripMenuItem1.Visible = false;
                }
                // The VENDER group check only hides the top-level VenderToolStripMenuItem; the
                // sales screens below keep their own checks.
                if (bu.permissaoMenuModulo("VENDER", usuario, senha) == "N")
                {
                    VenderToolStripMenuItem.Visible = false;
                }
                // PDV access controls both pedidoDeVendaToolStripMenuItem and btnPDV.
                if (bu.permissaoUsuario("PDV", "MODULO", "PDV", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE PDV") == "N")
                {
                    pedidoDeVendaToolStripMenuItem.Visible = false;
                    btnPDV.Visible = false;
                }
                // Sales access hides the menu item and btnVendas together.
                if (bu.permissaoUsuario("Vendas", "MODULO", "VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE VENDAS") == "N")
                {
                    vendasToolStripMenuItem.Visible = false;
                    btnVendas.Visible = false;
                }

                // The ESTOQUE group check, like the other group checks, hides a single menu item
                // and leaves the stock item checks to run on their own.
                if (bu.permissaoMenuModulo("ESTOQUE", usuario, senha) == "N")
                {
                    estoqueToolStripMenuItem.Visible = false;
                }
                // Goods entry hides both its menu item and btnEntradaMercadoria.
                if (bu.permissaoUsuario("EntradaMercadoria", "MODULO", "ENTRADA_MERCADORIA", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE ENTRADA DE MERCADORIA") == "N")
                {
                    entradaDeMercadoriaToolStripMenuItem.Visible = false;
                    btnEntradaMercadoria.Visible = false;
                }
                if (bu.permissaoUsuario("ConsultaEstoque", "MODULO", "CONSULTA_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE CONSULTA ESTOQUE") == "N")
                {
                    consultarEstoqueToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Backupp", "MODULO", "BACKUP", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE BACKUP") == "N")
                {
                    backupToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Impressoras", "MODULO", "IMPRESSORAS", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE IMPRESSORAS") == "N")
                {
                    impressorasToolStripMenuItem.Visible = false;
                }
                // This is the only check whose second argument is "PERMISSAO" rather than
                // "MODULO". Instead of hiding a control, it sets exibirpainelinicioaplicacao to
                // "N". Nothing here sets the field back, so on any other result it keeps the value
                // it already had.
                if (bu.permissaoUsuario("VisualizaPainelInicial", "PERMISSAO", "VISUALIZA_DASHBOARD", usuario, senha, "GERAIS", "VISUALIZA O DASHBOARD INICIAL COM TODAS AS INFORMAÇÕES FINANCEIRAS DA EMPRESA") == "N")
                {
                    exibirpainelinicioaplicacao = "N";
                }

                if (bu.permissaoUsuario("Vendedor", "MODULO", "VENDEDOR", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE VENDEDORES") == "N")
                {
                    vendedorToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Orcamento", "MODULO", "ORÇAMENTO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ORÇAMENTO") == "N")
                {
                    orçamentoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("RelatorioVendas", "MODULO", "RELATORIOS_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE VENDAS") == "N")
                {
                    relatorioDeVendasToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Caixa", "MODULO", "CAIXA", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ACESSO AOS CAIXAS") == "N")
                {
                    caixaToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("AcertoEstoque", "MODULO", "ACERTO_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE ACERTO DE ESTOQUE") == "N")
                {
                    acertoDeEstoqueToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Operacoes", "MODULO", "OPERACOES", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE CADASTRO DE OPERAÇÕES") == "N")
                {
                    operaçõesToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("RelatorioReceber", "MODULO", "RELATORIO_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR OS RELATÓRIOS DE CONTAS A RECEBER") == "N")
                {
                    relatóriosDeReceberToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("BaixaCartao", "MODULO", "BAIXA_CARTAO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA DE CARTÕES") == "N")
                {
                    baixaCartãoToolStripMenuItem.Visible = false;
                }
                // The BANCOS group check hides only bancosToolStripMenuItem.
                // operaçõesToolStripMenuItem was already decided above under the same group.
                if (bu.permissaoMenuModulo("BANCOS", usuario, senha) == "N")
                {
                    bancosToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("CadastroConta", "MODULO", "CADASTRO_CONTA", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE CADASTRO DE CONTAS BANCÁRIAS") == "N")
                {
                    cadastroContaToolStripMenuItem.Visible = false;
                }
                // Banking movements also control btnBancos, so a user without this permission
                // loses the toolbar shortcut as well.
                if (bu.permissaoUsuario("MovimentacaoBancaria", "MODULO", "MOVIMENTACAO_BANCARIA", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE MOVIMENTAÇÕES BANCÁRIAS") == "N")
                {
                    movimentaçãoBancáriaToolStripMenuItem.Visible = false;
                    btnBancos.Visible = false;
                }
                if (bu.permissaoUsuario("Cidade", "MODULO", "CIDADE", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CIDADES") == "N")
                {
                    cidadeToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Tributacao", "MODULO", "TRIBUTACAO", usuario, senha, "FISCAL", "ACESSAR CADASTRO DE TRIBUTAÇÃO") == "N")
                {
                    tributaçãoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("TipoNotaFiscal", "MODULO", "TIPO_NOTA_FISCAL", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO DE NOTA FISCAL") == "N")
                {
                    tipoDeNotaFiscalToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("TipoContribuinte", "MODULO", "TIPO_CONTRIBUINTE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO DE CONTRIBUINTE") == "N")
                {
                    tipoDeContribuinteToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("CargaBalanca", "MODULO", "CARGA_BALANCA", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO PARA ENVIO DE CARGA PARA AS BALANÇAS") == "N")
                {
                    gerarCargaBalançaToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ControleMensalista", "MODULO", "CONTROLE_MENSALISTAS", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DE MENSALISTAS") == "N")
                {
                    controleMensalistaToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ExportarXML", "MODULO", "EXPORTAR_XML", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE EXPORTAÇÃO DE XML") == "N")
                {
                    exportarXMLToolStripMenuItem.Visible = false;
                }
                // The menu item for creating sales NF-e is controlled by the code "FATURAMENTO" in
                // the "VENDER" group, not by the NFE check above.
                if (bu.permissaoUsuario("CriarNFEVendas", "MODULO", "FATURAMENTO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE FATURAMENTO") == "N")
                {
                    criarNFeDeVendasToolStripMenuItem1.Visible = false;
                }
                if (bu.permissaoUsuario("RelatoriosFiscais", "MODULO", "RELATORIOS_FISCAIS", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE RELATÓRIOS FISCAIS") == "N")
                {
                    relatóriosToolStripMenuItem.Visible = false;
                }
                // Service orders hide both the menu item and btnOS.
                if (bu.permissaoUsuario("OrdemServico", "MODULO", "ORDEM_SERVICO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ORDEM DE SERVIÇO") == "N")
                {
                    ordemDeServiçoToolStripMenuItem.Visible = false;
                    btnOS.Visible = false;
                }
                if (bu.permissaoUsuario("CadastroServico", "MODULO", "SERVICO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE SERVIÇOS") == "N")
                {
                    serviçoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("PIX", "MODULO", "PIX", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PIX") == "N")
                {
                    pIXToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("EmissaoEtiqueta", "MODULO", "EMISSAO_ETIQUETA", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE EMISSÃO DE ETIQUETA") == "N")
                {
                    emissãoDeEtiquetaToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Transportadora", "MODULO", "TRANSPORTADORA", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE TRANSPORTADORAS") == "N")
                {
                    transportadoraToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Devolucao", "MODULO", "DEVOLUCAO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE DEVOLUÇÃO") == "N")
                {
                    devoluçãoDeProdutosToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Troca", "MODULO", "TROCA", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE TROCA") == "N")
                {
                    trocaDeProdutosToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("CadPlanoContas", "MODULO", "PLANO_DE_CONTAS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PLANO DE CONTAS") == "N")
                {
                    planoDeContasToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("CadCentroCusto", "MODULO", "CENTRO_DE_CUSTOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CENTRO DE CUSTOS") == "N")
                {
                    centroDeCustoToolStripMenuItem.Visible = false;
                }
                // The code "RELATORIOS" is passed here with group "ESTOQUE", and again further
                // down with "CADASTROS" and "BANCOS". The first and sixth arguments differ between
                // the three calls, and each call controls a different relatórios menu item.
                if (bu.permissaoUsuario("RelatorioEstoque", "MODULO", "RELATORIOS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE ESTOQUE") == "N")
                {
                    relatóriosToolStripMenuItem1.Visible = false;
                }
                if (bu.permissaoUsuario("Cashback", "MODULO", "CASHBACK", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DE CASHBACK") == "N")
                {
                    cashbackToolStripMenuItem.Visible = false;
                }
                // These three codes contain spaces instead of underscores and are passed exactly
                // as written.
                if (bu.permissaoUsuario("FechamentoPedidoCliente", "MODULO", "FECHAMENTO PEDIDO CLIENTE", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE FECHAMENTO DE PEDIDO DE CLIENTES") == "N")
                {
                    fechamentoPedidoClienteToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ControlePagamento", "MODULO", "CONTROLE DE PAGAMENTO", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE CONTROLE DE PAGAMENTO") == "N")
                {
                    controleDePagamentoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ControleTransporte", "MODULO", "CONTROLE DE TRANSPORTE", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE CONTROLE DE TRANSPORTE") == "N")
                {
                    controleDeTranspoToolStripMenuItem.Visible = false;
                }


                // The sales closing pair is hidden first, unconditionally, so it appears only when
                // both conditions below hold. A denied permission and a disabled parameter
                // therefore give the same hidden result.
                fechamentoVendasToolStripMenuItem.Visible = false;
                btnFechamentoVendas.Visible = false;
                // When the permission check returns "N", the pair stays hidden and the dynamic
                // parameter is never read.
                if (bu.permissaoUsuario("FechamentoVendas", "MODULO", "FECHAMENTO_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE FECHAMENTO DE VENDAS") == "N")
                {
                    fechamentoVendasToolStripMenuItem.Visible = false;
                    btnFechamentoVendas.Visible = false;
                }
                else
                {
                    //verifica se o usuario pode ver o menu fechamento de venda
                    string chs = pd.buscaParametroDinamico("FECHAMENTO_VENDA_SEPARADO", parametros.CodEmpresa, "VENDA", "UTILIZA FECHAMENTO DE VENDAS SEPARADO (MÓDULO DE FECHAMENTO DE VENDA) AO FINALIZAR O PEDIDO A VENDA É REGISTRADA NO FECHAMENTO S=SIM, N=NÃO, PADRÃO=N", "N");
                    // The parameter is read for parametros.CodEmpresa, with "N" as the last
                    // argument. Only an exact "S" shows the pair. Traced: permission "S" and
                    // parameter "S" makes both visible; permission "S" and parameter "N" or "s"
                    // leaves them hidden; permission "N" leaves them hidden without a parameter
                    // lookup.
                    if (chs == "S")
                    {
                        fechamentoVendasToolStripMenuItem.Visible = true;
                        btnFechamentoVendas.Visible = true;
                    }
                }

                if (bu.permissaoUsuario("Convenio", "MODULO", "CONVENIO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE CONVÊNIO") == "N")
                {
                    convênioToolStripMenuItem1.Visible = false;
                }
                if (bu.permissaoUsuario("GerarVendas", "MODULO", "GERAR_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE PARA GERAÇÃO DE VENDAS EM VÁRIAS QUANTIDADES") == "N")
                {
                    gerarVendasToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Comissao", "MODULO", "COMISSAO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DE COMISSÕES") == "N")
                {
                    comissãoToolStripMenuItem.Visible = false;
                }
                // The PRECIFICACAO group has no accents here, while the item code below is
                // "PRECIFICAÇÃO". Each string goes to a different method and is passed exactly as
                // written.
                if (bu.permissaoMenuModulo("PRECIFICACAO", usuario, senha) == "N")
                {
                    precificaçãoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Promocao", "MODULO", "PROMOCAO", usuario, senha, "PRECIFICACAO", "ACESSAR APLICAÇÃO DE PROMOÇÕES") == "N")
                {
                    promoçãoToolStripMenuItem.Visible = false;
                }
                // Two menu items carry the precificação name. precificaçãoToolStripMenuItem
                // follows the group check above, and precificaçãoToolStripMenuItem1 follows this
                // per-item check.
                if (bu.permissaoUsuario("Precificacao", "MODULO", "PRECIFICAÇÃO", usuario, senha, "PRECIFICACAO", "ACESSAR APLICAÇÃO DE PRECIFICAÇÕES") == "N")
                {
                    precificaçãoToolStripMenuItem1.Visible = false;
                }
                if (bu.permissaoUsuario("RelatorioCadastros", "MODULO", "RELATORIOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE CADASTROS") == "N")
                {
                    relatóriosToolStripMenuItem2.Visible = false;
                }
                if (bu.permissaoUsuario("CadastroCritica", "MODULO", "CRITICA", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CRÍTICA DE VENDAS") == "N")
                {
                    críticaToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ManifestoDestinatario", "MODULO", "MANIFESTO_DESTINATARIO", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE MANIFESTO DO DESTINATÁRIO") == "N")
                {
                    manifestaçãoDoDestinatárioToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ExportaXMLFornecedor", "MODULO", "EXPORTAR_XML_FORNECEDOR", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO PARA EXPORTAR XML DE FORNECEDOR") == "N")
                {
                    exportaXMLFornecedorToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Inventario", "MODULO", "INVENTARIO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE INVENTÁRIO, MUITO CUIDADO COM ESSA OPÇÃO") == "N")
                {
                    inventárioToolStripMenuItem.Visible = false;
                }
                // This is the third "RELATORIOS" code, here under "BANCOS". It controls only
                // relatoriosBancárioToolStripMenuItem.
                if (bu.permissaoUsuario("RelatorioBancario", "MODULO", "RELATORIOS", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE RELATÓRIOS") == "N")
                {
                    relatoriosBancárioToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("RelatorioPagar", "MODULO", "RELATORIOS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR OS RELATÓRIOS DE CONTAS A PAGAR") == "N")
                {
                    relatóriosDePagarToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("BoletoBancario", "MODULO", "BOLETO_BANCARIO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE DE CADASTRO DE BOLETOS BANCÁRIOS") == "N")
                {
                    boletoBancárioToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("EnvioRelatorio", "MODULO", "ENVIO_RELATORIOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO PARA ENVIO DE RELATÓRIOS") == "N")
                {
                    envioDeRelatórioToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("PontoImpressao", "MODULO", "PONTO_IMPRESSAO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE PONTO DE IMPRESSÃO PARA PRODUÇÃO") == "N")
                {
                    pontoDeImpressãoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Vasilhame", "MODULO", "VASILHAME", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE VASILHAMES") == "N")
                {
                    vasilhameToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Feriado", "MODULO", "FERIADO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE FERIADOS") == "N")
                {
                    feriadoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("AgenteVendedor", "MODULO", "AGENTE_VENDEDOR", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE AGENTE VENDEDOR") == "N")
                {
                    agenteVendedorToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("MercadoPago", "MODULO", "MERCADO_PAGO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DO MERCADO PAGO") == "N")
                {
                    mercadoPagoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Cobranca", "MODULO", "COBRANCA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE COBRANÇA") == "N")
                {
                    cobrançaToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("RelatorioOrdemServico", "MODULO", "RELATORIOS_ORDEM_SERVICO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE ORDEM DE SERVIÇOS") == "N")
                {
                    relatórioDeOrdemServiçoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("ControleVasilhame", "MODULO", "CONTROLE_VASILHAME", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO PARA CONTROLE DE VASILHAMES") == "N")
                {
                    controleDeVasilhameToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("IntegracaoVendas", "MODULO", "INTEGRACAO_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE INTEGRAÇÃO DE VENDAS") == "N")
                {
                    integraçãoDeVendasToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Ticket", "MODULO", "TICKET", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE TICKET") == "N")
                {
                    ticketToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Compras", "MODULO", "COMPRAS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE COMPRAS") == "N")
                {
                    comprasToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Cotacao", "MODULO", "COTACAO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE COTAÇÃO") == "N")
                {
                    cotaçãoToolStripMenuItem.Visible = false;
                }
                if (bu.permissaoUsuario("Perdas", "MODULO", "PERDAS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE CONTROLE DE PERDAS") == "N")
                {
                    perdasToolStripMenuItem.Visible = false;
                }

                // Cheque deposit is a FINANCEIRO item. Like the others, it is hidden only on an
                // exact "N".
                if (bu.permissaoUsuario("DepositoCheque", "MODULO", "DEPOSITO_CHEQUE", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE DEPÓSITO DE CHEQUES") == "N")
                {
                    depósitoDeChequeToolStripMenuItem.Visible = false;
                }

                if (bu.permissaoUsuario("Boleto", "MODULO", "BOLETO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BOLETOS") == "N")
                {
                    boletoToolStripMenuItem1.Visible = false;
                }
                if (bu.permissaoUsuario("Receita", "MODULO", "RECEITA", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE RECEITAS") == "N")
                {
                    receitaToolStripMenuItem.Visible = false;
                }

                if (bu.permissaoUsuario("MDFe", "MODULO", "MDFE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE MDFE") == "N")
                {
                    mDFeToolStripMenuItem.Visible = false;
                }
                // Last check of the pass. Any new check added after it but before the closing
                // desconectar call still runs inside the same try block and is covered by the same
                // error handling.
                if (bu.permissaoUsuario("DesmembramentoProduto", "MODULO", "DESMEMBRAMENTO_PRODUTO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÕES RELACIONADOS DESMEMBRAMENTO DE PRODUTOS") == "N")
                {
                    desmembramentoToolStripMenuItem.Visible = false;
                }

                // Reached only when every check completes. An exception jumps to the catch and
                // skips this call.
                conn.desconectar();
            }
            catch (Exception ex)
            {
                // The exception text is shown with the caption "Erro" and the Information icon.
                // The method then returns normally, so the caller cannot tell that the pass
                // stopped early.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the receivables settlement screen inside this form. When it is opened through this
        /// method, an existing instance is raised instead of a second one being created.
        /// </summary>
        private void abrebaixareceber()
        {
            // Any open BaixaReceber counts, whoever created it. The branch is taken whenever at
            // least one such form exists.
            if (Application.OpenForms.OfType<BaixaReceber>().Count() > 0)
            {
                // The string indexer looks the form up by its Name property, so this branch relies
                // on the open instance being named "BaixaReceber".
                Application.OpenForms["BaixaReceber"].BringToFront();
            }
            else
            {
                // The new form receives the company code and posPrinter as they are at the moment
                // it is opened.
                BaixaReceber form = new BaixaReceber(parametros.CodEmpresa, posPrinter);
                // Setting MdiParent makes the form a child window of this one. WinForms requires
                // the parent to be an MDI container, otherwise this assignment throws.
                form.MdiParent = this;
                // Show is modeless, so this method returns at once while the form stays open.
                form.Show();
            }
        }
    }
}
