/*
 * Declares a class with only an empty parameterless constructor.
 */
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Principal.Classes
{
    public class ConexaoAFV
    {
        public ConexaoAFV()
        {

        }
    }
}
