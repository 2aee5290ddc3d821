/*
 * One fuel card transaction: when and how much was bought, its cost and odometer reading, the
 * product, and where and from whom. TankingDateTime_DisplayLoc is read-only and is rebuilt from
 * TankingDateTime on each read, so it follows later changes to the date.
 */
using System;



namespace DriverDS
{
    public class FuelCardEvent
    {
        public int Cardid { get; set; }
        public string CardNumber { get; set; }
        public DateTime? TankingDateTime { get; set; }
        public string TankingDateTime_DisplayLoc
        {
            get
            {
                // Empty when TankingDateTime is null. Format "d" is the current culture's short date.
                return TankingDateTime.HasValue ? TankingDateTime.Value.ToString("d") : "";
            }
        }

        public decimal Quantity { get; set; }
        public decimal CostValue { get; set; }
        public decimal Odometer { get; set; }
        public string Product { get; set; }
        public string Location { get; set; }
        public string SupplierName { get; set; }
	}
}
