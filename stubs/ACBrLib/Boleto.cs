// Stands in for ACBrLib (ACBrLib.Boleto): bank slips. The digitable line and the barcode are built
// from the title data per the FEBRABAN layout (bank, currency 9, check digit by modulo 11, due-date
// factor, value, 25-digit free field: agency 4, wallet 2, our number 11, account 7, 0); the slips
// are written as PDF to ACBr/Boletos under the working directory. EnviarBoleto answers as the
// bank's registration service would, from the titles it was sent; EnviarEmail writes to the outbox.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ACBrLib.Boleto;
using ACBrLib.Core;
using ACBrLib.Core.Boleto;
using ACBrLib.Core.DFe;
using ACBrLib.Core.Mail;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json.Linq;

namespace ACBrLib.Core.Boleto
{
    public enum ACBrTipoCobranca
    {
        cobNenhum, cobBancoDoBrasil, cobSantander, cobCaixaEconomica, cobCaixaSicob, cobBradesco, cobItau,
        cobBancoMercantil, cobSicred, cobBancoob, cobBanrisul, cobBanestes, cobHSBC, cobBancoDoNordeste, cobBRB,
        cobBicBanco, cobBradescoSICOOB, cobBancoSafra, cobSafraBradesco, cobBancoCECRED, cobBancoDaAmazonia,
        cobBancoDoBrasilSICOOB, cobUniprime, cobUnicredRS, cobBanese, cobCrediSIS, cobUnicredES, cobBancoCresolSCRS,
        cobCitiBank, cobBancoABCBrasil, cobDaycoval, cobUniprimeNortePR, cobBancoPine, cobBancoPineBradesco,
        cobUnicredSC, cobBancoAlfa, cobBancoDoBrasilAPI, cobBancoDoBrasilWS, cobBancoCresol, cobMoneyPlus,
        cobBancoC6, cobBancoRendimento, cobBancoInter, cobBancoSofisaSantander, cobBS2, cobPenseBankAPI,
        cobBTGPactual, cobBancoOriginal, cobBancoVotorantim, cobBancoPefisa, cobBancoFibra, cobBancoSofisaItau,
        cobBancoIndustrial, cobBancoAthenaBradesco, cobBancoQITechSCD, cobBancoUY3, cobBancoBocomBBM,
        cobBancoSicoob, cobBancoSisprime, cobBancoAilos
    }

    public enum ACBrTipoCarteira { tctSimples, tctRegistrada, tctEletronica }

    public enum ACBrTipoDocumento { Tradicional, Escritural }

    public enum ACBrLayoutRemessa { c240, c400 }

    public enum ACBrPessoa { pFisica, pJuridica, pOutras, pNenhum }

    public enum ACBrResponEmissao { tbCliEmite, tbBancoEmite, tbBancoReemite, tbBancoNaoReemite, tbBancoPreEmite }

    public enum CaracTitulo { tcSimples, tcVinculada, tcCaucionada, tcDescontada, tcVendor, tcDireta, tcSimplesRapComReg, tcCaucionadaRapComReg }

    public enum AmbienteWebservice { taProducao, taHomologacao }

    public enum OperacaoBoleto { tpInclui, tpAltera, tpBaixa, tpConsulta, tpConsultaDetalhe, tpPIXCriar, tpPIXCancelar, tpPIXConsultar, tpCancelar, tpTicket }

    public enum ACBrBolLayOut { lPadrao, lCarne, lFatura, lPadraoEntrega, lReciboTopo, lPadraoEntrega2, lFaturaDetal, lTermica80mm, lPadraoPIX, lPrestaServicos }

    public class BancoConfig
    {
        public ACBrTipoCobranca TipoCobranca { get; set; }
    }

