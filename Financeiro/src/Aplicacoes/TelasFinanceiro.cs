using System.Windows.Forms;

namespace Financeiro.Aplicacoes
{
    // Windows the menu opens and nobody reads back from.
    public class BaixaReceber : Form { public BaixaReceber() { Name = "BaixaReceber"; } }
    public class CadEventos : Form { }
    public class CadFilas : Form { }
    public class EfetuarLancamentosAutomaticos : Form { }
    public class EstornoReceberFinanceiro : Form { }
    public class RelatorioRecebimento : Form { }
}
