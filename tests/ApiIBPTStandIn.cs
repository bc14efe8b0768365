using System.IO;
using System.Reflection;

namespace Tests;

/// <summary>
/// The IBPT service stand-in (stubs/ApiIBPT) as an xunit class fixture; Apontar points Principal's
/// IBPT at it, Tabela writes a state's table.
/// </summary>
public sealed class ApiIBPTStandIn : ServicoStandIn
{
    public ApiIBPTStandIn() : base("ApiIBPT") { }

    /// <summary>Points IBPT's base address (its static ApiIBPT, read from the program's .config) at this stand-in.</summary>
    public void Apontar() =>
        typeof(Principal.Classes.IBPT).GetField("ApiIBPT", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "http://127.0.0.1:" + Port);

    /// <summary>The state's IBPT table, one semicolon line per row, as the user puts it in the data folder.</summary>
    public void Tabela(string uf, params string[] linhas) => File.WriteAllLines(Path.Combine(DataDir, uf + ".csv"), linhas);
}
