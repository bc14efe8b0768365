namespace Principal.Classes
{
    /// <summary>An open credit title of the customer (negative value) that the write-off offsets.</summary>
    public class titulosCredito
    {
        public string codigoReceber { get; set; }
        public float valor { get; set; }
    }

    /// <summary>An open debit title of the customer that a credit is offset against.</summary>
    public class titulosDebito
    {
        public string codigoReceber { get; set; }
        public float valor { get; set; }
    }
}
