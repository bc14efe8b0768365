/*
 * Builds and manages one shared SQL Server connection whose settings come from Parametros.ini in
 * the working directory. The constructor picks a cloud or a local connection string, conectar
 * opens or reopens that connection on demand, and the transaction helpers act on the same
 * connection, so conectar must run before BeginTransacao. NovaConexao gives an independent copy
 * for parallel work.
 */
#pragma warning disable SYSLIB1054

namespace Principal;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using CriptografiaZalnono;
using Principal;

public class Conexao
{
    /// <summary>
    /// Holds the last transaction started by BeginTransacao, which Commit and Rollback act on.
    /// </summary>
    SqlTransaction trans;
    /// <summary>
    /// Shared by all methods, and conectar may replace it with a new object.
    /// </summary>
    SqlConnection con = new SqlConnection();
    string Servidor;
    string Banco;

    [DllImport("wininet.dll", CharSet = CharSet.Auto)]
    public static extern bool InternetGetConnectedState(out int Description, int ReservedValue);
    /// <summary>
    /// Stays 0 until conectar has run the database existence check, so the check runs at most once
    /// per instance.
    /// </summary>
    int encontroubanco = 0;
    private bool banconuvem = false;
    private string encontrou = "S";
    public Conexao()
    {
        IniFile arqArrIni = new IniFile(Environment.CurrentDirectory.ToString() + @"\Parametros.ini");

        Servidor = arqArrIni.IniReadValue("CONEXAO", "Servidor");
        Banco = arqArrIni.IniReadValue("CONEXAO", "Banco");

        // The literal Banco value "Nuvem" selects the cloud keys, and banconuvem then skips the
        // existence check in conectar.
        if (Banco == "Nuvem")
        {
            banconuvem = true;

            try
            {
                // When ServidorNuvem is empty, the four cloud keys are written as empty values so
                // the ini file contains them.
                if (arqArrIni.IniReadValue("CONEXAO", "ServidorNuvem") == "")
                {
                    arqArrIni.IniWriteValue("CONEXAO", "ServidorNuvem", "");
                    arqArrIni.IniWriteValue("CONEXAO", "BancoNuvem", "");
                    arqArrIni.IniWriteValue("CONEXAO", "UsuarioNuvem", "");
                    arqArrIni.IniWriteValue("CONEXAO", "SenhaNuvem", "");
                }

                string ServidorNuvem = arqArrIni.IniReadValue("CONEXAO", "ServidorNuvem");
                string BancoNuvem = arqArrIni.IniReadValue("CONEXAO", "BancoNuvem");
                string UsuarioNuvem = arqArrIni.IniReadValue("CONEXAO", "UsuarioNuvem");
                string SenhaNuvem = arqArrIni.IniReadValue("CONEXAO", "SenhaNuvem");

                // Only a non-empty stored password is decrypted, so an empty one is passed through
                // unchanged.
                if (SenhaNuvem != "")
                    SenhaNuvem = Seguranca.DesCriptografar(SenhaNuvem, "CHAVE_CRIPTOGRAFIA");

                con.ConnectionString = "Data Source = '" + ServidorNuvem + "';" +
                                       "Initial Catalog = '" + BancoNuvem + "';" +
                                       "User id='" + UsuarioNuvem + "';" +
                                       "Password='" + SenhaNuvem + "';" +
                                       "Min Pool Size=5;Max Pool Size=250; Connect Timeout=120";
            }
            catch (Exception)
            {

            }
        }
        else
        {
            try
            {
                // The local password is read from the ini file as-is, and this string enables
                // MultipleActiveResultSets with a larger pool than the cloud one.
                con.ConnectionString = "Data Source=" + Servidor + ";Initial Catalog=" + Banco + ";User ID=" + arqArrIni.IniReadValue("CONEXAO", "Usuario") + ";Password=" + arqArrIni.IniReadValue("CONEXAO", "Senha") + ";Min Pool Size=5;Max Pool Size=300;Connect Timeout=120;MultipleActiveResultSets=True;";
            }
            catch (Exception)
            {

            }
        }
    }

    public SqlTransaction BeginTransacao()
    {
        // SqlConnection.BeginTransaction throws if the connection isn't open, so conectar must be
        // called first.
        trans = con.BeginTransaction();

        return trans;
    }

    public void Commit()
    {
        // Does nothing if BeginTransacao was never called.
        if (trans != null)
            trans.Commit();
    }

    public void Rollback()
    {
        if (trans != null)
            trans.Rollback();
    }

    public SqlConnection conectar()
    {

        VerificaExisteBanco verifica = new VerificaExisteBanco();

        if (banconuvem == false)
        {
            if (encontroubanco == 0)
            {
                bool retorno = verifica.verificaExisteBancoDados();
                if (retorno == false)
                {
                    verifica.CriaBanco();
                    Banco = parametros.banco;
                    encontroubanco = 1;
                }
                else                
                    encontroubanco = 1;                
            }
        }       

        try
        {
            // A Broken connection has to be closed before it can be opened again, and an already
            // open connection is left alone.
            if (con.State == ConnectionState.Broken)
            {
                con.Close();
                con.Open();
            }
            else if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
        }
        catch (Exception)
        {
           
            try
            {
                // If any open attempt fails, one retry is made on a fresh connection with the same
                // string, and a second failure is rethrown with its message.
                con = new SqlConnection(con.ConnectionString);
                con.Open();
            }
            catch (Exception reconnectEx)
            {
                throw new Exception("Erro ao tentar reconectar ao banco de dados: " + reconnectEx.Message);
            }
        }
        
        return con;
    }
    
    // Para casos onde precisar de uma conexão paralela
    public SqlConnection NovaConexao()
    {
        // The clone copies the connection settings but is a separate connection, so the caller
        // must close it.
        SqlConnection novaConexao = (SqlConnection)((ICloneable)con).Clone();
        novaConexao.Open();
        return novaConexao;
    }

    public void desconectar()
    {
        if (con.State == ConnectionState.Open)
        {
            con.Close();
        }
    }

    public string buscaServidor()
    {
        // For "HOST\INST", pos is 4 and resul is 5, so Remove returns "HOST". With no backslash,
        // or one at index 0, the name is returned unchanged.
        int pos = Servidor.LastIndexOf('\\');
        int total = Servidor.Length;
        int resul = total - pos;
        if (pos > 0)
            return Servidor.Remove(pos, resul);
        else
            return Servidor;
    }

    public bool IsConnected()
    {
        int Description;
        // Reports only the machine's network state from wininet, not whether the database server
        // can be reached.
        return InternetGetConnectedState(out Description, 0);
    }
}

#pragma warning restore SYSLIB1054
