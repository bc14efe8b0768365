/*
 * Creates and activates a checkout scale through the ACBrLib BAL wrapper, but only when a dynamic
 * PDV parameter enables it. ativaBalanca reads UTILIZA_BALANCA_PDV and, on "S", calls
 * configuraBalanca. That method builds a new ACBrBAL in the bal field, sets logging to a Logs
 * folder, then has SalvarConfig copy serial settings from the BALANCA section of
 * Centralizador.ini, and finally activates the device. SalvarConfig writes through bal, so it can
 * only run after configuraBalanca has assigned it. The activated instance is also published
 * through the static balanca property.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ACBrLib.BAL;
using ACBrLib.Core;
using ACBrLib.Core.BAL;
using ACBrLib.Core.Serial;
using ACBrLib.Mail;
using Microsoft.Web.WebView2.WinForms;
using MetroFramework;
using MetroFramework.Controls;
using Principal.DAO;
using OfficeOpenXml;
using OfficeOpenXml.Table.PivotTable;
using System.Data.SqlClient;

namespace Principal.Classes
{
    public class ACBRBalanca
    {
        /// <summary>
        /// Shared handle to the last activated scale, assigned only by ativaBalanca when the
        /// parameter is "S"; it keeps its previous value otherwise.
        /// </summary>
        public static ACBrBAL balanca { get; set; }
        ACBrBAL bal;
        BuscaParametroDinamico pd = new BuscaParametroDinamico();
        /// <summary>
        /// The INI path comes from the process working directory, not the executable folder, so it
        /// depends on how the program was started.
        /// </summary>
        IniFile iniCentralizador = new IniFile(Environment.CurrentDirectory.ToString() + "\\" + "Centralizador.ini");
        public ACBrBAL ativaBalanca(int codigoEmpresa)
        {
            // Returned as-is when the scale is disabled: an instance that was created but never
            // configured or activated.
            ACBrBAL retBalanca = new ACBrBAL(string.Empty, string.Empty);
            string utilizaBalanca = pd.buscaParametroDinamico("UTILIZA_BALANCA_PDV", parametros.CodEmpresa, "PDV", "UTILIZA BALANÇA LIGADA DIRETAMENTE NO PDV (BALANÇA DE CHECKOUT). S = SIM, N = NÃO. PADRÃO = N", "N");
            // The comparison is exact and case-sensitive, so "s" or " S" leave the scale off.
            if (utilizaBalanca == "S")
            {
                retBalanca = configuraBalanca();
                ACBRBalanca.balanca = retBalanca;
            }
            return retBalanca;
        }
        
        private ACBrBAL configuraBalanca()
        {
            try
            {
                bal = new ACBrBAL(string.Empty, string.Empty);
                // Log level 4 is written to the Principal session before the log path, and both
                // are persisted by the ConfigGravar call below.
                bal.ConfigGravarValor(ACBrSessao.Principal, "LogNivel", 4);

                // Define o caminho da pasta Logs
                string LogPath = Path.Combine(Application.StartupPath, "Logs");

                if (!Directory.Exists(LogPath))
                    Directory.CreateDirectory(LogPath);

                // Grava o caminho no arquivo de configuração
                bal.ConfigGravarValor(ACBrSessao.Principal, "LogPath", LogPath);

                // Salva o arquivo de configuração
                bal.ConfigGravar(string.Empty);

                // Configurações de dispositivo serial (porta, baud, etc)
                SalvarConfig();

                // Inicializa a conexão com a balança
                bal.Ativar();
            }
            catch (ApplicationException)
            {
                // Rethrows with the original stack; other exception types are not caught here and
                // propagate as well.
                throw;
            }

            return bal;
        }

        private void SalvarConfig()
        {
            // Modelo da balança
            string modelo = iniCentralizador.IniReadValue("BALANCA", "MODELO");
            // Enum.TryParse accepts either a member name or a numeric string; on a missing or
            // unparseable value Modelo keeps whatever the library already had.
            if (Enum.TryParse<ACBrBALModelo>(modelo, out ACBrBALModelo modeloBalanca))
            {                      
                    bal.Config.Modelo = modeloBalanca;
            }

            // Porta
            bal.Config.Porta = iniCentralizador.IniReadValue("BALANCA", "PORTA");

            // Baud Rate
            string baud = iniCentralizador.IniReadValue("BALANCA", "BAUND");
            if (Enum.TryParse<SerialBaud>(baud, out SerialBaud baudRate))
            {
                bal.Config.Device.Baud = baudRate;
            }

            // Data Bits
            string dataBits = iniCentralizador.IniReadValue("BALANCA", "DATABITS");
            if (Enum.TryParse<SerialDataBits>(dataBits, out SerialDataBits bits))
            {
                bal.Config.Device.Data = bits;
            }

            // Paridade
            string parity = iniCentralizador.IniReadValue("BALANCA", "PARITY");
            if (Enum.TryParse<SerialParity>(parity, out SerialParity parityBit))
            {
                bal.Config.Device.Parity = parityBit;
            }

            // Stop Bits
            string stopBits = iniCentralizador.IniReadValue("BALANCA", "STOPBITS");
            if (Enum.TryParse<SerialStopBytes>(stopBits, out SerialStopBytes stopBit))
            {
                bal.Config.Device.Stop = stopBit;
            }

            // Definições extras de dispositivo
            bal.Config.Device.HandShake = SerialHandShake.Nenhum;
            bal.Config.Device.MaxBandwidth = 0;
            bal.Config.Device.SendBytesCount = 0;
            bal.Config.Device.SendBytesInterval = 0;
            bal.Config.Device.SoftFlow = false;
            bal.Config.Device.HardFlow = false;

            // Grava as alterações no arquivo de configuração
            bal.ConfigGravar(string.Empty);           
        }

    }
}
