using ACBrLib.PosPrinter;

namespace Principal.Controles
{
    /// <summary>
    /// The register window under the name the sales window opens it by; it is Principal.Caixa.
    /// </summary>
    public class Caixa : Principal.Caixa
    {
        public Caixa(int codigoEmpresa, string empresa, string usuario, ACBrPosPrinter posPrinter) : base(codigoEmpresa, empresa, usuario, posPrinter) { }
    }
}
