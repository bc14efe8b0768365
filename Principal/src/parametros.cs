/*
 * Holds process-wide state that the program's screens share: session identity per module (user,
 * company code, password), cash-register status, values of the sale and payment in progress,
 * invoice and customer data, plus nested record classes used as list items. Every value is a
 * static auto-property, so whatever one screen writes is what the next screen reads, and nothing
 * in this class clears it. A value must be set before another screen reads it, or that screen sees
 * the type default (null, 0 or false). The class also offers a numeric-input check and a lookup of
 * the open cash register for a terminal.
 */
using System;
using Centralizador;
using System.Data.SqlClient;

namespace Principal
{
    public static class parametros
    {
        public static int nivelSecao { get; set; }

        public static int codigoEmpresaObvaNo { get; set; }

        public static string cpuID { get; set; }

        public static string codigoIBCCBS { get; set; }

        public static string codigoBoletoWhats { get; set; }

        public static string codigoBoletoRetorno { get; set; }

        public static string codigoBoletoEmissao { get; set; }

        /// <summary>
        /// Like the other bool flags here, this starts false and stays at the last value assigned
        /// until some caller changes it.
        /// </summary>
        public static bool fechoucaixa { get; set; }

        public static bool notafiscalfornecedor { get; set; }

        public static bool liberouinadiplencia { get; set; }
        public static Boolean pagoupix { get; set; }//quando a venda foi paga pelo qr coder, ea empresa está credenciada

        //mecado pago
        public static string idmercadopago { get; set; }// quando a venda for paga pelo qrcoder guarda o id do pagamento e quando a telad e venda fecha chama o metodo pra verificar se o pagamento foi aprovado
        public static string vencimentopagar { get; set; }//esse cara e o valor fica global para passar de uma tela para outra, quando a venda é paga pelo qr coder
        public static string valorpagar { get; set; }// porque nao tem como passar do pagamento pelas 4 telas diferentes, gera o pagamento la na tela tef ai e ela usada aqui na venda

        public static bool imprimirnfemanifesto { get; set; }

        public static string nomeempresaresumido { get; set; }

        public static string codigocomandaformatado { get; set; }

        /// <summary>
        /// This quantity is a float while other quantities and prices here are decimal, so moving
        /// values between them loses precision.
        /// </summary>
        public static float quantidadeembalagementrada { get; set; }

        public static bool entradamercadoriamanifesto { get; set; }

        public static int tituloparabaixar { get; set; }

        public static bool cadastrouempresabasico { get; set; }

        public static string observacaoagenda { get; set; }

        public static bool liberoucritica { get; set; }

        public static string cstpiscofins { get; set; }

        /// <summary>
        /// Money values such as this one are kept as text, so every reader has to parse them;
        /// verificaNumeroDigitado is the helper here for checking that a string parses.
        /// </summary>
        public static string valorvendavendas { get; set; }

        public static string senhausuario { get; set; }

        public static string usuarioPDV { get; set; }
        public static string empresaPDV { get; set; }
        public static bool produtoconsumo { get; set; }
        public static string nomeclientepdv { get; set; }
        public static bool marcouciente { get; set; }
        public static string placa { get; set; }
        public static int CodEmpresaPDV { get; set; }
        /// <summary>
        /// The service-order amounts from here to totalservicoprodutoos are strings, so any totals
        /// have to be computed after parsing them.
        /// </summary>
        public static string descontoprodutoos { get; set; }
        public static string valorprodutosos { get; set; }
        public static string valorservicoos { get; set; }
        public static string descontoservicoos { get; set; }
        public static string totalservicoprodutoos { get; set; }
        public static decimal quantidadeconsumer { get; set; }
        public static bool sistemaaberto { get; set; }
        public static string observacaovenda { get; set; }
        /// <summary>
        /// The fields ending in _altera_forma_pagamento, together with autorizacao_cartao, mirror
        /// FormaVendas members (pagto, valor, movimento, vencimento, codCliente, nomeCliente,
        /// creditodebito, codconta, autorizacao), carrying one payment entry between screens;
        /// unlike codCliente, the customer code here is a string.
        /// </summary>
        public static string pagamento_altera_forma_pagamento { get; set; }
        public static string cadastrouclientecpf { get; set; }
        public static string valor_altera_forma_pagamento { get; set; }
        public static string movimento_altera_forma_pagamento { get; set; }
        public static string vencimento_altera_forma_pagamento { get; set; }
        public static string cod_cliente_altera_forma_pagamento { get; set; }
        public static string cliente_altera_forma_pagamento { get; set; }
        public static string credito_debito_altera_forma_pagamento { get; set; }
        public static string cod_conta_altera_forma_pagamento { get; set; }
        public static string autorizacao_cartao { get; set; }
        public static string motivoperdidocrm { get; set; }
        public static string codigoplanocontas { get; set; }

        public static int codigoclientepdv { get; set; }

        public static string tokenfacebook { get; set; }

        public static bool cadastrouproduto { get; set; }

        public static string chavenfeentradamercadoria { get; set; }

        public static bool alterouprecoentrada { get; set; }

        public static decimal precodevendaentradamercadoria { get; set; }

