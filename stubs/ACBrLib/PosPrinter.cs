// Stands in for ACBrLib (ACBrLib.PosPrinter): the receipt printer. What it would print is written
// as plain text to the port file (see ACBrSaida.Porta): tags are resolved (lines drawn, formatting
// dropped, barcodes and QR codes shown as their content), cuts and drawer openings are marked.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ACBrLib.Core;
using ACBrLib.Core.PosPrinter;

namespace ACBrLib.Core.PosPrinter
{
    public enum ACBrPosPrinterModelo
    {
        ppTexto, ppEscPosEpson, ppEscBematech, ppEscDaruma, ppEscVox, ppEscDiebold, ppEscEpsonP2, ppCustomPos,
        ppEscPosStar, ppEscZJiang, ppEscGPrinter, ppEscDatecs
    }

    public enum PosPaginaCodigo
    {
        pcNone, pc437, pc850, pc852, pc860, pcUTF8, pc1252
    }

    public class PosPrinterConfig
    {
        public ACBrPosPrinterModelo Modelo { get; set; }
        public string Porta { get; set; } = "";
        public bool ControlePorta { get; set; }
        public bool CortaPapel { get; set; } = true;
        public int EspacoEntreLinhas { get; set; }
        public int LinhasBuffer { get; set; }
        public int LinhasEntreCupons { get; set; } = 21;
        public int ColunasFonteNormal { get; set; } = 48;
        public PosPaginaCodigo PaginaDeCodigo { get; set; } = PosPaginaCodigo.pc850;
    }
}

namespace ACBrLib.PosPrinter
{
    public class ACBrPosPrinter : ACBrLibHandle
    {
        private static readonly Regex Tag = new Regex(@"<(/?)([a-z_0-9]+)>", RegexOptions.IgnoreCase);
        private static readonly Regex Conteudo = new Regex(@"<(qrcode|code128|code93|code39|ean13|ean8|upca|upce|inter|codabar|msi|abre_gaveta|qrcode_largura|qrcode_error|qrcode_tipo|barra_largura|barra_altura|barra_mostrar|logo_kc1|logo_kc2|logo_fatorx|logo_fatory|logo_imprimir|beep)>(.*?)</\1>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public ACBrPosPrinter(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt)
        {
        }

        public PosPrinterConfig Config { get; } = new PosPrinterConfig();

        protected override string Secao => "PosPrinter";

        protected override object ConfigObjeto => Config;

        public override void Ativar()
        {
            string arquivo = ACBrSaida.Porta(Config.Porta);
            string pasta = Path.GetDirectoryName(arquivo);
            if (!string.IsNullOrEmpty(pasta) && !Directory.Exists(pasta)) throw new ACBrException("Porta não encontrada: " + Config.Porta);
            base.Ativar();
        }

        public void Imprimir(string aString = "", bool pulaLinha = false, bool decodificarTags = true, bool codificarPagina = true, int copias = 1)
        {
            // codificarPagina is ignored and the text is always written as UTF-8, whereas ACBrLib
            // converts it to the code page in Config.PaginaDeCodigo before sending it.
            string texto = decodificarTags ? Decodificar(aString ?? "") : aString ?? "";
            if (pulaLinha) texto += Environment.NewLine;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Math.Max(1, copias); i++) sb.Append(texto);
            Escrever(sb.ToString());
        }

        public void ImprimirLinha(string aString)
        {
            Imprimir(aString, true, true, true, 1);
        }

        public void CortarPapel(bool parcial = false)
        {
            Escrever(Decodificar(parcial ? "</corte_parcial>" : "</corte_total>"));
        }

        public void AbrirGaveta(int gaveta = 1)
        {
            Escrever("[GAVETA " + gaveta + " ABERTA]" + Environment.NewLine);
        }

        private void Escrever(string texto)
        {
            if (!Config.ControlePorta && !ativo) throw new ACBrException("Impressora não ativada");
            File.AppendAllText(ACBrSaida.Porta(Config.Porta), texto, new UTF8Encoding(false));
        }

        private string Decodificar(string texto)
        {
            string nl = Environment.NewLine;
            texto = Conteudo.Replace(texto, m =>
            {
                string nome = m.Groups[1].Value.ToLowerInvariant();
                string valor = m.Groups[2].Value;
                if (nome == "abre_gaveta") return "[GAVETA " + (valor.Trim() == "" ? "1" : valor.Trim()) + " ABERTA]" + nl;
                if (nome.StartsWith("qrcode_") || nome.StartsWith("barra_") || nome.StartsWith("logo_") || nome == "beep") return "";
                return "[" + nome.ToUpperInvariant() + ": " + valor + "]" + nl;
            });
            return Tag.Replace(texto, m =>
            {
                switch (m.Groups[2].Value.ToLowerInvariant())
                {
                    case "linha_simples": return new string('-', Config.ColunasFonteNormal) + nl;
                    case "linha_dupla": return new string('=', Config.ColunasFonteNormal) + nl;
                    case "corte_total":
                    case "corte": return new string('\n', Math.Max(0, Config.LinhasEntreCupons)).Replace("\n", nl) + "[CORTE TOTAL]" + nl;
                    case "corte_parcial": return new string('\n', Math.Max(0, Config.LinhasEntreCupons)).Replace("\n", nl) + "[CORTE PARCIAL]" + nl;
                    case "pular_linhas": return new string('\n', Math.Max(0, Config.LinhasEntreCupons)).Replace("\n", nl);
                    case "lf": return nl;
                    // Formatting tags such as bold, centring, font choice and reset produce
                    // nothing here, whereas ACBrLib turns them into the model's printer commands.
                    case "n": case "c": case "e": case "a": case "i": case "s": case "in": case "ce": case "ad": case "ae":
                    case "fn": case "fa": case "fb": case "zera": case "reset": case "logo": case "sn": case "ecf": case "da":
                        return "";
                    default: return m.Value;
                }
            });
        }
    }
}
