/*
 * Holds three settable properties with no logic; the strings read null and Pessoa 0 when unset.
 */
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;


namespace Principal.Classes
{
    public class SacadoAvalista25
    {
        public string   CNPJCPF       {get; set;}
        public string   NomeAvalista  {get; set;}
        public int      Pessoa        {get; set;}
    }
}
