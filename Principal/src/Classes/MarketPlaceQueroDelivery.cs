/*
 * Holds the Token and PlaceId settings for one marketplace integration.
 */
using System;

namespace Principal.Classes
{
    public class MarketPlaceQueroDelivery
    {
        public String Token { get; set; }
        public String PlaceId { get; set; }
    }
}