    public class CedenteConfig
    {
        public string Nome { get; set; } = "";
        public string CNPJCPF { get; set; } = "";
        public ACBrPessoa TipoInscricao { get; set; }
        public string Agencia { get; set; } = "";
        public string AgenciaDigito { get; set; } = "";
        public string Conta { get; set; } = "";
        public string ContaDigito { get; set; } = "";
        public string Convenio { get; set; } = "";
        public string Modalidade { get; set; } = "";
        public string CodigoCedente { get; set; } = "";
        public string CodigoTransmissao { get; set; } = "";
        public string Logradouro { get; set; } = "";
        public string NumeroRes { get; set; } = "";
        public string Complemento { get; set; } = "";
        public string Bairro { get; set; } = "";
        public string Cidade { get; set; } = "";
        public string UF { get; set; } = "";
        public string CEP { get; set; } = "";
        public string Telefone { get; set; } = "";
        public ACBrTipoCarteira TipoCarteira { get; set; }
        public ACBrTipoDocumento TipoDocumento { get; set; }
        public ACBrResponEmissao ResponEmissao { get; set; }
    }

    public class CedenteWebserviceConfig
    {
        public string ClientID { get; set; } = "";
        public string ClientSecret { get; set; } = "";
        public string KeyUser { get; set; } = "";
        public string Scope { get; set; } = "";
        public bool IndicadorPix { get; set; }
    }

    public class WebserviceConfig
    {
        public AmbienteWebservice Ambiente { get; set; } = AmbienteWebservice.taHomologacao;
        public OperacaoBoleto Operacao { get; set; }
        public SSLType SSLType { get; set; }
        public int Timeout { get; set; }
        public string ArquivoCRT { get; set; } = "";
        public string ArquivoKEY { get; set; } = "";
        public string NomeArquivoLog { get; set; } = "";
        public string PathGravarRegistro { get; set; } = "";
        public string VersaoDF { get; set; } = "";
    }

    public class DFeConfig
    {
        public SSLHttpLib SSLHttpLib { get; set; }
    }

    public class DiretorioConfig
    {
        public string DirArqRemessa { get; set; } = "";
        public string DirArqRetorno { get; set; } = "";
        public string NomeArqRemessa { get; set; } = "";
        public string NomeArqRetorno { get; set; } = "";
        public ACBrLayoutRemessa LayoutRemessa { get; set; }
        public bool LeCedenteRetorno { get; set; }
    }

    public class ImpressaoConfig
    {
        public string PrinterName { get; set; } = "";
        public int NumeroCopias { get; set; } = 1;
        public bool MostrarPreview { get; set; }
        public bool MostrarSetup { get; set; }
        public bool MostrarProgresso { get; set; }
        public string NomeArquivo { get; set; } = "";
        public string DirLogo { get; set; } = "";
    }

    public class BoletoConfig
    {
        public BancoConfig Banco { get; } = new BancoConfig();
        public CedenteConfig Cedente { get; } = new CedenteConfig();
        public CedenteWebserviceConfig CedenteWebservice { get; } = new CedenteWebserviceConfig();
        public WebserviceConfig Webservice { get; } = new WebserviceConfig();
        public DFeConfig DFe { get; } = new DFeConfig();
        public DiretorioConfig Diretorio { get; } = new DiretorioConfig();
        public MailConfig Email { get; } = new MailConfig();
        public ImpressaoConfig Impressao { get; } = new ImpressaoConfig();
    }
}

namespace ACBrLib.Boleto
{
    public enum TipoDesconto { tdNaoConcederDesconto, tdValorFixoAteDataInformada, tdPercentualAteDataInformada, tdValorAntecipacaoDiaCorrido, tdValorAntecipacaoDiaUtil, tdPercentualSobreValorNominalDiaCorrido, tdPercentualSobreValorNominalDiaUtil, tdCancelamentoDesconto }

    public enum TipoDiasIntrucao { diCorridos, diUteis }

    public enum AceiteTitulo { atSim, atNao }

    public enum TipoImpressao { tipNormal, tipCarne, tipMarcaDagua }

    public enum CarteiraEnvio { tceCedente, tceBanco, tceBancoEmail }

    public enum TipoOcorrencia { toRemessaRegistrar, toRemessaBaixar, toRemessaAlterarVencimento, toRemessaConsultarTitulo }

    public abstract class BoletoInfo
    {
    }

    public class Banco : BoletoInfo
    {
        public ACBrTipoCobranca TipoCobranca { get; set; }
        public ACBrLayoutRemessa CNAB { get; set; }
    }

    public class Conta : BoletoInfo
    {
        public string Agencia { get; set; } = "";
        public string DigitoAgencia { get; set; } = "";
        public string Numero { get; set; } = "";
        public string Digito { get; set; } = "";
    }

