-- Release 220201: the base schema. Creates every table and column that the programs read and write,
-- except Parametros_tb's first columns (created with the database by VerificaExisteBanco) and the
-- columns that later releases add in AtualizacaoVersao (Usuario.BaixaCartao in 220202).

CREATE TABLE [Agenda] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodCRMC] int NULL,
    [CodEmp] int NULL,
    [DataAgendamento] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [EmailCliente] varchar(255) NULL,
    [HoraAgendamento] varchar(255) NULL,
    [MostrouAviso] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [Usuario] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [Agendamento] (
    [codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Data] datetime NULL,
    [DataHora] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Observacao] varchar(max) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [AgenteVendedor] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [Comissao] decimal(18,2) NULL,
    [Inativo] varchar(255) NULL,
    [Nome] varchar(255) NULL
);

CREATE TABLE [AnuncioC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Arte] varbinary(max) NULL
);

CREATE TABLE [BaixaReceber] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Acrescimo] decimal(18,2) NULL,
    [CodCaixaC] int NULL,
    [CodCliente] int NULL,
    [CodContaBancaria] int NULL,
    [CodEmp] int NULL,
    [CodigoVendaTEF] varchar(255) NULL,
    [DataBaixa] date NULL,
    [DataHoraBaixa] datetime NULL,
    [Desconto] decimal(18,2) NULL,
    [Estornado] varchar(255) NULL,
    [FormaPagamento] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [TituloCartaoGerado] varchar(255) NULL,
    [TituloCHPGerado] varchar(255) NULL,
    [TituloCHVGerado] varchar(255) NULL,
    [TituloPIXGerado] varchar(255) NULL,
    [Titulos] varchar(255) NULL,
    [UsuarioBaixa] varchar(255) NULL,
    [ValorBaixa] decimal(18,2) NULL
);

CREATE TABLE [BoletoBancario] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Aceite] varchar(255) NULL,
    [Agencia] varchar(255) NULL,
    [Ambiente] varchar(255) NULL,
    [ArquivoCRT] varchar(255) NULL,
    [ArquivoKEY] varchar(255) NULL,
    [Banco] varchar(255) NULL,
    [Carteira] varchar(255) NULL,
    [Cedente] varchar(255) NULL,
    [ClienteID] varchar(255) NULL,
    [ClienteSecret] varchar(255) NULL,
    [CodConta] int NULL,
    [CodigoTransmissao] varchar(255) NULL,
    [Convenio] varchar(255) NULL,
    [Desconto] decimal(18,2) NULL,
    [DiasMora] int NULL,
    [DiasMulta] int NULL,
    [DiasProtesto] int NULL,
    [DigitoAgencia] varchar(255) NULL,
    [DiretorioArquivoRemessa] varchar(255) NULL,
    [DiretorioArquivoRetorno] varchar(255) NULL,
    [DiretorioLogotipo] varchar(255) NULL,
    [Especie] varchar(255) NULL,
    [GravarLog] varchar(255) NULL,
    [HttpLib] varchar(255) NULL,
    [Impressora] varchar(255) NULL,
    [IndicadorPix] varchar(255) NULL,
    [Instrucao] varchar(max) NULL,
    [KeyUser] varchar(255) NULL,
    [LayoutCNAB] varchar(255) NULL,
    [LeCedenteRetorno] varchar(255) NULL,
    [Modalidade] varchar(255) NULL,
    [ModeloImpressora] varchar(255) NULL,
    [Mora] varchar(255) NULL,
    [MostrarPreview] varchar(255) NULL,
    [MostrarProgresso] varchar(255) NULL,
    [MostrarSetup] varchar(255) NULL,
    [Multa] decimal(18,2) NULL,
    [NomeArquivoPDF] varchar(255) NULL,
    [NomeArquivoRemessa] varchar(255) NULL,
    [NomeArquivoRetorno] varchar(255) NULL,
    [NossoNumero] varchar(255) NULL,
    [NumeroCopias] int NULL,
    [Operacao] varchar(255) NULL,
    [PathLog] varchar(255) NULL,
    [Scope] varchar(255) NULL,
    [SSLType] varchar(255) NULL,
    [TipoCarteira] varchar(255) NULL,
    [TipoDocumento] varchar(255) NULL,
    [Versao] int NULL
);

CREATE TABLE [BonificacaoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [DataFim] datetime NULL,
    [DataInicio] datetime NULL,
    [Descricao] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [BonificacaoProduto] (
    [CodBonificacaoC] int NULL,
    [CodProduto] int NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [CaixaC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [ConferidoCego] varchar(255) NULL,
    [data] datetime NULL,
    [DataHoraAbertura] datetime NULL,
    [DataHoraFechamento] datetime NULL,
    [DigitadoCHP] decimal(18,2) NULL,
    [DigitadoCHV] decimal(18,2) NULL,
    [DigitadoCRC] decimal(18,2) NULL,
    [DigitadoCRD] decimal(18,2) NULL,
    [DigitadoDIN] decimal(18,2) NULL,
    [DigitadoPIX] decimal(18,2) NULL,
    [EnviadoServidor] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [Terminal] int NULL,
    [UsuarioAbertura] varchar(255) NULL,
    [UsuarioFechamento] varchar(255) NULL
);

CREATE TABLE [CaixaD] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CHP] decimal(18,2) NULL,
    [CHV] decimal(18,2) NULL,
    [CodCaixaC] int NULL,
    [CodCli] int NULL,
    [CodDevolucaoC] int NULL,
    [CodMovimentacaoBancaria] int NULL,
    [CodOrdemServicoC] int NULL,
    [CodReceber] int NULL,
    [CodTicketC] int NULL,
    [CodTicketD] int NULL,
    [CodTrocaC] int NULL,
    [CodVenda] int NULL,
    [CRC] decimal(18,2) NULL,
    [CRD] decimal(18,2) NULL,
    [DataHora] datetime NULL,
    [DIN] decimal(18,2) NULL,
    [Historico] varchar(255) NULL,
    [NomeCli] varchar(255) NULL,
    [PIX] decimal(18,2) NULL,
    [Terminal] int NULL,
    [Tipo] varchar(255) NULL,
    [TKT] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [Cashback] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodVenda] int NULL,
    [DataHora] datetime NULL,
    [Historico] varchar(255) NULL,
    [Tipo] varchar(255) NULL,
    [Usuario] varchar(255) NULL,
    [Valor] decimal(18,2) NULL
);

CREATE TABLE [Categoria] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL,
    [ParentCodigo] int NULL
);

CREATE TABLE [CentroCusto] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [CFOP] (
    [CFOP] int NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [DescricaoCompleta] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [Checkout] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL,
    [IPCheckout] varchar(255) NULL
);

CREATE TABLE [Cidade] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CEP] varchar(255) NULL,
    [CodUF] int NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [IBGE] varchar(255) NULL,
    [Nome] varchar(255) NULL,
    [UF] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [ClassTributacao] (
    [ANEXO] varchar(255) NULL,
    [cClassTrib] varchar(255) NULL,
    [Credito_para] varchar(255) NULL,
    [CST] varchar(255) NULL,
    [DataAtualizacao] datetime NULL,
    [Descricao_cClassTrib] varchar(max) NULL,
    [Descricao_CST] varchar(max) NULL,
    [dFimVig] datetime NULL,
    [dIniVig] datetime NULL,
    [ind_CredPres] varchar(255) NULL,
    [ind_gEstornoCred] varchar(255) NULL,
    [ind_gTribRegular] varchar(255) NULL,
    [ind_RedutorBC] varchar(255) NULL,
    [indBPe] varchar(255) NULL,
    [indBPeTA] varchar(255) NULL,
    [indBPeTM] varchar(255) NULL,
    [indCTe] varchar(255) NULL,
    [indCTeOS] varchar(255) NULL,
    [indDERE] varchar(255) NULL,
    [indMono] varchar(255) NULL,
    [indMonoDif] varchar(255) NULL,
    [indMonoRet] varchar(255) NULL,
    [indMonoReten] varchar(255) NULL,
    [indNF3e] varchar(255) NULL,
    [indNFAg] varchar(255) NULL,
    [indNFCe] varchar(255) NULL,
    [indNFCom] varchar(255) NULL,
    [indNFe] varchar(255) NULL,
    [indNFeABI] varchar(255) NULL,
    [indNFGas] varchar(255) NULL,
    [indNFSe] varchar(255) NULL,
    [indNFSe_Via] varchar(255) NULL,
    [LC_214_25] varchar(max) NULL,
    [LC_Redacao] varchar(max) NULL,
    [Link] varchar(max) NULL,
    [Nome_cClassTrib] varchar(255) NULL,
    [pRedCBS] decimal(18,2) NULL,
    [pRedIBS] decimal(18,2) NULL,
    [TipoDeAliquota] varchar(255) NULL
);

-- Cliente's sixth column is Nome: the customer lookups of BaixaReceber and BaixaCartao read SELECT * by position.
CREATE TABLE [Cliente] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Apelido] varchar(255) NULL,
    [Bairro] varchar(255) NULL,
    [BloqueiaVendaCrediario] varchar(255) NULL DEFAULT 'N',
    [Celular] varchar(255) NULL,
    [Nome] varchar(255) NULL,
    [CEP] varchar(255) NULL,
    [Cidade] varchar(255) NULL,
    [CodCentroCusto] int NULL,
    [CodCidade] int NULL,
    [CodConta] int NULL,
    [CodFornecedor] int NULL,
    [CodPlanoContas] varchar(20) NULL,
    [CodTipoContribuinte] int NULL,
    [ComplementoEndereco] varchar(255) NULL,
    [ContribuinteICMS] varchar(255) NULL,
    [Cpf] varchar(255) NULL,
    [CPFMercadoPago] varchar(255) NULL,
    [DataHoraUltimaAberturaTarefas] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Dias] int NULL,
    [DiaVencimentoPadrao] int NULL,
    [Email] varchar(255) NULL,
    [EmailMercadoPago] varchar(255) NULL,
    [EmiteBoleto] varchar(255) NULL,
    [Endereco] varchar(255) NULL,
    [EnviaForcaVendas] varchar(255) NULL,
    [FisicaJuridica] varchar(255) NULL,
    [Inativo] varchar(255) NULL DEFAULT 'N',
    [LimiteCredito] decimal(18,2) NULL,
    [Nascimento] datetime NULL,
    [NomeCidade] varchar(255) NULL,
    [NomeConta] varchar(255) NULL,
    [NomeTipoContribuinte] varchar(255) NULL,
    [NumeroEndereco] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [QuantidadeComputador] int NULL,
    [Rg] varchar(255) NULL,
    [Segmento] varchar(255) NULL,
    [TaxaCartao] decimal(18,2) NULL,
    [Telefone] varchar(255) NULL,
    [TipoCartao] varchar(255) NULL,
    [TipoCliente] varchar(255) NULL,
    [TipoPIX] varchar(255) NULL,
    [TokenMercadoPago] varchar(max) NULL,
    [UF] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [ValorMensalidade] decimal(18,2) NULL
);

