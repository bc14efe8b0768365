/*
 * Holds the application version number as a static integer that is read without an instance.
 */
namespace Principal.Variaveis
{
    public class Versao
    {
        public Versao() {  }
        //2603xx
        public static int versao = 260301;
    }
}