        public static decimal margementradamercadoria { get; set; }

        public static decimal precodevendaprazoentradamercadoria { get; set; }
        /// <summary>
        /// Returns true only when the whole string parses as a decimal under the current culture,
        /// with its default number style allowing surrounding whitespace, a leading sign, thousands
        /// separators and a decimal point. For example "12,50" passes under a comma-decimal
        /// culture, "abc" fails, and null or empty input returns false. A value outside the decimal
        /// range also returns false instead of throwing.
        /// </summary>
        public static Boolean verificaNumeroDigitado(string valor)
        {
            // Exists only as the out target of TryParse; the parsed value is thrown away.
            decimal numeroDigitado;
            if (decimal.TryParse(valor, out numeroDigitado))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool produtogelado { get; set; }
        //nota fiscal
        public static int codigodestinooperacao { get; set; }

        public static string nometiponotafiscal { get; set; }

        public static int codigotiponotafiscal { get; set; }

        public static string nomedestinooperacao { get; set; }

        public static string codigocondicionalimportacao { get; set; }

        public static int codclientecondicionalimportacao { get; set; }

        public static int codvendedorcondicionalimportacao { get; set; }

        public static string nomeclienteimportacaocondicional { get; set; }

        public static string nomevendedorimportacaocondicional { get; set; }

        public static int codigoclientevendas { get; set; }

        public static string nomeclientevendas { get; set; }

        /// <summary>
        /// This static codigo is separate from the instance codigo members of the nested classes
        /// below, which are strings.
        /// </summary>
        public static int codigo { get; set; }

        public static int numeronotafiscal { get; set; }

        public static string numeroenderecocliente { get; set; }

        public static string emailenvionfe { get; set; }

        public static string justificativainutilizacao { get; set; }

        public static int numeroinicial { get; set; }

        public static int numerofinal { get; set; }

        public static string motivocancelamento { get; set; }

        public static string cependerecocliente { get; set; }

        public static string emailcliente { get; set; }
        //contas
        public static int codigocomanda { get; set; }

        public static int codigovenda { get; set; }

        public static int codigoconta { get; set; }

        public static int codigomovimentacaobancaria { get; set; }

        public static string nomeconta { get; set; }

        public static string uf { get; set; }

        public static string tipooperacaobancaria { get; set; }

        public static string compensa { get; set; }

        public static string datacompensado { get; set; }
        public static int CodEmpresaPainel { get; set; }

        public static int CodEmpresaConsumer { get; set; }

        public static string usuariopainel { get; set; }

        public static string usuarioConsumer { get; set; }

        public static string senhaUsuarioConsumer { get; set; }

        public static string empresapainel { get; set; }

        public static string empresaCRM { get; set; }
        public static string empresaconsumer { get; set; }
        public static String imprimepdv { get; set; }

        public static Int32 versaoatual { get; set; }

        public static Int32 versaobanco { get; set; }

        /// <summary>
        /// VerificaCaixa filters cash-register rows by this code, so it must be set before that
        /// query runs.
        /// </summary>
        public static Int32 CodEmpresa { get; set; }

        public static Int32 CodEmpresaCRM { get; set; }

        public static string usuario { get; set; }

        public static string usuarioCRM { get; set; }

        public static string banco { get; set; }

        public static string inativo { get; set; }

        public static string statuscaixa { get; set; }

        public static int terminal { get; set; }

        public static string dataaberturacaixa { get; set; }

        public static string empresa { get; set; }

        public static string nome { get; set; }

        public static string permissaousuario { get; set; }

        public static string permissaosenha { get; set; }

        public static string impressaovenda { get; set; }

        public static string impressaocondicional { get; set; }

        public static string impressaocaixa { get; set; }

        /// <summary>
        /// This price is a float while precodevendaentradamercadoria and descontopdv are decimal.
        /// </summary>
        public static float precovenda { get; set; }

        public static decimal descontopdv { get; set; }

        public static string cpfnanota { get; set; }

        public static string formapagamentopdv { get; set; }

        public static string formapagamentopdv2 { get; set; }

        public static string qualtelaabriu { get; set; }

        public static string produtopdv { get; set; }

        public static string pesquisa { get; set; }

        public static string ultimaPesquisa { get; set; }

        public static bool pesquisaFabricante { get; set; }

        public static string precovendanota { get; set; }

        public static string ncm { get; set; }

        public static string precocusto { get; set; }

        public static int itencancelar { get; set; }

        public static string cpfcliente { get; set; }

        public static string rgcliente { get; set; }

        public static string enderecocliente { get; set; }

        public static int indicadorformapagamento { get; set; } // 0 e vista e 1 e prazo

        public static string cidadecliente { get; set; }

        public static string bairrocliente { get; set; }

        public static string estadocliente { get; set; }

        public static string contribuinteicmscliente { get; set; }

        public static int codtipocontribuintenotafiscal { get; set; }

        public static string nometipocontribuintenotafiscal { get; set; }

        /// <summary>
        /// Installment record whose fields, the amount and dates included, are all strings.
        /// </summary>
        public class contasPagar
        {
            public string numeroDuplicata { get; set; }

            public string vencimento { get; set; }

            public string valor { get; set; }

            public string parcela { get; set; }

            public string totalParcela { get; set; }

            public string observacao { get; set; }
        }

        //lista pras formas de pagamento, vale qnd a conta e 50 reais e foi inserida duas contas de 25 reais para ficar gerenciado
        public class FormaVendas
        {
            public string pagto { get; set; }

            public string valor { get; set; }

            public string desconto { get; set; }

            public string movimento { get; set; }

            public string vencimento { get; set; }

            public int codCliente { get; set; }

            public string nomeCliente { get; set; }
            /// <summary>
            /// Installment number and total are ints here, while contasPagar and
            /// PagarEntradaMercadoria keep them as strings.
            /// </summary>
            public int parcela { get; set; }
            public int totParcela { get; set; }

            public string creditodebito { get; set; }

            public string codconta { get; set; }

            public string autorizacao { get; set; }

            /// <summary>
            /// Card receipt texts for the customer copy and the merchant copy are kept per payment
            /// entry, next to the NSU values and the card brand.
            /// </summary>
            public string comprovanteCartaoCliente { get; set; }

            public string comprovanteCartaoEstabelecimento { get; set; }

            public string NSUHost { get; set; }

            public string NSUTef { get; set; }

            public string bandeira { get; set; }
        }

        /// <summary>
        /// This class and the two after it are plain code/text pairs; they differ only in the name
        /// of the second field.
        /// </summary>
        public class FiltroABCCliente
        {
            public string codigo { get; set; }

            public string nome { get; set; }
        }

        public class FiltroABCProduto
        {
            public string codigo { get; set; }

            public string descricao { get; set; }
        }
        public class FiltroABCFamila
        {
            public string codigo { get; set; }

            public string descricao { get; set; }
        }

        /// <summary>
        /// Payable generated from a goods receipt; every field, including the due date and the
        /// installment amount, is text.
        /// </summary>
        public class PagarEntradaMercadoria
        {
            public string datavencimento { get; set; }

            public string valorparcela { get; set; }

            public string parcela { get; set; }

            public string totalparcela { get; set; }

            public string centrocusto { get; set; }

            public string planofocntas { get; set; }

            public string observacao { get; set; }

            public string documento { get; set; }
        }

        /// <summary>
        /// Product line with quantity and prices as strings, so totals have to be parsed before any
        /// arithmetic.
        /// </summary>
        public class AgregaProdutos
        {
            public string codigoproduto { get; set; }

            public string nomeproduto { get; set; }

            public string quantidade { get; set; }

            public string precounitario { get; set; }

            public string precototal { get; set; }

            public string unidade { get; set; }
        }

        public class ComplementoProdutos
        {
            public string codcomplemento { get; set; }

            public string nomecomplemento { get; set; }

            public string quantidade { get; set; }

            public string precounitario { get; set; }

            public string precototal { get; set; }
        }
        /// <summary>
        /// Links a component product code to a quantity, kept as a float.
        /// </summary>
        public class ProdutosComponentes
        {
            public string CodProduto { get; set; }

            public float Quantidade { get; set; }
        }

        public class codigo_plano_contas
        {

            public string codigo { get; set; }

        }

        /// <summary>
        /// Listing item whose price and image are both plain strings.
        /// </summary>
        public class produtos_anuncio
        {
            public string Codigo { get; set; }
            public string Descricao { get; set; }
            public string Unidade { get; set; }
            public string Preco { get; set; }
            public string Imagem { get; set; }

        }

        /// <summary>
        /// Has default (private) access, so only code inside this class can call it. It looks up
        /// the code of the register row that is open (Status 'A') for the given terminal and the
        /// company in CodEmpresa.
        /// </summary>
        static void VerificaCaixa(string Terminal)
        {
            // A new Conexao instance is created for each call.
            Conexao conectar = new Conexao();

            string codigo;

            // The terminal and company code travel as command parameters instead of being
            // concatenated into the SQL text.
            string sql = "SELECT Codigo from CaixaC where Terminal = @Terminal and Status = 'A' and CodEmp = @CodEmp";
            // The command is bound to whatever connection Conexao.conectar returns at this point.
            SqlCommand busca = new SqlCommand(sql, conectar.conectar());
            // A null terminal is sent as DBNull; with the equality test in the query and default
            // ANSI_NULLS behaviour, that matches no rows.
            busca.Parameters.AddWithValue("@Terminal", (object)Terminal ?? DBNull.Value);
            // CodEmpresa is sent as a string parameter, so matching it against CodEmp depends on
            // the server converting the value.
            busca.Parameters.AddWithValue("@CodEmp", CodEmpresa.ToString());

            conectar.conectar();
            SqlDataReader readerx = busca.ExecuteReader();

            // If no register is open for this terminal and company, the reader is not read at all.
            if (readerx.HasRows)
            {
                // When several open rows match, each Read overwrites codigo, so the last row
                // returned wins.
                while (readerx.Read())
                {
                    codigo = Convert.ToString(readerx["Codigo"]);
                }
                conectar.desconectar();
            }
        }
    }
}