CREATE TABLE [Colaborador] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bairro] varchar(255) NULL,
    [Celular] varchar(255) NULL,
    [CodCidade] int NULL,
    [CPF] varchar(255) NULL,
    [Endereco] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [Nome] varchar(255) NULL
);

CREATE TABLE [ComandaC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bairro] varchar(255) NULL,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodVendedor] int NULL,
    [ComplementoEndereco] varchar(255) NULL,
    [Data] datetime NULL,
    [DataHoraCriacao] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Desconto] decimal(18,2) NULL,
    [Endereco] varchar(255) NULL,
    [Finalizado] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeComanda] varchar(255) NULL,
    [NomeVendedor] varchar(255) NULL,
    [Numero] varchar(255) NULL,
    [NumeroComanda] int NULL,
    [Observacao] varchar(max) NULL,
    [PediuConta] varchar(255) NULL,
    [Sequencia] int NULL,
    [Situacao] varchar(255) NULL,
    [Subtotal] decimal(18,2) NULL,
    [Taxa] decimal(18,2) NULL,
    [Telefone] varchar(255) NULL,
    [Terminal] int NULL,
    [Tipo] varchar(255) NULL,
    [Total] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [ComandaComplemento] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodComandaC] int NULL,
    [CodComplementoProduto] int NULL,
    [CodProduto] int NULL,
    [Item] int NULL,
    [NomeComplemento] varchar(255) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [ComandaD] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodComandaC] int NULL,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [CodVendedor] int NULL,
    [Complemento] varchar(255) NULL,
    [DataHoraLancamento] datetime NULL,
    [ImprimiuPontoImpressao] varchar(255) NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [ObservacaoItem] varchar(max) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Promocao] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Sequencia] int NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [ComandaReceber] (
    [CodCliente] int NULL,
    [CodComandaC] int NULL,
    [CodConta] int NULL,
    [CreditoDebito] varchar(255) NULL,
    [DataMovimento] datetime NULL,
    [DataVencimento] datetime NULL,
    [FormaPagamento] varchar(255) NULL,
    [Valor] decimal(18,2) NULL
);

CREATE TABLE [ComplementoProduto] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodSecao] int NULL,
    [Descricao] varchar(255) NULL,
    [PrecoVEnda] decimal(18,2) NULL
);

CREATE TABLE [condicionalc] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodVendedor] int NULL,
    [DataMovimento] datetime NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeVendedor] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [Status] varchar(255) NULL,
    [TotalCondicional] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [CondicionalD] (
    [CodCondicionalC] int NULL,
    [CodProduto] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCustoUnitario] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [ConfiguracaoAnotaAI] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Token] varchar(max) NULL
);

CREATE TABLE [ConfiguracaoUaiRango] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [IDEstabelecimento] varchar(255) NULL,
    [Token] varchar(max) NULL,
    [UtilizaDelivery] varchar(255) NULL,
    [UtilizaRetirada] varchar(255) NULL
);

CREATE TABLE [ContaBancaria] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Banco] varchar(255) NULL,
    [ChavePIX] varchar(255) NULL,
    [CidadePIX] varchar(255) NULL,
    [Conta] varchar(255) NULL,
    [Descricao] varchar(255) NULL,
    [DescricaoPIX] varchar(255) NULL,
    [DigitoConta] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [NomePix] varchar(255) NULL,
    [SaldoCompensar] decimal(18,2) NULL,
    [SaldoConciliado] decimal(18,2) NULL,
    [SaldoNaoConciliado] decimal(18,2) NULL
);

CREATE TABLE [ContaPagar] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Cheque] varchar(255) NULL,
    [CodCentroCusto] int NULL,
    [CodConta] int NULL,
    [CodEmp] int NULL,
    [CodFornecedor] int NULL,
    [CodigoEntradaC] int NULL,
    [CodPlanoContas] varchar(20) NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [DataMovimento] date NULL,
    [DataPagamento] date NULL,
    [DataVencimento] date NULL,
    [Documento] varchar(255) NULL,
    [NomeConta] varchar(255) NULL,
    [NomeFornecedor] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [Parcela] int NULL,
    [TotalParcela] int NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [Valor] decimal(18,2) NULL,
    [ValorPago] decimal(18,2) NULL
);

CREATE TABLE [ContaReceber] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Agencia] varchar(255) NULL,
    [AutorizacaoCartao] varchar(255) NULL,
    [Bandeira] varchar(255) NULL,
    [CodBoletoBancario] int NULL,
    [CodCliente] int NULL,
    [CodConta] int NULL,
    [CodDevolucaoC] int NULL,
    [CodEmp] int NULL,
    [CodFaturamentoC] int NULL,
    [CodOrdemServicoC] int NULL,
    [CodTipoConta] int NULL,
    [CodTrocaC] int NULL,
    [CodVendaC] int NULL,
    [Conta] varchar(255) NULL,
    [ContatoCobranca] varchar(255) NULL,
    [CPFCNPJ] varchar(255) NULL,
    [DataHoraAgendamento] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [DataMovimento] date NULL,
    [DataPagamento] date NULL,
    [DataVencimento] date NULL,
    [DataVencimentoAnterior] datetime NULL,
    [DebitoCredito] varchar(255) NULL,
    [IDTransacaoPIX] varchar(255) NULL,
    [NomeCheque] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeTipoConta] varchar(255) NULL,
    [NossoNumero] varchar(255) NULL,
    [NSUHost] varchar(255) NULL,
    [NSUPos] varchar(255) NULL,
    [NumeroCheque] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [ObservacaoAgendamento] varchar(max) NULL,
    [Parcela] int NULL,
    [TipoPagamento] varchar(255) NULL,
    [TotalParcela] int NULL,
    [Troco] decimal(18,2) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [Valor] decimal(18,2) NULL,
    [ValorPago] decimal(18,2) NULL
);

CREATE TABLE [ContaReceberCancelamento] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodContaReceber] int NULL,
    [CodEmp] int NULL,
    [CodVendaC] int NULL,
    [DataCancelamento] datetime NULL,
    [DataHoraCancelamento] datetime NULL,
    [DataMovimento] datetime NULL,
    [DataPagamento] datetime NULL,
    [DataVencimento] datetime NULL,
    [DebitoCredito] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [TipoPagamento] varchar(255) NULL,
    [UsuarioCancelamento] varchar(255) NULL,
    [Valor] decimal(18,2) NULL,
    [ValorPago] decimal(18,2) NULL
);

CREATE TABLE [ControleBackupSistema] (
    [Arquivo] varchar(255) NULL,
    [Computador] varchar(255) NULL,
    [DataHoraSincronizado] datetime NULL,
    [TamanhoBytes] decimal(18,2) NULL
);

CREATE TABLE [ControleLancamentoEventos] (
    [AnoFaturamento] int NULL,
    [CodCliente] int NULL,
    [CodContaReceber] int NULL,
    [CodLancamentoEventos] int NULL,
    [MesFaturamento] int NULL,
    [ValorFaturamento] decimal(18,2) NULL
);

CREATE TABLE [ControleMensalista] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ativo] varchar(255) NULL,
    [CodCliente] int NULL,
    [CPUid] varchar(255) NULL,
    [DataHoraUltimoAcesso] datetime NULL,
    [DataValidade] datetime NULL,
    [NomeComputador] varchar(255) NULL,
    [Versao] int NULL
);

