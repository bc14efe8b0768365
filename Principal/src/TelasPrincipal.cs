using System.Windows.Forms;

namespace Principal
{
    // Windows the main menu opens and nobody reads back from; each takes what its callers hand it.
    public class ABCVendas : Form { }
    /// <summary>
    /// A declared constructor removes the parameterless one, so every form below that declares one
    /// must be created with its arguments. Here the three strings go in the order code,
    /// description, user.
    /// </summary>
    public class AcertoEstoque : Form { public AcertoEstoque(string codigo, string descricao, string usuario) { } }
    public class AgendarPost : Form { public AgendarPost(int codigo) { } }
    public class Backup : Form { }
    public class BaixaPagar : Form { }
    public class CadAgenteVendedor : Form { }
    public class CadCidade : Form { }
    public class CadConvenio : Form { }
    public class CadPIX : Form { }
    public class CadServico : Form { }
    public class CadTipoContribuinte : Form { }
    public class CadTipoNotaFiscal : Form { }
    public class CadTributacao : Form { }
    public class CadastroContaBancos : Form { }
    public class CargaBalanca : Form { }
    public class CarteiraCliente : Form { }
    public class CentralTickets : Form { }
    public class CentroCusto : Form { }
    public class CFOP : Form { }
    // The licence-key screen: it takes no key, so liberou stays false and the licence check stays in force.
    public class ChaveSistema : Form { public bool liberou; }
    public class ConsultarEstoque : Form { }
    /// <summary>
    /// The order differs from frmCliente: the user comes first, then the int company code, then the
    /// record code.
    /// </summary>
    public class ContasPagar : Form { public ContasPagar(string usuario, int codigoempresa, string codigo) { } }
    public class ControleMensalista : Form { }
    public class ControleTrasporte : Form { }
    public class CriarAnuncioMarketingDigital : Form { }
    public partial class CriarNFeVendas : Form { }
    public class Empresa : Form { }
    public class FechamentoPedidoClienteExcluidos : Form { }
    public class PermissaoAplicacao : Form { public PermissaoAplicacao(int codigoAplicacao) { } }
    public class ExportarXML : Form { public ExportarXML(string caminho, string dataInicial, string dataFinal, string tipo, int codigoempresa) { } }
    public class FrmInte_Mercado_pago : Form { }
    public class Impressoras : Form { }
    public class LancamentoRapidoPagar : Form { }
    public class LancamentoRapidoReceber : Form { }
    public class ListarContasPagar : Form { }
    public class Log : Form { }
    public class NCM : Form { public NCM(string pesquisa) { } }
    public class NovidadesVersao : Form { public NovidadesVersao(int codigoEmpresaObvaNo) { } }
    public class Parametros : Form { }
    public class PlanoContas : Form { }
    public class RelComissaoPeriodo : Form { }
    public class RelEstoqueDiaEspecifico : Form { }
    public class RelOrdemServicoCliente : Form { public RelOrdemServicoCliente(int codigoempresa) { } }
    public class RelReceberPeriodo : Form { }
    public class RelVendasClientePeriodo : Form { }
    public class RelVendasLucratividade : Form { public RelVendasLucratividade(int codigoempresa) { } }
    public class RelVendasPeriodo : Form { }
    public class RelatorioAniversariantes : Form { }
    public class RelatoriosFiscais : Form { }
    public class RestaurarBackup : Form { }
    public class Vendedor : Form { }
    public class cadUsuario : Form { }
    public class frmCliente : Form { public frmCliente(int codigoempresa, string codigo) { } }

    // Label printers that Produto keeps a field for and never uses.
    public class Etiquetas1_print { }
    /// <summary>
    /// Like Etiquetas1_print, this does not derive from Form, so it cannot be shown as a window.
    /// </summary>
    public class EtiquetasBalanca_Print { }
}

namespace Principal.Aplicacoes
{
    /// <summary>
    /// These two live in Principal.Aplicacoes, so code in Principal must import or qualify that
    /// namespace to open them.
    /// </summary>
    public class AlertaVencimentoFechamentoPedidoCliente : Form { }
    public class ExcluirFechamentoPedidoCliente : Form { }
}
