/*
 * SQLite table row for one extra cost: a service type and amount with an optional date.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("ExtraCosts")]
    public class ExtraCosts
    {
        /// <summary>
        /// sqlite-net assigns this key on insert.
        /// </summary>
        [Column("InternalExtraCostsID"), PrimaryKey, AutoIncrement]
        public int InternalExtraCostsID { get; set; }
        [Column("ServiceDate")]
        public DateTime? ServiceDate { get; set; }
        

        [Column("ServiceType")]
        public string ServiceType { get; set; }
        /// <summary>
        /// Decimal, so amounts keep exact cents.
        /// </summary>
        [Column("ServiceAmount")]
        public decimal ServiceAmount { get; set; }

    }
}