CREATE TABLE [CotacaoC] (
    [codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CNPJ] varchar(255) NULL,
    [CodEmp] int NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [NomeEmpresa] varchar(255) NULL,
    [Situacao] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [CotacaoFornecedor] (
    [CNPJ] varchar(255) NULL,
    [CodCotacaoC] int NULL,
    [CodFornecedor] int NULL,
    [Finalizado] varchar(255) NULL,
    [NomeFornecedor] varchar(255) NULL
);

CREATE TABLE [CotacaoLancamento] (
    [CNPJ] varchar(255) NULL,
    [CodCotacaoC] int NULL,
    [CodFornecedor] int NULL,
    [CodProduto] int NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoUnitario] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [CotacaoProduto] (
    [CNPJ] varchar(255) NULL,
    [CodCotacaoC] int NULL,
    [CodProduto] int NULL,
    [NomeProduto] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [Critica] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL,
    [UsuarioLibera] varchar(255) NULL
);

CREATE TABLE [CriticaCliente] (
    [codcliente] int NULL,
    [CodCritica] int NULL,
    [Inativo] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [CriticaFamilia] (
    [CodCritica] int NULL,
    [CodFamilia] int NULL,
    [Inativo] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [CriticaPagamento] (
    [CodCritica] int NULL,
    [Inativo] varchar(255) NULL,
    [Pagamento] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [CriticaProduto] (
    [CodCritica] int NULL,
    [CodProduto] int NULL,
    [Inativo] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [CriticaVenda] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [Critica] varchar(255) NULL,
    [Data] datetime NULL,
    [DataHora] datetime NULL,
    [Liberou] varchar(255) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [CRMAnotacao] (
    [Anotacao] varchar(max) NULL,
    [CodCRMC] int NULL,
    [DataHora] datetime NULL,
    [Funil] varchar(255) NULL
);

CREATE TABLE [CRMC] (
    [codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Celular] varchar(255) NULL,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [DataCriacao] datetime NULL,
    [DataFinalizacao] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [DataPrevisaoFechamento] datetime NULL,
    [Descricao] varchar(255) NULL,
    [Email] varchar(255) NULL,
    [EmailCliente] varchar(255) NULL,
    [Funil] varchar(255) NULL,
    [Ligacao] varchar(255) NULL,
    [MotivoPerdido] varchar(max) NULL,
    [NomeCliente] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [Telefone] varchar(255) NULL,
    [Telegram] varchar(255) NULL,
    [TotalGeral] decimal(18,2) NULL,
    [TotalProduto] decimal(18,2) NULL,
    [TotalServico] decimal(18,2) NULL,
    [UsuarioCard] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [Whats] varchar(255) NULL
);

CREATE TABLE [CRMEmail] (
    [Assunto] varchar(255) NULL,
    [CodCRMC] int NULL,
    [DataHora] datetime NULL,
    [Email] varchar(255) NULL,
    [Mensagem] varchar(max) NULL
);

CREATE TABLE [CRMEtapas] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [CRMProdutos] (
    [CodCRMC] int NULL,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [DescontoTotal] decimal(18,2) NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [CRMServicos] (
    [CodCRMC] int NULL,
    [CodEmp] int NULL,
    [CodServico] int NULL,
    [Iten] int NULL,
    [NomeServico] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [CSTIBSCBS] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [DesmembramentoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodProduto] int NULL,
    [Inativo] varchar(255) NULL
);

CREATE TABLE [DesmembramentoD] (
    [CodDesmembramentoC] int NULL,
    [CodProduto] int NULL,
    [PercentualCusto] decimal(18,2) NULL,
    [PercentualDesossa] decimal(18,2) NULL,
    [PercentualEstoque] decimal(18,2) NULL,
    [PercentualPerdas] decimal(18,2) NULL
);

CREATE TABLE [DevolucaoC] (
    [codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodAgenteVendedor] int NULL,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodVendaC] int NULL,
    [CodVendedor] int NULL,
    [DataHora] datetime NULL,
    [DataMovimento] datetime NULL,
    [FormaPagamento] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeVendedor] varchar(255) NULL,
    [TotalDevolucao] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [DevolucaoD] (
    [CodEmp] int NULL,
    [CodigoDevolucaoC] int NULL,
    [CodProduto] int NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [EAN] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodProduto] int NULL,
    [EAN] varchar(255) NULL
);

CREATE TABLE [Empresa] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AmbienteMDFe] varchar(255) NULL,
    [AmbienteNFCE] varchar(255) NULL,
    [AmbienteNFE] varchar(255) NULL,
    [AssinaturaSoftwareHouse] varchar(255) NULL,
    [AssuntoEmail] varchar(255) NULL,
    [Bairro] varchar(255) NULL,
    [Celular] varchar(255) NULL,
    [CEP] varchar(255) NULL,
    [CertificadoDigital] varchar(255) NULL,
    [Cidade] varchar(255) NULL,
    [CNAE] varchar(255) NULL,
    [Cnpj] varchar(255) NULL,
    [CNPJEmitenteSAT] varchar(255) NULL,
    [CNPJSoftwareHouse] varchar(255) NULL,
    [CorClara] varchar(255) NULL,
    [CorEscura] varchar(255) NULL,
    [CSCNFCE] varchar(255) NULL,
    [DataUltimoEnvioRelatorioEmail] datetime NULL,
    [Email] varchar(255) NULL,
    [EmailDANFE] varchar(255) NULL,
    [EmiteNFCE] varchar(255) NULL,
    [EmiteNFE] varchar(5) NULL,
    [EmiteSAT] varchar(5) NULL,
    [Endereco] varchar(255) NULL,
    [Estado] varchar(255) NULL,
    [Fantasia] varchar(255) NULL,
    [IBGE] varchar(255) NULL,
    [IDTokenNFCE] int NULL,
    [Ie] varchar(255) NULL,
    [IEEmitenteSAT] varchar(255) NULL,
    [ImpressaoNFCE] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [Logo] varbinary(max) NULL,
    [MensagemEmail] varchar(max) NULL,
    [ModeloNFe] varchar(255) NULL,
    [NomeEmail] varchar(255) NULL,
    [NomeReduzido] varchar(255) NULL,
    [NumeroEndereco] varchar(255) NULL,
    [ObservacaoNotaFiscal] varchar(max) NULL,
    [PortaEmail] varchar(255) NULL,
    [ProximaNFE] int NULL,
    [Razao] varchar(255) NULL,
    [RegimeEmpresa] varchar(255) NULL,
    [Segmento] varchar(255) NULL,
    [SenhaEmail] varchar(255) NULL,
    [SerieNFCE] varchar(255) NULL,
    [SerieNFe] int NULL,
    [SMTPEmail] varchar(255) NULL,
    [SSLEmail] varchar(255) NULL,
    [Telefone] varchar(255) NULL,
    [TSLEmail] varchar(255) NULL,
    [UsuarioEmail] varchar(255) NULL,
    [VersaoXMLSAT] varchar(max) NULL
);

CREATE TABLE [EntradaC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ChaveXML] varchar(max) NULL,
    [CodEmp] int NULL,
    [CodFornecedor] int NULL,
    [DataEntrada] datetime NULL,
    [DataHora] datetime NULL,
    [Frete] decimal(18,2) NULL,
    [ICMSST] decimal(18,2) NULL,
    [IPI] decimal(18,2) NULL,
    [NomeFornecedor] varchar(255) NULL,
    [NumeroNota] int NULL,
    [OutrasDespesas] decimal(18,2) NULL,
    [ProdutoConsumo] varchar(255) NULL,
    [Serie] varchar(255) NULL,
    [TotalEntrada] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL,
    [XMLFornecedor] varchar(max) NULL
);

CREATE TABLE [EntradaD] (
    [BaseICMS] decimal(18,2) NULL,
    [BaseIPI] decimal(18,2) NULL,
    [CFOP] varchar(255) NULL,
    [CodEmp] int NULL,
    [CodigoEntrada] int NULL,
    [CodigoEntradaC] int NULL,
    [CodProduto] int NULL,
    [CST] varchar(255) NULL,
    [CustoTotal] decimal(18,2) NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [NovaMargem] decimal(18,2) NULL,
    [NovaVenda] decimal(18,2) NULL,
    [NovoCusto] decimal(18,2) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL,
    [ValorICMS] decimal(18,2) NULL,
    [ValorIPI] decimal(18,2) NULL
);

CREATE TABLE [EnvioRelatorioC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Canal] varchar(255) NULL,
    [CelularRemetente] varchar(255) NULL,
    [CodEmp] int NULL,
    [DataUltimoEnvioDiario] datetime NULL,
    [DataUltimoEnvioMensal] datetime NULL,
    [Descricao] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [Quando] varchar(255) NULL
);

CREATE TABLE [EnvioRelatorioD] (
    [CodEnvioRelatorioC] int NULL,
    [Relatorio] varchar(255) NULL
);

CREATE TABLE [EnvioRelatorioEmail] (
    [CodEnvioRelatorioC] int NULL,
    [Email] varchar(255) NULL
);

CREATE TABLE [EnvioRelatorioTelefone] (
    [CodEnvioRelatorioC] int NULL,
    [Telefone] varchar(255) NULL
);

CREATE TABLE [EnvioXMLContador] (
    [CodEmp] int NULL,
    [Data] datetime NULL,
    [DataFim] datetime NULL,
    [DataHoraEnvio] datetime NULL,
    [DataInicio] datetime NULL,
    [EmailContador] varchar(255) NULL
);

CREATE TABLE [Estoque] (
    [CodCondicionalC] int NULL,
    [CodDevolucaoC] int NULL,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [CodProdutoBase] int NULL,
    [CodTrocaC] int NULL,
    [Data] datetime NULL,
    [DataHora] datetime NULL,
    [Entrada] int NULL,
    [Observacao] varchar(max) NULL,
    [Quantidade] decimal(18,3) NULL,
    [TipoMovimento] varchar(255) NULL,
    [Usuario] varchar(255) NULL,
    [Venda] int NULL
);

CREATE TABLE [EtiquetaC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [DataMovimento] datetime NULL,
    [Descricao] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [EtiquetaConfiguracao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AvancoEtiqueta] decimal(18,2) NULL,
    [BackFeed] varchar(255) NULL,
    [DPIImpressora] varchar(255) NULL,
    [LimpaMemoria] varchar(255) NULL,
    [Modelo] varchar(255) NULL,
    [ModeloEtiqueta] varchar(255) NULL,
    [NumeroCopias] decimal(18,2) NULL,
    [PaginaCodigo] varchar(255) NULL,
    [Porta] varchar(255) NULL,
    [Temperatura] decimal(18,2) NULL,
    [Terminal] int NULL,
    [Velocidade] decimal(18,2) NULL
);

CREATE TABLE [EtiquetaD] (
    [CodEmp] int NULL,
    [CodEtiquetaC] int NULL,
    [CodFabricante] varchar(255) NULL,
    [CodProduto] int NULL,
    [DescricaoResumida] varchar(255) NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoGelado] decimal(18,2) NULL,
    [PrecoPromocao] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Unidade] varchar(255) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [EtiquetaModelo] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AlturaEtiqueta] decimal(18,2) NULL,
    [Colunas] int NULL,
    [Copias] int NULL,
    [EspacoH] decimal(18,2) NULL,
    [EspacoV] decimal(18,2) NULL,
    [Impressora] varchar(255) NULL,
    [LarguraEtiqueta] decimal(18,2) NULL,
    [Linhas] int NULL,
    [MargemDir] decimal(18,2) NULL,
    [MargemEsq] decimal(18,2) NULL,
    [MargemInf] decimal(18,2) NULL,
    [MargemSup] decimal(18,2) NULL,
    [NomeModelo] varchar(255) NULL,
    [VisualizarAntes] varchar(255) NULL
);

CREATE TABLE [EtiquetaModeloItem] (
    [Alinhamento] varchar(255) NULL,
    [Altura] int NULL,
    [Borda] bit NULL,
    [CampoOrigem] varchar(255) NULL,
    [CodEtiquetaModelo] int NULL,
    [Italico] bit NULL,
    [Largura] int NULL,
    [Negrito] bit NULL,
    [NomeFonte] varchar(255) NULL,
    [Ordem] int NULL,
    [PosX] int NULL,
    [PosY] int NULL,
    [TamanhoFonte] decimal(18,2) NULL,
    [TextoFixo] varchar(max) NULL,
    [TipoItem] varchar(255) NULL,
    [Visivel] bit NULL
);

