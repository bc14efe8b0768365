// Stands in for ACBrLib (ACBrLib.CEP): the postcode search. It answers from the small table
// ACBrCEP.csv shipped beside the assembly (CEP;Logradouro;Complemento;Bairro;Municipio;UF;
// IBGE_Municipio;IBGE_UF); an unknown postcode gives no address (null).
using System;
using System.IO;
using System.Linq;
using ACBrLib.Core;
using ACBrLib.Core.CEP;

namespace ACBrLib.Core.CEP
{
    public enum WebService
    {
        wsNenhum, wsBuscarCep, wsCepLivre, wsRepublicaVirtual, wsBases4you, wsRNSolucoes, wsKingHost, wsByJG,
        wsCorreios, wsDevMedia, wsViaCep, wsCorreiosSIGEP, wsCepAberto, wsWSCep,
        ViaCep = wsViaCep
    }

    public class CEPConfig
    {
        public WebService WebService { get; set; }
        public string ChaveAcesso { get; set; } = "";
    }
}

namespace ACBrLib.CEP
{
    public class ACBrEndereco
    {
        public string CEP { get; set; }
        public string Logradouro { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Municipio { get; set; }
        public string UF { get; set; }
        public string IBGE_Municipio { get; set; }
        public string IBGE_UF { get; set; }
    }

    public class ACBrCEP : ACBrLibHandle
    {
        public ACBrCEP(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt)
        {
        }

        public CEPConfig Config { get; } = new CEPConfig();

        protected override string Secao => "CEP";

        protected override object ConfigObjeto => Config;

        /// <summary>
        /// Unlike ACBrLib, which asks the web service chosen in Config.WebService, this stub
        /// ignores that setting and the access key and looks the digits up in ACBrCEP.csv beside
        /// the assembly, returning null when no row matches.
        /// </summary>
        public ACBrEndereco BuscarPorCep(string eCEP)
        {
            string cep = new string((eCEP ?? "").Where(char.IsDigit).ToArray());
            if (cep.Length != 8) throw new ACBrException("CEP inválido: " + eCEP);
            string tabela = Path.Combine(Path.GetDirectoryName(typeof(ACBrCEP).Assembly.Location), "ACBrCEP.csv");
            if (!File.Exists(tabela)) throw new ACBrException("Tabela de CEP não encontrada: " + tabela);
            foreach (string linha in File.ReadLines(tabela).Skip(1))
            {
                string[] c = linha.Split(';');
                if (c.Length < 8 || c[0] != cep) continue;
                return new ACBrEndereco
                {
                    CEP = c[0], Logradouro = c[1], Complemento = c[2], Bairro = c[3], Municipio = c[4],
                    UF = c[5], IBGE_Municipio = c[6], IBGE_UF = c[7]
                };
            }
            return null;
        }
    }
}
