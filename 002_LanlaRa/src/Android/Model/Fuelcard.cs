/*
 * SQLite table row for a fuel card, keyed by its card number, with issuer, validity dates,
 * coverage, status and the phone number to call if the card is lost or stolen.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("Fuelcard")]
    public class Fuelcard
    {
        /// <summary>
        /// The key is a string that the caller supplies, so inserting the same card number twice
        /// fails the primary key constraint.
        /// </summary>
        [Column("FliCardNumber"), PrimaryKey]
        public string FliCardNumber { get; set; }

        [Column("Issuer")]
        public string Issuer { get; set; }

        [Column("SupplierId")]
        public string SupplierId { get; set; }

        /// <summary>
        /// Both validity dates are nullable, so a card may have an open start or end.
        /// </summary>
        [Column("ValidSince")]
        public DateTime? ValidSince { get; set; }

        [Column("ValidUntil")]
        public DateTime? ValidUntil { get; set; }

        [Column("CardStatus")]
        public string CardStatus { get; set; }

        [Column("ProductCoverage")]
        public string ProductCoverage { get; set; }

        [Column("AreaCoverage")]
        public string AreaCoverage { get; set; }

        [Column("IsBulkCardRequestAllowed")]
        public bool IsBulkCardRequestAllowed { get; set; }

        /// <summary>
        /// The status is a number, and StatusDescription holds its text.
        /// </summary>
        [Column("BciStatus")]
        public int BciStatus { get; set; }

        [Column("StatusDescription")]
        public string StatusDescription { get; set; }

        /// <summary>
        /// A numeric card id stored beside the string key.
        /// </summary>
        [Column("CardId")]
        public int CardId { get; set; }

        [Column("LostOrStolenPhone")]
        public string LostOrStolenPhone { get; set; }

    }
}
