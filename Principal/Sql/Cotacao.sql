CREATE TABLE [CotacaoC] (
    [Codigo] int NOT NULL,
    [Situacao] varchar(255) NULL,
    [CodEmp] int NULL,
    [CNPJ] varchar(255) NULL,
    [NomeEmpresa] varchar(255) NULL
);

CREATE TABLE [CotacaoFornecedor] (
    [CodCotacaoC] int NULL,
    [CodFornecedor] int NULL,
    [NomeFornecedor] varchar(255) NULL,
    [CNPJ] varchar(255) NULL,
    [Finalizado] varchar(255) NULL
);

CREATE TABLE [CotacaoProduto] (
    [CodCotacaoC] int NULL,
    [CodProduto] int NULL,
    [NomeProduto] varchar(255) NULL,
    [Quantidade] decimal(18,3) NULL,
    [CNPJ] varchar(255) NULL
);

CREATE TABLE [CotacaoLancamento] (
    [CodCotacaoC] int NULL,
    [CodProduto] int NULL,
    [CodFornecedor] int NULL,
    [Quantidade] decimal(18,3) NULL,
    [PrecoUnitario] decimal(18,2) NULL,
    [PrecoTotal] decimal(18,2) NULL,
    [CNPJ] varchar(255) NULL
);
