/*
 * Appends timestamped transaction lines to a text file, but only while the dynamic parameter
 * CRIA_LOG_TEF_ARQUIVO reads "S"; the lookup is given "N" as its default. The constructor creates
 * the file up front, relative to the current directory by default.
 */
using System;
using System.IO;

namespace Principal.Classes
{
    public class LogTEF
    {
        private readonly string _logFilePath;

        BuscaParametroDinamico pd = new BuscaParametroDinamico();

        public LogTEF(string logFilePath = "log_transacoes.txt")
        {
            _logFilePath = logFilePath;
            if (!File.Exists(_logFilePath))
            {
                File.Create(_logFilePath).Close();
            }
        }

        public void RegistrarTransacao(string descricao, string valor)
        {
            // The parameter is looked up on every call, so a change applies from the next entry
            // on.
            string saidaLogTEF = pd.buscaParametroDinamico("CRIA_LOG_TEF_ARQUIVO", 0, "TEF", "PERMITE CRIAR ARQUIVO DE LOG DO TEF. S=SIM, N=NÃO, PADRÃO:N", "N");

            if (saidaLogTEF == "S")
            {
                string logEntry = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} | Descrição: {descricao} | Valor: {valor}";
                File.AppendAllText(_logFilePath, logEntry + Environment.NewLine);
            }
        }
    }    
}
