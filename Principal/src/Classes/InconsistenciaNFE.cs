/*
 * Holds one NFE inconsistency as three settable strings, codigo, motivo and sugestao, with no
 * behavior.
 */
using System;
using Principal.Windows.Telas.Telas_Movimentacoes.Tela_Venda;

namespace Principal.Classes
{
    public class InconsistenciaNFE
    {
        public String codigo { get; set; }
        public String motivo { get; set; }
        public String sugestao { get; set; }
    }
}