CREATE TABLE [Familia] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodTributacaoC] int NULL,
    [Descricao] varchar(255) NULL,
    [DescricaoNCM] varchar(255) NULL,
    [NCM] varchar(255) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [FaturamentoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodNotaFiscalC] int NULL,
    [DataFaturamento] datetime NULL,
    [DataHoraFaturamento] datetime NULL,
    [NumeroNota] int NULL,
    [Pedidos] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [TotalFatura] decimal(18,2) NULL,
    [UsuarioFaturamento] varchar(255) NULL
);

CREATE TABLE [FaturamentoReceberOriginal] (
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodFaturamentoC] int NULL,
    [CodTipoConta] int NULL,
    [CodVendaC] int NULL,
    [DataMovimento] datetime NULL,
    [DataVencimento] datetime NULL,
    [Observacao] varchar(max) NULL,
    [Parcela] int NULL,
    [TipoPagamento] varchar(255) NULL,
    [TotalParcela] int NULL,
    [Valor] decimal(18,2) NULL
);

CREATE TABLE [FechamentoPedidoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CustoCargaDescarga] decimal(18,2) NULL,
    [CustoQualidade] decimal(18,2) NULL,
    [CustoTotal] decimal(18,2) NULL,
    [CustoTurma] decimal(18,2) NULL,
    [DataFechamento] datetime NULL,
    [DataHoraExclusao1] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [DataVencimento] datetime NULL,
    [FormaPagamento] varchar(255) NULL,
    [ImpostoCompra] decimal(18,2) NULL,
    [ImpostoVenda] decimal(18,2) NULL,
    [LucroLiquido] decimal(18,2) NULL,
    [PagamentoFruta] decimal(18,2) NULL,
    [Pedido] varchar(255) NULL,
    [PesoLiquido] decimal(18,3) NULL,
    [PesoTotal] decimal(18,3) NULL,
    [PGCustoCargaDescarga] varchar(5) NULL,
    [PGCustoQualidade] varchar(5) NULL,
    [PGCustoTurma] varchar(5) NULL,
    [PGImpostoCompra] varchar(5) NULL,
    [PGImpostoVenda] varchar(5) NULL,
    [PGPagamentoFruta] varchar(5) NULL,
    [PrecoPosta] decimal(18,2) NULL,
    [QuantidadeFrutas] decimal(18,3) NULL,
    [ReceitaTotal] decimal(18,2) NULL,
    [status] varchar(255) NULL,
    [TotalComissao] decimal(18,2) NULL,
    [TotalFrete] decimal(18,2) NULL,
    [TotalNotaRecebida] decimal(18,2) NULL,
    [UsuarioExclusao1] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [ValorRecebimento] decimal(18,2) NULL,
    [VencimentoFruta] datetime NULL
);

CREATE TABLE [FechamentoPedidoComissao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodFechamentoPedidoC] int NULL,
    [Comissao] decimal(18,2) NULL,
    [ComissaoRecebido] varchar(5) NULL,
    [Nome] varchar(255) NULL
);

CREATE TABLE [FechamentoPedidoFrete] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodFechamentoPedidoC] int NULL,
    [Frete] decimal(18,2) NULL,
    [PGFrete] varchar(5) NULL
);

CREATE TABLE [FechamentoPedidoNotaFiscal] (
    [CodFechamentoPedidoC] int NULL,
    [NotaFiscal] varchar(255) NULL,
    [NotaRecebida] varchar(255) NULL,
    [Valor] decimal(18,2) NULL
);

CREATE TABLE [FechamentoPedidoPlaca] (
    [CodFechamentoPedidoC] int NULL,
    [Placa] varchar(255) NULL
);

CREATE TABLE [Feriado] (
    [Descricao] varchar(255) NULL,
    [Dia] int NULL,
    [Mes] int NULL
);

CREATE TABLE [FilaC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [FilaD] (
    [CodCliente] int NULL,
    [CodFilaC] int NULL
);

CREATE TABLE [FormaPagamentoAFV] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [Descricao] varchar(255) NULL,
    [Dias] int NULL,
    [Parcelas] int NULL,
    [TipoPagamento] varchar(255) NULL
);

CREATE TABLE [Fornecedor] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Apelido] varchar(255) NULL,
    [Bairro] varchar(255) NULL,
    [Celular] varchar(255) NULL,
    [CEP] varchar(255) NULL,
    [Cidade] varchar(255) NULL,
    [Cnpj] varchar(255) NULL,
    [CodCentroCustos] int NULL,
    [CodCidade] int NULL,
    [CodPlanoContas] varchar(20) NULL,
    [CodTipoContribuinte] int NULL,
    [ContribuinteICMS] varchar(255) NULL,
    [Cpf] varchar(255) NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Email] varchar(255) NULL,
    [Endereco] varchar(255) NULL,
    [FisicaJuridica] varchar(255) NULL,
    [Ie] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [Nome] varchar(255) NULL,
    [NomeCidade] varchar(255) NULL,
    [NomeTipoContribuinte] varchar(255) NULL,
    [Numero] varchar(255) NULL,
    [Rg] varchar(255) NULL,
    [Telefone] varchar(255) NULL,
    [UF] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [IfoodConfiguracao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ClienteID] varchar(255) NULL,
    [ClienteSecret] varchar(255) NULL,
    [Code] varchar(255) NULL,
    [CodeAutorizacao] varchar(255) NULL,
    [CodeVerificador] varchar(255) NULL,
    [RefreshToken] varchar(max) NULL,
    [Token] varchar(max) NULL,
    [URL] varchar(255) NULL
);

CREATE TABLE [IncentivoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [DataFim] datetime NULL,
    [DataInicio] datetime NULL,
    [Desconto] decimal(18,2) NULL
);

CREATE TABLE [incentivocliente] (
    [codcliente] int NULL,
    [CodEmp] int NULL,
    [CodIncentivoC] int NULL,
    [Inativo] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [IncentivoFamilia] (
    [CodEmp] int NULL,
    [CodFamilia] int NULL,
    [CodIncentivoC] int NULL,
    [Inativo] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [IncentivoProduto] (
    [CodEmp] int NULL,
    [CodIncentivoC] int NULL,
    [CodProduto] int NULL,
    [Inativo] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [InventarioC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodFamilia] int NULL,
    [CodProduto] int NULL,
    [CodSecao] int NULL,
    [DataHoraInicio] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [DataInventario] datetime NULL,
    [Status] varchar(255) NULL,
    [Tipo] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [Inventariod] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [codinventarioc] int NULL,
    [CodProduto] int NULL,
    [Contagem1] decimal(18,3) NULL,
    [Contagem2] decimal(18,3) NULL,
    [Contagem3] decimal(18,3) NULL,
    [Custo] decimal(18,2) NULL,
    [DataHoraContagem1] datetime NULL,
    [EstoqueAtual] decimal(18,3) NULL,
    [PrecoVenda] decimal(18,2) NULL
);

CREATE TABLE [LancamentoEventos] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodServico] int NULL,
    [Complemento] varchar(255) NULL,
    [DiaMes] varchar(255) NULL,
    [FaturaAbril] varchar(255) NULL,
    [FaturaAgosto] varchar(255) NULL,
    [FaturaDezembro] varchar(255) NULL,
    [FaturaFevereiro] varchar(255) NULL,
    [FaturaJaneiro] varchar(255) NULL,
    [FaturaJulho] varchar(255) NULL,
    [FaturaJunho] varchar(255) NULL,
    [FaturaMaio] varchar(255) NULL,
    [FaturaMarco] varchar(255) NULL,
    [FaturaNovembro] varchar(255) NULL,
    [FaturaOutubro] varchar(255) NULL,
    [FaturaSetembro] varchar(255) NULL,
    [FimPeriodo] varchar(255) NULL,
    [InicioPeriodo] varchar(255) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoUnitario] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [Liberacao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [DataHoraSolicitacao] datetime NULL,
    [Observacao] varchar(max) NULL,
    [Status] varchar(255) NULL,
    [Terminal] int NULL,
    [Tipo] varchar(255) NULL,
    [UsuarioSolicitacao] varchar(255) NULL
);

CREATE TABLE [Log] (
    [Cliente] varchar(255) NULL,
    [CodEmp] int NULL,
    [Data] datetime NULL,
    [DataSemHora] datetime NULL,
    [Observacao] varchar(max) NULL,
    [Operacao] varchar(255) NULL,
    [Tabela] varchar(255) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [ManifestoDocumentoFiscalC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Chave] varchar(255) NULL,
    [CodEmp] int NULL,
    [DataEmissao] datetime NULL,
    [DataHoraEmissao] datetime NULL,
    [NumeroMDFE] int NULL,
    [PesoTotal] decimal(18,3) NULL,
    [Status] varchar(255) NULL,
    [TotalNota] decimal(18,2) NULL,
    [UFDestino] varchar(255) NULL
);

CREATE TABLE [MediaVendas] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [DataMovimento] datetime NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [Motorista] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CPF] varchar(255) NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Nome] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [MoviEstoqueC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodMovimentacaoEstoque] int NULL,
    [DataMovimentacao] datetime NULL,
    [DescricaoMovimentacaoEstoque] varchar(255) NULL,
    [TipoMovimentacao] varchar(255) NULL
);

CREATE TABLE [MoviEstoqueD] (
    [CodMoviEstoqueC] int NULL,
    [CodProduto] int NULL,
    [NomeProduto] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [movimentacaobancaria] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [cheque] int NULL,
    [CodConta] int NULL,
    [CodContaPagar] int NULL,
    [CodFornecedor] int NULL,
    [CodigoOperacao] int NULL,
    [CodPlanoContas] varchar(20) NULL,
    [CodTipoConta] int NULL,
    [Compensado] varchar(255) NULL,
    [DataCompensacao] date NULL,
    [DataHoraEstorno] datetime NULL,
    [DataMovimento] datetime NULL,
    [DataVencimento] date NULL,
    [DescricaoOperacao] varchar(255) NULL,
    [estornado] varchar(255) NULL,
    [Historico] varchar(255) NULL,
    [OcultaEstorno] varchar(255) NULL,
    [ProvenienteDeBaixa] varchar(255) NULL,
    [SaldoAntComp] decimal(18,2) NULL,
    [tipocreditodebito] varchar(255) NULL,
    [TitulosBaixa] varchar(255) NULL,
    [ValorMovimento] decimal(18,2) NULL
);

