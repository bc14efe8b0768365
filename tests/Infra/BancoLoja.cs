using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Principal;

namespace Tests;

/// <summary>
/// A database on the SQL Server stand-in with the project's base schema: Parametros.ini in the
/// current folder names it, Conexao creates it as on a first start (VerificaExisteBanco), and
/// Sql\Versao220201.sql creates the tables.
/// </summary>
public static class BancoLoja
{
    public static void Cria(SqlServerStandIn db, string banco)
    {
        File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Parametros.ini"), "[CONEXAO]\r\nServidor=127.0.0.1," + db.Port + "\r\nBanco=" + banco + "\r\n");
        Conexao conn = new Conexao();
        conn.conectar();
        conn.desconectar();
        Executa(db, banco, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "Versao220201.sql")));
    }

    public static void Executa(SqlServerStandIn db, string banco, string sql)
    {
        using var con = new SqlConnection(db.ConnectionString(banco));
        con.Open();
        new SqlCommand(sql, con).ExecuteNonQuery();
    }

    public static object Valor(SqlServerStandIn db, string banco, string sql)
    {
        using var con = new SqlConnection(db.ConnectionString(banco));
        con.Open();
        return new SqlCommand(sql, con).ExecuteScalar();
    }
}

/// <summary>Runs a form's handler or private method, as its event would.</summary>
public static class Forms
{
    public static object Chama(object form, string metodo, params object[] args)
    {
        var m = form.GetType().GetMethod(metodo, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
        try { return m.Invoke(form, args); }
        catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
    }

    public static void Evento(object form, string handler) => Chama(form, handler, form, EventArgs.Empty);

    public static T Campo<T>(object form, string nome) =>
        (T)form.GetType().GetField(nome, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(form);
}

/// <summary>Closes every message box that opens while it lives and keeps their texts.</summary>
public sealed class Mensagens : IDisposable
{
    public readonly List<string> Textos = new List<string>();
    readonly Timer timer = new Timer { Interval = 50 };

    public Mensagens()
    {
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                var texto = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Textos.Add((texto?.GetValue(f) as string) ?? f.Text);
                f.Close();
            }
        };
        timer.Start();
    }

    public void Dispose() => timer.Dispose();
}
