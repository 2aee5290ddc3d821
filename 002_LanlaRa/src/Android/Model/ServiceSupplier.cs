/*
 * SQLite table row holding a supplier's contact details for one service type. Computed …Visible
 * flags let a view show each detail only when it has a value.
 */
using SQLite;

namespace LanlaRa.Android.Model
{
	[Table("ServiceSupplier")]
	public class ServiceSupplier
	{

		/// <summary>
		/// sqlite-net creates rows through a parameterless constructor.
		/// </summary>
		public ServiceSupplier()
		{

		}

		/// <summary>
		/// sqlite-net assigns this key on insert.
		/// </summary>
		[Column("InternalServiceSupplierID"), PrimaryKey, AutoIncrement]
		public int InternalServiceSupplierID { get; set; }

		/// <summary>
		/// The same column name is the primary key in WalletCardService.
		/// </summary>
		[Column("ServiceTypeID")]
		public int ServiceTypeID { get; set; }

		[Column("PhoneNumber")]
		public string PhoneNumber { get; set; }

		[Column("AfterHourPhoneNumber")]
		public string AfterHourPhoneNumber { get; set; }

		[Column("AbroadPhoneNumber")]
		public string AbroadPhoneNumber { get; set; }

		[Column("SupplierName")]
		public string SupplierName { get; set; }

		[Column("SupplierContactName")]
		public string SupplierContactName { get; set; }

        [Column("EMail")]
        public string EMail { get; set; }

		[Column("SupplierURL")]
		public string SupplierURL { get; set; }

		[Column("SupplierReferenceInfo")]
		public string SupplierReferenceInfo { get; set; }

        /// <summary>
        /// True only when the field is non-null and non-empty. A whitespace-only value still counts
        /// as visible, and the other …Visible properties follow the same rule.
        /// </summary>
        public bool PhoneNumberVisible
        {
            get
            {
                return ((PhoneNumber != null) && (PhoneNumber.Length > 0));
            }
        }

        /// <summary>
        /// Same rule as PhoneNumberVisible, for the after-hours number.
        /// </summary>
        public bool AfterHourPhoneNumberVisible
        {
            get
            {
                return ((AfterHourPhoneNumber != null) && (AfterHourPhoneNumber.Length > 0));
            }

        }
            /// <summary>
            /// Same rule, for the number used abroad.
            /// </summary>
            public bool AbroadPhoneNumberVisible
        {
            get
            {
                return ((AbroadPhoneNumber != null) && (AbroadPhoneNumber.Length > 0));
            }
        }

        /// <summary>
        /// Same rule, for EMail.
        /// </summary>
        public bool EMailVisible
        {
            get
            {
                return ((EMail != null) && (EMail.Length > 0));
            }
        }


        public bool SupplierReferenceInfoVisible
        {
            get
            {
                return ((SupplierReferenceInfo != null) && (SupplierReferenceInfo.Length > 0));
            }
        }
        /// <summary>
        /// Same rule, for SupplierURL.
        /// </summary>
        public bool SupplierURLVisible
        {
            get
            {
                return ((SupplierURL != null) && (SupplierURL.Length > 0));
            }
        }


        public bool SupplierNameVisible
        {
            get
            {
                return ((SupplierName != null) && (SupplierName.Length > 0));
            }
        }
    };
}
