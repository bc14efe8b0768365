using ACBrLib.PosPrinter;

namespace Principal.Aplicacoes
{
    /// <summary>The blind register check (CaixaCego) under the name ZaldeNo's menu opens it by.</summary>
    public class ConferenciaCaixaCego : CaixaCego
    {
        public ConferenciaCaixaCego(ACBrPosPrinter posPrinter) : base(parametros.CodEmpresa, parametros.empresa, parametros.usuario, posPrinter) { }
    }
}
