/*
 * Works out the level of an account-plan code made of three three-character numeric segments with
 * one separator between them. For example, "001.002.000" gives segments 1, 2 and 0, which is level
 * 2.
 */
using System.Collections.Generic;

namespace Principal.Classes
{
    public class PlanoContas
    {
        public int nivelPlanoContas(string codigoPlanoContas)
        {
            int nivel1 = int.Parse(codigoPlanoContas.Remove(3, 8));
            int nivel2 = int.Parse((codigoPlanoContas.Remove(0, 4)).Remove(3, 4));
            int nivel3 = int.Parse((codigoPlanoContas.Remove(0, 8)));            
            

            // A zero first segment, or a zero middle segment followed by a nonzero last one, falls
            // through to level 4.
            if(nivel1 > 0 && nivel2 == 0 && nivel3 == 0)
            {
                return 1;
            }
            else if (nivel1 > 0 && nivel2 > 0 && nivel3 == 0)
            {
                return 2;
            }else if (nivel1 > 0 && nivel2 > 0 && nivel3 > 0)
            {
                return 3;
            }
            else
                return 4;
        }

        
    }
}