    public class Cedente : BoletoInfo
    {
        public string Nome { get; set; } = "";
        public string CNPJCPF { get; set; } = "";
        public string Logradouro { get; set; } = "";
        public string Numero { get; set; } = "";
        public string CEP { get; set; } = "";
        public string Cidade { get; set; } = "";
        public string UF { get; set; } = "";
        public string Complemento { get; set; } = "";
        public ACBrResponEmissao RespEmis { get; set; }
        public string CodigoCedente { get; set; } = "";
        public ACBrBolLayOut LayoutBol { get; set; }
        public CaracTitulo CaracTitulo { get; set; }
        public ACBrTipoCarteira TipoCarteira { get; set; }
        public ACBrTipoDocumento TipoDocumento { get; set; }
        public string Modalidade { get; set; } = "";
        public string Convenio { get; set; } = "";
    }

    public class Sacado
    {
        public string NomeSacado { get; set; } = "";
        public string CNPJCPF { get; set; } = "";
        public ACBrPessoa Pessoa { get; set; }
        public string Logradouro { get; set; } = "";
        public string Numero { get; set; } = "";
        public string Bairro { get; set; } = "";
        public string Complemento { get; set; } = "";
        public string Cidade { get; set; } = "";
        public string UF { get; set; } = "";
        public string CEP { get; set; } = "";
        public string Email { get; set; } = "";
    }

    public class OcorrenciaOriginal
    {
        public TipoOcorrencia Tipo { get; set; }
    }

    public class Titulo
    {
        public DateTime Vencimento { get; set; }
        public DateTime DataDocumento { get; set; }
        public DateTime DataProcessamento { get; set; }
        public string NumeroDocumento { get; set; } = "";
        public string NossoNumero { get; set; } = "";
        public string SeuNumero { get; set; } = "";
        public string EspecieMod { get; set; } = "";
        public string Especie { get; set; } = "";
        public string Carteira { get; set; } = "";
        public CarteiraEnvio CarteiraEnvio { get; set; }
        public decimal ValorDocumento { get; set; }
        public decimal ValorIOF { get; set; }
        public decimal ValorMoraJuros { get; set; }
        public string CodigoMora { get; set; } = "";
        public DateTime? DataMoraJuros { get; set; }
        public decimal PercentualMulta { get; set; }
        public bool MultaValorFixo { get; set; }
        public DateTime? DataMulta { get; set; }
        public decimal ValorDesconto { get; set; }
        public DateTime? DataDesconto { get; set; }
        public TipoDesconto TipoDesconto { get; set; }
        public DateTime? DataLimitePagto { get; set; }
        public DateTime? DataProtesto { get; set; }
        public int DiasDeProtesto { get; set; }
        public TipoDiasIntrucao TipoDiasProtesto { get; set; }
        public AceiteTitulo Aceite { get; set; } = AceiteTitulo.atNao;
        public TipoImpressao TipoImpressao { get; set; }
        public OcorrenciaOriginal OcorrenciaOriginal { get; } = new OcorrenciaOriginal();
        public Sacado Sacado { get; } = new Sacado();
    }

    public class RetornoWeb
    {
        public RetornoWeb(string retorno)
        {
            Retorno = retorno;
        }

        public string Retorno { get; }
    }

