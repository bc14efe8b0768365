namespace Principal.Classes
{
    // Slip records of the bank's collection reply that the REGISTRO classes name and no code reads.
    public class TITULORETORNO2 { }
    public class TITULORETORNO4 { }
    public class TITULORETORNO6 { }
    public class TITULORETORNO8 { }
    public class TITULORETORNO9 { }
    public class TITULORETORNO10 { }
    public class TITULORETORNO11 { }
    public class TITULORETORNO13 { }
    public class TITULORETORNO14 { }
    public class TITULORETORNO15 { }
    public class TITULORETORNO16 { }
    public class TITULORETORNO17 { }
    public class TITULORETORNO18 { }
    public class TITULORETORNO19 { }
    public class TITULORETORNO22 { }
    public class TITULORETORNO24 { }
    public class TITULORETORNO27 { }
    public class TITULORETORNO28 { }
    public class TITULORETORNO29 { }
    public class TITULORETORNO30 { }
    public class TITULORETORNO31 { }
    public class TITULORETORNO33 { }
    public class TITULORETORNO34 { }
    public class TITULORETORNO37 { }
    public class TITULORETORNO39 { }
    public class TITULORETORNO40 { }
    public class TITULORETORNO41 { }
    public class TITULORETORNO42 { }
    public class TITULORETORNO43 { }
    public class TITULORETORNO44 { }
    public class TITULORETORNO46 { }
    public class TITULORETORNO50 { }

    // The 25th record of the reply: BoletoBancario reads its IDNossoNum.
    public class REGISTRO25
    {
        public string IDNossoNum { get; set; }
    }

    // A SPED record: SpedBuilder writes each one through Escrever.
    public interface IRegistro
    {
        string Escrever();
    }
}
