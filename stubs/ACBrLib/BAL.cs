// Stands in for ACBrLib (ACBrLib.BAL): the serial scale. Ativar takes Config.Porta as a file (see
// ACBrSaida.Porta); LePeso reads the weight that a run or a test wrote there, as text such as
// "1.250" or "1,250", waiting up to the timeout for it; no weight read gives 0, as a timeout does.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using ACBrLib.Core;
using ACBrLib.Core.BAL;
using ACBrLib.Core.Serial;

namespace ACBrLib.Core.BAL
{
    public enum ACBrBALModelo
    {
        balNenhum, balFilizola, balToledo, balToledo2090, balToledo2180, balUrano, balLucasTec, balMagna,
        balDigitron, balMagellan, balUranoPOP, balLider, balRinnert, balMuller, balSaturno, balAFTS,
        balGenerica, balLibratek, balMicheletti, balAlfa, balToledo9091_8530_8540, balWeightechWT1000,
        balMarelCG62XL, balWeightechWT3000_ABS, balToledo2090N, balToledoBCS21, balPrecision, balDigitronUL,
        balLibraty, balTSW200, balToledo8217, balSaturnoUS, balLibratekWT3000IR
    }

    public class BALConfig
    {
        public ACBrBALModelo Modelo { get; set; }
        public string Porta { get; set; } = "";
        public DeviceConfig Device { get; } = new DeviceConfig();
    }
}

namespace ACBrLib.BAL
{
    public class ACBrBAL : ACBrLibHandle
    {
        private string arquivoPorta;

        public ACBrBAL(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt)
        {
        }

        public BALConfig Config { get; } = new BALConfig();

        protected override string Secao => "BAL";

        protected override object ConfigObjeto => Config;

        /// <summary>
        /// Opens no serial port, unlike ACBrLib, whose Ativar connects to the scale; it only
        /// resolves Config.Porta to a file path and checks that the file's folder exists.
        /// </summary>
        public override void Ativar()
        {
            if (Config.Modelo == ACBrBALModelo.balNenhum) throw new ACBrException("Modelo de balança não definido");
            arquivoPorta = ACBrSaida.Porta(Config.Porta);
            string pasta = Path.GetDirectoryName(arquivoPorta);
            if (!string.IsNullOrEmpty(pasta) && !Directory.Exists(pasta)) throw new ACBrException("Porta não encontrada: " + Config.Porta);
            base.Ativar();
        }

        public override void Desativar()
        {
            arquivoPorta = null;
            base.Desativar();
        }

        /// <summary>
        /// Polls that file every 50 ms instead of asking a scale for the weight; text that never
        /// parses before the timeout gives 0.
        /// </summary>
        public decimal LePeso(int millisecTimeOut = 3000)
        {
            if (!ativo) throw new ACBrException("Balança não ativada");
            DateTime limite = DateTime.Now.AddMilliseconds(millisecTimeOut);
            do
            {
                string texto = File.Exists(arquivoPorta) ? File.ReadAllText(arquivoPorta).Trim() : "";
                if (texto != "" && decimal.TryParse(texto.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal peso))
                    return peso;
                Thread.Sleep(50);
            }
            while (DateTime.Now < limite);
            return 0;
        }
    }
}