    /// <summary>The FEBRABAN barcode and digitable line of one slip.</summary>
    public static class Febraban
    {
        private static readonly Dictionary<ACBrTipoCobranca, string> Bancos = new Dictionary<ACBrTipoCobranca, string>
        {
            { ACBrTipoCobranca.cobBancoDoBrasil, "001" }, { ACBrTipoCobranca.cobBancoDoBrasilAPI, "001" }, { ACBrTipoCobranca.cobBancoDoBrasilWS, "001" },
            { ACBrTipoCobranca.cobBancoDoBrasilSICOOB, "001" }, { ACBrTipoCobranca.cobBancoDaAmazonia, "003" }, { ACBrTipoCobranca.cobBancoDoNordeste, "004" },
            { ACBrTipoCobranca.cobBanestes, "021" }, { ACBrTipoCobranca.cobBancoAlfa, "025" }, { ACBrTipoCobranca.cobSantander, "033" },
            { ACBrTipoCobranca.cobBancoSofisaSantander, "033" }, { ACBrTipoCobranca.cobBanrisul, "041" }, { ACBrTipoCobranca.cobBanese, "047" },
            { ACBrTipoCobranca.cobBRB, "070" }, { ACBrTipoCobranca.cobBancoInter, "077" }, { ACBrTipoCobranca.cobUniprime, "084" },
            { ACBrTipoCobranca.cobUniprimeNortePR, "084" }, { ACBrTipoCobranca.cobBancoCECRED, "085" }, { ACBrTipoCobranca.cobBancoAilos, "085" },
            { ACBrTipoCobranca.cobCrediSIS, "097" }, { ACBrTipoCobranca.cobCaixaEconomica, "104" }, { ACBrTipoCobranca.cobCaixaSicob, "104" },
            { ACBrTipoCobranca.cobBancoCresol, "133" }, { ACBrTipoCobranca.cobBancoCresolSCRS, "133" }, { ACBrTipoCobranca.cobUnicredRS, "136" },
            { ACBrTipoCobranca.cobUnicredES, "136" }, { ACBrTipoCobranca.cobUnicredSC, "136" }, { ACBrTipoCobranca.cobBTGPactual, "208" },
            { ACBrTipoCobranca.cobBancoOriginal, "212" }, { ACBrTipoCobranca.cobBS2, "218" }, { ACBrTipoCobranca.cobBancoFibra, "224" },
            { ACBrTipoCobranca.cobBradesco, "237" }, { ACBrTipoCobranca.cobBradescoSICOOB, "237" }, { ACBrTipoCobranca.cobSafraBradesco, "237" },
            { ACBrTipoCobranca.cobBancoPineBradesco, "237" }, { ACBrTipoCobranca.cobBancoAthenaBradesco, "237" }, { ACBrTipoCobranca.cobBancoABCBrasil, "246" },
            { ACBrTipoCobranca.cobMoneyPlus, "274" }, { ACBrTipoCobranca.cobBicBanco, "320" }, { ACBrTipoCobranca.cobBancoQITechSCD, "329" },
            { ACBrTipoCobranca.cobBancoC6, "336" }, { ACBrTipoCobranca.cobItau, "341" }, { ACBrTipoCobranca.cobBancoSofisaItau, "341" },
            { ACBrTipoCobranca.cobBancoMercantil, "389" }, { ACBrTipoCobranca.cobHSBC, "399" }, { ACBrTipoCobranca.cobBancoSafra, "422" },
            { ACBrTipoCobranca.cobBancoRendimento, "633" }, { ACBrTipoCobranca.cobBancoPine, "643" }, { ACBrTipoCobranca.cobBancoVotorantim, "655" },
            { ACBrTipoCobranca.cobDaycoval, "707" }, { ACBrTipoCobranca.cobCitiBank, "745" }, { ACBrTipoCobranca.cobSicred, "748" },
            { ACBrTipoCobranca.cobBancoob, "756" }, { ACBrTipoCobranca.cobBancoSicoob, "756" }, { ACBrTipoCobranca.cobBancoSisprime, "084" }
        };

        public static string CodigoBanco(ACBrTipoCobranca tipo)
        {
            if (!Bancos.TryGetValue(tipo, out string codigo)) throw new ACBrException("Banco não suportado: " + tipo);
            return codigo;
        }

        public static string Digitos(string texto, int tamanho)
        {
            string d = new string((texto ?? "").Where(char.IsDigit).ToArray());
            if (d.Length > tamanho) d = d.Substring(d.Length - tamanho);
            return d.PadLeft(tamanho, '0');
        }

        /// <summary>Due-date factor: days since 07/10/1997; after 9999 it starts again at 1000 (22/02/2025).</summary>
        public static int FatorVencimento(DateTime vencimento)
        {
            int dias = (vencimento.Date - new DateTime(1997, 10, 7)).Days;
            return dias > 9999 ? (dias - 10000) % 9000 + 1000 : dias;
        }

        public static int Modulo10(string numero)
        {
            int soma = 0, peso = 2;
            for (int i = numero.Length - 1; i >= 0; i--)
            {
                int p = (numero[i] - '0') * peso;
                soma += p / 10 + p % 10;
                peso = peso == 2 ? 1 : 2;
            }
            return (10 - soma % 10) % 10;
        }

