/*
 * Part of the main menu form. It hides menu entries and shortcut buttons that the logged-in user
 * may not use, and it opens child windows when menu items are clicked. permissoes checks each
 * entry through buscaPermissaoUsuario, using the credentials held in parametros, and hides the
 * matching controls when the answer is "N". Several click handlers instead ask for a user and
 * password through UsuarioSenha, read them back from parametros.permissaousuario and
 * parametros.permissaosenha, and check one specific permission for those credentials before
 * opening a form. Some forms are brought forward if already open while others are created on every
 * click, and only some become MDI children of this form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Principal;
using ACBrLib.PosPrinter;
using Microsoft.Toolkit.Uwp.Notifications;
using Principal.Classes;
using System.Net.Http;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Runtime;
namespace ZaldeNo
{
    public partial class Menu : Form
    {
        #region aplicação de permissões
        /// <summary>
        /// Walks through every module and permission of the menu in a fixed order and hides the
        /// controls the current user is denied. It only ever sets Visible to false, never true, so
        /// calling it a second time cannot show again an item hidden by an earlier call. If any
        /// check throws, the catch stops the walk at that point, and every entry after the failing
        /// check keeps its current visibility.
        /// </summary>
        private void permissoes()
        {
            // Called before any permission lookup and again after the last one; the closing call
            // at the end of the try block does not run when an exception jumps to the catch.
            conn.desconectar();
            try
            {
                if (parametros.usuario == "MILAFEN")
                {
                    return;
                }

                // One lookup object serves all the checks below, and each check passes the same
                // user and password taken from parametros.
                buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();

                // These are the credentials of the logged-in user. The click handlers further down
                // use the credentials typed into the UsuarioSenha prompt instead.
                string usuario = parametros.usuario, senha = parametros.senhausuario;

                // Arguments in order: a key for the check, the kind ("MODULO" for screens,
                // "PERMISSAO" for actions), a code, the credentials, a group and a description.
                // Only the exact string "N" hides the control. For example, a result of "S", an
                // empty string or null leaves the client menu item and the client button visible.
                if (bpu.permissaoUsuario("cliente", "MODULO", "CLIENTE", usuario, senha,"CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CLIENTES") == "N")
                {
                    // Where a module has both a menu entry and a shortcut button, both are hidden
                    // together so the screen cannot be reached through the other control.
                    menuCliente.Visible = false;
                    btnCliente.Visible = false;
                }

                if (bpu.permissaoUsuario("usu", "MODULO", "USUÁRIO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE USUÁRIOS") == "N")
                {
                    menuUsuario.Visible = false;
                }

                if (bpu.permissaoUsuario("Logs", "MODULO", "LOGS", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE LOGS") == "N")
                {
                    menuLog.Visible = false;
                }

                // permissaoMenuModulo decides on a whole top-level menu by group name, apart from
                // the checks on its items. Hiding the parent menu hides its children from view
                // even when their own checks passed, and a child's Visible is set to false only by
                // its own check.
                if (bpu.permissaoMenuModulo("CADASTROS", usuario, senha) == "N")
                {
                    cadastrosToolStripMenuItem.Visible = false;
                }

                // The group argument ties each screen to its menu. For example, products belongs
                // to "CADASTROS", the same group checked for the registrations menu just above.
                if (bpu.permissaoUsuario("Produtos", "MODULO", "PRODUTOS", usuario, senha,"CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PRODUTOS") == "N")
                {
                    produtosToolStripMenuItem.Visible = false;
                    btnProduto.Visible = false;
                }

                if (bpu.permissaoUsuario("Condicional", "MODULO", "CONDICIONAL", usuario, senha,"VENDER", "ACESSAR APLICAÇÃO DE CONDICIONAL") == "N")
                {
                    condicionalToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Fornecedor", "MODULO", "FORNECEDOR", usuario, senha,"CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE FORNECEDORES") == "N")
                {
                    fornecedorToolStripMenuItem.Visible = false;
                    btnFornecedor.Visible = false;
                }

                if (bpu.permissaoUsuario("Cartao", "MODULO", "CARTÃO", usuario, senha,"CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CARTÕES") == "N")
                {
                    cartãoToolStripMenuItem.Visible = false;
                }

                // The financial menu is hidden as a whole when its group check returns "N",
                // whatever the results of the individual financial items checked below.
                if (bpu.permissaoMenuModulo("FINANCEIRO",usuario, senha) == "N")
                {
                    financeiroToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("ContaPagar", "MODULO", "CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTAS A PAGAR") == "N")
                {
                    contasAPagarToolStripMenuItem.Visible = false;
                }

                // The stock movement item is checked here with the group "ESTOQUE", although the
                // "ESTOQUE" menu check itself comes later in the sequence; the order of checks
                // does not change the outcome, because each one only hides its own control.
                if (bpu.permissaoUsuario("MovEstoque", "MODULO", "MOVIMENTACAO_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÕES RELACIONADOS A MOVIMENTAÇÃO DE ESTOQUE") == "N")
                {
                    movimentaçãoDeEstoqueToolStripMenuItem1.Visible = false;
                }


                if (bpu.permissaoUsuario("LancamentoRapidoContaPagar", "MODULO", "LANCAMENTO_RAPIDO_CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LANÇAMENTO RÁPIDO DE CONTAS A PAGAR") == "N")
                {
                    lancRápidoPagarToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("ListarContaPagar", "MODULO", "LISTAR_CONTAS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LISTAR CONTAS A PAGAR") == "N")
                {
                    listarContasAPagarToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("BaixaPagar", "MODULO", "BAIXAR_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA DE CONTAS A PAGAR") == "N")
                {
                    baixaDePagarToolStripMenuItem.Visible = false;
                    btnBaixaPagar.Visible = false;
                }

                if (bpu.permissaoUsuario("ContaReceber", "MODULO", "CONTAS_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTAS A RECEBER") == "N")
                {
                    contasAReceberToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("LancamentoRapidoContaReceber", "MODULO", "LANCAMENTO_RAPIDO_CONTAS_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE LANÇAMENTO RÁPIDO DE CONTAS A RECEBER") == "N")
                {
                    lancRápidoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("BaixaReceber", "MODULO", "BAIXA_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA A RECEBER") == "N")
                {
                    baixaDeReceberToolStripMenuItem.Visible = false;
                    btnBaixaReceber.Visible = false;
                }


                if (bpu.permissaoUsuario("EstornoBaixa", "MODULO", "ESTORNO_BAIXA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE ESTORNO DE BAIXA A RECEBER") == "N")
                {
                     estornoBaixaReceberToolStripMenuItem.Visible = false;
                }



                if (bpu.permissaoUsuario("TipoConta", "MODULO", "TIPO_CONTA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO CONTA") == "N")
                {
                    tipoDeContasAPagarToolStripMenuItem.Visible = false;
                }

                // The group passed to this module check matches the group argument of the fiscal
                // item checks below (NFe, NCM, CFOP and the others).
                if (bpu.permissaoMenuModulo("FISCAL",usuario, senha) == "N")
                {
                    fiscalToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("NFE", "MODULO", "NFE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE NOTA FISCAL") == "N")
                {
                    nFeToolStripMenuItem.Visible = false;
                    btnNotaFiscal.Visible = false;
                }

                if (bpu.permissaoUsuario("NCM", "MODULO", "NCM", usuario, senha, "FISCAL", "ACESSAR CADASTRO DE NCM") == "N")
                {
                    nCMToolStripMenuItem1.Visible = false;
                }

                if (bpu.permissaoUsuario("CFOP", "MODULO", "CFOP", usuario, senha, "FISCAL", "ACESSAR ACADASTRO DE CFOP") == "N")
                {
                    cFOPToolStripMenuItem1.Visible = false;
                }


                if (bpu.permissaoMenuModulo("VENDER",usuario, senha) == "N")
                {
                    VenderToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Vendas", "MODULO", "VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE VENDAS") == "N")
                {
                    vendasToolStripMenuItem.Visible = false;
                    btnVendas.Visible = false;
                }


                if (bpu.permissaoMenuModulo("ESTOQUE", usuario, senha) == "N")
                {
                    estoqueToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("EntradaMercadoria", "MODULO", "ENTRADA_MERCADORIA", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE ENTRADA DE MERCADORIA") == "N")
                {
                    entradaDeMercadoriaToolStripMenuItem.Visible = false;
                    btnEntradaMercadoria.Visible = false;
                }

                if (bpu.permissaoUsuario("ValidadeProduto", "MODULO", "VALIDADE_DO_PRODUTO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÕES RELACIONADOS A VALIDADE DE PRODUTOS") == "N")
                {
                    validadeDoProdutoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("ConsultaEstoque", "MODULO", "CONSULTA_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE CONSULTA ESTOQUE") == "N")
                {
                    consultarEstoqueToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("Backupp", "MODULO", "BACKUP", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE BACKUP") == "N")
                {
                    backupToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Impressoras", "MODULO", "IMPRESSORAS", usuario, senha, "CONFIGURACAO", "ACESSAR APLICAÇÃO DE IMPRESSORAS") == "N")
                {
                    impressorasToolStripMenuItem.Visible = false;
                }


                // This check uses the kind "PERMISSAO" and controls no menu item. Its answer is
                // stored in a field of the form instead.
                if (bpu.permissaoUsuario("VisualizaPainelInicial", "PERMISSAO", "VISUALIZA_DASHBOARD", usuario, senha, "GERAIS", "VISUALIZA O DASHBOARD INICIAL COM TODAS AS INFORMAÇÕES FINANCEIRAS DA EMPRESA") == "N")
                {
                    // Only ever set to "N" here, never set back, so the value this field held
                    // before the call stands whenever the check returns anything other than "N".
                    exibirpainelinicioaplicacao = "N";
                }


                if (bpu.permissaoUsuario("Vendedor", "MODULO", "VENDEDOR", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE VENDEDORES") == "N")
                {
                    vendedorToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("Orcamento", "MODULO", "ORÇAMENTO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ORÇAMENTO") == "N")
                {
                    orçamentoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("RelatorioVendas", "MODULO", "RELATORIOS_VENDAS", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE VENDAS") == "N")
                {
                    relatorioDeVendasToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("Caixa", "MODULO", "CAIXA", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ACESSO AOS CAIXAS") == "N")
                {
                    caixaToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("AcertoEstoque", "MODULO", "ACERTO_ESTOQUE", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE ACERTO DE ESTOQUE") == "N")
                {
                    acertoDeEstoqueToolStripMenuItem.Visible = false;
                }


                // Operations is checked under the "BANCOS" group, so it is tied to the banks menu
                // and not to the registrations menu.
                if (bpu.permissaoUsuario("Operacoes", "MODULO", "OPERACOES", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE CADASTRO DE OPERAÇÕES") == "N")
                {
                    operaçõesToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("RelatorioReceber", "MODULO", "RELATORIO_RECEBER", usuario, senha, "FINANCEIRO", "ACESSAR OS RELATÓRIOS DE CONTAS A RECEBER") == "N")
                {
                    relatóriosDeReceberToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("BaixaCartao", "MODULO", "BAIXA_CARTAO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BAIXA DE CARTÕES") == "N")
                {
                    baixaCartãoToolStripMenuItem.Visible = false;
                }

                // Like the other module checks, this hides the whole banks menu, including the
                // account, movement and report items checked around it.
                if (bpu.permissaoMenuModulo("BANCOS", usuario, senha) == "N")
                {
                    bancosToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("CadastroConta", "MODULO", "CADASTRO_CONTA", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE CADASTRO DE CONTAS BANCÁRIAS") == "N")
                {
                    cadastroContaToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("MovimentacaoBancaria", "MODULO", "MOVIMENTACAO_BANCARIA", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE MOVIMENTAÇÕES BANCÁRIAS") == "N")
                {
                    movimentaçãoBancáriaToolStripMenuItem.Visible = false;
                    btnBancos.Visible = false;
                }


                if (bpu.permissaoUsuario("Cidade", "MODULO", "CIDADE", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CIDADES") == "N")
                {
                    cidadeToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Tributacao", "MODULO", "TRIBUTACAO", usuario, senha, "FISCAL", "ACESSAR CADASTRO DE TRIBUTAÇÃO") == "N")
                {
                    tributaçãoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("TipoNotaFiscal", "MODULO", "TIPO_NOTA_FISCAL", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO DE NOTA FISCAL") == "N")
                {
                    tipoDeNotaFiscalToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("TipoContribuinte", "MODULO", "TIPO_CONTRIBUINTE", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE CADASTRO DE TIPO DE CONTRIBUINTE") == "N")
                {
                    tipoDeContribuinteToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("ExportarXML", "MODULO", "EXPORTAR_XML", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE EXPORTAÇÃO DE XML") == "N")
                {
                    exportarXMLToolStripMenuItem.Visible = false;
                }


                // The key "CriarNFEVendas" is paired with the code "FATURAMENTO" and the group
                // "VENDER", so this fiscal document item is governed by a sales permission.
                if (bpu.permissaoUsuario("CriarNFEVendas", "MODULO", "FATURAMENTO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE FATURAMENTO") == "N")
                {
                    criarNFeDeVendasToolStripMenuItem1.Visible = false;
                }


                if (bpu.permissaoUsuario("RelatoriosFiscais", "MODULO", "RELATORIOS_FISCAIS", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE RELATÓRIOS FISCAIS") == "N")
                {
                    relatóriosToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("OrdemServico", "MODULO", "ORDEM_SERVICO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE ORDEM DE SERVIÇO") == "N")
                {
                    ordemDeServiçoToolStripMenuItem.Visible = false;
                    btnOS.Visible = false;
                }


                if (bpu.permissaoUsuario("CadastroServico", "MODULO", "SERVICO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE SERVIÇOS") == "N")
                {
                    serviçoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("PIX", "MODULO", "PIX", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PIX") == "N")
                {
                    pIXToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("EmissaoEtiqueta", "MODULO", "EMISSAO_ETIQUETA", usuario, senha,"ESTOQUE", "ACESSAR APLICAÇÃO DE EMISSÃO DE ETIQUETA") == "N")
                {
                    emissãoDeEtiquetaToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Transportadora", "MODULO", "TRANSPORTADORA", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE TRANSPORTADORAS") == "N")
                {
                    transportadoraToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("Devolucao", "MODULO", "DEVOLUCAO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE DEVOLUÇÃO") == "N")
                {
                    devoluçãoDeProdutosToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Troca", "MODULO", "TROCA", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE TROCA") == "N")
                {
                    trocaDeProdutosToolStripMenuItem.Visible = false;
                }


                if (bpu.permissaoUsuario("CadPlanoContas", "MODULO", "PLANO_DE_CONTAS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE PLANO DE CONTAS") == "N")
                {
                    planoDeContasToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("CadCentroCusto", "MODULO", "CENTRO_DE_CUSTOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE CENTRO DE CUSTOS") == "N")
                {
                    centroDeCustoToolStripMenuItem.Visible = false;
                }


                // The code "RELATORIOS" is also used with the groups "CADASTROS" and "BANCOS"
                // further down. Each use has its own key and group, so the three report items are
                // decided separately.
                if (bpu.permissaoUsuario("RelatorioEstoque", "MODULO", "RELATORIOS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE ESTOQUE") == "N")
                {
                    relatóriosToolStripMenuItem1.Visible = false;
                }


                // Hidden for every user who reaches this point, with no permission lookup.
                fechamentoVendasToolStripMenuItem.Visible = false;

                if (bpu.permissaoUsuario("Comissao", "MODULO", "COMISSAO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE CONTROLE DE COMISSÕES") == "N")
                {
                    comissãoToolStripMenuItem.Visible = false;
                }

                // The pricing menu and its single item are checked separately: the menu by group
                // "PRECIFICACAO" and the item by the key "Precificacao".
                if (bpu.permissaoMenuModulo("PRECIFICACAO", usuario, senha) == "N")
                {
                    precificaçãoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Precificacao", "MODULO", "PRECIFICAÇÃO", usuario, senha, "PRECIFICACAO", "ACESSAR APLICAÇÃO DE PRECIFICAÇÕES") == "N")
                {
                    precificaçãoToolStripMenuItem1.Visible = false;
                }

                if (bpu.permissaoUsuario("RelatorioCadastros", "MODULO", "RELATORIOS", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE CADASTROS") == "N")
                {
                    relatóriosToolStripMenuItem2.Visible = false;
                }

                if (bpu.permissaoUsuario("ManifestoDestinatario", "MODULO", "MANIFESTO_DESTINATARIO", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO DE MANIFESTO DO DESTINATÁRIO") == "N")
                {
                    manifestaçãoDoDestinatárioToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("ExportaXMLFornecedor", "MODULO", "EXPORTAR_XML_FORNECEDOR", usuario, senha, "FISCAL", "ACESSAR APLICAÇÃO PARA EXPORTAR XML DE FORNECEDOR") == "N")
                {
                    exportaXMLFornecedorToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Inventario", "MODULO", "INVENTARIO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE INVENTÁRIO, MUITO CUIDADO COM ESSA OPÇÃO") == "N")
                {
                    inventárioToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("RelatorioBancario", "MODULO", "RELATORIOS", usuario, senha, "BANCOS", "ACESSAR APLICAÇÃO DE RELATÓRIOS") == "N")
                {
                    relatoriosBancárioToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("RelatorioPagar", "MODULO", "RELATORIOS_PAGAR", usuario, senha, "FINANCEIRO", "ACESSAR OS RELATÓRIOS DE CONTAS A PAGAR") == "N")
                {
                    relatóriosDePagarToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("BoletoBancario", "MODULO", "BOLETO_BANCARIO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE DE CADASTRO DE BOLETOS BANCÁRIOS") == "N")
                {
                    boletoBancárioToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Feriado", "MODULO", "FERIADO", usuario, senha, "CADASTROS", "ACESSAR APLICAÇÃO DE CADASTRO DE FERIADOS") == "N")
                {
                    feriadoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Cobranca", "MODULO", "COBRANCA", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE COBRANÇA") == "N")
                {
                    cobrançaToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("RelatorioOrdemServico", "MODULO", "RELATORIOS_ORDEM_SERVICO", usuario, senha, "VENDER", "ACESSAR APLICAÇÃO DE RELATÓRIOS DE ORDEM DE SERVIÇOS") == "N")
                {
                    relatórioDeOrdemServiçoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Compras", "MODULO", "COMPRAS", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE COMPRAS") == "N")
                {
                    comprasToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Cotacao", "MODULO", "COTACAO", usuario, senha, "ESTOQUE", "ACESSAR APLICAÇÃO DE COTAÇÃO") == "N")
                {
                    cotaçãoToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("DepositoCheque", "MODULO", "DEPOSITO_CHEQUE", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE DEPÓSITO DE CHEQUES") == "N")
                {
                    depósitoDeChequeToolStripMenuItem.Visible = false;
                }

                if (bpu.permissaoUsuario("Boleto", "MODULO", "BOLETO", usuario, senha, "FINANCEIRO", "ACESSAR APLICAÇÃO DE BOLETOS") == "N")
                {
                    boletoToolStripMenuItem1.Visible = false;
                }



                // Second call at the end of the sequence, reached only when every check above
                // completed without throwing.
                conn.desconectar();


            }
            catch (Exception ex)
            {
                // Shows the exception text in a message box and returns. Any controls whose checks
                // had not yet run keep their current visibility.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// Allows at most one receivables settlement window. If one is open it is brought forward;
        /// otherwise a new one is created with the company code and the printer object and made an
        /// MDI child of this form.
        /// </summary>
        private void abrebaixareceber()
        {
            // OfType finds an open instance by its type, but the line below looks it up by the
            // name "BaixaReceber". Both lines must refer to the same window, so the open
            // instance's Name has to be "BaixaReceber" for the lookup to succeed.
            if (Application.OpenForms.OfType<BaixaReceber>().Count() > 0)
            {
                Application.OpenForms["BaixaReceber"].BringToFront();
            }
            else
            {
                BaixaReceber frm = new BaixaReceber(parametros.CodEmpresa, posPrinter);
                frm.MdiParent = this;
                frm.Show();
            }
        }
        /// <summary>
        /// Opens a new sellers window as an MDI child on every click, without checking whether one
        /// is already open.
        /// </summary>
        private void vendedorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Vendedor frm = new Vendedor();
            frm.MdiParent = this;
            frm.Show();
        }

        /// <summary>
        /// Reuses an open quotes window if there is one. A new quotes window gets the printer
        /// object but no MdiParent, so it opens as a separate top-level window and not inside this
        /// form.
        /// </summary>
        private void orçamentoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms.OfType<Orcamento>().Count() > 0)
            {
                // Found by the name "Orcamento", so the open form's Name must match for
                // BringToFront to reach it.
                Application.OpenForms["Orcamento"].BringToFront();
            }
            else
            {
                Orcamento frm = new Orcamento(posPrinter);
                frm.Show();
            }

      
        }

        /// <summary>
        /// Creates a new sales-by-period report window on each click, as a separate window outside
        /// this form.
        /// </summary>
        private void vendasNoPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelVendasPeriodo frm = new RelVendasPeriodo();
            frm.Show();
        }

        /// <summary>
        /// Same pattern as the report above, passing the company code from parametros to the new
        /// window.
        /// </summary>
        private void vendasComLucratividadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelVendasLucratividade frm = new RelVendasLucratividade(parametros.CodEmpresa);
            frm.Show();
        }

        /// <summary>
        /// Asks for credentials before opening the cash register search. The credentials typed at
        /// the prompt are checked, which can be a different user from the one who is logged in.
        /// </summary>
        private void buscarCaixaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cleared before the prompt so that values left over from an earlier prompt cannot be
            // read as this prompt's answer.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            // ShowDialog blocks until the prompt closes. Whatever it leaves in
            // parametros.permissaousuario and parametros.permissaosenha is read right after.
            UsuarioSenha F = new UsuarioSenha("Caixa");
            F.ShowDialog();

            string usuario = parametros.permissaousuario, senha = parametros.permissaosenha;

            // Gives up silently only when both values are empty. If just one is empty, the
            // permission check still runs with it.
            if (usuario == "" && senha == "")
                return;

            buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();
            // A "PERMISSAO" check for opening the cash register. The message below is shown for
            // any result of "N", so the user cannot tell a wrong password from a missing
            // permission.
            if (bpu.permissaoUsuario("PermAbrirFecharCaixa", "PERMISSAO", "ABRIR_CAIXA", usuario, senha, "VENDAS", "PERMITE ABRIR O CAIXA") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para acessar o caixa!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Opened modally, so this handler does not return until the cash register search
                // window closes.
                BuscaCaixa frmX = new BuscaCaixa(posPrinter);
                frmX.ShowDialog();
            }
        }

        /// <summary>
        /// Same prompt-and-check pattern as the cash register handler, for the manual stock
        /// adjustment permission.
        /// </summary>
        private void acertoDeEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha F = new UsuarioSenha("Acerto de Estoque");
            F.ShowDialog();

            // Read after the modal prompt closes; the cleared values above mean an empty result
            // comes from this prompt only.
            string usuario = parametros.permissaousuario, senha = parametros.permissaosenha;

            if (usuario == "" && senha == "")
                return;

            buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();
            if (bpu.permissaoUsuario("PermAcertarEstoque", "PERMISSAO", "ACERTAR_ESTOQUE", usuario, senha, "ESTOQUE", "PERMITE ACERTAR ESTOQUE DE FORMA MANUAL") == "N")
            {
                MessageBox.Show("Usuário não encontrado ou sem permissão para desconto!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The user who passed the check at the prompt, not the logged-in user, is passed
                // to the new adjustment window as its third argument. A new window is created on
                // each approved attempt.
                AcertoEstoque frmX = new AcertoEstoque("", "", usuario);
                frmX.MdiParent = this;
                frmX.Show();
            }
        }

        /// <summary>
        /// Creates a new receivables-by-period report window on each click, outside this form.
        /// </summary>
        private void receberPorPeríodoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelReceberPeriodo frmX = new RelReceberPeriodo();
            frmX.Show();
        }

        /// <summary>
        /// Checks the system usage level before asking for any credentials. The default window size
        /// and the credential prompt are reached only when the level allows it.
        /// </summary>
        private void baixaCartãoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The fifth argument is the string "3". The value that comes back is compared as a
            // string, with no conversion to a number.
            string tipoacesso = pd.buscaParametroDinamico("NIVEL_UTILIZACAO_SISTEMA", 0, "GERAL", "NIVEL DE UTILIZACAO DO SISTEMA (AQUI SERÁ LIMITADO ALGUMAS USABILIDADES) 1=NÍVEL 1, 2=NÍVEL 2, 3=NÍVEL 3", "3");

            // Only the exact string "1" blocks. For example, "2" or "3" continue to the credential
            // prompt, and so does any other text.
            if (tipoacesso == "1")
            {
                MessageBox.Show("Funcionalidade não permitida no nível 1");
                return;
            }


            // Cleared for the same reason as in the other handlers: a prompt that returns nothing
            // must not reuse earlier credentials.
            parametros.permissaousuario = "";
            parametros.permissaosenha = "";

            UsuarioSenha F = new UsuarioSenha("BAIXAR CARTÃO");
            F.ShowDialog();

            string usuario = parametros.permissaousuario, senha = parametros.permissaosenha;

            // Returns only when both fields are empty, matching the other credential-prompt
            // handlers.
            if (usuario == "" && senha == "")
                return;
 
                buscaPermissaoUsuario bpu = new buscaPermissaoUsuario();
                // The card settlement permission is checked against the credentials typed at the
                // prompt, under the group "FINANCEIRO".
                if (bpu.permissaoUsuario("PermBaixarCartao", "PERMISSAO", "BAIXAR_CARTAO", usuario, senha, "FINANCEIRO", "PERMITE BAIXAR CARTÃO (REALIZAR A CONCILIAÇÃO DOS CARTÕES)") == "N")
                {
                    MessageBox.Show("Usuário não encontrado ou sem permissão para desconto!", "Usuário", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Created fresh on each approved attempt and shown as an MDI child of this
                    // form, with no check for an instance that is already open.
                    BaixaCartao frmX = new BaixaCartao();
                    frmX.MdiParent = this;
                    frmX.Show();
                }
            
        }

    }
}
