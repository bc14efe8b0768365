using System;
using System.Windows.Forms;

namespace Principal
{
    public partial class frmPrincipal : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));

            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.cadastrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCliente = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.famíliaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.consultaProdutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.complementoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.componentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fornecedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cartãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUsuario = new System.Windows.Forms.ToolStripMenuItem();
            this.vendedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cidadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarCargaBalançaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serviçoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pIXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transportadoraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centroDeCustoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.planoDeContasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.aniversariantesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relGeralDeClientesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listagemGeralDeProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listagemDeProdutosPorSeçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.críticaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boletoBancárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.envioDeRelatórioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pontoDeImpressãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vasilhameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.feriadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agenteVendedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movimentaçãoDeEstoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formaPagamentoAFVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.financeiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contasAPagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lancRápidoPagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listarContasAPagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baixaDePagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosDePagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pagarPorCentroDeCustosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pagarPorPlanoDeContasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.contasAReceberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lancRápidoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baixaDeReceberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estornoBaixaReceberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baixaCartãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.depósitoDeChequeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boletoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.retornoDeBoletoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emissãoDeBoletoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosDeReceberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receberPorPeríodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receberPorClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baixasRealizadasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resumoDeFaturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tipoDeContasAPagarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.controleMensalistaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.cashbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.carteiraDoClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comissãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comissãoPorPeríodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mercadoPagoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conciliaçãoMercadoPagoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boletoMercadoPagoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cobrançaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fiscalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emitirNFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.nCMToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cFOPToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tributaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tipoDeNotaFiscalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tipoDeContribuinteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.exportarXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.relatóriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatórioFiscalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailsEnviadoParaOContadorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosSemNCMETributaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manifestaçãoDoDestinatárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportaXMLFornecedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.veículoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.motoristaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emitirMDFeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spedFiscalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VenderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pedidoDeVendaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.condicionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orçamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatorioDeVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vendasNoPeríodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vendasComLucratividadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vendasPorClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aBCDeVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.críticaDeVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vendasPorFornecedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vendasCanceladasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapaDeCalorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.curvaABCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.caixaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarCaixaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conferênciaCaixaCegoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ordemDeServiçoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criarNFeDeVendasToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.devoluçãoDeProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trocaDeProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fechamentoVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convênioToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastrarConvênioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatórioDeOrdemServiçoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lucratividadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.porClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertaDeOSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.osPorTécnicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lucratividadeProdutoServiçoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rankingPorMecânicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comissãoPorTécnicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controleDeVasilhameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.integraçãoDeVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ticketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cargaTicketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extratoTicketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entradaDeMercadoriaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.consultarEstoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acertoDeEstoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.emissãoDeEtiquetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.estoqueDeUmDiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.estoquePorQuantidadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.conferênciaDeEstoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosEmFaltaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosPorValidadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.produtosPorFornecedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entradaDeMercadoriaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.giroDeProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comprasPorFornecedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inventárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iniciaInventárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lançamentoDeIventárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.finalizaInventárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatórioDeDivergênciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comprasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sugestãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rupturaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pedidoDeCompraToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cotaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criarCotaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.painelDeCotaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pedidoDeCompraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.perdasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lançamentoDePerdasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatórioDePerdasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receitaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transformaçãoDeProdutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receitaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.produçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.receitasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movimentaçãoDeEstoqueToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.criarMovimentaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.movimentaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferênciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferirProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desmembramentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desmembramentoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.listaDeDesmembramentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bancosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroContaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movimentaçãoBancáriaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operaçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatoriosBancárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extratoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEmpresa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.parâmetrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restaurarBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.impressorasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parâmetroDinâmicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.integraçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ifoodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuraçãoIfoodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verificarAtualizaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanntechToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agendamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fechamentoPedidoClienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controleDePagamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controleDeTranspoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.marketingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criarAnúncioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agendarPostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.precificaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.incentivoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.promoçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.precificaçãoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bonificaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.descontoProgressivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mudarEmpresaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acessoRemotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.solicitarSuporteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.centralDeTicketsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.obvaNoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarProdutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acertaSaldoBancosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acertaSaldoEstoqueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarClientesXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atualizarNCMPeloEANToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarJSONClassTribToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.queryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametrosDinâmicosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desigerEtiquetaNovaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selecionarProdutoEtiquetaNovaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarClientesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel8 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbUsuario = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel9 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbEmpresa = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolVersao = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblBanco = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblServidor = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolMensagem = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableAdapterManager1 = new Principal.crmDataSet1TableAdapters.TableAdapterManager();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imgListAtalhos = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFechamentoVendas = new System.Windows.Forms.Button();
            this.btnOS = new System.Windows.Forms.Button();
            this.btnEntradaMercadoria = new System.Windows.Forms.Button();
            this.btnBancos = new System.Windows.Forms.Button();
            this.btnBaixaPagar = new System.Windows.Forms.Button();
            this.btnBaixaReceber = new System.Windows.Forms.Button();
            this.btnNotaFiscal = new System.Windows.Forms.Button();
            this.btnVendas = new System.Windows.Forms.Button();
            this.btnPDV = new System.Windows.Forms.Button();
            this.btnFornecedor = new System.Windows.Forms.Button();
            this.btnProduto = new System.Windows.Forms.Button();
            this.btnCliente = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelPersonalizado19 = new PanelPersonalizado();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblEmpresaReduzido = new System.Windows.Forms.TextBox();
            this.panelPersonalizado21 = new PanelPersonalizado();
            this.lblUsuario = new System.Windows.Forms.TextBox();
            this.btnAlertaOS = new System.Windows.Forms.Button();
            this.btnLiberacaoAutomatica = new System.Windows.Forms.Button();
            this.btnSugestaoCompra = new System.Windows.Forms.Button();
            this.panelNotificacoes = new System.Windows.Forms.Panel();
            this.btnAniversariantes = new System.Windows.Forms.Button();
            this.btnReceberAtraso = new System.Windows.Forms.Button();
            this.btnProdutoSemGiro = new System.Windows.Forms.Button();
            this.btnAlertaValidade = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.configuraçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelPersonalizado19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.panelPersonalizado21.SuspendLayout();
            this.panelNotificacoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.White;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastrosToolStripMenuItem,
            this.financeiroToolStripMenuItem,
            this.fiscalToolStripMenuItem,
            this.VenderToolStripMenuItem,
            this.estoqueToolStripMenuItem,
            this.bancosToolStripMenuItem,
            this.configuraçãoToolStripMenuItem,
            this.marketingToolStripMenuItem,
            this.precificaçãoToolStripMenuItem,
            this.mudarEmpresaToolStripMenuItem,
            this.suporteToolStripMenuItem,
            this.obvaNoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1217, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // cadastrosToolStripMenuItem
            // 
            this.cadastrosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCliente,
            this.produtosToolStripMenuItem,
            this.fornecedorToolStripMenuItem,
            this.cartãoToolStripMenuItem,
            this.menuUsuario,
            this.vendedorToolStripMenuItem,
            this.cidadeToolStripMenuItem,
            this.gerarCargaBalançaToolStripMenuItem,
            this.serviçoToolStripMenuItem,
            this.pIXToolStripMenuItem,
            this.transportadoraToolStripMenuItem,
            this.centroDeCustoToolStripMenuItem,
            this.planoDeContasToolStripMenuItem,
            this.relatóriosToolStripMenuItem2,
            this.críticaToolStripMenuItem,
            this.boletoBancárioToolStripMenuItem,
            this.envioDeRelatórioToolStripMenuItem,
            this.pontoDeImpressãoToolStripMenuItem,
            this.vasilhameToolStripMenuItem,
            this.feriadoToolStripMenuItem,
            this.agenteVendedorToolStripMenuItem,
            this.movimentaçãoDeEstoqueToolStripMenuItem,
            this.pDVToolStripMenuItem,
            this.formaPagamentoAFVToolStripMenuItem});
            this.cadastrosToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cadastrosToolStripMenuItem.Name = "cadastrosToolStripMenuItem";
            this.cadastrosToolStripMenuItem.Size = new System.Drawing.Size(80, 21);
            this.cadastrosToolStripMenuItem.Text = "Cadastros";
            this.cadastrosToolStripMenuItem.Click += new System.EventHandler(this.cadastrosToolStripMenuItem_Click);
            // 
            // menuCliente
            // 
            this.menuCliente.Name = "menuCliente";
            this.menuCliente.Size = new System.Drawing.Size(238, 22);
            this.menuCliente.Text = "Clientes";
            this.menuCliente.Click += new System.EventHandler(this.clientesToolStripMenuItem_Click);
            // 
            // produtosToolStripMenuItem
            // 
            this.produtosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.produtosToolStripMenuItem1,
            this.famíliaToolStripMenuItem,
            this.seçãoToolStripMenuItem,
            this.consultaProdutoToolStripMenuItem,
            this.complementoToolStripMenuItem,
            this.componentesToolStripMenuItem});
            this.produtosToolStripMenuItem.Name = "produtosToolStripMenuItem";
            this.produtosToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.produtosToolStripMenuItem.Text = "Produtos";
            this.produtosToolStripMenuItem.Click += new System.EventHandler(this.produtosToolStripMenuItem_Click);
            // 
            // produtosToolStripMenuItem1
            // 
            this.produtosToolStripMenuItem1.Name = "produtosToolStripMenuItem1";
            this.produtosToolStripMenuItem1.Size = new System.Drawing.Size(178, 22);
            this.produtosToolStripMenuItem1.Text = "Produtos";
            this.produtosToolStripMenuItem1.Click += new System.EventHandler(this.produtosToolStripMenuItem1_Click);
            // 
            // famíliaToolStripMenuItem
            // 
            this.famíliaToolStripMenuItem.Name = "famíliaToolStripMenuItem";
            this.famíliaToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.famíliaToolStripMenuItem.Text = "Família";
            this.famíliaToolStripMenuItem.Click += new System.EventHandler(this.famíliaToolStripMenuItem_Click);
            // 
            // seçãoToolStripMenuItem
            // 
            this.seçãoToolStripMenuItem.Name = "seçãoToolStripMenuItem";
            this.seçãoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.seçãoToolStripMenuItem.Text = "Seção";
            this.seçãoToolStripMenuItem.Click += new System.EventHandler(this.seçãoToolStripMenuItem_Click);
            // 
            // consultaProdutoToolStripMenuItem
            // 
            this.consultaProdutoToolStripMenuItem.Name = "consultaProdutoToolStripMenuItem";
            this.consultaProdutoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.consultaProdutoToolStripMenuItem.Text = "Consulta Produto";
            this.consultaProdutoToolStripMenuItem.Click += new System.EventHandler(this.consultaProdutoToolStripMenuItem_Click);
            // 
            // complementoToolStripMenuItem
            // 
            this.complementoToolStripMenuItem.Name = "complementoToolStripMenuItem";
            this.complementoToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.complementoToolStripMenuItem.Text = "Complemento";
            this.complementoToolStripMenuItem.Click += new System.EventHandler(this.complementoToolStripMenuItem_Click);
            // 
            // componentesToolStripMenuItem
            // 
            this.componentesToolStripMenuItem.Name = "componentesToolStripMenuItem";
            this.componentesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.componentesToolStripMenuItem.Text = "Componentes";
            this.componentesToolStripMenuItem.Click += new System.EventHandler(this.componentesToolStripMenuItem_Click);
            // 
            // fornecedorToolStripMenuItem
            // 
            this.fornecedorToolStripMenuItem.Name = "fornecedorToolStripMenuItem";
            this.fornecedorToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.fornecedorToolStripMenuItem.Text = "Fornecedor";
            this.fornecedorToolStripMenuItem.Click += new System.EventHandler(this.fornecedorToolStripMenuItem_Click);
            // 
            // cartãoToolStripMenuItem
            // 
            this.cartãoToolStripMenuItem.Name = "cartãoToolStripMenuItem";
            this.cartãoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.cartãoToolStripMenuItem.Text = "Cartão";
            this.cartãoToolStripMenuItem.Click += new System.EventHandler(this.cartãoToolStripMenuItem_Click);
            // 
            // menuUsuario
            // 
            this.menuUsuario.Name = "menuUsuario";
            this.menuUsuario.Size = new System.Drawing.Size(238, 22);
            this.menuUsuario.Text = "Usuários";
            this.menuUsuario.Click += new System.EventHandler(this.usuáriosToolStripMenuItem_Click);
            // 
            // vendedorToolStripMenuItem
            // 
            this.vendedorToolStripMenuItem.Name = "vendedorToolStripMenuItem";
            this.vendedorToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.vendedorToolStripMenuItem.Text = "Vendedor";
            this.vendedorToolStripMenuItem.Click += new System.EventHandler(this.vendedorToolStripMenuItem_Click);
            // 
            // cidadeToolStripMenuItem
            // 
            this.cidadeToolStripMenuItem.Name = "cidadeToolStripMenuItem";
            this.cidadeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.cidadeToolStripMenuItem.Text = "Cidade";
            this.cidadeToolStripMenuItem.Click += new System.EventHandler(this.cidadeToolStripMenuItem_Click);
            // 
            // gerarCargaBalançaToolStripMenuItem
            // 
            this.gerarCargaBalançaToolStripMenuItem.Name = "gerarCargaBalançaToolStripMenuItem";
            this.gerarCargaBalançaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.gerarCargaBalançaToolStripMenuItem.Text = "Gerar Carga Balança";
            this.gerarCargaBalançaToolStripMenuItem.Click += new System.EventHandler(this.gerarCargaBalançaToolStripMenuItem_Click);
            // 
            // serviçoToolStripMenuItem
            // 
            this.serviçoToolStripMenuItem.Name = "serviçoToolStripMenuItem";
            this.serviçoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.serviçoToolStripMenuItem.Text = "Serviço";
            this.serviçoToolStripMenuItem.Click += new System.EventHandler(this.serviçoToolStripMenuItem_Click);
            // 
            // pIXToolStripMenuItem
            // 
            this.pIXToolStripMenuItem.Name = "pIXToolStripMenuItem";
            this.pIXToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.pIXToolStripMenuItem.Text = "PIX";
            this.pIXToolStripMenuItem.Click += new System.EventHandler(this.pIXToolStripMenuItem_Click);
            // 
            // transportadoraToolStripMenuItem
            // 
            this.transportadoraToolStripMenuItem.Name = "transportadoraToolStripMenuItem";
            this.transportadoraToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.transportadoraToolStripMenuItem.Text = "Transportadora";
            this.transportadoraToolStripMenuItem.Click += new System.EventHandler(this.transportadoraToolStripMenuItem_Click);
            // 
            // centroDeCustoToolStripMenuItem
            // 
            this.centroDeCustoToolStripMenuItem.Name = "centroDeCustoToolStripMenuItem";
            this.centroDeCustoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.centroDeCustoToolStripMenuItem.Text = "Centro de Custo";
            this.centroDeCustoToolStripMenuItem.Click += new System.EventHandler(this.centroDeCustoToolStripMenuItem_Click);
            // 
            // planoDeContasToolStripMenuItem
            // 
            this.planoDeContasToolStripMenuItem.Name = "planoDeContasToolStripMenuItem";
            this.planoDeContasToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.planoDeContasToolStripMenuItem.Text = "Plano de Contas";
            this.planoDeContasToolStripMenuItem.Click += new System.EventHandler(this.planoDeContasToolStripMenuItem_Click);
            // 
            // relatóriosToolStripMenuItem2
            // 
            this.relatóriosToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aniversariantesToolStripMenuItem,
            this.relGeralDeClientesToolStripMenuItem,
            this.listagemGeralDeProdutosToolStripMenuItem,
            this.listagemDeProdutosPorSeçãoToolStripMenuItem});
            this.relatóriosToolStripMenuItem2.Name = "relatóriosToolStripMenuItem2";
            this.relatóriosToolStripMenuItem2.Size = new System.Drawing.Size(238, 22);
            this.relatóriosToolStripMenuItem2.Text = "Relatórios";
            // 
            // aniversariantesToolStripMenuItem
            // 
            this.aniversariantesToolStripMenuItem.Name = "aniversariantesToolStripMenuItem";
            this.aniversariantesToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.aniversariantesToolStripMenuItem.Text = "Aniversariantes";
            this.aniversariantesToolStripMenuItem.Click += new System.EventHandler(this.aniversariantesToolStripMenuItem_Click);
            // 
            // relGeralDeClientesToolStripMenuItem
            // 
            this.relGeralDeClientesToolStripMenuItem.Name = "relGeralDeClientesToolStripMenuItem";
            this.relGeralDeClientesToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.relGeralDeClientesToolStripMenuItem.Text = "Rel Geral de Clientes";
            this.relGeralDeClientesToolStripMenuItem.Click += new System.EventHandler(this.relGeralDeClientesToolStripMenuItem_Click);
            // 
            // listagemGeralDeProdutosToolStripMenuItem
            // 
            this.listagemGeralDeProdutosToolStripMenuItem.Name = "listagemGeralDeProdutosToolStripMenuItem";
            this.listagemGeralDeProdutosToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.listagemGeralDeProdutosToolStripMenuItem.Text = "Listagem Geral de Produtos";
            this.listagemGeralDeProdutosToolStripMenuItem.Click += new System.EventHandler(this.listagemGeralDeProdutosToolStripMenuItem_Click);
            // 
            // listagemDeProdutosPorSeçãoToolStripMenuItem
            // 
            this.listagemDeProdutosPorSeçãoToolStripMenuItem.Name = "listagemDeProdutosPorSeçãoToolStripMenuItem";
            this.listagemDeProdutosPorSeçãoToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.listagemDeProdutosPorSeçãoToolStripMenuItem.Text = "Listagem de Produtos por Seção";
            this.listagemDeProdutosPorSeçãoToolStripMenuItem.Click += new System.EventHandler(this.listagemDeProdutosPorSeçãoToolStripMenuItem_Click);
            // 
            // críticaToolStripMenuItem
            // 
            this.críticaToolStripMenuItem.Name = "críticaToolStripMenuItem";
            this.críticaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.críticaToolStripMenuItem.Text = "Crítica";
            this.críticaToolStripMenuItem.Click += new System.EventHandler(this.críticaToolStripMenuItem_Click);
            // 
            // boletoBancárioToolStripMenuItem
            // 
            this.boletoBancárioToolStripMenuItem.Name = "boletoBancárioToolStripMenuItem";
            this.boletoBancárioToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.boletoBancárioToolStripMenuItem.Text = "Boleto Bancário";
            this.boletoBancárioToolStripMenuItem.Click += new System.EventHandler(this.boletoBancárioToolStripMenuItem_Click);
            // 
            // envioDeRelatórioToolStripMenuItem
            // 
            this.envioDeRelatórioToolStripMenuItem.Name = "envioDeRelatórioToolStripMenuItem";
            this.envioDeRelatórioToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.envioDeRelatórioToolStripMenuItem.Text = "Envio de Relatório";
            this.envioDeRelatórioToolStripMenuItem.Click += new System.EventHandler(this.envioDeRelatórioToolStripMenuItem_Click);
            // 
            // pontoDeImpressãoToolStripMenuItem
            // 
            this.pontoDeImpressãoToolStripMenuItem.Name = "pontoDeImpressãoToolStripMenuItem";
            this.pontoDeImpressãoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.pontoDeImpressãoToolStripMenuItem.Text = "Ponto de Impressão";
            this.pontoDeImpressãoToolStripMenuItem.Click += new System.EventHandler(this.pontoDeImpressãoToolStripMenuItem_Click);
            // 
            // vasilhameToolStripMenuItem
            // 
            this.vasilhameToolStripMenuItem.Name = "vasilhameToolStripMenuItem";
            this.vasilhameToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.vasilhameToolStripMenuItem.Text = "Vasilhame";
            this.vasilhameToolStripMenuItem.Click += new System.EventHandler(this.vasilhameToolStripMenuItem_Click);
            // 
            // feriadoToolStripMenuItem
            // 
            this.feriadoToolStripMenuItem.Name = "feriadoToolStripMenuItem";
            this.feriadoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.feriadoToolStripMenuItem.Text = "Feriado";
            this.feriadoToolStripMenuItem.Click += new System.EventHandler(this.feriadoToolStripMenuItem_Click);
            // 
            // agenteVendedorToolStripMenuItem
            // 
            this.agenteVendedorToolStripMenuItem.Name = "agenteVendedorToolStripMenuItem";
            this.agenteVendedorToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.agenteVendedorToolStripMenuItem.Text = "Agente Vendedor";
            this.agenteVendedorToolStripMenuItem.Click += new System.EventHandler(this.agenteVendedorToolStripMenuItem_Click);
            // 
            // movimentaçãoDeEstoqueToolStripMenuItem
            // 
            this.movimentaçãoDeEstoqueToolStripMenuItem.Name = "movimentaçãoDeEstoqueToolStripMenuItem";
            this.movimentaçãoDeEstoqueToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.movimentaçãoDeEstoqueToolStripMenuItem.Text = "Movimentação de Estoque";
            this.movimentaçãoDeEstoqueToolStripMenuItem.Click += new System.EventHandler(this.movimentaçãoDeEstoqueToolStripMenuItem_Click);
            // 
            // pDVToolStripMenuItem
            // 
            this.pDVToolStripMenuItem.Name = "pDVToolStripMenuItem";
            this.pDVToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.pDVToolStripMenuItem.Text = "PDV";
            this.pDVToolStripMenuItem.Click += new System.EventHandler(this.pDVToolStripMenuItem_Click);
            // 
            // formaPagamentoAFVToolStripMenuItem
            // 
            this.formaPagamentoAFVToolStripMenuItem.Name = "formaPagamentoAFVToolStripMenuItem";
            this.formaPagamentoAFVToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.formaPagamentoAFVToolStripMenuItem.Text = "Forma Pagamento AFV";
            this.formaPagamentoAFVToolStripMenuItem.Click += new System.EventHandler(this.formaPagamentoAFVToolStripMenuItem_Click);
            // 
            // financeiroToolStripMenuItem
            // 
            this.financeiroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contasAPagarToolStripMenuItem,
            this.lancRápidoPagarToolStripMenuItem,
            this.listarContasAPagarToolStripMenuItem,
            this.baixaDePagarToolStripMenuItem,
            this.relatóriosDePagarToolStripMenuItem,
            this.toolStripSeparator5,
            this.contasAReceberToolStripMenuItem,
            this.lancRápidoToolStripMenuItem,
            this.baixaDeReceberToolStripMenuItem,
            this.estornoBaixaReceberToolStripMenuItem,
            this.baixaCartãoToolStripMenuItem,
            this.depósitoDeChequeToolStripMenuItem,
            this.boletoToolStripMenuItem1,
            this.relatóriosDeReceberToolStripMenuItem,
            this.toolStripSeparator4,
            this.tipoDeContasAPagarToolStripMenuItem,
            this.toolStripSeparator8,
            this.controleMensalistaToolStripMenuItem,
            this.toolStripSeparator29,
            this.cashbackToolStripMenuItem,
            this.comissãoToolStripMenuItem,
            this.mercadoPagoToolStripMenuItem,
            this.cobrançaToolStripMenuItem});
            this.financeiroToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.financeiroToolStripMenuItem.Name = "financeiroToolStripMenuItem";
            this.financeiroToolStripMenuItem.Size = new System.Drawing.Size(82, 21);
            this.financeiroToolStripMenuItem.Text = "Financeiro";
            // 
            // contasAPagarToolStripMenuItem
            // 
            this.contasAPagarToolStripMenuItem.Name = "contasAPagarToolStripMenuItem";
            this.contasAPagarToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.contasAPagarToolStripMenuItem.Text = "Contas a Pagar";
            this.contasAPagarToolStripMenuItem.Click += new System.EventHandler(this.contasAPagarToolStripMenuItem_Click);
            // 
            // lancRápidoPagarToolStripMenuItem
            // 
            this.lancRápidoPagarToolStripMenuItem.Name = "lancRápidoPagarToolStripMenuItem";
            this.lancRápidoPagarToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.lancRápidoPagarToolStripMenuItem.Text = "Lanc. Rápido Pagar";
            this.lancRápidoPagarToolStripMenuItem.Click += new System.EventHandler(this.lancRápidoPagarToolStripMenuItem_Click);
            // 
            // listarContasAPagarToolStripMenuItem
            // 
            this.listarContasAPagarToolStripMenuItem.Name = "listarContasAPagarToolStripMenuItem";
            this.listarContasAPagarToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.listarContasAPagarToolStripMenuItem.Text = "Listar Contas a Pagar";
            this.listarContasAPagarToolStripMenuItem.Click += new System.EventHandler(this.listarContasAPagarToolStripMenuItem_Click);
            // 
            // baixaDePagarToolStripMenuItem
            // 
            this.baixaDePagarToolStripMenuItem.Name = "baixaDePagarToolStripMenuItem";
            this.baixaDePagarToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.baixaDePagarToolStripMenuItem.Text = "Baixa de Pagar";
            this.baixaDePagarToolStripMenuItem.Click += new System.EventHandler(this.baixaDePagarToolStripMenuItem_Click);
            // 
            // relatóriosDePagarToolStripMenuItem
            // 
            this.relatóriosDePagarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pagarPorCentroDeCustosToolStripMenuItem,
            this.pagarPorPlanoDeContasToolStripMenuItem});
            this.relatóriosDePagarToolStripMenuItem.Name = "relatóriosDePagarToolStripMenuItem";
            this.relatóriosDePagarToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.relatóriosDePagarToolStripMenuItem.Text = "Relatórios de Pagar";
            this.relatóriosDePagarToolStripMenuItem.Click += new System.EventHandler(this.relatóriosDePagarToolStripMenuItem_Click);
            // 
            // pagarPorCentroDeCustosToolStripMenuItem
            // 
            this.pagarPorCentroDeCustosToolStripMenuItem.Name = "pagarPorCentroDeCustosToolStripMenuItem";
            this.pagarPorCentroDeCustosToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.pagarPorCentroDeCustosToolStripMenuItem.Text = "Pagar por Centro de Custos";
            this.pagarPorCentroDeCustosToolStripMenuItem.Click += new System.EventHandler(this.pagarPorCentroDeCustosToolStripMenuItem_Click);
            // 
            // pagarPorPlanoDeContasToolStripMenuItem
            // 
            this.pagarPorPlanoDeContasToolStripMenuItem.Name = "pagarPorPlanoDeContasToolStripMenuItem";
            this.pagarPorPlanoDeContasToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.pagarPorPlanoDeContasToolStripMenuItem.Text = "Pagar por Plano de Contas";
            this.pagarPorPlanoDeContasToolStripMenuItem.Click += new System.EventHandler(this.pagarPorPlanoDeContasToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(215, 6);
            // 
            // contasAReceberToolStripMenuItem
            // 
            this.contasAReceberToolStripMenuItem.Name = "contasAReceberToolStripMenuItem";
            this.contasAReceberToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.contasAReceberToolStripMenuItem.Text = "Contas a Receber";
            this.contasAReceberToolStripMenuItem.Click += new System.EventHandler(this.contasAReceberToolStripMenuItem_Click);
            // 
            // lancRápidoToolStripMenuItem
            // 
            this.lancRápidoToolStripMenuItem.Name = "lancRápidoToolStripMenuItem";
            this.lancRápidoToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.lancRápidoToolStripMenuItem.Text = "Lanc. Rápido Receber";
            this.lancRápidoToolStripMenuItem.Click += new System.EventHandler(this.lancRápidoToolStripMenuItem_Click);
            // 
            // baixaDeReceberToolStripMenuItem
            // 
            this.baixaDeReceberToolStripMenuItem.Name = "baixaDeReceberToolStripMenuItem";
            this.baixaDeReceberToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.baixaDeReceberToolStripMenuItem.Text = "Baixa de Receber";
            this.baixaDeReceberToolStripMenuItem.Click += new System.EventHandler(this.baixaDeReceberToolStripMenuItem_Click);
            // 
            // estornoBaixaReceberToolStripMenuItem
            // 
            this.estornoBaixaReceberToolStripMenuItem.Name = "estornoBaixaReceberToolStripMenuItem";
            this.estornoBaixaReceberToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.estornoBaixaReceberToolStripMenuItem.Text = "Estorno Baixa Receber";
            this.estornoBaixaReceberToolStripMenuItem.Click += new System.EventHandler(this.estornoBaixaReceberToolStripMenuItem_Click);
            // 
            // baixaCartãoToolStripMenuItem
            // 
            this.baixaCartãoToolStripMenuItem.Name = "baixaCartãoToolStripMenuItem";
            this.baixaCartãoToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.baixaCartãoToolStripMenuItem.Text = "Baixa Cartão";
            this.baixaCartãoToolStripMenuItem.Click += new System.EventHandler(this.baixaCartãoToolStripMenuItem_Click);
            // 
            // depósitoDeChequeToolStripMenuItem
            // 
            this.depósitoDeChequeToolStripMenuItem.Name = "depósitoDeChequeToolStripMenuItem";
            this.depósitoDeChequeToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.depósitoDeChequeToolStripMenuItem.Text = "Depósito de Cheque";
            this.depósitoDeChequeToolStripMenuItem.Click += new System.EventHandler(this.depósitoDeChequeToolStripMenuItem_Click);
            // 
            // boletoToolStripMenuItem1
            // 
            this.boletoToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.retornoDeBoletoToolStripMenuItem,
            this.emissãoDeBoletoToolStripMenuItem});
            this.boletoToolStripMenuItem1.Name = "boletoToolStripMenuItem1";
            this.boletoToolStripMenuItem1.Size = new System.Drawing.Size(218, 22);
            this.boletoToolStripMenuItem1.Text = "Boleto";
            // 
            // retornoDeBoletoToolStripMenuItem
            // 
            this.retornoDeBoletoToolStripMenuItem.Name = "retornoDeBoletoToolStripMenuItem";
            this.retornoDeBoletoToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.retornoDeBoletoToolStripMenuItem.Text = "Retorno de Boleto";
            this.retornoDeBoletoToolStripMenuItem.Click += new System.EventHandler(this.retornoDeBoletoToolStripMenuItem_Click);
            // 
            // emissãoDeBoletoToolStripMenuItem
            // 
            this.emissãoDeBoletoToolStripMenuItem.Name = "emissãoDeBoletoToolStripMenuItem";
            this.emissãoDeBoletoToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.emissãoDeBoletoToolStripMenuItem.Text = "Emissão de Boleto";
            this.emissãoDeBoletoToolStripMenuItem.Click += new System.EventHandler(this.emissãoDeBoletoToolStripMenuItem_Click);
            // 
            // relatóriosDeReceberToolStripMenuItem
            // 
            this.relatóriosDeReceberToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.receberPorPeríodoToolStripMenuItem,
            this.receberPorClienteToolStripMenuItem,
            this.baixasRealizadasToolStripMenuItem,
            this.resumoDeFaturaToolStripMenuItem});
            this.relatóriosDeReceberToolStripMenuItem.Name = "relatóriosDeReceberToolStripMenuItem";
            this.relatóriosDeReceberToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.relatóriosDeReceberToolStripMenuItem.Text = "Relatórios de Receber";
            // 
            // receberPorPeríodoToolStripMenuItem
            // 
            this.receberPorPeríodoToolStripMenuItem.Name = "receberPorPeríodoToolStripMenuItem";
            this.receberPorPeríodoToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.receberPorPeríodoToolStripMenuItem.Text = "Receber por Período";
            this.receberPorPeríodoToolStripMenuItem.Click += new System.EventHandler(this.receberPorPeríodoToolStripMenuItem_Click);
            // 
            // receberPorClienteToolStripMenuItem
            // 
            this.receberPorClienteToolStripMenuItem.Name = "receberPorClienteToolStripMenuItem";
            this.receberPorClienteToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.receberPorClienteToolStripMenuItem.Text = "Receber por Cliente";
            this.receberPorClienteToolStripMenuItem.Click += new System.EventHandler(this.receberPorClienteToolStripMenuItem_Click);
            // 
            // baixasRealizadasToolStripMenuItem
            // 
            this.baixasRealizadasToolStripMenuItem.Name = "baixasRealizadasToolStripMenuItem";
            this.baixasRealizadasToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.baixasRealizadasToolStripMenuItem.Text = "Baixas Realizadas";
            this.baixasRealizadasToolStripMenuItem.Click += new System.EventHandler(this.baixasRealizadasToolStripMenuItem_Click);
            // 
            // resumoDeFaturaToolStripMenuItem
            // 
            this.resumoDeFaturaToolStripMenuItem.Name = "resumoDeFaturaToolStripMenuItem";
            this.resumoDeFaturaToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.resumoDeFaturaToolStripMenuItem.Text = "Resumo de Fatura";
            this.resumoDeFaturaToolStripMenuItem.Click += new System.EventHandler(this.resumoDeFaturaToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(215, 6);
            // 
            // tipoDeContasAPagarToolStripMenuItem
            // 
            this.tipoDeContasAPagarToolStripMenuItem.Name = "tipoDeContasAPagarToolStripMenuItem";
            this.tipoDeContasAPagarToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.tipoDeContasAPagarToolStripMenuItem.Text = "Tipo de Contas ";
            this.tipoDeContasAPagarToolStripMenuItem.Click += new System.EventHandler(this.tipoDeContasAPagarToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(215, 6);
            // 
            // controleMensalistaToolStripMenuItem
            // 
            this.controleMensalistaToolStripMenuItem.Name = "controleMensalistaToolStripMenuItem";
            this.controleMensalistaToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.controleMensalistaToolStripMenuItem.Text = "Controle de Mensalistas";
            this.controleMensalistaToolStripMenuItem.Click += new System.EventHandler(this.controleMensalistaToolStripMenuItem_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(215, 6);
            // 
            // cashbackToolStripMenuItem
            // 
            this.cashbackToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.carteiraDoClienteToolStripMenuItem});
            this.cashbackToolStripMenuItem.Name = "cashbackToolStripMenuItem";
            this.cashbackToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.cashbackToolStripMenuItem.Text = "Cashback";
            // 
            // carteiraDoClienteToolStripMenuItem
            // 
            this.carteiraDoClienteToolStripMenuItem.Name = "carteiraDoClienteToolStripMenuItem";
            this.carteiraDoClienteToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.carteiraDoClienteToolStripMenuItem.Text = "Carteira do Cliente";
            this.carteiraDoClienteToolStripMenuItem.Click += new System.EventHandler(this.carteiraDoClienteToolStripMenuItem_Click);
            // 
            // comissãoToolStripMenuItem
            // 
            this.comissãoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comissãoPorPeríodoToolStripMenuItem});
            this.comissãoToolStripMenuItem.Name = "comissãoToolStripMenuItem";
            this.comissãoToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.comissãoToolStripMenuItem.Text = "Comissão";
            // 
            // comissãoPorPeríodoToolStripMenuItem
            // 
            this.comissãoPorPeríodoToolStripMenuItem.Name = "comissãoPorPeríodoToolStripMenuItem";
            this.comissãoPorPeríodoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.comissãoPorPeríodoToolStripMenuItem.Text = "Comissão por Período";
            this.comissãoPorPeríodoToolStripMenuItem.Click += new System.EventHandler(this.comissãoPorPeríodoToolStripMenuItem_Click);
            // 
            // mercadoPagoToolStripMenuItem
            // 
            this.mercadoPagoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conciliaçãoMercadoPagoToolStripMenuItem,
            this.boletoMercadoPagoToolStripMenuItem});
            this.mercadoPagoToolStripMenuItem.Name = "mercadoPagoToolStripMenuItem";
            this.mercadoPagoToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.mercadoPagoToolStripMenuItem.Text = "Mercado Pago";
            // 
            // conciliaçãoMercadoPagoToolStripMenuItem
            // 
            this.conciliaçãoMercadoPagoToolStripMenuItem.Name = "conciliaçãoMercadoPagoToolStripMenuItem";
            this.conciliaçãoMercadoPagoToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.conciliaçãoMercadoPagoToolStripMenuItem.Text = "Conciliação Mercado Pago";
            this.conciliaçãoMercadoPagoToolStripMenuItem.Click += new System.EventHandler(this.conciliaçãoMercadoPagoToolStripMenuItem_Click);
            // 
            // boletoMercadoPagoToolStripMenuItem
            // 
            this.boletoMercadoPagoToolStripMenuItem.Name = "boletoMercadoPagoToolStripMenuItem";
            this.boletoMercadoPagoToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.boletoMercadoPagoToolStripMenuItem.Text = "BoletoMercadoPago";
            this.boletoMercadoPagoToolStripMenuItem.Click += new System.EventHandler(this.boletoMercadoPagoToolStripMenuItem_Click);
            // 
            // cobrançaToolStripMenuItem
            // 
            this.cobrançaToolStripMenuItem.Name = "cobrançaToolStripMenuItem";
            this.cobrançaToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.cobrançaToolStripMenuItem.Text = "Cobrança";
            this.cobrançaToolStripMenuItem.Click += new System.EventHandler(this.cobrançaToolStripMenuItem_Click);
            // 
            // fiscalToolStripMenuItem
            // 
            this.fiscalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nFeToolStripMenuItem,
            this.sATToolStripMenuItem,
            this.toolStripSeparator7,
            this.nCMToolStripMenuItem1,
            this.cFOPToolStripMenuItem1,
            this.toolStripSeparator1,
            this.tributaçãoToolStripMenuItem,
            this.tipoDeNotaFiscalToolStripMenuItem,
            this.tipoDeContribuinteToolStripMenuItem,
            this.toolStripSeparator18,
            this.exportarXMLToolStripMenuItem,
            this.toolStripSeparator19,
            this.relatóriosToolStripMenuItem,
            this.manifestaçãoDoDestinatárioToolStripMenuItem,
            this.exportaXMLFornecedorToolStripMenuItem,
            this.mDFeToolStripMenuItem,
            this.spedFiscalToolStripMenuItem});
            this.fiscalToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.fiscalToolStripMenuItem.Name = "fiscalToolStripMenuItem";
            this.fiscalToolStripMenuItem.Size = new System.Drawing.Size(53, 21);
            this.fiscalToolStripMenuItem.Text = "Fiscal";
            // 
            // nFeToolStripMenuItem
            // 
            this.nFeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emitirNFeToolStripMenuItem});
            this.nFeToolStripMenuItem.Name = "nFeToolStripMenuItem";
            this.nFeToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.nFeToolStripMenuItem.Text = "NFe";
            // 
            // emitirNFeToolStripMenuItem
            // 
            this.emitirNFeToolStripMenuItem.Name = "emitirNFeToolStripMenuItem";
            this.emitirNFeToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.emitirNFeToolStripMenuItem.Text = "Emitir NFe";
            this.emitirNFeToolStripMenuItem.Click += new System.EventHandler(this.emitirNFeToolStripMenuItem_Click);
            // 
            // sATToolStripMenuItem
            // 
            this.sATToolStripMenuItem.Name = "sATToolStripMenuItem";
            this.sATToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.sATToolStripMenuItem.Text = "SAT";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(251, 6);
            // 
            // nCMToolStripMenuItem1
            // 
            this.nCMToolStripMenuItem1.Name = "nCMToolStripMenuItem1";
            this.nCMToolStripMenuItem1.Size = new System.Drawing.Size(254, 22);
            this.nCMToolStripMenuItem1.Text = "NCM";
            this.nCMToolStripMenuItem1.Click += new System.EventHandler(this.nCMToolStripMenuItem1_Click);
            // 
            // cFOPToolStripMenuItem1
            // 
            this.cFOPToolStripMenuItem1.Name = "cFOPToolStripMenuItem1";
            this.cFOPToolStripMenuItem1.Size = new System.Drawing.Size(254, 22);
            this.cFOPToolStripMenuItem1.Text = "CFOP";
            this.cFOPToolStripMenuItem1.Click += new System.EventHandler(this.cFOPToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(251, 6);
            // 
            // tributaçãoToolStripMenuItem
            // 
            this.tributaçãoToolStripMenuItem.Name = "tributaçãoToolStripMenuItem";
            this.tributaçãoToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.tributaçãoToolStripMenuItem.Text = "Tributação";
            this.tributaçãoToolStripMenuItem.Click += new System.EventHandler(this.tributaçãoToolStripMenuItem_Click);
            // 
            // tipoDeNotaFiscalToolStripMenuItem
            // 
            this.tipoDeNotaFiscalToolStripMenuItem.Name = "tipoDeNotaFiscalToolStripMenuItem";
            this.tipoDeNotaFiscalToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.tipoDeNotaFiscalToolStripMenuItem.Text = "Tipo de Nota Fiscal";
            this.tipoDeNotaFiscalToolStripMenuItem.Click += new System.EventHandler(this.tipoDeNotaFiscalToolStripMenuItem_Click);
            // 
            // tipoDeContribuinteToolStripMenuItem
            // 
            this.tipoDeContribuinteToolStripMenuItem.Name = "tipoDeContribuinteToolStripMenuItem";
            this.tipoDeContribuinteToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.tipoDeContribuinteToolStripMenuItem.Text = "Tipo de Contribuinte";
            this.tipoDeContribuinteToolStripMenuItem.Click += new System.EventHandler(this.tipoDeContribuinteToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(251, 6);
            // 
            // exportarXMLToolStripMenuItem
            // 
            this.exportarXMLToolStripMenuItem.Name = "exportarXMLToolStripMenuItem";
            this.exportarXMLToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.exportarXMLToolStripMenuItem.Text = "Exportar XML";
            this.exportarXMLToolStripMenuItem.Click += new System.EventHandler(this.exportarXMLToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(251, 6);
            // 
            // relatóriosToolStripMenuItem
            // 
            this.relatóriosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relatórioFiscalToolStripMenuItem,
            this.emailsEnviadoParaOContadorToolStripMenuItem,
            this.produtosSemNCMETributaçãoToolStripMenuItem});
            this.relatóriosToolStripMenuItem.Name = "relatóriosToolStripMenuItem";
            this.relatóriosToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.relatóriosToolStripMenuItem.Text = "Relatórios";
            // 
            // relatórioFiscalToolStripMenuItem
            // 
            this.relatórioFiscalToolStripMenuItem.Name = "relatórioFiscalToolStripMenuItem";
            this.relatórioFiscalToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.relatórioFiscalToolStripMenuItem.Text = "Relatório Fiscal";
            this.relatórioFiscalToolStripMenuItem.Click += new System.EventHandler(this.relatórioFiscalToolStripMenuItem_Click);
            // 
            // emailsEnviadoParaOContadorToolStripMenuItem
            // 
            this.emailsEnviadoParaOContadorToolStripMenuItem.Name = "emailsEnviadoParaOContadorToolStripMenuItem";
            this.emailsEnviadoParaOContadorToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.emailsEnviadoParaOContadorToolStripMenuItem.Text = "Emails Enviado para o Contador";
            this.emailsEnviadoParaOContadorToolStripMenuItem.Click += new System.EventHandler(this.emailsEnviadoParaOContadorToolStripMenuItem_Click);
            // 
            // produtosSemNCMETributaçãoToolStripMenuItem
            // 
            this.produtosSemNCMETributaçãoToolStripMenuItem.Name = "produtosSemNCMETributaçãoToolStripMenuItem";
            this.produtosSemNCMETributaçãoToolStripMenuItem.Size = new System.Drawing.Size(267, 22);
            this.produtosSemNCMETributaçãoToolStripMenuItem.Text = "Produtos Sem NCM e Tributação";
            this.produtosSemNCMETributaçãoToolStripMenuItem.Click += new System.EventHandler(this.produtosSemNCMETributaçãoToolStripMenuItem_Click);
            // 
            // manifestaçãoDoDestinatárioToolStripMenuItem
            // 
            this.manifestaçãoDoDestinatárioToolStripMenuItem.Name = "manifestaçãoDoDestinatárioToolStripMenuItem";
            this.manifestaçãoDoDestinatárioToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.manifestaçãoDoDestinatárioToolStripMenuItem.Text = "Manifestação do Destinatário";
            this.manifestaçãoDoDestinatárioToolStripMenuItem.Click += new System.EventHandler(this.manifestaçãoDoDestinatárioToolStripMenuItem_Click);
            // 
            // exportaXMLFornecedorToolStripMenuItem
            // 
            this.exportaXMLFornecedorToolStripMenuItem.Name = "exportaXMLFornecedorToolStripMenuItem";
            this.exportaXMLFornecedorToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.exportaXMLFornecedorToolStripMenuItem.Text = "Exporta XML Fornecedor";
            this.exportaXMLFornecedorToolStripMenuItem.Click += new System.EventHandler(this.exportaXMLFornecedorToolStripMenuItem_Click);
            // 
            // mDFeToolStripMenuItem
            // 
            this.mDFeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.veículoToolStripMenuItem,
            this.motoristaToolStripMenuItem,
            this.emitirMDFeToolStripMenuItem});
            this.mDFeToolStripMenuItem.Name = "mDFeToolStripMenuItem";
            this.mDFeToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.mDFeToolStripMenuItem.Text = "MDFe";
            // 
            // veículoToolStripMenuItem
            // 
            this.veículoToolStripMenuItem.Name = "veículoToolStripMenuItem";
            this.veículoToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.veículoToolStripMenuItem.Text = "Veículo";
            this.veículoToolStripMenuItem.Click += new System.EventHandler(this.veículoToolStripMenuItem_Click);
            // 
            // motoristaToolStripMenuItem
            // 
            this.motoristaToolStripMenuItem.Name = "motoristaToolStripMenuItem";
            this.motoristaToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.motoristaToolStripMenuItem.Text = "Motorista";
            this.motoristaToolStripMenuItem.Click += new System.EventHandler(this.motoristaToolStripMenuItem_Click);
            // 
            // emitirMDFeToolStripMenuItem
            // 
            this.emitirMDFeToolStripMenuItem.Name = "emitirMDFeToolStripMenuItem";
            this.emitirMDFeToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.emitirMDFeToolStripMenuItem.Text = "Emitir MDFe";
            this.emitirMDFeToolStripMenuItem.Click += new System.EventHandler(this.emitirMDFeToolStripMenuItem_Click);
            // 
            // spedFiscalToolStripMenuItem
            // 
            this.spedFiscalToolStripMenuItem.Name = "spedFiscalToolStripMenuItem";
            this.spedFiscalToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.spedFiscalToolStripMenuItem.Text = "Sped Fiscal";
            this.spedFiscalToolStripMenuItem.Click += new System.EventHandler(this.spedFiscalToolStripMenuItem_Click);
            // 
            // VenderToolStripMenuItem
            // 
            this.VenderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pedidoDeVendaToolStripMenuItem,
            this.vendasToolStripMenuItem,
            this.condicionalToolStripMenuItem,
            this.orçamentoToolStripMenuItem,
            this.relatorioDeVendasToolStripMenuItem,
            this.caixaToolStripMenuItem,
            this.ordemDeServiçoToolStripMenuItem,
            this.criarNFeDeVendasToolStripMenuItem1,
            this.devoluçãoDeProdutosToolStripMenuItem,
            this.trocaDeProdutosToolStripMenuItem,
            this.fechamentoVendasToolStripMenuItem,
            this.convênioToolStripMenuItem1,
            this.gerarVendasToolStripMenuItem,
            this.relatórioDeOrdemServiçoToolStripMenuItem,
            this.controleDeVasilhameToolStripMenuItem,
            this.integraçãoDeVendasToolStripMenuItem,
            this.ticketToolStripMenuItem});
            this.VenderToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.VenderToolStripMenuItem.Name = "VenderToolStripMenuItem";
            this.VenderToolStripMenuItem.Size = new System.Drawing.Size(64, 21);
            this.VenderToolStripMenuItem.Text = "Vender";
            this.VenderToolStripMenuItem.Click += new System.EventHandler(this.VenderToolStripMenuItem_Click);
            // 
            // pedidoDeVendaToolStripMenuItem
            // 
            this.pedidoDeVendaToolStripMenuItem.Name = "pedidoDeVendaToolStripMenuItem";
            this.pedidoDeVendaToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.pedidoDeVendaToolStripMenuItem.Text = "PDV";
            this.pedidoDeVendaToolStripMenuItem.Click += new System.EventHandler(this.pedidoDeVendaToolStripMenuItem_Click);
            // 
            // vendasToolStripMenuItem
            // 
            this.vendasToolStripMenuItem.Name = "vendasToolStripMenuItem";
            this.vendasToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.vendasToolStripMenuItem.Text = "Vendas";
            this.vendasToolStripMenuItem.Click += new System.EventHandler(this.vendasToolStripMenuItem_Click);
            // 
            // condicionalToolStripMenuItem
            // 
            this.condicionalToolStripMenuItem.Name = "condicionalToolStripMenuItem";
            this.condicionalToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.condicionalToolStripMenuItem.Text = "Condicional";
            this.condicionalToolStripMenuItem.Click += new System.EventHandler(this.condicionalToolStripMenuItem_Click);
            // 
            // orçamentoToolStripMenuItem
            // 
            this.orçamentoToolStripMenuItem.Name = "orçamentoToolStripMenuItem";
            this.orçamentoToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.orçamentoToolStripMenuItem.Text = "Orçamento";
            this.orçamentoToolStripMenuItem.Click += new System.EventHandler(this.orçamentoToolStripMenuItem_Click);
            // 
            // relatorioDeVendasToolStripMenuItem
            // 
            this.relatorioDeVendasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vendasNoPeríodoToolStripMenuItem,
            this.vendasComLucratividadeToolStripMenuItem,
            this.vendasPorClienteToolStripMenuItem,
            this.aBCDeVendasToolStripMenuItem,
            this.críticaDeVendasToolStripMenuItem,
            this.vendasPorFornecedorToolStripMenuItem,
            this.vendasCanceladasToolStripMenuItem,
            this.mapaDeCalorToolStripMenuItem,
            this.curvaABCToolStripMenuItem});
            this.relatorioDeVendasToolStripMenuItem.Name = "relatorioDeVendasToolStripMenuItem";
            this.relatorioDeVendasToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.relatorioDeVendasToolStripMenuItem.Text = "Relatório de Vendas";
            // 
            // vendasNoPeríodoToolStripMenuItem
            // 
            this.vendasNoPeríodoToolStripMenuItem.Name = "vendasNoPeríodoToolStripMenuItem";
            this.vendasNoPeríodoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.vendasNoPeríodoToolStripMenuItem.Text = "Vendas no Período";
            this.vendasNoPeríodoToolStripMenuItem.Click += new System.EventHandler(this.vendasNoPeríodoToolStripMenuItem_Click);
            // 
            // vendasComLucratividadeToolStripMenuItem
            // 
            this.vendasComLucratividadeToolStripMenuItem.Name = "vendasComLucratividadeToolStripMenuItem";
            this.vendasComLucratividadeToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.vendasComLucratividadeToolStripMenuItem.Text = "Vendas com Lucratividade";
            this.vendasComLucratividadeToolStripMenuItem.Click += new System.EventHandler(this.vendasComLucratividadeToolStripMenuItem_Click);
            // 
            // vendasPorClienteToolStripMenuItem
            // 
            this.vendasPorClienteToolStripMenuItem.Name = "vendasPorClienteToolStripMenuItem";
            this.vendasPorClienteToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.vendasPorClienteToolStripMenuItem.Text = "Vendas por Cliente";
            this.vendasPorClienteToolStripMenuItem.Click += new System.EventHandler(this.vendasPorClienteToolStripMenuItem_Click);
            // 
            // aBCDeVendasToolStripMenuItem
            // 
            this.aBCDeVendasToolStripMenuItem.Name = "aBCDeVendasToolStripMenuItem";
            this.aBCDeVendasToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.aBCDeVendasToolStripMenuItem.Text = "ABC de Vendas";
            this.aBCDeVendasToolStripMenuItem.Click += new System.EventHandler(this.aBCDeVendasToolStripMenuItem_Click);
            // 
            // críticaDeVendasToolStripMenuItem
            // 
            this.críticaDeVendasToolStripMenuItem.Name = "críticaDeVendasToolStripMenuItem";
            this.críticaDeVendasToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.críticaDeVendasToolStripMenuItem.Text = "Crítica de Vendas";
            this.críticaDeVendasToolStripMenuItem.Click += new System.EventHandler(this.críticaDeVendasToolStripMenuItem_Click);
            // 
            // vendasPorFornecedorToolStripMenuItem
            // 
            this.vendasPorFornecedorToolStripMenuItem.Name = "vendasPorFornecedorToolStripMenuItem";
            this.vendasPorFornecedorToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.vendasPorFornecedorToolStripMenuItem.Text = "Vendas por Fornecedor";
            this.vendasPorFornecedorToolStripMenuItem.Click += new System.EventHandler(this.vendasPorFornecedorToolStripMenuItem_Click);
            // 
            // vendasCanceladasToolStripMenuItem
            // 
            this.vendasCanceladasToolStripMenuItem.Name = "vendasCanceladasToolStripMenuItem";
            this.vendasCanceladasToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.vendasCanceladasToolStripMenuItem.Text = "Vendas Canceladas";
            this.vendasCanceladasToolStripMenuItem.Click += new System.EventHandler(this.vendasCanceladasToolStripMenuItem_Click);
            // 
            // mapaDeCalorToolStripMenuItem
            // 
            this.mapaDeCalorToolStripMenuItem.Name = "mapaDeCalorToolStripMenuItem";
            this.mapaDeCalorToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.mapaDeCalorToolStripMenuItem.Text = "Mapa de Calor";
            this.mapaDeCalorToolStripMenuItem.Click += new System.EventHandler(this.mapaDeCalorToolStripMenuItem_Click);
            // 
            // curvaABCToolStripMenuItem
            // 
            this.curvaABCToolStripMenuItem.Name = "curvaABCToolStripMenuItem";
            this.curvaABCToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.curvaABCToolStripMenuItem.Text = "Curva ABC";
            this.curvaABCToolStripMenuItem.Click += new System.EventHandler(this.curvaABCToolStripMenuItem_Click);
            // 
            // caixaToolStripMenuItem
            // 
            this.caixaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buscarCaixaToolStripMenuItem,
            this.conferênciaCaixaCegoToolStripMenuItem});
            this.caixaToolStripMenuItem.Name = "caixaToolStripMenuItem";
            this.caixaToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.caixaToolStripMenuItem.Text = "Caixa";
            // 
            // buscarCaixaToolStripMenuItem
            // 
            this.buscarCaixaToolStripMenuItem.Name = "buscarCaixaToolStripMenuItem";
            this.buscarCaixaToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.buscarCaixaToolStripMenuItem.Text = "Buscar Caixa";
            this.buscarCaixaToolStripMenuItem.Click += new System.EventHandler(this.buscarCaixaToolStripMenuItem_Click);
            // 
            // conferênciaCaixaCegoToolStripMenuItem
            // 
            this.conferênciaCaixaCegoToolStripMenuItem.Name = "conferênciaCaixaCegoToolStripMenuItem";
            this.conferênciaCaixaCegoToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.conferênciaCaixaCegoToolStripMenuItem.Text = "Conferência Caixa Cego";
            this.conferênciaCaixaCegoToolStripMenuItem.Click += new System.EventHandler(this.conferênciaCaixaCegoToolStripMenuItem_Click);
            // 
            // ordemDeServiçoToolStripMenuItem
            // 
            this.ordemDeServiçoToolStripMenuItem.Name = "ordemDeServiçoToolStripMenuItem";
            this.ordemDeServiçoToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.ordemDeServiçoToolStripMenuItem.Text = "Ordem de Serviço";
            this.ordemDeServiçoToolStripMenuItem.Click += new System.EventHandler(this.ordemDeServiçoToolStripMenuItem_Click);
            // 
            // criarNFeDeVendasToolStripMenuItem1
            // 
            this.criarNFeDeVendasToolStripMenuItem1.Name = "criarNFeDeVendasToolStripMenuItem1";
            this.criarNFeDeVendasToolStripMenuItem1.Size = new System.Drawing.Size(242, 22);
            this.criarNFeDeVendasToolStripMenuItem1.Text = "Faturamento";
            this.criarNFeDeVendasToolStripMenuItem1.Click += new System.EventHandler(this.criarNFeDeVendasToolStripMenuItem1_Click);
            // 
            // devoluçãoDeProdutosToolStripMenuItem
            // 
            this.devoluçãoDeProdutosToolStripMenuItem.Name = "devoluçãoDeProdutosToolStripMenuItem";
            this.devoluçãoDeProdutosToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.devoluçãoDeProdutosToolStripMenuItem.Text = "Devolução de Produtos";
            this.devoluçãoDeProdutosToolStripMenuItem.Click += new System.EventHandler(this.devoluçãoDeProdutosToolStripMenuItem_Click);
            // 
            // trocaDeProdutosToolStripMenuItem
            // 
            this.trocaDeProdutosToolStripMenuItem.Name = "trocaDeProdutosToolStripMenuItem";
            this.trocaDeProdutosToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.trocaDeProdutosToolStripMenuItem.Text = "Troca de Produtos";
            this.trocaDeProdutosToolStripMenuItem.Click += new System.EventHandler(this.trocaDeProdutosToolStripMenuItem_Click);
            // 
            // fechamentoVendasToolStripMenuItem
            // 
            this.fechamentoVendasToolStripMenuItem.Name = "fechamentoVendasToolStripMenuItem";
            this.fechamentoVendasToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.fechamentoVendasToolStripMenuItem.Text = "Fechamento Vendas";
            this.fechamentoVendasToolStripMenuItem.Click += new System.EventHandler(this.fechamentoVendasToolStripMenuItem_Click);
            // 
            // convênioToolStripMenuItem1
            // 
            this.convênioToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastrarConvênioToolStripMenuItem});
            this.convênioToolStripMenuItem1.Name = "convênioToolStripMenuItem1";
            this.convênioToolStripMenuItem1.Size = new System.Drawing.Size(242, 22);
            this.convênioToolStripMenuItem1.Text = "Convênio";
            // 
            // cadastrarConvênioToolStripMenuItem
            // 
            this.cadastrarConvênioToolStripMenuItem.Name = "cadastrarConvênioToolStripMenuItem";
            this.cadastrarConvênioToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.cadastrarConvênioToolStripMenuItem.Text = "Cadastrar Convênio";
            this.cadastrarConvênioToolStripMenuItem.Click += new System.EventHandler(this.cadastrarConvênioToolStripMenuItem_Click);
            // 
            // gerarVendasToolStripMenuItem
            // 
            this.gerarVendasToolStripMenuItem.Name = "gerarVendasToolStripMenuItem";
            this.gerarVendasToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.gerarVendasToolStripMenuItem.Text = "Gerar Vendas";
            this.gerarVendasToolStripMenuItem.Click += new System.EventHandler(this.gerarVendasToolStripMenuItem_Click);
            // 
            // relatórioDeOrdemServiçoToolStripMenuItem
            // 
            this.relatórioDeOrdemServiçoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lucratividadeToolStripMenuItem,
            this.porClienteToolStripMenuItem,
            this.alertaDeOSToolStripMenuItem,
            this.osPorTécnicoToolStripMenuItem,
            this.lucratividadeProdutoServiçoToolStripMenuItem,
            this.rankingPorMecânicoToolStripMenuItem,
            this.comissãoPorTécnicoToolStripMenuItem});
            this.relatórioDeOrdemServiçoToolStripMenuItem.Name = "relatórioDeOrdemServiçoToolStripMenuItem";
            this.relatórioDeOrdemServiçoToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.relatórioDeOrdemServiçoToolStripMenuItem.Text = "Relatório de Ordem Serviço";
            // 
            // lucratividadeToolStripMenuItem
            // 
            this.lucratividadeToolStripMenuItem.Name = "lucratividadeToolStripMenuItem";
            this.lucratividadeToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.lucratividadeToolStripMenuItem.Text = "Lucratividade";
            this.lucratividadeToolStripMenuItem.Click += new System.EventHandler(this.lucratividadeToolStripMenuItem_Click);
            // 
            // porClienteToolStripMenuItem
            // 
            this.porClienteToolStripMenuItem.Name = "porClienteToolStripMenuItem";
            this.porClienteToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.porClienteToolStripMenuItem.Text = "Por Cliente";
            this.porClienteToolStripMenuItem.Click += new System.EventHandler(this.porClienteToolStripMenuItem_Click);
            // 
            // alertaDeOSToolStripMenuItem
            // 
            this.alertaDeOSToolStripMenuItem.Name = "alertaDeOSToolStripMenuItem";
            this.alertaDeOSToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.alertaDeOSToolStripMenuItem.Text = "Alerta de OS";
            this.alertaDeOSToolStripMenuItem.Click += new System.EventHandler(this.alertaDeOSToolStripMenuItem_Click);
            // 
            // osPorTécnicoToolStripMenuItem
            // 
            this.osPorTécnicoToolStripMenuItem.Name = "osPorTécnicoToolStripMenuItem";
            this.osPorTécnicoToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.osPorTécnicoToolStripMenuItem.Text = "Os por Técnico";
            this.osPorTécnicoToolStripMenuItem.Click += new System.EventHandler(this.osPorTécnicoToolStripMenuItem_Click);
            // 
            // lucratividadeProdutoServiçoToolStripMenuItem
            // 
            this.lucratividadeProdutoServiçoToolStripMenuItem.Name = "lucratividadeProdutoServiçoToolStripMenuItem";
            this.lucratividadeProdutoServiçoToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.lucratividadeProdutoServiçoToolStripMenuItem.Text = "Lucratividade Produto Serviço";
            this.lucratividadeProdutoServiçoToolStripMenuItem.Click += new System.EventHandler(this.lucratividadeProdutoServiçoToolStripMenuItem_Click);
            // 
            // rankingPorMecânicoToolStripMenuItem
            // 
            this.rankingPorMecânicoToolStripMenuItem.Name = "rankingPorMecânicoToolStripMenuItem";
            this.rankingPorMecânicoToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.rankingPorMecânicoToolStripMenuItem.Text = "Ranking por Mecânico";
            this.rankingPorMecânicoToolStripMenuItem.Click += new System.EventHandler(this.rankingPorMecânicoToolStripMenuItem_Click);
            // 
            // comissãoPorTécnicoToolStripMenuItem
            // 
            this.comissãoPorTécnicoToolStripMenuItem.Name = "comissãoPorTécnicoToolStripMenuItem";
            this.comissãoPorTécnicoToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.comissãoPorTécnicoToolStripMenuItem.Text = "Comissão por Técnico";
            this.comissãoPorTécnicoToolStripMenuItem.Click += new System.EventHandler(this.comissãoPorTécnicoToolStripMenuItem_Click);
            // 
            // controleDeVasilhameToolStripMenuItem
            // 
            this.controleDeVasilhameToolStripMenuItem.Name = "controleDeVasilhameToolStripMenuItem";
            this.controleDeVasilhameToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.controleDeVasilhameToolStripMenuItem.Text = "Controle de Vasilhame";
            this.controleDeVasilhameToolStripMenuItem.Click += new System.EventHandler(this.controleDeVasilhameToolStripMenuItem_Click);
            // 
            // integraçãoDeVendasToolStripMenuItem
            // 
            this.integraçãoDeVendasToolStripMenuItem.Name = "integraçãoDeVendasToolStripMenuItem";
            this.integraçãoDeVendasToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.integraçãoDeVendasToolStripMenuItem.Text = "Integração de Vendas";
            this.integraçãoDeVendasToolStripMenuItem.Click += new System.EventHandler(this.integraçãoDeVendasToolStripMenuItem_Click);
            // 
            // ticketToolStripMenuItem
            // 
            this.ticketToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cargaTicketToolStripMenuItem,
            this.extratoTicketToolStripMenuItem});
            this.ticketToolStripMenuItem.Name = "ticketToolStripMenuItem";
            this.ticketToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
            this.ticketToolStripMenuItem.Text = "Ticket";
            this.ticketToolStripMenuItem.Click += new System.EventHandler(this.ticketToolStripMenuItem_Click);
            // 
            // cargaTicketToolStripMenuItem
            // 
            this.cargaTicketToolStripMenuItem.Name = "cargaTicketToolStripMenuItem";
            this.cargaTicketToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.cargaTicketToolStripMenuItem.Text = "Carga Ticket";
            this.cargaTicketToolStripMenuItem.Click += new System.EventHandler(this.cargaTicketToolStripMenuItem_Click);
            // 
            // extratoTicketToolStripMenuItem
            // 
            this.extratoTicketToolStripMenuItem.Name = "extratoTicketToolStripMenuItem";
            this.extratoTicketToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.extratoTicketToolStripMenuItem.Text = "Extrato Ticket";
            this.extratoTicketToolStripMenuItem.Click += new System.EventHandler(this.extratoTicketToolStripMenuItem_Click);
            // 
            // estoqueToolStripMenuItem
            // 
            this.estoqueToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entradaDeMercadoriaToolStripMenuItem,
            this.toolStripSeparator26,
            this.consultarEstoqueToolStripMenuItem,
            this.acertoDeEstoqueToolStripMenuItem,
            this.toolStripSeparator27,
            this.emissãoDeEtiquetaToolStripMenuItem,
            this.relatóriosToolStripMenuItem1,
            this.inventárioToolStripMenuItem,
            this.comprasToolStripMenuItem,
            this.cotaçãoToolStripMenuItem,
            this.perdasToolStripMenuItem,
            this.receitaToolStripMenuItem,
            this.movimentaçãoDeEstoqueToolStripMenuItem1,
            this.transferênciaToolStripMenuItem,
            this.desmembramentoToolStripMenuItem});
            this.estoqueToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.estoqueToolStripMenuItem.Name = "estoqueToolStripMenuItem";
            this.estoqueToolStripMenuItem.Size = new System.Drawing.Size(67, 21);
            this.estoqueToolStripMenuItem.Text = "Estoque";
            // 
            // entradaDeMercadoriaToolStripMenuItem
            // 
            this.entradaDeMercadoriaToolStripMenuItem.Name = "entradaDeMercadoriaToolStripMenuItem";
            this.entradaDeMercadoriaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.entradaDeMercadoriaToolStripMenuItem.Text = "Entrada de Mercadoria";
            this.entradaDeMercadoriaToolStripMenuItem.Click += new System.EventHandler(this.entradaDeMercadoriaToolStripMenuItem_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(235, 6);
            // 
            // consultarEstoqueToolStripMenuItem
            // 
            this.consultarEstoqueToolStripMenuItem.Name = "consultarEstoqueToolStripMenuItem";
            this.consultarEstoqueToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.consultarEstoqueToolStripMenuItem.Text = "Consultar Estoque";
            this.consultarEstoqueToolStripMenuItem.Click += new System.EventHandler(this.consultarEstoqueToolStripMenuItem_Click);
            // 
            // acertoDeEstoqueToolStripMenuItem
            // 
            this.acertoDeEstoqueToolStripMenuItem.Name = "acertoDeEstoqueToolStripMenuItem";
            this.acertoDeEstoqueToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.acertoDeEstoqueToolStripMenuItem.Text = "Acerto de Estoque";
            this.acertoDeEstoqueToolStripMenuItem.Click += new System.EventHandler(this.acertoDeEstoqueToolStripMenuItem_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(235, 6);
            // 
            // emissãoDeEtiquetaToolStripMenuItem
            // 
            this.emissãoDeEtiquetaToolStripMenuItem.Name = "emissãoDeEtiquetaToolStripMenuItem";
            this.emissãoDeEtiquetaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.emissãoDeEtiquetaToolStripMenuItem.Text = "Emissão de Etiqueta";
            this.emissãoDeEtiquetaToolStripMenuItem.Click += new System.EventHandler(this.emissãoDeEtiquetaToolStripMenuItem_Click);
            // 
            // relatóriosToolStripMenuItem1
            // 
            this.relatóriosToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.estoqueDeUmDiaToolStripMenuItem,
            this.estoquePorQuantidadeToolStripMenuItem,
            this.toolStripMenuItem1,
            this.conferênciaDeEstoqueToolStripMenuItem,
            this.produtosEmFaltaToolStripMenuItem,
            this.produtosPorValidadeToolStripMenuItem,
            this.produtosPorFornecedorToolStripMenuItem,
            this.entradaDeMercadoriaToolStripMenuItem1,
            this.giroDeProdutosToolStripMenuItem,
            this.comprasPorFornecedorToolStripMenuItem});
            this.relatóriosToolStripMenuItem1.Name = "relatóriosToolStripMenuItem1";
            this.relatóriosToolStripMenuItem1.Size = new System.Drawing.Size(238, 22);
            this.relatóriosToolStripMenuItem1.Text = "Relatórios";
            // 
            // estoqueDeUmDiaToolStripMenuItem
            // 
            this.estoqueDeUmDiaToolStripMenuItem.Name = "estoqueDeUmDiaToolStripMenuItem";
            this.estoqueDeUmDiaToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.estoqueDeUmDiaToolStripMenuItem.Text = "Estoque de Um Dia Específico";
            this.estoqueDeUmDiaToolStripMenuItem.Click += new System.EventHandler(this.estoqueDeUmDiaToolStripMenuItem_Click);
            // 
            // estoquePorQuantidadeToolStripMenuItem
            // 
            this.estoquePorQuantidadeToolStripMenuItem.Name = "estoquePorQuantidadeToolStripMenuItem";
            this.estoquePorQuantidadeToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.estoquePorQuantidadeToolStripMenuItem.Text = "Estoque por quantidade";
            this.estoquePorQuantidadeToolStripMenuItem.Click += new System.EventHandler(this.estoquePorQuantidadeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.toolStripMenuItem1.Text = "Sugestão de Compras";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // conferênciaDeEstoqueToolStripMenuItem
            // 
            this.conferênciaDeEstoqueToolStripMenuItem.Name = "conferênciaDeEstoqueToolStripMenuItem";
            this.conferênciaDeEstoqueToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.conferênciaDeEstoqueToolStripMenuItem.Text = "Conferência de Estoque";
            this.conferênciaDeEstoqueToolStripMenuItem.Click += new System.EventHandler(this.conferênciaDeEstoqueToolStripMenuItem_Click);
            // 
            // produtosEmFaltaToolStripMenuItem
            // 
            this.produtosEmFaltaToolStripMenuItem.Name = "produtosEmFaltaToolStripMenuItem";
            this.produtosEmFaltaToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.produtosEmFaltaToolStripMenuItem.Text = "Produtos em Falta";
            this.produtosEmFaltaToolStripMenuItem.Click += new System.EventHandler(this.produtosEmFaltaToolStripMenuItem_Click);
            // 
            // produtosPorValidadeToolStripMenuItem
            // 
            this.produtosPorValidadeToolStripMenuItem.Name = "produtosPorValidadeToolStripMenuItem";
            this.produtosPorValidadeToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.produtosPorValidadeToolStripMenuItem.Text = "Produtos por Validade";
            this.produtosPorValidadeToolStripMenuItem.Click += new System.EventHandler(this.produtosPorValidadeToolStripMenuItem_Click);
            // 
            // produtosPorFornecedorToolStripMenuItem
            // 
            this.produtosPorFornecedorToolStripMenuItem.Name = "produtosPorFornecedorToolStripMenuItem";
            this.produtosPorFornecedorToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.produtosPorFornecedorToolStripMenuItem.Text = "Produtos por Fornecedor";
            this.produtosPorFornecedorToolStripMenuItem.Click += new System.EventHandler(this.produtosPorFornecedorToolStripMenuItem_Click);
            // 
            // entradaDeMercadoriaToolStripMenuItem1
            // 
            this.entradaDeMercadoriaToolStripMenuItem1.Name = "entradaDeMercadoriaToolStripMenuItem1";
            this.entradaDeMercadoriaToolStripMenuItem1.Size = new System.Drawing.Size(251, 22);
            this.entradaDeMercadoriaToolStripMenuItem1.Text = "Entrada de Mercadoria";
            this.entradaDeMercadoriaToolStripMenuItem1.Click += new System.EventHandler(this.entradaDeMercadoriaToolStripMenuItem1_Click);
            // 
            // giroDeProdutosToolStripMenuItem
            // 
            this.giroDeProdutosToolStripMenuItem.Name = "giroDeProdutosToolStripMenuItem";
            this.giroDeProdutosToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.giroDeProdutosToolStripMenuItem.Text = "Giro de Produtos";
            this.giroDeProdutosToolStripMenuItem.Click += new System.EventHandler(this.giroDeProdutosToolStripMenuItem_Click);
            // 
            // comprasPorFornecedorToolStripMenuItem
            // 
            this.comprasPorFornecedorToolStripMenuItem.Name = "comprasPorFornecedorToolStripMenuItem";
            this.comprasPorFornecedorToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.comprasPorFornecedorToolStripMenuItem.Text = "Compras por Fornecedor";
            this.comprasPorFornecedorToolStripMenuItem.Click += new System.EventHandler(this.comprasPorFornecedorToolStripMenuItem_Click);
            // 
            // inventárioToolStripMenuItem
            // 
            this.inventárioToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iniciaInventárioToolStripMenuItem,
            this.lançamentoDeIventárioToolStripMenuItem,
            this.finalizaInventárioToolStripMenuItem,
            this.relatórioDeDivergênciaToolStripMenuItem});
            this.inventárioToolStripMenuItem.Name = "inventárioToolStripMenuItem";
            this.inventárioToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.inventárioToolStripMenuItem.Text = "Inventário";
            // 
            // iniciaInventárioToolStripMenuItem
            // 
            this.iniciaInventárioToolStripMenuItem.Name = "iniciaInventárioToolStripMenuItem";
            this.iniciaInventárioToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.iniciaInventárioToolStripMenuItem.Text = "1 - Inicia Inventário";
            this.iniciaInventárioToolStripMenuItem.Click += new System.EventHandler(this.iniciaInventárioToolStripMenuItem_Click);
            // 
            // lançamentoDeIventárioToolStripMenuItem
            // 
            this.lançamentoDeIventárioToolStripMenuItem.Name = "lançamentoDeIventárioToolStripMenuItem";
            this.lançamentoDeIventárioToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.lançamentoDeIventárioToolStripMenuItem.Text = "2 - Lançamento de Iventário";
            this.lançamentoDeIventárioToolStripMenuItem.Click += new System.EventHandler(this.lançamentoDeIventárioToolStripMenuItem_Click);
            // 
            // finalizaInventárioToolStripMenuItem
            // 
            this.finalizaInventárioToolStripMenuItem.Name = "finalizaInventárioToolStripMenuItem";
            this.finalizaInventárioToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.finalizaInventárioToolStripMenuItem.Text = "3 - Finaliza Inventário";
            this.finalizaInventárioToolStripMenuItem.Click += new System.EventHandler(this.finalizaInventárioToolStripMenuItem_Click);
            // 
            // relatórioDeDivergênciaToolStripMenuItem
            // 
            this.relatórioDeDivergênciaToolStripMenuItem.Name = "relatórioDeDivergênciaToolStripMenuItem";
            this.relatórioDeDivergênciaToolStripMenuItem.Size = new System.Drawing.Size(245, 22);
            this.relatórioDeDivergênciaToolStripMenuItem.Text = "4 - Relatório de Divergência";
            this.relatórioDeDivergênciaToolStripMenuItem.Click += new System.EventHandler(this.relatórioDeDivergênciaToolStripMenuItem_Click);
            // 
            // comprasToolStripMenuItem
            // 
            this.comprasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sugestãoToolStripMenuItem,
            this.rupturaToolStripMenuItem,
            this.pedidoDeCompraToolStripMenuItem1});
            this.comprasToolStripMenuItem.Name = "comprasToolStripMenuItem";
            this.comprasToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.comprasToolStripMenuItem.Text = "Compras";
            // 
            // sugestãoToolStripMenuItem
            // 
            this.sugestãoToolStripMenuItem.Name = "sugestãoToolStripMenuItem";
            this.sugestãoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.sugestãoToolStripMenuItem.Text = "Sugestão";
            this.sugestãoToolStripMenuItem.Click += new System.EventHandler(this.sugestãoToolStripMenuItem_Click);
            // 
            // rupturaToolStripMenuItem
            // 
            this.rupturaToolStripMenuItem.Name = "rupturaToolStripMenuItem";
            this.rupturaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.rupturaToolStripMenuItem.Text = "Ruptura";
            this.rupturaToolStripMenuItem.Click += new System.EventHandler(this.rupturaToolStripMenuItem_Click);
            // 
            // pedidoDeCompraToolStripMenuItem1
            // 
            this.pedidoDeCompraToolStripMenuItem1.Name = "pedidoDeCompraToolStripMenuItem1";
            this.pedidoDeCompraToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.pedidoDeCompraToolStripMenuItem1.Text = "Pedido de Compra";
            this.pedidoDeCompraToolStripMenuItem1.Click += new System.EventHandler(this.pedidoDeCompraToolStripMenuItem1_Click);
            // 
            // cotaçãoToolStripMenuItem
            // 
            this.cotaçãoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.criarCotaçãoToolStripMenuItem,
            this.painelDeCotaçãoToolStripMenuItem,
            this.pedidoDeCompraToolStripMenuItem});
            this.cotaçãoToolStripMenuItem.Name = "cotaçãoToolStripMenuItem";
            this.cotaçãoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.cotaçãoToolStripMenuItem.Text = "Cotação";
            // 
            // criarCotaçãoToolStripMenuItem
            // 
            this.criarCotaçãoToolStripMenuItem.Name = "criarCotaçãoToolStripMenuItem";
            this.criarCotaçãoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.criarCotaçãoToolStripMenuItem.Text = "1 - Criar Cotação";
            this.criarCotaçãoToolStripMenuItem.Click += new System.EventHandler(this.criarCotaçãoToolStripMenuItem_Click);
            // 
            // painelDeCotaçãoToolStripMenuItem
            // 
            this.painelDeCotaçãoToolStripMenuItem.Name = "painelDeCotaçãoToolStripMenuItem";
            this.painelDeCotaçãoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.painelDeCotaçãoToolStripMenuItem.Text = "2 - Painel de Cotação";
            this.painelDeCotaçãoToolStripMenuItem.Click += new System.EventHandler(this.painelDeCotaçãoToolStripMenuItem_Click);
            // 
            // pedidoDeCompraToolStripMenuItem
            // 
            this.pedidoDeCompraToolStripMenuItem.Name = "pedidoDeCompraToolStripMenuItem";
            this.pedidoDeCompraToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.pedidoDeCompraToolStripMenuItem.Text = "3 - Pedido de Compra";
            this.pedidoDeCompraToolStripMenuItem.Click += new System.EventHandler(this.pedidoDeCompraToolStripMenuItem_Click);
            // 
            // perdasToolStripMenuItem
            // 
            this.perdasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lançamentoDePerdasToolStripMenuItem,
            this.relatórioDePerdasToolStripMenuItem});
            this.perdasToolStripMenuItem.Name = "perdasToolStripMenuItem";
            this.perdasToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.perdasToolStripMenuItem.Text = "Perdas";
            // 
            // lançamentoDePerdasToolStripMenuItem
            // 
            this.lançamentoDePerdasToolStripMenuItem.Name = "lançamentoDePerdasToolStripMenuItem";
            this.lançamentoDePerdasToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.lançamentoDePerdasToolStripMenuItem.Text = "Lançamento de Perdas";
            this.lançamentoDePerdasToolStripMenuItem.Click += new System.EventHandler(this.lançamentoDePerdasToolStripMenuItem_Click);
            // 
            // relatórioDePerdasToolStripMenuItem
            // 
            this.relatórioDePerdasToolStripMenuItem.Name = "relatórioDePerdasToolStripMenuItem";
            this.relatórioDePerdasToolStripMenuItem.Size = new System.Drawing.Size(214, 22);
            this.relatórioDePerdasToolStripMenuItem.Text = "Relatório de Perdas";
            this.relatórioDePerdasToolStripMenuItem.Click += new System.EventHandler(this.relatórioDePerdasToolStripMenuItem_Click);
            // 
            // receitaToolStripMenuItem
            // 
            this.receitaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transformaçãoDeProdutoToolStripMenuItem,
            this.receitaToolStripMenuItem1,
            this.produçãoToolStripMenuItem,
            this.relatóriosToolStripMenuItem3});
            this.receitaToolStripMenuItem.Name = "receitaToolStripMenuItem";
            this.receitaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.receitaToolStripMenuItem.Text = "Receita";
            // 
            // transformaçãoDeProdutoToolStripMenuItem
            // 
            this.transformaçãoDeProdutoToolStripMenuItem.Name = "transformaçãoDeProdutoToolStripMenuItem";
            this.transformaçãoDeProdutoToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.transformaçãoDeProdutoToolStripMenuItem.Text = "Transformação de Produto";
            this.transformaçãoDeProdutoToolStripMenuItem.Click += new System.EventHandler(this.transformaçãoDeProdutoToolStripMenuItem_Click);
            // 
            // receitaToolStripMenuItem1
            // 
            this.receitaToolStripMenuItem1.Name = "receitaToolStripMenuItem1";
            this.receitaToolStripMenuItem1.Size = new System.Drawing.Size(233, 22);
            this.receitaToolStripMenuItem1.Text = "Receita";
            this.receitaToolStripMenuItem1.Click += new System.EventHandler(this.receitaToolStripMenuItem1_Click);
            // 
            // produçãoToolStripMenuItem
            // 
            this.produçãoToolStripMenuItem.Name = "produçãoToolStripMenuItem";
            this.produçãoToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.produçãoToolStripMenuItem.Text = "Produção";
            this.produçãoToolStripMenuItem.Click += new System.EventHandler(this.produçãoToolStripMenuItem_Click);
            // 
            // relatóriosToolStripMenuItem3
            // 
            this.relatóriosToolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.receitasToolStripMenuItem});
            this.relatóriosToolStripMenuItem3.Name = "relatóriosToolStripMenuItem3";
            this.relatóriosToolStripMenuItem3.Size = new System.Drawing.Size(233, 22);
            this.relatóriosToolStripMenuItem3.Text = "Relatórios";
            // 
            // receitasToolStripMenuItem
            // 
            this.receitasToolStripMenuItem.Name = "receitasToolStripMenuItem";
            this.receitasToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.receitasToolStripMenuItem.Text = "Receitas";
            this.receitasToolStripMenuItem.Click += new System.EventHandler(this.receitasToolStripMenuItem_Click);
            // 
            // movimentaçãoDeEstoqueToolStripMenuItem1
            // 
            this.movimentaçãoDeEstoqueToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.criarMovimentaçãoToolStripMenuItem,
            this.relatóriosToolStripMenuItem5});
            this.movimentaçãoDeEstoqueToolStripMenuItem1.Name = "movimentaçãoDeEstoqueToolStripMenuItem1";
            this.movimentaçãoDeEstoqueToolStripMenuItem1.Size = new System.Drawing.Size(238, 22);
            this.movimentaçãoDeEstoqueToolStripMenuItem1.Text = "Movimentação de Estoque";
            // 
            // criarMovimentaçãoToolStripMenuItem
            // 
            this.criarMovimentaçãoToolStripMenuItem.Name = "criarMovimentaçãoToolStripMenuItem";
            this.criarMovimentaçãoToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.criarMovimentaçãoToolStripMenuItem.Text = "Criar Movimentação";
            this.criarMovimentaçãoToolStripMenuItem.Click += new System.EventHandler(this.criarMovimentaçãoToolStripMenuItem_Click);
            // 
            // relatóriosToolStripMenuItem5
            // 
            this.relatóriosToolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movimentaçãoToolStripMenuItem});
            this.relatóriosToolStripMenuItem5.Name = "relatóriosToolStripMenuItem5";
            this.relatóriosToolStripMenuItem5.Size = new System.Drawing.Size(200, 22);
            this.relatóriosToolStripMenuItem5.Text = "Relatórios";
            // 
            // movimentaçãoToolStripMenuItem
            // 
            this.movimentaçãoToolStripMenuItem.Name = "movimentaçãoToolStripMenuItem";
            this.movimentaçãoToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.movimentaçãoToolStripMenuItem.Text = "Movimentação";
            this.movimentaçãoToolStripMenuItem.Click += new System.EventHandler(this.movimentaçãoToolStripMenuItem_Click);
            // 
            // transferênciaToolStripMenuItem
            // 
            this.transferênciaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transferirProdutosToolStripMenuItem});
            this.transferênciaToolStripMenuItem.Name = "transferênciaToolStripMenuItem";
            this.transferênciaToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.transferênciaToolStripMenuItem.Text = "Transferência";
            this.transferênciaToolStripMenuItem.Visible = false;
            // 
            // transferirProdutosToolStripMenuItem
            // 
            this.transferirProdutosToolStripMenuItem.Name = "transferirProdutosToolStripMenuItem";
            this.transferirProdutosToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.transferirProdutosToolStripMenuItem.Text = "Transferir Produtos";
            this.transferirProdutosToolStripMenuItem.Click += new System.EventHandler(this.transferirProdutosToolStripMenuItem_Click);
            // 
            // desmembramentoToolStripMenuItem
            // 
            this.desmembramentoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.desmembramentoToolStripMenuItem1,
            this.relatóriosToolStripMenuItem4});
            this.desmembramentoToolStripMenuItem.Name = "desmembramentoToolStripMenuItem";
            this.desmembramentoToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.desmembramentoToolStripMenuItem.Text = "Desmembramento";
            // 
            // desmembramentoToolStripMenuItem1
            // 
            this.desmembramentoToolStripMenuItem1.Name = "desmembramentoToolStripMenuItem1";
            this.desmembramentoToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.desmembramentoToolStripMenuItem1.Text = "Desmembramento";
            this.desmembramentoToolStripMenuItem1.Click += new System.EventHandler(this.desmembramentoToolStripMenuItem1_Click);
            // 
            // relatóriosToolStripMenuItem4
            // 
            this.relatóriosToolStripMenuItem4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listaDeDesmembramentoToolStripMenuItem});
            this.relatóriosToolStripMenuItem4.Name = "relatóriosToolStripMenuItem4";
            this.relatóriosToolStripMenuItem4.Size = new System.Drawing.Size(187, 22);
            this.relatóriosToolStripMenuItem4.Text = "Relatórios";
            // 
            // listaDeDesmembramentoToolStripMenuItem
            // 
            this.listaDeDesmembramentoToolStripMenuItem.Name = "listaDeDesmembramentoToolStripMenuItem";
            this.listaDeDesmembramentoToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.listaDeDesmembramentoToolStripMenuItem.Text = "Lista de Desmembramento";
            this.listaDeDesmembramentoToolStripMenuItem.Click += new System.EventHandler(this.listaDeDesmembramentoToolStripMenuItem_Click);
            // 
            // bancosToolStripMenuItem
            // 
            this.bancosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cadastroContaToolStripMenuItem,
            this.movimentaçãoBancáriaToolStripMenuItem,
            this.operaçõesToolStripMenuItem,
            this.relatoriosBancárioToolStripMenuItem});
            this.bancosToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.bancosToolStripMenuItem.Name = "bancosToolStripMenuItem";
            this.bancosToolStripMenuItem.Size = new System.Drawing.Size(63, 21);
            this.bancosToolStripMenuItem.Text = "Bancos";
            this.bancosToolStripMenuItem.Click += new System.EventHandler(this.bancosToolStripMenuItem_Click);
            // 
            // cadastroContaToolStripMenuItem
            // 
            this.cadastroContaToolStripMenuItem.Name = "cadastroContaToolStripMenuItem";
            this.cadastroContaToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.cadastroContaToolStripMenuItem.Text = "Cadastro Conta";
            this.cadastroContaToolStripMenuItem.Click += new System.EventHandler(this.cadastroContaToolStripMenuItem_Click);
            // 
            // movimentaçãoBancáriaToolStripMenuItem
            // 
            this.movimentaçãoBancáriaToolStripMenuItem.Name = "movimentaçãoBancáriaToolStripMenuItem";
            this.movimentaçãoBancáriaToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.movimentaçãoBancáriaToolStripMenuItem.Text = "Movimentação Bancária";
            this.movimentaçãoBancáriaToolStripMenuItem.Click += new System.EventHandler(this.movimentaçãoBancáriaToolStripMenuItem_Click);
            // 
            // operaçõesToolStripMenuItem
            // 
            this.operaçõesToolStripMenuItem.Name = "operaçõesToolStripMenuItem";
            this.operaçõesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.operaçõesToolStripMenuItem.Text = "Operações";
            this.operaçõesToolStripMenuItem.Click += new System.EventHandler(this.operaçõesToolStripMenuItem_Click);
            // 
            // relatoriosBancárioToolStripMenuItem
            // 
            this.relatoriosBancárioToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.extratoToolStripMenuItem});
            this.relatoriosBancárioToolStripMenuItem.Name = "relatoriosBancárioToolStripMenuItem";
            this.relatoriosBancárioToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.relatoriosBancárioToolStripMenuItem.Text = "Relatórios";
            // 
            // extratoToolStripMenuItem
            // 
            this.extratoToolStripMenuItem.Name = "extratoToolStripMenuItem";
            this.extratoToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.extratoToolStripMenuItem.Text = "Extrato";
            this.extratoToolStripMenuItem.Click += new System.EventHandler(this.extratoToolStripMenuItem_Click);
            // 
            // configuraçãoToolStripMenuItem
            // 
            this.configuraçãoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEmpresa,
            this.toolStripSeparator2,
            this.menuLog,
            this.toolStripSeparator6,
            this.parâmetrosToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.restaurarBackupToolStripMenuItem,
            this.impressorasToolStripMenuItem,
            this.parâmetroDinâmicoToolStripMenuItem,
            this.integraçõesToolStripMenuItem,
            this.verificarAtualizaçãoToolStripMenuItem,
            this.scanntechToolStripMenuItem,
            this.iAToolStripMenuItem,
            this.agendamentoToolStripMenuItem,
            this.fechamentoPedidoClienteToolStripMenuItem,
            this.controleDePagamentoToolStripMenuItem,
            this.controleDeTranspoToolStripMenuItem,
            this.configuraçõesToolStripMenuItem});
            this.configuraçãoToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.configuraçãoToolStripMenuItem.Name = "configuraçãoToolStripMenuItem";
            this.configuraçãoToolStripMenuItem.Size = new System.Drawing.Size(102, 21);
            this.configuraçãoToolStripMenuItem.Text = "Configuração";
            // 
            // menuEmpresa
            // 
            this.menuEmpresa.Name = "menuEmpresa";
            this.menuEmpresa.Size = new System.Drawing.Size(243, 22);
            this.menuEmpresa.Text = "Empresa";
            this.menuEmpresa.Click += new System.EventHandler(this.empresaToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(240, 6);
            // 
            // menuLog
            // 
            this.menuLog.Name = "menuLog";
            this.menuLog.Size = new System.Drawing.Size(243, 22);
            this.menuLog.Text = "Log";
            this.menuLog.Click += new System.EventHandler(this.logToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(240, 6);
            // 
            // parâmetrosToolStripMenuItem
            // 
            this.parâmetrosToolStripMenuItem.Name = "parâmetrosToolStripMenuItem";
            this.parâmetrosToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.parâmetrosToolStripMenuItem.Text = "Parâmetros";
            this.parâmetrosToolStripMenuItem.Click += new System.EventHandler(this.parâmetrosToolStripMenuItem_Click);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.backupToolStripMenuItem.Text = "Backup";
            this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // restaurarBackupToolStripMenuItem
            // 
            this.restaurarBackupToolStripMenuItem.Name = "restaurarBackupToolStripMenuItem";
            this.restaurarBackupToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.restaurarBackupToolStripMenuItem.Text = "Restaurar Backup";
            this.restaurarBackupToolStripMenuItem.Click += new System.EventHandler(this.restaurarBackupToolStripMenuItem_Click);
            // 
            // impressorasToolStripMenuItem
            // 
            this.impressorasToolStripMenuItem.Name = "impressorasToolStripMenuItem";
            this.impressorasToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.impressorasToolStripMenuItem.Text = "Impressoras";
            this.impressorasToolStripMenuItem.Click += new System.EventHandler(this.impressorasToolStripMenuItem_Click);
            // 
            // parâmetroDinâmicoToolStripMenuItem
            // 
            this.parâmetroDinâmicoToolStripMenuItem.Name = "parâmetroDinâmicoToolStripMenuItem";
            this.parâmetroDinâmicoToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.parâmetroDinâmicoToolStripMenuItem.Text = "Parâmetro Dinâmico";
            this.parâmetroDinâmicoToolStripMenuItem.Click += new System.EventHandler(this.parâmetroDinâmicoToolStripMenuItem_Click);
            // 
            // integraçõesToolStripMenuItem
            // 
            this.integraçõesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ifoodToolStripMenuItem});
            this.integraçõesToolStripMenuItem.Name = "integraçõesToolStripMenuItem";
            this.integraçõesToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.integraçõesToolStripMenuItem.Text = "Integrações";
            // 
            // ifoodToolStripMenuItem
            // 
            this.ifoodToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configuraçãoIfoodToolStripMenuItem});
            this.ifoodToolStripMenuItem.Name = "ifoodToolStripMenuItem";
            this.ifoodToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.ifoodToolStripMenuItem.Text = "Ifood";
            this.ifoodToolStripMenuItem.Click += new System.EventHandler(this.ifoodToolStripMenuItem_Click);
            // 
            // configuraçãoIfoodToolStripMenuItem
            // 
            this.configuraçãoIfoodToolStripMenuItem.Name = "configuraçãoIfoodToolStripMenuItem";
            this.configuraçãoIfoodToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.configuraçãoIfoodToolStripMenuItem.Text = "Configuração Ifood";
            this.configuraçãoIfoodToolStripMenuItem.Click += new System.EventHandler(this.configuraçãoIfoodToolStripMenuItem_Click);
            // 
            // verificarAtualizaçãoToolStripMenuItem
            // 
            this.verificarAtualizaçãoToolStripMenuItem.Name = "verificarAtualizaçãoToolStripMenuItem";
            this.verificarAtualizaçãoToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.verificarAtualizaçãoToolStripMenuItem.Text = "Verificar Atualização";
            this.verificarAtualizaçãoToolStripMenuItem.Click += new System.EventHandler(this.verificarAtualizaçãoToolStripMenuItem_Click);
            // 
            // scanntechToolStripMenuItem
            // 
            this.scanntechToolStripMenuItem.Name = "scanntechToolStripMenuItem";
            this.scanntechToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.scanntechToolStripMenuItem.Text = "Scanntech";
            this.scanntechToolStripMenuItem.Click += new System.EventHandler(this.scanntechToolStripMenuItem_Click);
            // 
            // iAToolStripMenuItem
            // 
            this.iAToolStripMenuItem.Name = "iAToolStripMenuItem";
            this.iAToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.iAToolStripMenuItem.Text = "IA";
            this.iAToolStripMenuItem.Click += new System.EventHandler(this.iAToolStripMenuItem_Click);
            // 
            // agendamentoToolStripMenuItem
            // 
            this.agendamentoToolStripMenuItem.Name = "agendamentoToolStripMenuItem";
            this.agendamentoToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.agendamentoToolStripMenuItem.Text = "Agendamento";
            this.agendamentoToolStripMenuItem.Click += new System.EventHandler(this.agendamentoToolStripMenuItem_Click);
            // 
            // fechamentoPedidoClienteToolStripMenuItem
            // 
            this.fechamentoPedidoClienteToolStripMenuItem.Name = "fechamentoPedidoClienteToolStripMenuItem";
            this.fechamentoPedidoClienteToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.fechamentoPedidoClienteToolStripMenuItem.Text = "Fechamento Pedido Cliente";
            this.fechamentoPedidoClienteToolStripMenuItem.Click += new System.EventHandler(this.fechamentoPedidoClienteToolStripMenuItem_Click);
            // 
            // controleDePagamentoToolStripMenuItem
            // 
            this.controleDePagamentoToolStripMenuItem.Name = "controleDePagamentoToolStripMenuItem";
            this.controleDePagamentoToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.controleDePagamentoToolStripMenuItem.Text = "Controle de Pagamento";
            this.controleDePagamentoToolStripMenuItem.Click += new System.EventHandler(this.controleDePagamentoToolStripMenuItem_Click);
            // 
            // controleDeTranspoToolStripMenuItem
            // 
            this.controleDeTranspoToolStripMenuItem.Name = "controleDeTranspoToolStripMenuItem";
            this.controleDeTranspoToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.controleDeTranspoToolStripMenuItem.Text = "Controle de Transporte";
            this.controleDeTranspoToolStripMenuItem.Click += new System.EventHandler(this.controleDeTranspoToolStripMenuItem_Click);
            // 
            // marketingToolStripMenuItem
            // 
            this.marketingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.criarAnúncioToolStripMenuItem,
            this.agendarPostToolStripMenuItem});
            this.marketingToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.marketingToolStripMenuItem.Name = "marketingToolStripMenuItem";
            this.marketingToolStripMenuItem.Size = new System.Drawing.Size(80, 21);
            this.marketingToolStripMenuItem.Text = "Marketing";
            // 
            // criarAnúncioToolStripMenuItem
            // 
            this.criarAnúncioToolStripMenuItem.Name = "criarAnúncioToolStripMenuItem";
            this.criarAnúncioToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.criarAnúncioToolStripMenuItem.Text = "Criar Anúncio";
            this.criarAnúncioToolStripMenuItem.Click += new System.EventHandler(this.criarAnúncioToolStripMenuItem_Click);
            // 
            // agendarPostToolStripMenuItem
            // 
            this.agendarPostToolStripMenuItem.Name = "agendarPostToolStripMenuItem";
            this.agendarPostToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.agendarPostToolStripMenuItem.Text = "Postar";
            this.agendarPostToolStripMenuItem.Visible = false;
            this.agendarPostToolStripMenuItem.Click += new System.EventHandler(this.agendarPostToolStripMenuItem_Click);
            // 
            // precificaçãoToolStripMenuItem
            // 
            this.precificaçãoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.incentivoToolStripMenuItem1,
            this.promoçãoToolStripMenuItem,
            this.precificaçãoToolStripMenuItem1,
            this.bonificaçãoToolStripMenuItem,
            this.descontoProgressivoToolStripMenuItem});
            this.precificaçãoToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.precificaçãoToolStripMenuItem.Name = "precificaçãoToolStripMenuItem";
            this.precificaçãoToolStripMenuItem.Size = new System.Drawing.Size(97, 21);
            this.precificaçãoToolStripMenuItem.Text = "Precificação";
            // 
            // incentivoToolStripMenuItem1
            // 
            this.incentivoToolStripMenuItem1.Enabled = false;
            this.incentivoToolStripMenuItem1.Name = "incentivoToolStripMenuItem1";
            this.incentivoToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.incentivoToolStripMenuItem1.Text = "Incentivo";
            this.incentivoToolStripMenuItem1.Click += new System.EventHandler(this.incentivoToolStripMenuItem1_Click);
            // 
            // promoçãoToolStripMenuItem
            // 
            this.promoçãoToolStripMenuItem.Name = "promoçãoToolStripMenuItem";
            this.promoçãoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.promoçãoToolStripMenuItem.Text = "Promoção";
            this.promoçãoToolStripMenuItem.Click += new System.EventHandler(this.promoçãoToolStripMenuItem_Click);
            // 
            // precificaçãoToolStripMenuItem1
            // 
            this.precificaçãoToolStripMenuItem1.Name = "precificaçãoToolStripMenuItem1";
            this.precificaçãoToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.precificaçãoToolStripMenuItem1.Text = "Precificação";
            this.precificaçãoToolStripMenuItem1.Click += new System.EventHandler(this.precificaçãoToolStripMenuItem1_Click);
            // 
            // bonificaçãoToolStripMenuItem
            // 
            this.bonificaçãoToolStripMenuItem.Enabled = false;
            this.bonificaçãoToolStripMenuItem.Name = "bonificaçãoToolStripMenuItem";
            this.bonificaçãoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.bonificaçãoToolStripMenuItem.Text = "Bonificação";
            this.bonificaçãoToolStripMenuItem.Click += new System.EventHandler(this.bonificaçãoToolStripMenuItem_Click);
            // 
            // descontoProgressivoToolStripMenuItem
            // 
            this.descontoProgressivoToolStripMenuItem.Name = "descontoProgressivoToolStripMenuItem";
            this.descontoProgressivoToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.descontoProgressivoToolStripMenuItem.Text = "Desconto Progressivo";
            this.descontoProgressivoToolStripMenuItem.Click += new System.EventHandler(this.descontoProgressivoToolStripMenuItem_Click);
            // 
            // mudarEmpresaToolStripMenuItem
            // 
            this.mudarEmpresaToolStripMenuItem.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mudarEmpresaToolStripMenuItem.Name = "mudarEmpresaToolStripMenuItem";
            this.mudarEmpresaToolStripMenuItem.Size = new System.Drawing.Size(111, 21);
            this.mudarEmpresaToolStripMenuItem.Text = "Mudar Empresa";
            this.mudarEmpresaToolStripMenuItem.Click += new System.EventHandler(this.mudarEmpresaToolStripMenuItem_Click);
            // 
            // suporteToolStripMenuItem
            // 
            this.suporteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acessoRemotoToolStripMenuItem,
            this.solicitarSuporteToolStripMenuItem,
            this.centralDeTicketsToolStripMenuItem});
            this.suporteToolStripMenuItem.Name = "suporteToolStripMenuItem";
            this.suporteToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.suporteToolStripMenuItem.Text = "Suporte";
            // 
            // acessoRemotoToolStripMenuItem
            // 
            this.acessoRemotoToolStripMenuItem.Name = "acessoRemotoToolStripMenuItem";
            this.acessoRemotoToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.acessoRemotoToolStripMenuItem.Text = "Acesso Remoto";
            this.acessoRemotoToolStripMenuItem.Click += new System.EventHandler(this.acessoRemotoToolStripMenuItem_Click);
            // 
            // solicitarSuporteToolStripMenuItem
            // 
            this.solicitarSuporteToolStripMenuItem.Name = "solicitarSuporteToolStripMenuItem";
            this.solicitarSuporteToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.solicitarSuporteToolStripMenuItem.Text = "Solicitar Suporte";
            this.solicitarSuporteToolStripMenuItem.Click += new System.EventHandler(this.solicitarSuporteToolStripMenuItem_Click);
            // 
            // centralDeTicketsToolStripMenuItem
            // 
            this.centralDeTicketsToolStripMenuItem.Name = "centralDeTicketsToolStripMenuItem";
            this.centralDeTicketsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.centralDeTicketsToolStripMenuItem.Text = "Central de Chamados";
            this.centralDeTicketsToolStripMenuItem.Click += new System.EventHandler(this.centralDeTicketsToolStripMenuItem_Click);
            // 
            // obvaNoToolStripMenuItem
            // 
            this.obvaNoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importarProdutosToolStripMenuItem,
            this.acertaSaldoBancosToolStripMenuItem,
            this.acertaSaldoEstoqueToolStripMenuItem,
            this.importarClientesXMLToolStripMenuItem,
            this.atualizarNCMPeloEANToolStripMenuItem,
            this.importarJSONClassTribToolStripMenuItem,
            this.queryToolStripMenuItem,
            this.chatToolStripMenuItem,
            this.parametrosToolStripMenuItem,
            this.parametrosDinâmicosToolStripMenuItem,
            this.desigerEtiquetaNovaToolStripMenuItem,
            this.selecionarProdutoEtiquetaNovaToolStripMenuItem,
            this.importarClientesToolStripMenuItem});
            this.obvaNoToolStripMenuItem.Name = "obvaNoToolStripMenuItem";
            this.obvaNoToolStripMenuItem.Size = new System.Drawing.Size(77, 21);
            this.obvaNoToolStripMenuItem.Text = "ObvaNo";
            // 
            // importarProdutosToolStripMenuItem
            // 
            this.importarProdutosToolStripMenuItem.Name = "importarProdutosToolStripMenuItem";
            this.importarProdutosToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.importarProdutosToolStripMenuItem.Text = "Importar Produtos";
            this.importarProdutosToolStripMenuItem.Click += new System.EventHandler(this.importarProdutosToolStripMenuItem_Click);
            // 
            // acertaSaldoBancosToolStripMenuItem
            // 
            this.acertaSaldoBancosToolStripMenuItem.Name = "acertaSaldoBancosToolStripMenuItem";
            this.acertaSaldoBancosToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.acertaSaldoBancosToolStripMenuItem.Text = "Acerta Saldo Bancos";
            this.acertaSaldoBancosToolStripMenuItem.Click += new System.EventHandler(this.acertaSaldoBancosToolStripMenuItem_Click);
            // 
            // acertaSaldoEstoqueToolStripMenuItem
            // 
            this.acertaSaldoEstoqueToolStripMenuItem.Name = "acertaSaldoEstoqueToolStripMenuItem";
            this.acertaSaldoEstoqueToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.acertaSaldoEstoqueToolStripMenuItem.Text = "Acerta Saldo Estoque";
            this.acertaSaldoEstoqueToolStripMenuItem.Click += new System.EventHandler(this.acertaSaldoEstoqueToolStripMenuItem_Click);
            // 
            // importarClientesXMLToolStripMenuItem
            // 
            this.importarClientesXMLToolStripMenuItem.Name = "importarClientesXMLToolStripMenuItem";
            this.importarClientesXMLToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.importarClientesXMLToolStripMenuItem.Text = "Importar Clientes XML";
            this.importarClientesXMLToolStripMenuItem.Click += new System.EventHandler(this.importarClientesXMLToolStripMenuItem_Click);
            // 
            // atualizarNCMPeloEANToolStripMenuItem
            // 
            this.atualizarNCMPeloEANToolStripMenuItem.Name = "atualizarNCMPeloEANToolStripMenuItem";
            this.atualizarNCMPeloEANToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.atualizarNCMPeloEANToolStripMenuItem.Text = "Atualizar NCM pelo EAN";
            this.atualizarNCMPeloEANToolStripMenuItem.Click += new System.EventHandler(this.atualizarNCMPeloEANToolStripMenuItem_Click);
            // 
            // importarJSONClassTribToolStripMenuItem
            // 
            this.importarJSONClassTribToolStripMenuItem.Name = "importarJSONClassTribToolStripMenuItem";
            this.importarJSONClassTribToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.importarJSONClassTribToolStripMenuItem.Text = "Importar JSON Class Trib";
            this.importarJSONClassTribToolStripMenuItem.Click += new System.EventHandler(this.importarJSONClassTribToolStripMenuItem_Click);
            // 
            // queryToolStripMenuItem
            // 
            this.queryToolStripMenuItem.Name = "queryToolStripMenuItem";
            this.queryToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.queryToolStripMenuItem.Text = "Query";
            this.queryToolStripMenuItem.Click += new System.EventHandler(this.queryToolStripMenuItem_Click);
            // 
            // chatToolStripMenuItem
            // 
            this.chatToolStripMenuItem.Name = "chatToolStripMenuItem";
            this.chatToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.chatToolStripMenuItem.Text = "Chat";
            this.chatToolStripMenuItem.Click += new System.EventHandler(this.chatToolStripMenuItem_Click_1);
            // 
            // parametrosToolStripMenuItem
            // 
            this.parametrosToolStripMenuItem.Name = "parametrosToolStripMenuItem";
            this.parametrosToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.parametrosToolStripMenuItem.Text = "Parametros";
            this.parametrosToolStripMenuItem.Click += new System.EventHandler(this.parametrosToolStripMenuItem_Click);
            // 
            // parametrosDinâmicosToolStripMenuItem
            // 
            this.parametrosDinâmicosToolStripMenuItem.Name = "parametrosDinâmicosToolStripMenuItem";
            this.parametrosDinâmicosToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.parametrosDinâmicosToolStripMenuItem.Text = "Parametros Dinâmicos";
            this.parametrosDinâmicosToolStripMenuItem.Click += new System.EventHandler(this.parametrosDinâmicosToolStripMenuItem_Click);
            // 
            // desigerEtiquetaNovaToolStripMenuItem
            // 
            this.desigerEtiquetaNovaToolStripMenuItem.Name = "desigerEtiquetaNovaToolStripMenuItem";
            this.desigerEtiquetaNovaToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.desigerEtiquetaNovaToolStripMenuItem.Text = "Desiger Etiqueta Nova";
            this.desigerEtiquetaNovaToolStripMenuItem.Click += new System.EventHandler(this.desigerEtiquetaNovaToolStripMenuItem_Click);
            // 
            // selecionarProdutoEtiquetaNovaToolStripMenuItem
            // 
            this.selecionarProdutoEtiquetaNovaToolStripMenuItem.Name = "selecionarProdutoEtiquetaNovaToolStripMenuItem";
            this.selecionarProdutoEtiquetaNovaToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.selecionarProdutoEtiquetaNovaToolStripMenuItem.Text = "Selecionar Produto Etiqueta Nova";
            this.selecionarProdutoEtiquetaNovaToolStripMenuItem.Click += new System.EventHandler(this.selecionarProdutoEtiquetaNovaToolStripMenuItem_Click);
            // 
            // importarClientesToolStripMenuItem
            // 
            this.importarClientesToolStripMenuItem.Name = "importarClientesToolStripMenuItem";
            this.importarClientesToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.importarClientesToolStripMenuItem.Text = "Importar Clientes";
            this.importarClientesToolStripMenuItem.Click += new System.EventHandler(this.importarClientesToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.White;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel8,
            this.lbUsuario,
            this.toolStripStatusLabel9,
            this.lbEmpresa,
            this.toolStripStatusLabel1,
            this.toolVersao,
            this.toolStripStatusLabel2,
            this.lblBanco,
            this.toolStripStatusLabel3,
            this.lblServidor,
            this.toolMensagem});
            this.statusStrip1.Location = new System.Drawing.Point(0, 710);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1217, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel8
            // 
            this.toolStripStatusLabel8.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel8.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel8.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel8.Name = "toolStripStatusLabel8";
            this.toolStripStatusLabel8.Size = new System.Drawing.Size(109, 17);
            this.toolStripStatusLabel8.Text = "Usuário Logado:  ";
            this.toolStripStatusLabel8.Click += new System.EventHandler(this.toolStripStatusLabel8_Click);
            // 
            // lbUsuario
            // 
            this.lbUsuario.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUsuario.ForeColor = System.Drawing.Color.Black;
            this.lbUsuario.Name = "lbUsuario";
            this.lbUsuario.Size = new System.Drawing.Size(11, 17);
            this.lbUsuario.Text = ".";
            // 
            // toolStripStatusLabel9
            // 
            this.toolStripStatusLabel9.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel9.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel9.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel9.Name = "toolStripStatusLabel9";
            this.toolStripStatusLabel9.Size = new System.Drawing.Size(64, 17);
            this.toolStripStatusLabel9.Text = "Empresa: ";
            // 
            // lbEmpresa
            // 
            this.lbEmpresa.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEmpresa.ForeColor = System.Drawing.Color.Black;
            this.lbEmpresa.Name = "lbEmpresa";
            this.lbEmpresa.Size = new System.Drawing.Size(11, 17);
            this.lbEmpresa.Text = ".";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLabel1.Text = "Versão:";
            // 
            // toolVersao
            // 
            this.toolVersao.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolVersao.ForeColor = System.Drawing.Color.Black;
            this.toolVersao.Name = "toolVersao";
            this.toolVersao.Size = new System.Drawing.Size(11, 17);
            this.toolVersao.Text = ".";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel2.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(49, 17);
            this.toolStripStatusLabel2.Text = "Banco:";
            // 
            // lblBanco
            // 
            this.lblBanco.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBanco.ForeColor = System.Drawing.Color.Black;
            this.lblBanco.Name = "lblBanco";
            this.lblBanco.Size = new System.Drawing.Size(60, 17);
            this.lblBanco.Text = "lblBanco";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel3.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(61, 17);
            this.toolStripStatusLabel3.Text = "Servidor:";
            // 
            // lblServidor
            // 
            this.lblServidor.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServidor.ForeColor = System.Drawing.Color.Black;
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new System.Drawing.Size(72, 17);
            this.lblServidor.Text = "lblServidor";
            // 
            // toolMensagem
            // 
            this.toolMensagem.Name = "toolMensagem";
            this.toolMensagem.Size = new System.Drawing.Size(0, 17);
            // 
            // tableAdapterManager1
            // 
            this.tableAdapterManager1.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager1.ClienteTableAdapter = null;
            this.tableAdapterManager1.Connection = null;
            this.tableAdapterManager1.UpdateOrder = Principal.crmDataSet1TableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // imgListAtalhos
            // 
            this.imgListAtalhos.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAtalhos.ImageStream")));
            this.imgListAtalhos.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAtalhos.Images.SetKeyName(0, "produto.png");
            this.imgListAtalhos.Images.SetKeyName(1, "forn.png");
            this.imgListAtalhos.Images.SetKeyName(2, "carrinho.png");
            this.imgListAtalhos.Images.SetKeyName(3, "vendas.png");
            this.imgListAtalhos.Images.SetKeyName(4, "saco.png");
            this.imgListAtalhos.Images.SetKeyName(5, "saco.png");
            this.imgListAtalhos.Images.SetKeyName(6, "cli.png");
            this.imgListAtalhos.Images.SetKeyName(7, "nota.png");
            this.imgListAtalhos.Images.SetKeyName(8, "rec.png");
            this.imgListAtalhos.Images.SetKeyName(9, "pag.png");
            this.imgListAtalhos.Images.SetKeyName(10, "banco.png");
            this.imgListAtalhos.Images.SetKeyName(11, "merc.png");
            this.imgListAtalhos.Images.SetKeyName(12, "empresa.png");
            this.imgListAtalhos.Images.SetKeyName(13, "grafico.png");
            this.imgListAtalhos.Images.SetKeyName(14, "servico-tecnico.png");
            this.imgListAtalhos.Images.SetKeyName(15, "bater-papo.png");
            this.imgListAtalhos.Images.SetKeyName(16, "bate-papo.png");
            this.imgListAtalhos.Images.SetKeyName(17, "bater-papo (1).png");
            this.imgListAtalhos.Images.SetKeyName(18, "iconefechamento.png");
            this.imgListAtalhos.Images.SetKeyName(19, "Eli");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnFechamentoVendas);
            this.panel1.Controls.Add(this.btnOS);
            this.panel1.Controls.Add(this.btnEntradaMercadoria);
            this.panel1.Controls.Add(this.btnBancos);
            this.panel1.Controls.Add(this.btnBaixaPagar);
            this.panel1.Controls.Add(this.btnBaixaReceber);
            this.panel1.Controls.Add(this.btnNotaFiscal);
            this.panel1.Controls.Add(this.btnVendas);
            this.panel1.Controls.Add(this.btnPDV);
            this.panel1.Controls.Add(this.btnFornecedor);
            this.panel1.Controls.Add(this.btnProduto);
            this.panel1.Controls.Add(this.btnCliente);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(129, 685);
            this.panel1.TabIndex = 180;
            // 
            // btnFechamentoVendas
            // 
            this.btnFechamentoVendas.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnFechamentoVendas.FlatAppearance.BorderSize = 0;
            this.btnFechamentoVendas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFechamentoVendas.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnFechamentoVendas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFechamentoVendas.ImageKey = "iconefechamento.png";
            this.btnFechamentoVendas.ImageList = this.imgListAtalhos;
            this.btnFechamentoVendas.Location = new System.Drawing.Point(0, 536);
            this.btnFechamentoVendas.Name = "btnFechamentoVendas";
            this.btnFechamentoVendas.Size = new System.Drawing.Size(129, 36);
            this.btnFechamentoVendas.TabIndex = 186;
            this.btnFechamentoVendas.Text = "Fech. Vendas";
            this.btnFechamentoVendas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFechamentoVendas.UseVisualStyleBackColor = true;
            this.btnFechamentoVendas.Click += new System.EventHandler(this.fechamentoVendasToolStripMenuItem_Click);
            // 
            // btnOS
            // 
            this.btnOS.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnOS.FlatAppearance.BorderSize = 0;
            this.btnOS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOS.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnOS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOS.ImageKey = "servico-tecnico.png";
            this.btnOS.ImageList = this.imgListAtalhos;
            this.btnOS.Location = new System.Drawing.Point(0, 500);
            this.btnOS.Name = "btnOS";
            this.btnOS.Size = new System.Drawing.Size(129, 36);
            this.btnOS.TabIndex = 185;
            this.btnOS.Text = "Ordem Servi";
            this.btnOS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOS.UseVisualStyleBackColor = true;
            this.btnOS.Click += new System.EventHandler(this.btnOS_Click);
            // 
            // btnEntradaMercadoria
            // 
            this.btnEntradaMercadoria.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnEntradaMercadoria.FlatAppearance.BorderSize = 0;
            this.btnEntradaMercadoria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEntradaMercadoria.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnEntradaMercadoria.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEntradaMercadoria.ImageKey = "merc.png";
            this.btnEntradaMercadoria.ImageList = this.imgListAtalhos;
            this.btnEntradaMercadoria.Location = new System.Drawing.Point(0, 464);
            this.btnEntradaMercadoria.Name = "btnEntradaMercadoria";
            this.btnEntradaMercadoria.Size = new System.Drawing.Size(129, 36);
            this.btnEntradaMercadoria.TabIndex = 11;
            this.btnEntradaMercadoria.Text = "Ent. Mercad";
            this.btnEntradaMercadoria.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEntradaMercadoria.UseVisualStyleBackColor = true;
            this.btnEntradaMercadoria.Click += new System.EventHandler(this.btnEntradaMercadoria_Click);
            // 
            // btnBancos
            // 
            this.btnBancos.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnBancos.FlatAppearance.BorderSize = 0;
            this.btnBancos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBancos.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBancos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBancos.ImageKey = "banco.png";
            this.btnBancos.ImageList = this.imgListAtalhos;
            this.btnBancos.Location = new System.Drawing.Point(0, 428);
            this.btnBancos.Name = "btnBancos";
            this.btnBancos.Size = new System.Drawing.Size(129, 36);
            this.btnBancos.TabIndex = 10;
            this.btnBancos.Text = "Bancos";
            this.btnBancos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBancos.UseVisualStyleBackColor = true;
            this.btnBancos.Click += new System.EventHandler(this.btnBancos_Click);
            // 
            // btnBaixaPagar
            // 
            this.btnBaixaPagar.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnBaixaPagar.FlatAppearance.BorderSize = 0;
            this.btnBaixaPagar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaixaPagar.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBaixaPagar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaixaPagar.ImageKey = "pag.png";
            this.btnBaixaPagar.ImageList = this.imgListAtalhos;
            this.btnBaixaPagar.Location = new System.Drawing.Point(0, 392);
            this.btnBaixaPagar.Name = "btnBaixaPagar";
            this.btnBaixaPagar.Size = new System.Drawing.Size(129, 36);
            this.btnBaixaPagar.TabIndex = 9;
            this.btnBaixaPagar.Text = "BX Pagar";
            this.btnBaixaPagar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBaixaPagar.UseVisualStyleBackColor = true;
            this.btnBaixaPagar.Click += new System.EventHandler(this.btnBaixaPagar_Click);
            // 
            // btnBaixaReceber
            // 
            this.btnBaixaReceber.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnBaixaReceber.FlatAppearance.BorderSize = 0;
            this.btnBaixaReceber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaixaReceber.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBaixaReceber.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaixaReceber.ImageKey = "rec.png";
            this.btnBaixaReceber.ImageList = this.imgListAtalhos;
            this.btnBaixaReceber.Location = new System.Drawing.Point(0, 356);
            this.btnBaixaReceber.Name = "btnBaixaReceber";
            this.btnBaixaReceber.Size = new System.Drawing.Size(129, 36);
            this.btnBaixaReceber.TabIndex = 8;
            this.btnBaixaReceber.Text = "BX Receber";
            this.btnBaixaReceber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBaixaReceber.UseVisualStyleBackColor = true;
            this.btnBaixaReceber.Click += new System.EventHandler(this.btnBaixaReceber_Click);
            // 
            // btnNotaFiscal
            // 
            this.btnNotaFiscal.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnNotaFiscal.FlatAppearance.BorderSize = 0;
            this.btnNotaFiscal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNotaFiscal.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNotaFiscal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNotaFiscal.ImageKey = "nota.png";
            this.btnNotaFiscal.ImageList = this.imgListAtalhos;
            this.btnNotaFiscal.Location = new System.Drawing.Point(0, 320);
            this.btnNotaFiscal.Name = "btnNotaFiscal";
            this.btnNotaFiscal.Size = new System.Drawing.Size(129, 36);
            this.btnNotaFiscal.TabIndex = 7;
            this.btnNotaFiscal.Text = "Nota Fiscal";
            this.btnNotaFiscal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNotaFiscal.UseVisualStyleBackColor = true;
            this.btnNotaFiscal.Click += new System.EventHandler(this.btnNotaFiscal_Click);
            // 
            // btnVendas
            // 
            this.btnVendas.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnVendas.FlatAppearance.BorderSize = 0;
            this.btnVendas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVendas.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnVendas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVendas.ImageKey = "saco.png";
            this.btnVendas.ImageList = this.imgListAtalhos;
            this.btnVendas.Location = new System.Drawing.Point(0, 284);
            this.btnVendas.Name = "btnVendas";
            this.btnVendas.Size = new System.Drawing.Size(129, 36);
            this.btnVendas.TabIndex = 6;
            this.btnVendas.Text = "Vendas";
            this.btnVendas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnVendas.UseVisualStyleBackColor = true;
            this.btnVendas.Click += new System.EventHandler(this.btnVendas_Click);
            // 
            // btnPDV
            // 
            this.btnPDV.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPDV.FlatAppearance.BorderSize = 0;
            this.btnPDV.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPDV.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnPDV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPDV.ImageKey = "carrinho.png";
            this.btnPDV.ImageList = this.imgListAtalhos;
            this.btnPDV.Location = new System.Drawing.Point(0, 248);
            this.btnPDV.Name = "btnPDV";
            this.btnPDV.Size = new System.Drawing.Size(129, 36);
            this.btnPDV.TabIndex = 5;
            this.btnPDV.Text = "PDV";
            this.btnPDV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPDV.UseVisualStyleBackColor = true;
            this.btnPDV.Click += new System.EventHandler(this.btnPDV_Click);
            // 
            // btnFornecedor
            // 
            this.btnFornecedor.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnFornecedor.FlatAppearance.BorderSize = 0;
            this.btnFornecedor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFornecedor.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnFornecedor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFornecedor.ImageKey = "forn.png";
            this.btnFornecedor.ImageList = this.imgListAtalhos;
            this.btnFornecedor.Location = new System.Drawing.Point(0, 212);
            this.btnFornecedor.Name = "btnFornecedor";
            this.btnFornecedor.Size = new System.Drawing.Size(129, 36);
            this.btnFornecedor.TabIndex = 4;
            this.btnFornecedor.Text = "Fornecedor";
            this.btnFornecedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFornecedor.UseVisualStyleBackColor = true;
            this.btnFornecedor.Click += new System.EventHandler(this.btnFornecedor_Click);
            // 
            // btnProduto
            // 
            this.btnProduto.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnProduto.FlatAppearance.BorderSize = 0;
            this.btnProduto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProduto.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnProduto.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProduto.ImageKey = "produto.png";
            this.btnProduto.ImageList = this.imgListAtalhos;
            this.btnProduto.Location = new System.Drawing.Point(0, 176);
            this.btnProduto.Name = "btnProduto";
            this.btnProduto.Size = new System.Drawing.Size(129, 36);
            this.btnProduto.TabIndex = 3;
            this.btnProduto.Text = "Produto";
            this.btnProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnProduto.UseVisualStyleBackColor = true;
            this.btnProduto.Click += new System.EventHandler(this.btnProduto_Click);
            // 
            // btnCliente
            // 
            this.btnCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnCliente.FlatAppearance.BorderSize = 0;
            this.btnCliente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCliente.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCliente.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCliente.ImageKey = "cli.png";
            this.btnCliente.ImageList = this.imgListAtalhos;
            this.btnCliente.Location = new System.Drawing.Point(0, 140);
            this.btnCliente.Name = "btnCliente";
            this.btnCliente.Size = new System.Drawing.Size(129, 36);
            this.btnCliente.TabIndex = 2;
            this.btnCliente.Text = "Cliente";
            this.btnCliente.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCliente.UseVisualStyleBackColor = true;
            this.btnCliente.Click += new System.EventHandler(this.btnCliente_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.panelPersonalizado19);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(129, 140);
            this.panel2.TabIndex = 1;
            // 
            // panelPersonalizado19
            // 
            this.panelPersonalizado19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(150)))), ((int)(((byte)(170)))));
            this.panelPersonalizado19.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado19.BorderWidth = 1;
            this.panelPersonalizado19.Controls.Add(this.picLogo);
            this.panelPersonalizado19.Controls.Add(this.lblEmpresaReduzido);
            this.panelPersonalizado19.Controls.Add(this.panelPersonalizado21);
            this.panelPersonalizado19.CornerRadius = 20;
            this.panelPersonalizado19.Location = new System.Drawing.Point(1, 1);
            this.panelPersonalizado19.Name = "panelPersonalizado19";
            this.panelPersonalizado19.Size = new System.Drawing.Size(128, 139);
            this.panelPersonalizado19.TabIndex = 663;
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.White;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
            this.picLogo.Location = new System.Drawing.Point(8, 11);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(111, 67);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 658;
            this.picLogo.TabStop = false;
            // 
            // lblEmpresaReduzido
            // 
            this.lblEmpresaReduzido.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(150)))), ((int)(((byte)(170)))));
            this.lblEmpresaReduzido.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblEmpresaReduzido.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEmpresaReduzido.ForeColor = System.Drawing.Color.White;
            this.lblEmpresaReduzido.Location = new System.Drawing.Point(0, 81);
            this.lblEmpresaReduzido.Multiline = true;
            this.lblEmpresaReduzido.Name = "lblEmpresaReduzido";
            this.lblEmpresaReduzido.Size = new System.Drawing.Size(129, 31);
            this.lblEmpresaReduzido.TabIndex = 3;
            this.lblEmpresaReduzido.Text = "OBVANO";
            this.lblEmpresaReduzido.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panelPersonalizado21
            // 
            this.panelPersonalizado21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalizado21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(100)))), ((int)(((byte)(148)))));
            this.panelPersonalizado21.BorderColor = System.Drawing.Color.Gray;
            this.panelPersonalizado21.BorderWidth = 1;
            this.panelPersonalizado21.Controls.Add(this.lblUsuario);
            this.panelPersonalizado21.CornerRadius = 20;
            this.panelPersonalizado21.Location = new System.Drawing.Point(-1, 111);
            this.panelPersonalizado21.Name = "panelPersonalizado21";
            this.panelPersonalizado21.Size = new System.Drawing.Size(129, 32);
            this.panelPersonalizado21.TabIndex = 657;
            // 
            // lblUsuario
            // 
            this.lblUsuario.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(100)))), ((int)(((byte)(148)))));
            this.lblUsuario.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblUsuario.Font = new System.Drawing.Font("Century Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblUsuario.ForeColor = System.Drawing.Color.White;
            this.lblUsuario.Location = new System.Drawing.Point(-4, 8);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(129, 14);
            this.lblUsuario.TabIndex = 4;
            this.lblUsuario.Text = "ADM";
            this.lblUsuario.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnAlertaOS
            // 
            this.btnAlertaOS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(150)))), ((int)(((byte)(170)))));
            this.btnAlertaOS.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAlertaOS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlertaOS.ForeColor = System.Drawing.Color.White;
            this.btnAlertaOS.Location = new System.Drawing.Point(0, 79);
            this.btnAlertaOS.Name = "btnAlertaOS";
            this.btnAlertaOS.Size = new System.Drawing.Size(92, 24);
            this.btnAlertaOS.TabIndex = 186;
            this.btnAlertaOS.Text = "Alerta OS";
            this.btnAlertaOS.UseVisualStyleBackColor = false;
            this.btnAlertaOS.Visible = false;
            this.btnAlertaOS.Click += new System.EventHandler(this.btnAlertaOS_Click);
            // 
            // btnLiberacaoAutomatica
            // 
            this.btnLiberacaoAutomatica.BackColor = System.Drawing.Color.Red;
            this.btnLiberacaoAutomatica.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnLiberacaoAutomatica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLiberacaoAutomatica.ForeColor = System.Drawing.Color.White;
            this.btnLiberacaoAutomatica.Location = new System.Drawing.Point(0, 40);
            this.btnLiberacaoAutomatica.Name = "btnLiberacaoAutomatica";
            this.btnLiberacaoAutomatica.Size = new System.Drawing.Size(92, 39);
            this.btnLiberacaoAutomatica.TabIndex = 184;
            this.btnLiberacaoAutomatica.Text = "Liberação Pendente";
            this.btnLiberacaoAutomatica.UseVisualStyleBackColor = false;
            this.btnLiberacaoAutomatica.Visible = false;
            this.btnLiberacaoAutomatica.VisibleChanged += new System.EventHandler(this.btnLiberacaoAutomatica_VisibleChanged);
            this.btnLiberacaoAutomatica.Click += new System.EventHandler(this.btnLiberacaoAutomatica_Click);
            // 
            // btnSugestaoCompra
            // 
            this.btnSugestaoCompra.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(150)))), ((int)(((byte)(170)))));
            this.btnSugestaoCompra.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSugestaoCompra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSugestaoCompra.ForeColor = System.Drawing.Color.White;
            this.btnSugestaoCompra.Location = new System.Drawing.Point(0, 0);
            this.btnSugestaoCompra.Name = "btnSugestaoCompra";
            this.btnSugestaoCompra.Size = new System.Drawing.Size(92, 40);
            this.btnSugestaoCompra.TabIndex = 183;
            this.btnSugestaoCompra.Text = "Produtos Compra";
            this.btnSugestaoCompra.UseVisualStyleBackColor = false;
            this.btnSugestaoCompra.Visible = false;
            this.btnSugestaoCompra.Click += new System.EventHandler(this.btnSugestaoCompra_Click);
            // 
            // panelNotificacoes
            // 
            this.panelNotificacoes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(150)))), ((int)(((byte)(170)))));
            this.panelNotificacoes.Controls.Add(this.btnAniversariantes);
            this.panelNotificacoes.Controls.Add(this.btnReceberAtraso);
            this.panelNotificacoes.Controls.Add(this.btnProdutoSemGiro);
            this.panelNotificacoes.Controls.Add(this.btnAlertaValidade);
            this.panelNotificacoes.Controls.Add(this.button1);
            this.panelNotificacoes.Controls.Add(this.btnAlertaOS);
            this.panelNotificacoes.Controls.Add(this.btnLiberacaoAutomatica);
            this.panelNotificacoes.Controls.Add(this.btnSugestaoCompra);
            this.panelNotificacoes.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelNotificacoes.Location = new System.Drawing.Point(1125, 25);
            this.panelNotificacoes.Name = "panelNotificacoes";
            this.panelNotificacoes.Size = new System.Drawing.Size(92, 685);
            this.panelNotificacoes.TabIndex = 182;
            // 
            // btnAniversariantes
            // 
            this.btnAniversariantes.BackColor = System.Drawing.Color.Aqua;
            this.btnAniversariantes.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAniversariantes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAniversariantes.ForeColor = System.Drawing.Color.Black;
            this.btnAniversariantes.Location = new System.Drawing.Point(0, 264);
            this.btnAniversariantes.Name = "btnAniversariantes";
            this.btnAniversariantes.Size = new System.Drawing.Size(92, 52);
            this.btnAniversariantes.TabIndex = 191;
            this.btnAniversariantes.Text = "Clientes Aniversariantes";
            this.btnAniversariantes.UseVisualStyleBackColor = false;
            this.btnAniversariantes.Visible = false;
            this.btnAniversariantes.Click += new System.EventHandler(this.btnAniversariantes_Click);
            // 
            // btnReceberAtraso
            // 
            this.btnReceberAtraso.BackColor = System.Drawing.Color.Aqua;
            this.btnReceberAtraso.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnReceberAtraso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReceberAtraso.ForeColor = System.Drawing.Color.Black;
            this.btnReceberAtraso.Location = new System.Drawing.Point(0, 203);
            this.btnReceberAtraso.Name = "btnReceberAtraso";
            this.btnReceberAtraso.Size = new System.Drawing.Size(92, 61);
            this.btnReceberAtraso.TabIndex = 190;
            this.btnReceberAtraso.Text = "Receber em Atraso";
            this.btnReceberAtraso.UseVisualStyleBackColor = false;
            this.btnReceberAtraso.Visible = false;
            this.btnReceberAtraso.Click += new System.EventHandler(this.btnReceberAtraso_Click);
            // 
            // btnProdutoSemGiro
            // 
            this.btnProdutoSemGiro.BackColor = System.Drawing.Color.Navy;
            this.btnProdutoSemGiro.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnProdutoSemGiro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProdutoSemGiro.ForeColor = System.Drawing.Color.White;
            this.btnProdutoSemGiro.Location = new System.Drawing.Point(0, 156);
            this.btnProdutoSemGiro.Name = "btnProdutoSemGiro";
            this.btnProdutoSemGiro.Size = new System.Drawing.Size(92, 47);
            this.btnProdutoSemGiro.TabIndex = 189;
            this.btnProdutoSemGiro.Text = "Produto sem Giro";
            this.btnProdutoSemGiro.UseVisualStyleBackColor = false;
            this.btnProdutoSemGiro.Visible = false;
            this.btnProdutoSemGiro.Click += new System.EventHandler(this.btnProdutoSemGiro_Click);
            // 
            // btnAlertaValidade
            // 
            this.btnAlertaValidade.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnAlertaValidade.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAlertaValidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlertaValidade.ForeColor = System.Drawing.Color.White;
            this.btnAlertaValidade.Location = new System.Drawing.Point(0, 103);
            this.btnAlertaValidade.Name = "btnAlertaValidade";
            this.btnAlertaValidade.Size = new System.Drawing.Size(92, 53);
            this.btnAlertaValidade.TabIndex = 188;
            this.btnAlertaValidade.Text = "Produto Próximo da Validade";
            this.btnAlertaValidade.UseVisualStyleBackColor = false;
            this.btnAlertaValidade.Visible = false;
            this.btnAlertaValidade.Click += new System.EventHandler(this.btnAlertaValidade_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(100)))), ((int)(((byte)(148)))));
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(3, 645);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 37);
            this.button1.TabIndex = 187;
            this.button1.Text = "Fechar Notificações";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // configuraçõesToolStripMenuItem
            // 
            this.configuraçõesToolStripMenuItem.Name = "configuraçõesToolStripMenuItem";
            this.configuraçõesToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.configuraçõesToolStripMenuItem.Text = "Configurações";
            this.configuraçõesToolStripMenuItem.Click += new System.EventHandler(this.configuraçõesToolStripMenuItem_Click);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1217, 732);
            this.Controls.Add(this.panelNotificacoes);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comercial";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPrincipal_FormClosed);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.Shown += new System.EventHandler(this.frmPrincipal_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPrincipal_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPrincipal_KeyPress);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelPersonalizado19.ResumeLayout(false);
            this.panelPersonalizado19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.panelPersonalizado21.ResumeLayout(false);
            this.panelPersonalizado21.PerformLayout();
            this.panelNotificacoes.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
