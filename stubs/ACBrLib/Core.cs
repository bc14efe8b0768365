// Stands in for ACBrLib (ACBrLib.Core): the shared configuration, errors and output folders of the
// replacement. Devices write to files and services answer from what they were sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ACBrLib.Core
{
    public enum ACBrSessao
    {
        Principal,
        Versao,
        Sistema,
        Proxy,
        Email
    }

    /// <summary>Raised where the native library would report an error.</summary>
    public class ACBrException : ApplicationException
    {
        public ACBrException(string message) : base(message) { }
    }

    /// <summary>Holder for <c>using static ACBrLib.Core.ACBrLib</c>.</summary>
    public static class ACBrLib
    {
    }

    /// <summary>
    /// Common part of every component: the INI configuration (ACBrLib.ini in the current directory
    /// unless a file is given), activation and disposal.
    /// </summary>
    public abstract class ACBrLibHandle : IDisposable
    {
        private readonly string arqConfig;
        private readonly Dictionary<string, Dictionary<string, string>> valores = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        protected bool ativo;

        /// <summary>
        /// The crypt key is ignored here, whereas ACBrLib's wrapper passes both arguments to the
        /// native library when it initialises.
        /// </summary>
        protected ACBrLibHandle(string eArqConfig, string eChaveCrypt)
        {
            arqConfig = eArqConfig;
        }

        /// <summary>Section name of the component's own settings in the INI file.</summary>
        protected abstract string Secao { get; }

        /// <summary>The component's Config object, written and read through reflection.</summary>
        protected abstract object ConfigObjeto { get; }

        private string Arquivo(string eArqConfig)
        {
            string arq = !string.IsNullOrEmpty(eArqConfig) ? eArqConfig : !string.IsNullOrEmpty(arqConfig) ? arqConfig : "ACBrLib.ini";
            return Path.IsPathRooted(arq) ? arq : Path.Combine(Environment.CurrentDirectory, arq);
        }

        public void ConfigGravarValor(ACBrSessao eSessao, string eChave, object valor)
        {
            Secoes(eSessao.ToString())[eChave] = Convert.ToString(valor, System.Globalization.CultureInfo.InvariantCulture);
        }

        public void ConfigGravar(string eArqConfig = "")
        {
            string arq = Arquivo(eArqConfig);
            Dictionary<string, Dictionary<string, string>> arquivo = LerIni(arq);
            foreach (var secao in valores)
                foreach (var item in secao.Value)
                    Grupo(arquivo, secao.Key)[item.Key] = item.Value;
            Exportar(ConfigObjeto, Secao, arquivo);
            StringBuilder sb = new StringBuilder();
            foreach (var secao in arquivo)
            {
                sb.AppendLine("[" + secao.Key + "]");
                foreach (var item in secao.Value) sb.AppendLine(item.Key + "=" + item.Value);
                sb.AppendLine();
            }
            File.WriteAllText(arq, sb.ToString());
        }

        public void ConfigLer(string eArqConfig = "")
        {
            Dictionary<string, Dictionary<string, string>> arquivo = LerIni(Arquivo(eArqConfig));
            Importar(ConfigObjeto, Secao, arquivo);
        }

        public virtual void Ativar()
        {
            ativo = true;
        }

        public virtual void Desativar()
        {
            ativo = false;
        }

        /// <summary>
        /// Disposal only deactivates the component; no native instance is finalised, as ACBrLib's
        /// Dispose does.
        /// </summary>
        public void Dispose()
        {
            Desativar();
        }

        private Dictionary<string, string> Secoes(string nome)
        {
            return Grupo(valores, nome);
        }

        private static Dictionary<string, string> Grupo(Dictionary<string, Dictionary<string, string>> ini, string nome)
        {
            if (!ini.TryGetValue(nome, out var secao))
            {
                secao = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                ini[nome] = secao;
            }
            return secao;
        }

        private static Dictionary<string, Dictionary<string, string>> LerIni(string arq)
        {
            var ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(arq)) return ini;
            Dictionary<string, string> atual = null;
            foreach (string linha in File.ReadAllLines(arq).Select(l => l.Trim()))
            {
                if (linha.StartsWith("[") && linha.EndsWith("]")) atual = Grupo(ini, linha.Substring(1, linha.Length - 2));
                else if (atual != null && linha.Contains("="))
                {
                    int i = linha.IndexOf('=');
                    atual[linha.Substring(0, i)] = linha.Substring(i + 1);
                }
            }
            return ini;
        }

        private static bool Simples(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime);
        }

        private static void Exportar(object obj, string secao, Dictionary<string, Dictionary<string, string>> ini)
        {
            if (obj == null) return;
            foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0) continue;
                object v = p.GetValue(obj, null);
                if (Simples(p.PropertyType))
                {
                    if (p.CanWrite) Grupo(ini, secao)[p.Name] = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                }
                else Exportar(v, secao + "_" + p.Name, ini);
            }
        }

        private static void Importar(object obj, string secao, Dictionary<string, Dictionary<string, string>> ini)
        {
            if (obj == null) return;
            ini.TryGetValue(secao, out var valores);
            foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0) continue;
                if (!Simples(p.PropertyType))
                {
                    Importar(p.GetValue(obj, null), secao + "_" + p.Name, ini);
                    continue;
                }
                if (valores == null || !p.CanWrite || !valores.TryGetValue(p.Name, out string texto)) continue;
                try
                {
                    object v = p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, texto, true)
                        : Convert.ChangeType(texto, p.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
                    p.SetValue(obj, v, null);
                }
                catch (FormatException) { }
                catch (ArgumentException) { }
            }
        }
    }

    /// <summary>
    /// Where the replacement's output lands: the folder ACBr under the working directory, with
    /// Portas (printer, label and scale ports), DANFE, Boletos and Outbox (e-mail).
    /// </summary>
    public static class ACBrSaida
    {
        public static string Pasta(string nome)
        {
            string pasta = Path.Combine(Environment.CurrentDirectory, "ACBr", nome);
            Directory.CreateDirectory(pasta);
            return pasta;
        }

        /// <summary>
        /// A port that is a path on this machine (/dev/..., /tmp/x.txt) is used as it is; a Windows
        /// name (COM1, LPT1, c:\temp\etq.txt, RAW:printer, \\host\printer, TCP:ip:port) becomes a
        /// file of that name under ACBr/Portas.
        /// </summary>
        public static string Porta(string porta)
        {
            if (string.IsNullOrWhiteSpace(porta)) throw new ACBrException("Porta não definida");
            if (porta.StartsWith("/")) return porta;
            StringBuilder nome = new StringBuilder();
            foreach (char c in porta.Trim()) nome.Append(char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_');
            string arquivo = nome.ToString();
            if (!Path.HasExtension(arquivo) || arquivo.EndsWith(".")) arquivo += ".txt";
            return Path.Combine(Pasta("Portas"), arquivo);
        }

        public static string NomeArquivo(string texto, string padrao)
        {
            if (string.IsNullOrWhiteSpace(texto)) return padrao;
            StringBuilder nome = new StringBuilder();
            foreach (char c in texto.Trim()) nome.Append(char.IsLetterOrDigit(c) || c == '-' || c == '.' ? c : '_');
            return nome.ToString();
        }
    }
}