CREATE TABLE [MovimentacaoEstoque] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [NCM] (
    [AliqEstIBPTax] decimal(18,2) NULL,
    [AliqImpIBPTax] decimal(18,2) NULL,
    [AliqNacIBPTax] decimal(18,2) NULL,
    [CEST] varchar(255) NULL,
    [DataUltimaAtualizacaoAliquota] datetime NULL,
    [Descricao] varchar(255) NULL,
    [NCM] varchar(255) NULL
);

CREATE TABLE [NotaFiscalC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bairro] varchar(255) NULL,
    [BaseICMS] decimal(18,2) NULL,
    [BaseICMSST] decimal(18,2) NULL,
    [CEP] varchar(255) NULL,
    [Chave] varchar(255) NULL,
    [Cidade] varchar(255) NULL,
    [CidadeTransportadora] varchar(255) NULL,
    [ClienteFornecedor] varchar(255) NULL,
    [CNPJTransportadora] varchar(255) NULL,
    [CodCliente] int NULL,
    [CodDestinoOperacao] int NULL,
    [CodEmp] int NULL,
    [CodTipoContribuinte] int NULL,
    [CodTipoNotaFiscal] int NULL,
    [CodTransportadora] int NULL,
    [CodVendaC] int NULL,
    [ContribuinteICMS] varchar(255) NULL,
    [CPF] varchar(255) NULL,
    [DadosAdicionais] varchar(max) NULL,
    [DataCancelamento] datetime NULL,
    [DataEmissao] datetime NULL,
    [DataEmissaoCartaCorrecao] datetime NULL,
    [DataHora] datetime NULL,
    [DataHoraEmissao] datetime NULL,
    [DataHoraSaida] datetime NULL,
    [Desconto] decimal(18,2) NULL,
    [Email] varchar(255) NULL,
    [Endereco] varchar(255) NULL,
    [EnderecoTransportadora] varchar(255) NULL,
    [EntradaSaida] varchar(255) NULL,
    [EspecieTransportadora] varchar(255) NULL,
    [Estado] varchar(255) NULL,
    [Finalidade] varchar(255) NULL,
    [FisicaJuridica] varchar(255) NULL,
    [IBGE] varchar(255) NULL,
    [IETransportadora] varchar(255) NULL,
    [MarcaTransportadora] varchar(255) NULL,
    [ModeloNota] varchar(255) NULL,
    [NaturezaOperacao] varchar(255) NULL,
    [NomeArquivoXML] varchar(max) NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeDestinoOperacao] varchar(255) NULL,
    [NomeTipoContribuinte] varchar(255) NULL,
    [NomeTipoNotaFiscal] varchar(255) NULL,
    [NomeTransportadora] varchar(255) NULL,
    [NumeroEndereco] varchar(255) NULL,
    [NumeroNota] int NULL,
    [NumeroPedidoCliente] varchar(255) NULL,
    [NumeroVolumeTransportadora] varchar(255) NULL,
    [OutrasDespesas] decimal(18,2) NULL,
    [PesoBrutoTransportadora] decimal(18,3) NULL,
    [PesoLiquidoTransportadora] decimal(18,3) NULL,
    [PlacaTransportadora] varchar(255) NULL,
    [Protocolo] varchar(255) NULL,
    [QuantidadeTransportadora] decimal(18,3) NULL,
    [RG] varchar(255) NULL,
    [Serie] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [TipoTransportadora] varchar(255) NULL,
    [TotalIPIDevolvido] decimal(18,2) NULL,
    [TotalNota] decimal(18,2) NULL,
    [TotalProdutos] decimal(18,2) NULL,
    [UFTransportadora] varchar(255) NULL,
    [UFVeiculoTransportadora] varchar(255) NULL,
    [Usuario] varchar(255) NULL,
    [ValorFrete] decimal(18,2) NULL,
    [ValorICMS] decimal(18,2) NULL,
    [ValorICMSST] decimal(18,2) NULL,
    [ValorIPI] decimal(18,2) NULL,
    [XMLCancelamento] varchar(max) NULL,
    [XMLCartaCorrecao] varchar(max) NULL,
    [XMLNFE] varchar(max) NULL
);

CREATE TABLE [NotaFiscalChaveReferenciada] (
    [ChaveReferenciada] varchar(255) NULL,
    [CodEmp] int NULL,
    [CodNotaFiscalC] int NULL,
    [NumeroNota] int NULL
);

CREATE TABLE [NotaFiscalD] (
    [AliquotaDiferido] decimal(18,2) NULL,
    [BaseICMS] decimal(18,2) NULL,
    [BaseICMSST] decimal(18,2) NULL,
    [BaseIPI] decimal(18,2) NULL,
    [CEST] varchar(255) NULL,
    [CFOP] varchar(255) NULL,
    [CodClassificacaoTributaria] int NULL,
    [CodCSTIBSCBC] int NULL,
    [CodEmp] int NULL,
    [CodNotaFiscalC] int NULL,
    [CodProduto] int NULL,
    [CSOSN] varchar(255) NULL,
    [CSTIPI] varchar(255) NULL,
    [CSTPisCofins] varchar(255) NULL,
    [DescricaoCFOP] varchar(255) NULL,
    [EAN] varchar(255) NULL,
    [ICMS] decimal(18,2) NULL,
    [ICMSST] decimal(18,2) NULL,
    [ImpEstUn] decimal(18,2) NULL,
    [ImpNaciUN] decimal(18,2) NULL,
    [IPI] decimal(18,2) NULL,
    [IVA] decimal(18,2) NULL,
    [NCM] varchar(255) NULL,
    [NomeProduto] varchar(255) NULL,
    [NumeroNota] int NULL,
    [OrigemCST] varchar(255) NULL,
    [PercIPIDevolvido] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoUnitario] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [RedICMS] decimal(18,2) NULL,
    [RedICMSST] decimal(18,2) NULL,
    [Unidade] varchar(255) NULL,
    [ValorICMS] decimal(18,2) NULL,
    [ValorICMSST] decimal(18,2) NULL,
    [ValorIPI] decimal(18,2) NULL,
    [ValorIPIDevolvido] decimal(18,2) NULL
);

CREATE TABLE [NotaFiscalFornecedor] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Chave] varchar(255) NULL,
    [CNPJFornecedor] varchar(255) NULL,
    [CodEmp] int NULL,
    [DataEmissao] datetime NULL,
    [DataHoraEmissao] datetime NULL,
    [IE] varchar(255) NULL,
    [NomeFornecedor] varchar(255) NULL,
    [NSU] int NULL,
    [Protocolo] varchar(255) NULL,
    [StatusManifesto] varchar(255) NULL,
    [Valor] decimal(18,2) NULL,
    [XML] varchar(max) NULL
);

CREATE TABLE [NotaFiscalPagamento] (
    [CodEmp] int NULL,
    [CodNotaFiscalC] int NULL,
    [DataVencimento] datetime NULL,
    [IndicadorPagamento] varchar(255) NULL,
    [MeioPagamento] varchar(255) NULL,
    [NumeroNota] int NULL,
    [Valor] decimal(18,2) NULL
);

CREATE TABLE [OperacaoBancaria] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CompensaAutomatico] varchar(255) NULL,
    [DataUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [Tipo] varchar(255) NULL,
    [UsuUltimaGravacao] varchar(255) NULL
);

-- Built-in operations 1 to 5 (OutrasOperacoesBancarias refuses to delete them): 1 and 2 are posted by receipts
-- and payments (with these descriptions), 4 and 5 are the two halves of a transfer (a reversal of one reverses
-- the other); nothing posts 3.
INSERT INTO OperacaoBancaria (Descricao, Tipo, CompensaAutomatico) VALUES ('ENTRADA RECEBIMENTO', 'C', 'N');
INSERT INTO OperacaoBancaria (Descricao, Tipo, CompensaAutomatico) VALUES ('SAIDA PAGAMENTO', 'D', 'N');
INSERT INTO OperacaoBancaria (Descricao, Tipo, CompensaAutomatico) VALUES ('RESERVADA', NULL, 'N');
INSERT INTO OperacaoBancaria (Descricao, Tipo, CompensaAutomatico) VALUES ('TRANSFERENCIA SAIDA', 'D', 'N');
INSERT INTO OperacaoBancaria (Descricao, Tipo, CompensaAutomatico) VALUES ('TRANSFERENCIA ENTRADA', 'C', 'N');

CREATE TABLE [OrcamentoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodVendedor] int NULL,
    [DataHora] datetime NULL,
    [DataMovimento] datetime NULL,
    [DescricaoCliente] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeVendedor] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [Placa] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [TotalOrcamento] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [OrcamentoD] (
    [CodOrcamentoC] int NULL,
    [CodProduto] int NULL,
    [NomeProduto] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Unidade] varchar(255) NULL,
    [Iten] int NULL,
    [CodEmp] int NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoCustoUnitario] decimal(18,2) NULL
);

CREATE TABLE [OrcamentoServico] (
    [CodOrcamentoC] int NULL,
    [CodServico] int NULL,
    [NomeServico] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Unidade] varchar(255) NULL,
    [Iten] int NULL,
    [CodEmp] int NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoCustoUnitario] decimal(18,2) NULL
);

CREATE TABLE [OrdemServicoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodBoletoBancario] int NULL,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [DataFechamento] datetime NULL,
    [DataHora] datetime NULL,
    [DataMovimento] datetime NULL,
    [DescontoProduto] decimal(18,2) NULL,
    [DescontoServico] decimal(18,2) NULL,
    [DescricaoServico] varchar(255) NULL,
    [KMFinal] decimal(18,2) NULL,
    [KmInicial] decimal(18,2) NULL,
    [NomeCliente] varchar(255) NULL,
    [Placa] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [TotalOS] decimal(18,2) NULL,
    [TotalProduto] decimal(18,2) NULL,
    [TotalServico] decimal(18,2) NULL
);