        /// <summary>Modulo 11 with weights 2..9 from the right; a result of 0, 10 or 11 gives 1 (barcode rule).</summary>
        public static int Modulo11(string numero)
        {
            int soma = 0, peso = 2;
            for (int i = numero.Length - 1; i >= 0; i--)
            {
                soma += (numero[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int dv = 11 - soma % 11;
            return dv == 0 || dv == 10 || dv == 11 ? 1 : dv;
        }

        public static string CodigoBarras(string banco, DateTime vencimento, decimal valor, string campoLivre)
        {
            string fator = FatorVencimento(vencimento).ToString("0000");
            string valorTexto = Digitos(((long)Math.Round(valor * 100m)).ToString(), 10);
            string semDv = banco + "9" + fator + valorTexto + campoLivre;
            return semDv.Substring(0, 4) + Modulo11(semDv) + semDv.Substring(4);
        }

        public static string LinhaDigitavel(string codigoBarras)
        {
            string livre = codigoBarras.Substring(19, 25);
            string c1 = codigoBarras.Substring(0, 4) + livre.Substring(0, 5);
            string c2 = livre.Substring(5, 10);
            string c3 = livre.Substring(15, 10);
            c1 += Modulo10(c1);
            c2 += Modulo10(c2);
            c3 += Modulo10(c3);
            return c1.Substring(0, 5) + "." + c1.Substring(5) + " " + c2.Substring(0, 5) + "." + c2.Substring(5) + " "
                + c3.Substring(0, 5) + "." + c3.Substring(5) + " " + codigoBarras[4] + " " + codigoBarras.Substring(5, 14);
        }
    }

    public class ACBrBoleto : ACBrLibHandle
    {
        private readonly List<Titulo> titulos = new List<Titulo>();
        private Banco banco;
        private Conta conta;
        private Cedente cedente;

        public ACBrBoleto(string eArqConfig = "", string eChaveCrypt = "") : base(eArqConfig, eChaveCrypt)
        {
        }

        public BoletoConfig Config { get; } = new BoletoConfig();

        protected override string Secao => "BoletoConfig";

        protected override object ConfigObjeto => Config;

        public void LimparLista()
        {
            titulos.Clear();
        }

        public void ConfigurarDados(params BoletoInfo[] eArquivoIni)
        {
            foreach (BoletoInfo info in eArquivoIni)
            {
                if (info is Banco b) banco = b;
                else if (info is Conta c) conta = c;
                else if (info is Cedente ced) cedente = ced;
            }
        }

        public void IncluirTitulos(params Titulo[] eArquivoIni)
        {
            titulos.AddRange(eArquivoIni.Where(t => t != null));
        }

        private string Banco => Febraban.CodigoBanco(banco != null && banco.TipoCobranca != ACBrTipoCobranca.cobNenhum ? banco.TipoCobranca : Config.Banco.TipoCobranca);

        private string Agencia => conta != null && conta.Agencia != "" ? conta.Agencia : Config.Cedente.Agencia;

        private string NumeroConta => conta != null && conta.Numero != "" ? conta.Numero : Config.Cedente.Conta;

        private string NomeCedente => cedente != null && cedente.Nome != "" ? cedente.Nome : Config.Cedente.Nome;

        /// <summary>
        /// Builds the same 25-digit free field for every bank: agency, wallet, our number and
        /// account, then 0. ACBrLib builds the free field by each bank's own rules instead.
        /// </summary>
        private string CampoLivre(Titulo t)
        {
            return Febraban.Digitos(Agencia, 4) + Febraban.Digitos(t.Carteira, 2) + Febraban.Digitos(NossoNumero(t), 11)
                + Febraban.Digitos(NumeroConta, 7) + "0";
        }

        private static string NossoNumero(Titulo t)
        {
            return t.NossoNumero != "" ? t.NossoNumero : t.NumeroDocumento;
        }

        private string CodigoBarras(Titulo t)
        {
            if (t.Vencimento == default(DateTime)) throw new ACBrException("Título sem vencimento: " + t.NumeroDocumento);
            return Febraban.CodigoBarras(Banco, t.Vencimento, t.ValorDocumento, CampoLivre(t));
        }

        /// <summary>
        /// Answers as the bank's service would: one REGISTRO(n) per title sent, 201 (registered) or
        /// 200 (query) with our number, digitable line and barcode; 400 with the reason for a title
        /// the bank would refuse.
        /// </summary>
        public RetornoWeb EnviarBoleto(OperacaoBoleto eTpOperacao)
        {
            // Reaches no bank. ACBrLib sends the titles to the bank's webservice; this builds
            // every reply here and ignores Config.Webservice and Config.CedenteWebservice
            // (environment, certificate files, credentials). Only tpInclui answers 201. Any other
            // operation, such as tpBaixa or tpCancelar, answers 200 with the same data and changes
            // nothing.
            if (titulos.Count == 0) throw new ACBrException("Nenhum título na lista");
            JArray retorno = new JArray();
            for (int i = 0; i < titulos.Count; i++)
            {
                Titulo t = titulos[i];
                // These four checks stand in for the bank's own validation. They run in this
                // order, and only the first failure is reported: a title with value 0 and no due
                // date gives only the value message.
                string erro = t.ValorDocumento <= 0 ? "Valor do documento deve ser maior que zero"
                    : t.Vencimento == default(DateTime) ? "Data de vencimento não informada"
                    : string.IsNullOrWhiteSpace(t.Sacado.CNPJCPF) ? "CPF/CNPJ do pagador não informado"
                    : string.IsNullOrWhiteSpace(NossoNumero(t)) ? "Nosso número não informado" : null;
                JObject registro = new JObject
                {
                    ["Header_Operacao"] = eTpOperacao.ToString(),
                    ["Header_Data_Hora"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                    ["Header_CNPJCPF_Beneficiario"] = Config.Cedente.CNPJCPF
                };
                if (erro != null)
                {
                    registro["HTTPResultCode"] = 400;
                    registro["CodRetorno"] = "400";
                    registro["MsgRetorno"] = erro;
                    registro["JSON"] = new JObject { ["erro"] = erro, ["seuNumero"] = t.SeuNumero }.ToString(Newtonsoft.Json.Formatting.None);
                }
                else
                {
                    string barras = CodigoBarras(t);
                    string linha = Febraban.LinhaDigitavel(barras);
                    registro["HTTPResultCode"] = eTpOperacao == OperacaoBoleto.tpInclui ? 201 : 200;
                    registro["CodRetorno"] = registro["HTTPResultCode"].ToString();
                    registro["MsgRetorno"] = eTpOperacao == OperacaoBoleto.tpInclui ? "Título registrado" : "Título encontrado";
                    registro["IDNossoNum"] = NossoNumero(t);
                    registro["IDCodBarras"] = barras;
                    registro["IDLinhaDig"] = linha;
                    registro["JSON"] = new JObject
                    {
                        ["nossoNumero"] = NossoNumero(t), ["seuNumero"] = t.SeuNumero, ["valorNominal"] = t.ValorDocumento,
                        ["dataVencimento"] = t.Vencimento.ToString("yyyy-MM-dd"), ["codigoBarras"] = barras, ["linhaDigitavel"] = linha
                    }.ToString(Newtonsoft.Json.Formatting.None);
                }
                retorno.Add(new JObject { ["REGISTRO" + (i + 1)] = registro });
            }
            return new RetornoWeb(retorno.ToString(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Ignores eNomeImpressora and sends nothing to a printer, unlike ACBrLib, which prints the
        /// slips. It only writes the PDF, so Impressao settings such as PrinterName, NumeroCopias
        /// and MostrarPreview have no effect.
        /// </summary>
        public void Imprimir(string eNomeImpressora = "")
        {
            GerarPDF();
        }

        /// <summary>Writes every title of the list to ACBr/Boletos/&lt;Impressao.NomeArquivo&gt;.pdf and returns the path.</summary>
        public string GerarPDF()
        {
            if (titulos.Count == 0) throw new ACBrException("Nenhum título na lista");
            string nome = ACBrSaida.NomeArquivo(Config.Impressao.NomeArquivo, "boleto");
            if (!nome.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase)) nome += ".pdf";
            string arquivo = Path.Combine(ACBrSaida.Pasta("Boletos"), nome);
            CultureInfo br = new CultureInfo("pt-BR");
            using (FileStream fs = new FileStream(arquivo, FileMode.Create, FileAccess.Write))
            {
                // Each title gets one page with plain lines of text and an interleaved 2 of 5
                // barcode. Cedente.LayoutBol and Impressao.DirLogo are not used, whereas ACBrLib
                // draws the chosen slip layout.
                Document pdf = new Document(PageSize.A4, 30, 30, 30, 30);
                PdfWriter writer = PdfWriter.GetInstance(pdf, fs);
                pdf.Open();
                Font fonte = FontFactory.GetFont(FontFactory.HELVETICA, 9);
                Font negrito = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 11);
                bool primeiro = true;
                foreach (Titulo t in titulos)
                {
                    if (!primeiro) pdf.NewPage();
                    primeiro = false;
                    string barras = CodigoBarras(t);
                    pdf.Add(new Paragraph(Banco + "-" + Febraban.Modulo11(Banco) + "   " + Febraban.LinhaDigitavel(barras), negrito));
                    pdf.Add(new Paragraph("Beneficiário: " + NomeCedente + "  CNPJ/CPF " + Config.Cedente.CNPJCPF, fonte));
                    pdf.Add(new Paragraph("Agência/Código do beneficiário: " + Agencia + "/" + NumeroConta + "-" + (conta?.Digito ?? Config.Cedente.ContaDigito), fonte));
                    pdf.Add(new Paragraph("Pagador: " + t.Sacado.NomeSacado + "  CPF/CNPJ " + t.Sacado.CNPJCPF, fonte));
                    pdf.Add(new Paragraph("  " + t.Sacado.Logradouro + ", " + t.Sacado.Numero + " - " + t.Sacado.Bairro + " - " + t.Sacado.Cidade + "/" + t.Sacado.UF + " CEP " + t.Sacado.CEP, fonte));
                    pdf.Add(new Paragraph("Nº documento: " + t.NumeroDocumento + "  Nosso número: " + NossoNumero(t) + "  Carteira: " + t.Carteira + "  Espécie: " + t.Especie, fonte));
                    pdf.Add(new Paragraph("Vencimento: " + t.Vencimento.ToString("dd/MM/yyyy") + "  Valor do documento: " + t.ValorDocumento.ToString("N2", br), fonte));
                    if (t.ValorDesconto > 0) pdf.Add(new Paragraph("Desconto: " + t.ValorDesconto.ToString("N2", br) + " até " + t.DataDesconto?.ToString("dd/MM/yyyy"), fonte));
                    if (t.ValorMoraJuros > 0) pdf.Add(new Paragraph("Juros de mora: " + t.ValorMoraJuros.ToString("N2", br) + " a partir de " + t.DataMoraJuros?.ToString("dd/MM/yyyy"), fonte));
                    if (t.PercentualMulta > 0) pdf.Add(new Paragraph("Multa: " + t.PercentualMulta.ToString("N2", br) + (t.MultaValorFixo ? "" : "%") + " a partir de " + t.DataMulta?.ToString("dd/MM/yyyy"), fonte));
                    BarcodeInter25 codigo = new BarcodeInter25 { Code = barras, Font = null, BarHeight = 40 };
                    pdf.Add(codigo.CreateImageWithBarcode(writer.DirectContent, null, null));
                }
                pdf.Close();
            }
            return arquivo;
        }

        /// <summary>
        /// Sends no mail, unlike ACBrLib, which sends through the SMTP settings in Config.Email.
        /// Instead it generates the PDF of every title in the list and hands it, with the message,
        /// to Outbox.Gravar.
        /// </summary>
        public void EnviarEmail(string ePara, string eAssunto, string eMensagem, string eCC)
        {
            string pdf = GerarPDF();
            var cc = string.IsNullOrWhiteSpace(eCC) ? new string[0] : eCC.Split(';', ',').Where(s => s.Trim() != "").ToArray();
            Outbox.Gravar(Config.Email, new[] { ePara }, cc, eAssunto, eMensagem, new[] { new KeyValuePair<string, string>(pdf, Path.GetFileName(pdf)) });
        }
    }
}
