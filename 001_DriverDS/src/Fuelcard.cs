/*
 * A fuel card with its issuer, validity dates, status, coverage and lost-or-stolen phone number,
 * plus the card's transactions as FuelCardEvent items.
 */
using System;
using System.Collections.Generic;

namespace DriverDS
{
    public class Fuelcard
    {
        public String FliCardNumber { get; set; }
        public String Issuer { get; set; }
        public String SupplierId { get; set; }
        public DateTime? ValidSince { get; set; }
        public DateTime? ValidUntil { get; set; }
        public String CardStatus { get; set; }
        public String ProductCoverage { get; set; }
        public String AreaCoverage { get; set; }
        public Boolean IsBulkCardRequestAllowed { get; set; }
        public Int32 BciStatus { get; set; }
        public String StatusDescription { get; set; }
        public Int32 CardId { get; set; }
        public String LostOrStolenPhone { get; set; }
        /// <summary>
        /// No constructor sets this list, so it stays null until a caller assigns one.
        /// </summary>
        public List<FuelCardEvent> Events { get; set; }
    }
}
