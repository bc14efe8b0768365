using System.Windows.Forms;

namespace Principal.Relatorios
{
    // Windows the main menu opens and nobody reads back from; each takes what its callers hand it.
    public class EmailEnviadoContador : Form { }
    public class EstoqueQuantidadeEspecifica : Form { }
    /// <summary>
    /// Declaring this int constructor removes the parameterless one, so callers must pass a company
    /// code.
    /// </summary>
    public class ProdutosPorValidade : Form { public ProdutosPorValidade(int codigoempresa) { } }
    public class RelClientes : Form { }
    public class RelComissaoTecnico : Form { }
    public class RelComprasFornecedor : Form { }
    public class RelConferenciaEstoque : Form { }
    /// <summary>
    /// Unlike ProdutosPorValidade, this takes the company code as a string, so an int code must be
    /// converted first.
    /// </summary>
    public class RelCriticaVenda : Form { public RelCriticaVenda(string codigoempresa) { } }
    public class RelDesmembramento : Form { }
    public class RelDivergenciaInventario : Form { }
    public class RelGiroProdutos : Form { }
    public class RelListagemProdutos : Form { }
    public class RelPagarCentroCustos : Form { }
    public class RelPerdas : Form { }
    public class RelProdutosSemNCMTributacao : Form { }
    public class RelRankingMecanico : Form { }
    public class RelReceita : Form { }
    public class RelVendaFornecedor : Form { }
    public class RelbaixasRealizadas : Form { }
    public class SugestaoCompras : Form { }
}
