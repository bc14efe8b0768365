/*
 * Each class is a Form whose constructor takes an ACBrPosPrinter and has an empty body, so none
 * keeps the printer or adds any controls.
 */
using System.Windows.Forms;
using ACBrLib.PosPrinter;

namespace Principal
{
    // Windows the main menu opens with the shared receipt printer and nobody reads back from.
    public class Condicional : Form { public Condicional(ACBrPosPrinter posPrinter) { } }
    public class EstornoBaixaReceber : Form { public EstornoBaixaReceber(ACBrPosPrinter posPrinter) { } }
    public class FechamentoVendas : Form { public FechamentoVendas(ACBrPosPrinter posPrinter) { } }
    public class GeradorVendas : Form { public GeradorVendas(ACBrPosPrinter posPrinter) { } }
    public class BuscaCaixa : Form { public BuscaCaixa(ACBrPosPrinter posPrinter) { } }
}

namespace Principal.Aplicacoes
{
    /// <summary>
    /// The second constructor also takes a code string, but its body is empty too, so both
    /// constructors give the same empty window.
    /// </summary>
    public class OrdemServico : Form { public OrdemServico(ACBrPosPrinter posPrinter) { } public OrdemServico(ACBrPosPrinter posPrinter, string codigo) { } }
}
