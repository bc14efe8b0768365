/*
 * Holds one record as twelve settable properties with no behavior; same members as the other
 * numbered Sacado classes shown, but a distinct type.
 */
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;


namespace Principal.Classes
{
    public class Sacado7
    {
        public string   Bairro        {get; set;}
        public string   CEP           {get; set;}
        public string   CNPJCPF       {get; set;}
        public string   Cidade        {get; set;}
        public string   Complemento   {get; set;}
        public string   Email         {get; set;}
        public string   Fone          {get; set;}
        public string   Logradouro    {get; set;}
        public string   NomeSacado    {get; set;}
        public string   Numero        {get; set;}
        /// <summary>
        /// The only member that is not a string; when never assigned it reads 0 rather than null.
        /// </summary>
        public int      Pessoa        {get; set;}
        public string   UF            {get; set;}
    }
}
