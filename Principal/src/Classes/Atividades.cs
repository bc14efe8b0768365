/*
 * Plain property bags with public get/set members and no behavior. The lowercase property names
 * such as data_opcao can match same-named JSON fields. Simples and Simei have identical shapes,
 * and Extra has no members.
 */
using System;

namespace Principal.Classes
{
    public class Atividade
    {
        public string code { get; set; }
        public string text { get; set; }
    }

    public class Simples
    {
        public bool optante { get; set; }
        public string data_opcao { get; set; }
        public string data_exclusao { get; set; }
        /// <summary>
        /// Nullable, so a missing or null timestamp stays null instead of becoming
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? ultima_atualizacao { get; set; }
    }

    public class Simei
    {
        public bool optante { get; set; }
        public string data_opcao { get; set; }
        public string data_exclusao { get; set; }
        public DateTime? ultima_atualizacao { get; set; }
    }

    public class Extra
    {
    }

    public class Billing
    {
        public bool free { get; set; }
        public bool database { get; set; }
    }


}