CREATE TABLE [OrdemServicoP] (
    [CodOrdemServicoC] int NULL,
    [CodProduto] int NULL,
    [CodVendedor] int NULL,
    [DescontoTotal] decimal(18,2) NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [OrdemServicoS] (
    [CodigoVendaC] int NULL,
    [CodOrdemServicoC] int NULL,
    [CodServico] int NULL,
    [CodVendedor] int NULL,
    [CustoFornecedor] decimal(18,2) NULL,
    [DataAlerta] datetime NULL,
    [DescontoTotal] decimal(18,2) NULL,
    [DiasAlerta] int NULL,
    [NomeServico] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [ParametroDinamico] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BaixaCartaoAutomatico] varchar(255) NULL,
    [CodEmp] int NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [DescricaoPrecoPrazo] varchar(255) NULL,
    [DescricaoPrecoVista] varchar(255) NULL,
    [EstoqueNegativo] varchar(255) NULL,
    [FechaVendaConsumer] varchar(255) NULL,
    [Grupo] varchar(255) NULL,
    [Parametro] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [Valor] varchar(255) NULL,
    [ValorPadrao] varchar(255) NULL
);

ALTER TABLE [Parametros_tb] ADD [SistemaBloqueado] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [DataUltimaAtualizacaoIBPTax] datetime NULL;

ALTER TABLE [Parametros_tb] ADD [TodasEmpresasPainelComercial] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [AlteraPrecoUnitario] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [AlteraPrecoTotal] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [PrecoPrazoVendas] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [NomeConsumidorComanda] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [BaixaCartaoAutomatico] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [FechaVendaConsumer] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [EstoqueNegativo] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [MensagemPadraoPedidoWhats] varchar(max) NULL;

ALTER TABLE [Parametros_tb] ADD [DescricaoPrecoVista] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [DescricaoPrecoPrazo] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [PercentualDescontoVenda] decimal(18,2) NULL;

ALTER TABLE [Parametros_tb] ADD [CodTipoContribuinte] int NULL;

ALTER TABLE [Parametros_tb] ADD [NomeTipoContribuinte] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [EntradaXML] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [AlterarPrecoEntrada] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [EmiteNFEFinalizarVenda] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [UtilizaPromocao] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [UtilizaBalanca] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [UtilizaGelado] varchar(5) NULL;

ALTER TABLE [Parametros_tb] ADD [MensagemPadraoCobrancaWhats] varchar(max) NULL;

ALTER TABLE [Parametros_tb] ADD [QuantidadeRegistrosProdutosBusca] int NULL;

ALTER TABLE [Parametros_tb] ADD [DiasTrial] int NULL;

ALTER TABLE [Parametros_tb] ADD [ValidadeSistema] varchar(255) NULL;

ALTER TABLE [Parametros_tb] ADD [Num1] int NULL;

ALTER TABLE [Parametros_tb] ADD [Chave] varchar(255) NULL;

CREATE TABLE [PDV] (
    [Servidor] varchar(255) NULL,
    [Terminal] int NULL
);

CREATE TABLE [PedidoCompraC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCotacaoC] int NULL,
    [CodEmp] int NULL,
    [CodFornecedor] int NULL,
    [Data] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [PedidoCompraD] (
    [CodPedidoCompraC] int NULL,
    [CodProduto] int NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoUnitario] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [Perdas] (
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [CustoTotal] decimal(18,2) NULL,
    [CustoUnitario] decimal(18,2) NULL,
    [Data] datetime NULL,
    [DataHora] datetime NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [PermissaoAplicacao] (
    [CodAplicacao] int NULL,
    [CodEmp] int NULL,
    [CodUsuario] int NULL,
    [Permissao] varchar(255) NULL,
    [Valor] varchar(255) NULL
);

CREATE TABLE [PlanoContas] (
    [Codigo] varchar(20) NULL,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [Ponto] (
    [CodColaborador] int NULL,
    [DataPonto] datetime NULL,
    [Entrada1] varchar(255) NULL,
    [Entrada2] varchar(255) NULL,
    [Entrada3] varchar(255) NULL,
    [Saida1] varchar(255) NULL,
    [Saida2] varchar(255) NULL,
    [Saida3] varchar(255) NULL
);

CREATE TABLE [PontoImpressao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL,
    [Impressora] varchar(255) NULL
);

CREATE TABLE [PontoImpressaoD] (
    [CodPontoImpressao] int NULL,
    [Impressora] varchar(255) NULL
);

CREATE TABLE [Produto] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Ativo] varchar(255) NULL,
    [BotaoConsumer] varchar(255) NULL,
    [CEST] varchar(255) NULL,
    [CFOP] varchar(255) NULL,
    [CodClassificacaoTributaria] int NULL,
    [CodCSTIBSCBC] int NULL,
    [CodFabricante] varchar(255) NULL,
    [CodFamilia] int NULL,
    [CodigoBalanca] int NULL,
    [CodPontoImpressao] int NULL,
    [CodProdutoANP] varchar(255) NULL,
    [CodSecao] int NULL,
    [CodTributacao] int NULL,
    [CodVasilhame] int NULL,
    [Corredor] varchar(255) NULL,
    [CSTPisCofins] varchar(255) NULL,
    [DataHoraIntegracao] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [DescricaoBalanca] varchar(255) NULL,
    [DescricaoCFOP] varchar(255) NULL,
    [DescricaoCompleta] varchar(255) NULL,
    [DescricaoConsumer] varchar(255) NULL,
    [DescricaoNCM] varchar(255) NULL,
    [DescricaoProdutoANP] varchar(255) NULL,
    [DescricaoResumida] varchar(255) NULL,
    [DiasUsoContinuo] int NULL,
    [EAN] varchar(255) NULL,
    [EnviaForcaVendas] varchar(255) NULL,
    [Estoque] decimal(18,3) NULL,
    [Imagem] varbinary(max) NULL,
    [ImprimirFicha] varchar(255) NULL,
    [Margem] decimal(18,2) NULL,
    [MargemPrazo] decimal(18,2) NULL,
    [NCM] varchar(255) NULL,
    [NomeSecao] varchar(255) NULL,
    [NomeTributacao] varchar(255) NULL,
    [PermiteDecimal] varchar(255) NULL,
    [Prateleira] varchar(255) NULL,
    [ProdutoBal] varchar(255) NULL,
    [ProdutoTransferido] varchar(255) NULL,
    [QuantidadeEmbalagem] decimal(18,3) NULL,
    [TipoBalanca] varchar(255) NULL,
    [TipoProduto] varchar(255) NULL,
    [Unidade] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [UtilizaComponentes] varchar(255) NULL,
    [UtilizaUsoContinuo] varchar(255) NULL,
    [ValidadeBalanca] varchar(255) NULL
);

-- Produto.EAN is the product's bar code as sales, quotes and the NF-e read it; the product form saves its
-- bar codes in table EAN only, so the first of them is carried over.
EXEC sp_executesql N'CREATE TRIGGER [EAN_Produto] ON [EAN] AFTER INSERT AS
UPDATE Produto SET EAN = (SELECT e.EAN FROM EAN e WHERE e.Codigo = (SELECT MIN(m.Codigo) FROM EAN m WHERE m.CodProduto = Produto.Codigo))
WHERE Codigo IN (SELECT CodProduto FROM inserted)';

CREATE TABLE [ProdutoAcrescimoDesconto] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [FormaPagamento] varchar(255) NULL,
    [Valor] decimal(18,2) NULL
);

CREATE TABLE [ProdutoComponentes] (
    [CodProduto] int NULL,
    [CodProdutoBase] int NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [ProdutoEstoque] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [EstoqueAtual] decimal(18,3) NULL,
    [EstoqueCongelado] varchar(255) NULL,
    [EstoqueMaximo] decimal(18,3) NULL,
    [EstoqueMinimo] decimal(18,3) NULL,
    [MediaVendas] decimal(18,3) NULL
);

EXEC sp_executesql N'CREATE TRIGGER [Estoque_Saldo] ON [Estoque] AFTER INSERT AS
UPDATE ProdutoEstoque SET EstoqueAtual = (SELECT ISNULL(SUM(CASE e.TipoMovimento WHEN ''E'' THEN e.Quantidade WHEN ''S'' THEN -e.Quantidade ELSE 0 END), 0)
    FROM Estoque e WHERE e.CodEmp = ProdutoEstoque.CodEmp AND e.CodProduto = ProdutoEstoque.CodProduto)
WHERE EXISTS (SELECT 1 FROM inserted i WHERE i.CodEmp = ProdutoEstoque.CodEmp AND i.CodProduto = ProdutoEstoque.CodProduto)';

CREATE TABLE [ProdutoFornecedor] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodFornecedor] int NULL,
    [CodProduto] int NULL,
    [CodProdutoFornecedor] varchar(255) NULL,
    [NomeFornecedor] varchar(255) NULL,
    [QuantidadeEmbalagem] decimal(18,3) NULL
);

CREATE TABLE [ProdutoPreco] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [CodPromocaoC] int NULL,
    [DataFimPromocao] datetime NULL,
    [DataInicioPromocao] datetime NULL,
    [DiferencaGelado] decimal(18,2) NULL,
    [Multiplo] int NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoPromocao] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [PrecoVendaPrazo] decimal(18,2) NULL,
    [ValorDescontoMultiplo] decimal(18,2) NULL
);

CREATE TABLE [ProdutoPrecoLog] (
    [DataAlteracao] datetime NULL
);

CREATE TABLE [PromocoesscanntechBeneficios] (
    [CodPromocoesScanntechC] int NULL,
    [EAN] varchar(255) NULL
);

CREATE TABLE [PromocoesScanntechC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Desconto] decimal(18,2) NULL,
    [ID] varchar(255) NULL,
    [LimitePromocional] int NULL,
    [Paga] int NULL,
    [Preco] decimal(18,2) NULL,
    [Status] varchar(255) NULL,
    [TipoFinal] varchar(255) NULL,
    [VigenciaAte] datetime NULL,
    [VigenciaDesde] datetime NULL
);

