/*
 * Declares empty window classes, each a plain Form with no controls, title or behaviour of its
 * own. Some constructors take arguments that are neither stored nor used. Code that creates these
 * windows is compiled against these names and constructor signatures, so changing a parameter list
 * affects every caller.
 */
using System.Windows.Forms;

namespace Principal.Aplicacoes
{
    // Windows the main menu opens and nobody reads back from; each takes what its callers hand it.
    public class Agenda : Form { }
    public class CadBoletoBancario : Form { }
    public class CadBonificacao : Form { }
    public class CadCategorias : Form { }
    public class CadComplemento : Form { }
    /// <summary>
    /// Takes the company code as a string, while most of the other windows here take it as an int.
    /// </summary>
    public class CadCriticaVenda : Form { public CadCriticaVenda(string codigoempresa) { } }
    public class CadDesmembramento : Form { }
    public class CadEnvioRelatorio : Form { }
    /// <summary>
    /// The family code is accepted but not stored, so the window opens the same whatever is passed.
    /// </summary>
    public class CadFamilia : Form { public CadFamilia(int codigo) { } }
    public class CadFeriado : Form { }
    public class CadIncentivo : Form { }
    public class CadMovimentacaoEstoque : Form { }
    public class CadPDV : Form { }
    public class CadPontoImpressao : Form { }
    public class CadPromocao : Form { }
    public class CadReceita : Form { }
    public class CadVasilhame : Form { }
    /// <summary>
    /// Takes nine vehicle fields, all as strings, including numeric ones such as tara and the
    /// capacities; none are kept.
    /// </summary>
    public class CadVeiculo : Form { public CadVeiculo(string placa, string renavam, string tara, string capacidadeKG, string capacidadeM3, string tipoRodado, string tipoCarroceria, string uf, string rntrc) { } }
    public class ClientesAniversariantes : Form { }
    public class Componentes : Form { }
    public class ComprasFornecedor : Form { public ComprasFornecedor(string codigoProduto) { } }
    public class ComprasSugestao : Form { }
    public class ConfiguracaoScanntech : Form { }
    public class Configuracoes : Form { }
    /// <summary>
    /// The company code and the product code both arrive as strings, together with the company name
    /// and a description.
    /// </summary>
    public class ConsultaProduto : Form { public ConsultaProduto(string codigoempresa, string empresa, string codigo, string descricao) { } }
    public class ControlePagamento : Form { }
    public class ControleVasilhame : Form { }
    public class CotacaoPainel : Form { }
    public class CriarBoletos : Form { }
    public class DepositoCheque : Form { }
    public class EmsisaoMDFE : Form { }
    /// <summary>
    /// The path and both dates arrive as strings, and the company code as an int.
    /// </summary>
    public class ExportaXMLFornecedor : Form { public ExportaXMLFornecedor(string caminho, string dataInicial, string dataFinal, int codigoempresa) { } }
    /// <summary>
    /// Takes the company and ticket codes as ints and the customer and card fields as strings.
    /// </summary>
    public class ExtratoTicket : Form { public ExtratoTicket(int codigoempresa, string codigoCliente, string nomeCliente, int codigoTicket, string cartao) { } }
    public class FaltaProduto : Form { public FaltaProduto(int codigoempresa) { } }
    public class FinalizaInventario : Form { }
    public class IA : Form { }
    public class ImportarClienteExcel : Form { }
    public class ImportarExcel : Form { }
    public class LancamentoMovimentacaoEstoque : Form { public LancamentoMovimentacaoEstoque(string usuario) { } }
    public class LancamentoPerdas : Form { }
    public class Liberacao : Form { }
    public class ManifestacaoDestinatario : Form { }
    public class PedidoCompraFornecedor : Form { }
    public class PerguntaIAEli : Form { }
    public class Precificacao : Form { }
    public class ProducaoReceita : Form { }
    public class ProdutoProximoVencimento : Form { public ProdutoProximoVencimento(int codigoempresa) { } }
    public class ProdutosSemGiro : Form { public ProdutosSemGiro(int codigoempresa) { } }
    public class ReceberVencendo : Form { }
    public class RelAlertaOS : Form { public RelAlertaOS(int codigoempresa) { } }
    public class RetornoBoletoBancario : Form { }
    public class RupturaProduto : Form { }
    public class SaldoBancario : Form { }
    public class SpedFiscal : Form { }
    /// <summary>
    /// Takes the company code under a different parameter name from the other windows; the value is
    /// not stored.
    /// </summary>
    public class TicketPendenteCliente : Form { public TicketPendenteCliente(int codigoEmpresaObvaNo) { } }
    public class TransferenciaArquivo : Form { }
    public class TransferenciaProdutos : Form { }
    public class TransformacaoProdutoMateriaPrima : Form { }
}
