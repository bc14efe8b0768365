-- Default chart of accounts, loaded by release 231104 when PlanoContas is empty.
-- Codes are X.XX.XX.XXX: an account whose last group (characters 9 to 11) is 000 is a heading,
-- the others take postings.
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.00.00.000', 'RECEITAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.01.00.000', 'RECEITAS OPERACIONAIS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.01.01.000', 'VENDAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.01.01.001', 'VENDA DE MERCADORIAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.01.01.002', 'PRESTACAO DE SERVICOS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.02.00.000', 'OUTRAS RECEITAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.02.01.000', 'RECEITAS FINANCEIRAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('1.02.01.001', 'JUROS RECEBIDOS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.00.00.000', 'DESPESAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.01.00.000', 'CUSTOS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.01.01.000', 'COMPRAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.01.01.001', 'COMPRA DE MERCADORIAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.01.01.002', 'FRETES SOBRE COMPRAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.00.000', 'DESPESAS OPERACIONAIS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.01.000', 'DESPESAS ADMINISTRATIVAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.01.001', 'ALUGUEL');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.01.002', 'ENERGIA ELETRICA');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.01.003', 'AGUA');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.01.004', 'TELEFONE E INTERNET');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.02.000', 'DESPESAS COM PESSOAL');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.02.001', 'SALARIOS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.03.000', 'DESPESAS FINANCEIRAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.03.001', 'TARIFAS BANCARIAS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.03.002', 'TAXAS DE CARTAO');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.04.000', 'IMPOSTOS');
INSERT INTO PlanoContas (Codigo, Descricao) VALUES ('2.02.04.001', 'IMPOSTOS SOBRE VENDAS');
