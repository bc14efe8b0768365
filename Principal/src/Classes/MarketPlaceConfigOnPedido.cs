/*
 * Holds a single Token setting for one marketplace integration.
 */
using System;

namespace Principal.Classes
{
    public class MarketPlaceConfigOnPedido
    {
        public String Token { get; set; }
    }
}
