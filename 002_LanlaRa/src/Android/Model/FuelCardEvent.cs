/*
 * SQLite table row for one fuel card refueling event: quantity, cost, odometer reading, product,
 * location and supplier. It adds a short-date string of the refuel time for display.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("FuelCardEvent")]
    public class FuelCardEvent
    {
        /// <summary>
        /// sqlite-net assigns this key on insert.
        /// </summary>
        [Column("InternalFuelCardEventID"), PrimaryKey, AutoIncrement]
        public int InternalFuelCardEventID { get; set; }

        [Column("Cardid")]
        public int Cardid { get; set; }

        [Column("CardNumber")]
        public string CardNumber { get; set; }

        [Column("TankingDateTime")]
        public DateTime? TankingDateTime { get; set; }
        /// <summary>
        /// Returns "" when TankingDateTime is null, because .Value throws and the catch leaves the
        /// empty default. Otherwise it returns the short date in the current culture; under en-US,
        /// March 5, 2014 gives "3/5/2014".
        /// </summary>
        public string TankingDateTime_DisplayLoc
        {
            get
            {
                String resultString = "";
                try
                {
                    DateTime d = TankingDateTime.Value;
                    resultString = d.ToString("d");

                }
                catch (Exception e)
                {

                }


                return resultString;
            }
        }

        /// <summary>
        /// Quantity, CostValue and Odometer are decimals that default to 0 when unset.
        /// </summary>
        [Column("Quantity")]
        public decimal Quantity { get; set; }
        [Column("CostValue")]
        public decimal CostValue { get; set; }

        [Column("Odometer")]
        public decimal Odometer { get; set; }

        [Column("Product")]
        public string Product { get; set; }

        [Column("Location")]
        public string Location { get; set; }
        [Column("SupplierName")]
        public string SupplierName { get; set; }


    }
}
