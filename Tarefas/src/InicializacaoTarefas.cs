using System.Globalization;
using System.Net;
using System.Threading;

namespace Tarefas
{
    /// <summary>
    /// Ajustes do processo feitos uma vez na abertura do Tarefas: as rotinas rodam em threads do
    /// pool e leem datas e valores no formato brasileiro (dd/MM/yyyy, vírgula decimal), e as
    /// chamadas às APIs usam TLS 1.2.
    /// </summary>
    public static class InicializacaoTarefas
    {
        public static void Configurar()
        {
            CultureInfo cultura = new CultureInfo("pt-BR");
            CultureInfo.DefaultThreadCurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentUICulture = cultura;
            Thread.CurrentThread.CurrentCulture = cultura;
            Thread.CurrentThread.CurrentUICulture = cultura;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }
    }
}