CREATE TABLE [PromocoesscanntechD] (
    [CodPromocoesScanntechC] int NULL,
    [EAN] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [Receitac] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [Inativo] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [ReceitaD] (
    [CodProduto] int NULL,
    [CodReceitaC] int NULL,
    [CustoMP] decimal(18,2) NULL,
    [CustoTotal] decimal(18,2) NULL,
    [Percentual] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [Ruptura] (
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [Data] datetime NULL,
    [Estoque] decimal(18,3) NULL,
    [MediaVendas] decimal(18,3) NULL,
    [Quantidade] decimal(18,3) NULL
);

CREATE TABLE [Scanntech] (
    [CodEmp] int NULL,
    [UtilizaScanntech] varchar(255) NULL
);

CREATE TABLE [Secao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AgregaProduto] varchar(255) NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [MargemLucro] decimal(18,2) NULL,
    [ParentCodigo] int NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [Servico] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL
);

CREATE TABLE [ServicoPreco] (
    [CodEmp] int NULL,
    [CodServico] int NULL
);

CREATE TABLE [ServidorImpressao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodComandaC] int NULL,
    [CodEmp] int NULL,
    [DataHoraInclusao] datetime NULL,
    [Impressora] varchar(255) NULL,
    [Imprimiu] varchar(255) NULL,
    [NumeroComanda] int NULL,
    [Observacao] varchar(max) NULL,
    [Sequencia] varchar(255) NULL,
    [Tipo] varchar(255) NULL
);

CREATE TABLE [TempEstoque] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [Entrada] int NULL,
    [Quantidade] decimal(18,3) NULL,
    [TipoMovimento] varchar(255) NULL,
    [Venda] int NULL
);

CREATE TABLE [TicketC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CPF] varchar(255) NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [NomeCliente] varchar(255) NULL,
    [NumeroTicket] int NULL,
    [Saldo] decimal(18,2) NULL,
    [Status] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [TicketChamadoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Assunto] varchar(255) NULL,
    [CodCliente] int NULL,
    [CodSetor] int NULL,
    [CodSituacao] int NULL,
    [DataAbertura] date NULL,
    [DataHoraAbertura] datetime NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Novo] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [Usuario] varchar(255) NULL,
    [UsuarioAbertura] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [TicketChamadoD] (
    [Anotacao] varchar(max) NULL,
    [CodTicketChamadoC] int NULL,
    [DataHora] datetime NULL,
    [Imagem] varbinary(max) NULL,
    [LidoCliente] varchar(255) NULL,
    [NomeImagem] varchar(255) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [TicketD] (
    [codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [CodTicketC] int NULL,
    [CodVendaC] int NULL,
    [Data] datetime NULL,
    [DataHora] datetime NULL,
    [Observacao] varchar(max) NULL,
    [Tipo] varchar(255) NULL,
    [Usuario] varchar(255) NULL,
    [Valor] decimal(18,2) NULL
);

-- TicketC.Saldo is the ticket's loads ('E') less its uses ('S'): the programs only insert TicketD
-- rows and read Saldo back. CREATE TRIGGER must open a batch, and this file runs as one.
EXEC sp_executesql N'CREATE TRIGGER [TicketD_Saldo] ON [TicketD] AFTER INSERT AS
UPDATE TicketC SET Saldo = (SELECT ISNULL(SUM(CASE d.Tipo WHEN ''E'' THEN d.Valor WHEN ''S'' THEN -d.Valor ELSE 0 END), 0)
    FROM TicketD d WHERE d.CodTicketC = TicketC.Codigo)
WHERE Codigo IN (SELECT CodTicketC FROM inserted)';

CREATE TABLE [TipoContaPagar] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TipoConta] varchar(255) NULL,
    [TipoContaPagar] varchar(255) NULL
);

CREATE TABLE [TipoContribuinte] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [TipoNotaFiscal] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL,
    [MovimentaEstoque] varchar(255) NULL,
    [SaidaEntrada] varchar(255) NULL
);

CREATE TABLE [Transportadora] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Apelido] varchar(255) NULL,
    [Bairro] varchar(255) NULL,
    [Celular] varchar(255) NULL,
    [Cidade] varchar(255) NULL,
    [Cpf] varchar(255) NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Email] varchar(255) NULL,
    [Endereco] varchar(255) NULL,
    [FisicaJuridica] varchar(255) NULL,
    [Inativo] varchar(255) NULL,
    [Nome] varchar(255) NULL,
    [Rg] varchar(255) NULL,
    [Telefone] varchar(255) NULL,
    [UF] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [TributacaoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [TributacaoD] (
    [CFOP] varchar(255) NULL,
    [CodEmp] int NULL,
    [CodTipoContribuinte] int NULL,
    [CodTipoNotaFiscal] int NULL,
    [CodTributacaoC] int NULL,
    [CSOSN] varchar(255) NULL,
    [CSTIPI] varchar(255) NULL,
    [ICMS] decimal(18,2) NULL,
    [ICMSST] decimal(18,2) NULL,
    [IPI] decimal(18,2) NULL,
    [IVA] decimal(18,2) NULL,
    [RedICMS] decimal(18,2) NULL,
    [RedICMSST] decimal(18,2) NULL,
    [UF] varchar(255) NULL
);

CREATE TABLE [TrocaC] (
    [codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodCaixaC] int NULL,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodVendaC] int NULL,
    [CodVendedor] int NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [DataMovimento] datetime NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeVendedor] varchar(255) NULL,
    [TipoTroca] varchar(255) NULL,
    [TotalDevolucao] decimal(18,2) NULL,
    [TotalTroca] decimal(18,2) NULL,
    [TotalVenda] decimal(18,2) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL
);

CREATE TABLE [TrocaD] (
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [CodTrocaC] int NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [TrocaV] (
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [CodTrocaC] int NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [Usuario] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AbrirGaveta] varchar(5) NULL,
    [AcertoEstoque] varchar(5) NULL,
    [AcessoAdministracaoPonto] varchar(5) NULL,
    [AcessoCRM] varchar(5) NULL,
    [AgenteVendedor] varchar(5) NULL,
    [AlterarFechamentoPedidoCliente] varchar(5) NULL,
    [AplicarCashback] varchar(5) NULL,
    [Backupp] varchar(5) NULL,
    [BaixaPagar] varchar(5) NULL,
    [BaixaReceber] varchar(5) NULL,
    [Boleto] varchar(5) NULL,
    [BoletoBancario] varchar(5) NULL,
    [CadastroConta] varchar(5) NULL,
    [CadastroCritica] varchar(5) NULL,
    [CadastroServico] varchar(5) NULL,
    [CadCentroCusto] varchar(5) NULL,
    [CadPlanoContas] varchar(5) NULL,
    [Caixa] varchar(5) NULL,
    [CargaBalanca] varchar(5) NULL,
    [Cartao] varchar(5) NULL,
    [Cashback] varchar(5) NULL,
    [CFOP] varchar(5) NULL,
    [Cidade] varchar(5) NULL,
    [cliente] varchar(5) NULL,
    [Cobranca] varchar(5) NULL,
    [codVendedor] int NULL,
    [Comissao] varchar(5) NULL,
    [Compras] varchar(5) NULL,
    [Condicional] varchar(5) NULL,
    [ConsultaEstoque] varchar(5) NULL,
    [Consumer] varchar(5) NULL,
    [ContaPagar] varchar(5) NULL,
    [ContaReceber] varchar(5) NULL,
    [ControleMensalista] varchar(5) NULL,
    [ControlePagamento] varchar(5) NULL,
    [ControleTransporte] varchar(5) NULL,
    [ControleVasilhame] varchar(5) NULL,
    [Convenio] varchar(5) NULL,
    [Cotacao] varchar(5) NULL,
    [CriarNFEVendas] varchar(5) NULL,
    [DepositoCheque] varchar(5) NULL,
    [DesmembramentoProduto] varchar(5) NULL,
    [Devolucao] varchar(5) NULL,
    [EmissaoEtiqueta] varchar(5) NULL,
    [EntradaMercadoria] varchar(5) NULL,
    [EnvioRelatorio] varchar(5) NULL,
    [EstornoBaixa] varchar(5) NULL,
    [ExportarXML] varchar(5) NULL,
    [ExportaXMLFornecedor] varchar(5) NULL,
    [FechamentoPedidoCliente] varchar(5) NULL,
    [FechamentoVendas] varchar(5) NULL,
    [Feriado] varchar(5) NULL,
    [Fornecedor] varchar(5) NULL,
    [GerarVendas] varchar(5) NULL,
    [Impressoras] varchar(5) NULL,
    [Inativo] varchar(255) NULL,
    [IntegracaoVendas] varchar(5) NULL,
    [Inventario] varchar(5) NULL,
    [LancamentoRapidoContaPagar] varchar(5) NULL,
    [LancamentoRapidoContaReceber] varchar(5) NULL,
    [LiberaCadastroCrediario] varchar(5) NULL,
    [LiberaCriticaVenda] varchar(5) NULL,
    [LiberaInadiplencia] varchar(5) NULL,
    [ListarContaPagar] varchar(5) NULL,
    [Logs] varchar(5) NULL,
    [ManifestoDestinatario] varchar(5) NULL,
    [MDFe] varchar(5) NULL,
    [MercadoPago] varchar(5) NULL,
    [MovEstoque] varchar(5) NULL,
    [MovimentacaoBancaria] varchar(5) NULL,
    [NaoMostrarNovidades] varchar(255) NULL,
    [NCM] varchar(5) NULL,
    [NFE] varchar(5) NULL,
    [Operacoes] varchar(5) NULL,
    [Orcamento] varchar(5) NULL,
    [OrdemServico] varchar(5) NULL,
    [PDV] varchar(5) NULL,
    [PercentualDescontoVenda] decimal(18,2) NULL,
    [Perdas] varchar(5) NULL,
    [PermAbrirFecharCaixa] varchar(5) NULL,
    [PermAcertarEstoque] varchar(5) NULL,
    [PermAlterarUsuario] varchar(5) NULL,
    [PermBaixarCartao] varchar(5) NULL,
    [PermBaixarReceber] varchar(5) NULL,
    [PermCancelarIten] varchar(5) NULL,
    [PermCancelarVenda] varchar(5) NULL,
    [PermConsultaCliente] varchar(5) NULL,
    [PermDescontoVenda] varchar(5) NULL,
    [PermEstornarBaixa] varchar(5) NULL,
    [PermExcluirMesa] varchar(5) NULL,
    [permFecharCaixa] varchar(5) NULL,
    [PermiteCancelarEntradaMercadoria] varchar(5) NULL,
    [PermiteExcluirReceber] varchar(5) NULL,
    [PermLiberarMovimentacaoForaPrazo] varchar(5) NULL,
    [PermPainel] varchar(5) NULL,
    [PermRetiradaCaixa] varchar(5) NULL,
    [PermTransferirMesa] varchar(5) NULL,
    [permTrocaPDV] varchar(5) NULL,
    [PIX] varchar(5) NULL,
    [PontoImpressao] varchar(5) NULL,
    [Precificacao] varchar(5) NULL,
    [Produtos] varchar(5) NULL,
    [Promocao] varchar(5) NULL,
    [Receita] varchar(5) NULL,
    [RelatorioBancario] varchar(5) NULL,
    [RelatorioCadastros] varchar(5) NULL,
    [RelatorioEstoque] varchar(5) NULL,
    [RelatorioOrdemServico] varchar(5) NULL,
    [RelatorioPagar] varchar(5) NULL,
    [RelatorioReceber] varchar(5) NULL,
    [RelatoriosFiscais] varchar(5) NULL,
    [RelatorioVendas] varchar(5) NULL,
    [SAT] varchar(5) NULL,
    [Senha] varchar(255) NULL,
    [Ticket] varchar(5) NULL,
    [TipoConta] varchar(5) NULL,
    [TipoContribuinte] varchar(5) NULL,
    [TipoNotaFiscal] varchar(5) NULL,
    [TransfProduto] varchar(5) NULL,
    [Transportadora] varchar(5) NULL,
    [Tributacao] varchar(5) NULL,
    [Troca] varchar(5) NULL,
    [usu] varchar(5) NULL,
    [Usuario] varchar(255) NULL,
    [ValidadeProduto] varchar(5) NULL,
    [Vasilhame] varchar(5) NULL,
    [Vendas] varchar(5) NULL,
    [Vendedor] varchar(5) NULL,
    [VersaoNovidade] varchar(255) NULL,
    [VisualizaCustoMargemVenda] varchar(5) NULL,
    [VisualizaPainelInicial] varchar(5) NULL
);

