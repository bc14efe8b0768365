// Stands in for ACBrLib (ACBrLib.ETQ): the label printer. Each label's texts and barcodes are
// written as plain text to the port file (see ACBrSaida.Porta), once per copy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ACBrLib.Core;
using ACBrLib.Core.ETQ;

namespace ACBrLib.Core.ETQ
{
    public enum ETQModelo
    {
        etqNenhum, etqPpla, etqPplb, etqZPLII, etqEpl2
    }

    public enum ETQDPI
    {
        dpi203, dpi300, dpi600
    }

    public enum ETQBackFeed
    {
        bfNone, bfOn, bfOff
    }

    public enum ETQPageCode
    {
        pceNone, pce437, pce850, pce852, pce860, pce1250, pce1252
    }

    public enum ETQOrientacao
    {
        orNormal, or270, or180, or90
    }

    public enum TipoCodBarra
    {
        barEAN13, barEAN8, barSTANDARD, barINTERLEAVED, barCODE128, barCODE39, barCODE93, barUPCA, barCODABAR, barMSI, barCODE11
    }

    public enum ETQBarraExibeCodigo
    {
        becPadrao, becSIM, becNAO
    }

    public class ETQConfig
    {
        public ETQModelo Modelo { get; set; }
        public string Porta { get; set; } = "";
        public ETQDPI DPI { get; set; } = ETQDPI.dpi203;
        public ETQBackFeed BackFeed { get; set; }
        public ETQPageCode PaginaDeCodigo { get; set; }
        public int Avanco { get; set; }
        public bool LimparMemoria { get; set; } = true;
        public int Temperatura { get; set; } = 10;
        public int Velocidade { get; set; } = -1;
    }
}

namespace ACBrLib.ETQ
{
    public class ACBrETQ : ACBrLibHandle
    {
        private List<string> etiqueta;
        private readonly List<KeyValuePair<List<string>, int>> prontas = new List<KeyValuePair<List<string>, int>>();

        public ACBrETQ(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt)
        {
        }

        public ETQConfig Config { get; } = new ETQConfig();

        protected override string Secao => "ETQ";

        protected override object ConfigObjeto => Config;

        public override void Ativar()
        {
            string arquivo = ACBrSaida.Porta(Config.Porta);
            string pasta = Path.GetDirectoryName(arquivo);
            if (!string.IsNullOrEmpty(pasta) && !Directory.Exists(pasta)) throw new ACBrException("Porta não encontrada: " + Config.Porta);
            base.Ativar();
        }

        public void IniciarEtiqueta()
        {
            etiqueta = new List<string>();
        }

        public void ImprimirTexto(ETQOrientacao orientacao, string fonte, int multiplicadorH, int multiplicadorV, int vertical, int horizontal, string texto, int subFonte = 0, bool imprimirReverso = false)
        {
            // Orientation and sub-font are ignored here. Only the position, font, scale and
            // reverse flag go into the line, whereas ACBrLib's ACBrETQ uses all of these arguments
            // to build the printer command.
            Linha($"TEXTO v={vertical} h={horizontal} fonte={fonte} x{multiplicadorH}/{multiplicadorV}{(imprimirReverso ? " reverso" : "")}: {texto}");
        }

        public void ImprimirTexto(ETQOrientacao orientacao, int fonte, int multiplicadorH, int multiplicadorV, int vertical, int horizontal, string texto, int subFonte = 0, bool imprimirReverso = false)
        {
            ImprimirTexto(orientacao, fonte.ToString(), multiplicadorH, multiplicadorV, vertical, horizontal, texto, subFonte, imprimirReverso);
        }

        public void ImprimirBarras(ETQOrientacao orientacao, TipoCodBarra tipoBarras, int larguraBarraLarga, int larguraBarraFina, int vertical, int horizontal, string texto, int alturaCodBarras = 0, ETQBarraExibeCodigo exibeCodigo = ETQBarraExibeCodigo.becPadrao)
        {
            // Substring(3) drops the "bar" prefix of the enum name, so barCODE128 is written as
            // CODE128. Bar widths, height and orientation are ignored here, unlike ACBrLib, which
            // sends them to the printer.
            string nome = tipoBarras.ToString().Substring(3);
            Linha($"BARRAS v={vertical} h={horizontal} {nome}{(exibeCodigo == ETQBarraExibeCodigo.becNAO ? "" : " (legível)")}: {texto}");
        }

        public void FinalizarEtiqueta(int copias = 1, int avancoEtq = 0)
        {
            if (etiqueta == null) return;
            prontas.Add(new KeyValuePair<List<string>, int>(etiqueta, Math.Max(1, copias)));
            etiqueta = null;
        }

        public void Imprimir(int copias = 1, int avancoEtq = 0)
        {
            if (!ativo) throw new ACBrException("Impressora de etiquetas não ativada");
            FinalizarEtiqueta(copias, avancoEtq);
            StringBuilder sb = new StringBuilder();
            foreach (var pronta in prontas)
                for (int i = 0; i < pronta.Value; i++)
                {
                    sb.AppendLine("[ETIQUETA]");
                    foreach (string linha in pronta.Key) sb.AppendLine(linha);
                    sb.AppendLine("[FIM ETIQUETA]");
                }
            prontas.Clear();
            File.AppendAllText(ACBrSaida.Porta(Config.Porta), sb.ToString(), new UTF8Encoding(false));
        }

        private void Linha(string linha)
        {
            if (etiqueta == null) etiqueta = new List<string>();
            etiqueta.Add(linha);
        }
    }
}