CREATE TABLE [UsuarioClienteObvaNo] (
    [CodCliente] int NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [UsuarioPermissao] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodUsuario] int NULL,
    [DataHoraUltimaGravacao] datetime NULL,
    [Descricao] varchar(255) NULL,
    [Grupo] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [Permissao] varchar(255) NULL,
    [Tipo] varchar(255) NULL,
    [UsuarioUltimaGravacao] varchar(255) NULL,
    [Valor] varchar(255) NULL
);

CREATE TABLE [ValidadeProduto] (
    [CodEmp] int NULL,
    [CodProduto] int NULL,
    [DataHoraLancamento] datetime NULL,
    [DataValidade] datetime NULL,
    [Lote] varchar(255) NULL
);

CREATE TABLE [Vasilhame] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Descricao] varchar(255) NULL
);

CREATE TABLE [VasilhameControleC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodEmp] int NULL,
    [Quantidade] decimal(18,3) NULL,
    [Utilizado] varchar(255) NULL
);

CREATE TABLE [VasilhameControleD] (
    [CodVasilhame] int NULL,
    [CodVasilhameControleC] int NULL
);

CREATE TABLE [Veiculo] (
    [Ano] int NULL,
    [Chassi] varchar(255) NULL,
    [CodCliente] int NULL,
    [Frota] varchar(255) NULL,
    [Marca] varchar(255) NULL,
    [Modelo] varchar(255) NULL,
    [Motor] varchar(255) NULL,
    [Placa] varchar(255) NULL
);

CREATE TABLE [VendaC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Acrescimo] decimal(18,2) NULL,
    [CodAgenteVendedor] int NULL,
    [CodBoletoBancario] int NULL,
    [CodCliente] int NULL,
    [CodComandaC] int NULL,
    [CodDestinoOperacao] int NULL,
    [CodEmp] int NULL,
    [codfaturamentoc] int NULL,
    [CodIncentivoC] int NULL,
    [CodNotaFiscalC] int NULL,
    [CodOrdemServicoC] int NULL,
    [CodTipoNotaFiscal] int NULL,
    [CodTrocaC] int NULL,
    [CodVendaCPDV] int NULL,
    [CodVendaIntegracaoC] int NULL,
    [CodVendedor] int NULL,
    [DataHora] datetime NULL,
    [DataMovimento] date NULL,
    [DataVencimento] datetime NULL,
    [Delivery] varchar(255) NULL,
    [Desconto] decimal(18,2) NULL,
    [Divergencia] varchar(255) NULL,
    [EnviadoScanntech] varchar(255) NULL,
    [EnviadoServidor] varchar(255) NULL,
    [FormaPagamento] varchar(255) NULL,
    [Mensalidade] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [NomeDestinoOperacao] varchar(255) NULL,
    [NomeTipoNotaFiscal] varchar(255) NULL,
    [NomeVendedor] varchar(255) NULL,
    [NumeroPedidoCliente] varchar(255) NULL,
    [Observacao] varchar(max) NULL,
    [Status] varchar(255) NULL,
    [StatusSAT] varchar(255) NULL,
    [SubTotal] decimal(18,2) NULL,
    [Terminal] int NULL,
    [TipoFiscal] varchar(255) NULL,
    [Total] decimal(18,2) NULL,
    [TotalOS] decimal(18,2) NULL,
    [TotalVenda] decimal(18,2) NULL,
    [TotalVendaDia] decimal(18,2) NULL,
    [Troco] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL
);

CREATE TABLE [VendaCancelamentoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Acrescimo] decimal(18,2) NULL,
    [CodCaixaC] int NULL,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodNotaFiscalC] int NULL,
    [CodOrdemServicoC] int NULL,
    [CodVendaC] int NULL,
    [CodVendedor] int NULL,
    [DataCancelamento] datetime NULL,
    [DataHora] datetime NULL,
    [DataHoraCancelamento] datetime NULL,
    [DataMovimento] datetime NULL,
    [Desconto] decimal(18,2) NULL,
    [EnviadoServidor] varchar(255) NULL,
    [NomeCliente] varchar(255) NULL,
    [Status] varchar(255) NULL,
    [SubTotal] decimal(18,2) NULL,
    [Terminal] int NULL,
    [TotalVenda] decimal(18,2) NULL,
    [Usuario] varchar(255) NULL,
    [UsuarioCancelamento] varchar(255) NULL,
    [VendaEnviadaScanntechAnteriormente] varchar(255) NULL
);

CREATE TABLE [VendaCancelamentoD] (
    [AcrescimoTotal] decimal(18,2) NULL,
    [CodEmp] int NULL,
    [CodigoBarras] varchar(255) NULL,
    [CodProduto] int NULL,
    [CodVendaC] int NULL,
    [DescontoTotal] decimal(18,2) NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [VendaD] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AcrescimoTotal] decimal(18,2) NULL,
    [CodBonificacaoC] int NULL,
    [CodComanda] int NULL,
    [CodEmp] int NULL,
    [CodigoBarras] varchar(255) NULL,
    [CodigoVendaC] int NULL,
    [CodProduto] int NULL,
    [CodPromocoesScanntechC] int NULL,
    [CodVendedor] int NULL,
    [DescontoScanntech] varchar(5) NULL,
    [DescontoTotal] decimal(18,2) NULL,
    [Iten] int NULL,
    [NomeProduto] varchar(255) NULL,
    [PrecoCusto] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoVenda] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [VendaIntegracaoC] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BairroEntrega] varchar(255) NULL,
    [CEPEntrega] varchar(255) NULL,
    [CidadeEntrega] varchar(255) NULL,
    [Cliente] varchar(255) NULL,
    [CodCliente] int NULL,
    [CodEmp] int NULL,
    [CodVendaC] int NULL,
    [CodVendedor] int NULL,
    [ComplementoEntrega] varchar(255) NULL,
    [Data] datetime NULL,
    [DataHoraPreparacao] datetime NULL,
    [DocumentoCliente] varchar(255) NULL,
    [EnderecoEntrega] varchar(255) NULL,
    [Entrega] decimal(18,2) NULL,
    [EstadoEntrega] varchar(255) NULL,
    [ID] varchar(255) NULL,
    [NumeroVenda] int NULL,
    [Observacao] varchar(max) NULL,
    [Plataforma] varchar(255) NULL,
    [Preparacao] varchar(255) NULL,
    [ReferenciaEntrega] varchar(255) NULL,
    [Situacao] varchar(255) NULL,
    [SubTotal] decimal(18,2) NULL,
    [TelefoneCliente] varchar(255) NULL,
    [Tipo] varchar(255) NULL,
    [Total] decimal(18,2) NULL
);

CREATE TABLE [VendaIntegracaoD] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CodProduto] int NULL,
    [IDProduto] varchar(255) NULL,
    [IDVendaIntegracaoC] varchar(255) NULL,
    [NomeProduto] varchar(255) NULL,
    [ObservacaoItem] varchar(max) NULL,
    [Plataforma] varchar(255) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [PrecoUnitario] decimal(18,2) NULL,
    [Quantidade] decimal(18,3) NULL,
    [Unidade] varchar(255) NULL
);

CREATE TABLE [VendaIntegracaoPagamento] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Bandeira] varchar(255) NULL,
    [IDVendaIntegracaoC] varchar(255) NULL,
    [Indice] int NULL,
    [Pagou] varchar(255) NULL,
    [Plataforma] varchar(255) NULL,
    [TipoPagamento] varchar(255) NULL,
    [Troco] decimal(18,2) NULL,
    [Valor] decimal(18,2) NULL
);

CREATE TABLE [Vendedor] (
    [Codigo] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Inativo] varchar(255) NULL,
    [Nome] varchar(255) NULL,
    [Salario] decimal(18,2) NULL
);
