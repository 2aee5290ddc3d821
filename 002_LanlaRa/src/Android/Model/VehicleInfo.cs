/*
 * Maps the VehicleInfo SQLite table, keyed by a string VehicleId, with details on model, contract,
 * mileage, tax and emissions. VehicleShortInfo is a plain class with the first six of those
 * fields, each starting as "".
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("VehicleInfo")]
    public class VehicleInfo
    {
        /// <summary>
        /// Inside these classes the simple name System means this property, so a fully qualified
        /// System.X type name would not resolve there. DateTime is reached through the using
        /// directive.
        /// </summary>
        [Column("System")]
        public string System { get; set; }

        /// <summary>
        /// The key is a string that the caller supplies, so the same VehicleId cannot be stored
        /// twice.
        /// </summary>
        [Column("VehicleId"), PrimaryKey]
        public string VehicleId { get; set; }

        [Column("LicensePlateNumber")]
        public string LicensePlateNumber { get; set; }

        [Column("Vehicle")]
        public string Vehicle { get; set; }

        [Column("VehicleChoiceText")]
        public string VehicleChoiceText { get; set; }

        [Column("CarStatus")]
        public string CarStatus { get; set; }

        [Column("Make")]
        public string Make { get; set; }

        [Column("Model")]
        public string Model { get; set; }

        [Column("VersionName")]
        public string VersionName { get; set; }

        [Column("ModelYear")]
        public string ModelYear { get; set; }

        [Column("CostCenterName")]
        public string CostCenterName { get; set; }

        /// <summary>
        /// Emissions are stored as text, not as a number.
        /// </summary>
        [Column("CO2Emission")]
        public string CO2Emission { get; set; }

        /// <summary>
        /// Decimal, so money values keep exact cents.
        /// </summary>
        [Column("TaxableValue")]
        public decimal TaxableValue { get; set; }

        [Column("CarLevel")]
        public string CarLevel { get; set; }

        /// <summary>
        /// The dates in this table are nullable, so a vehicle may lack any of them.
        /// </summary>
        [Column("CarRegistrationDate")]
        public DateTime? CarRegistrationDate { get; set; }

        [Column("EnvironmentalLabel")]
        public string EnvironmentalLabel { get; set; }

        [Column("LeasingCompany")]
        public string LeasingCompany { get; set; }

        [Column("ContractStartDate")]
        public DateTime? ContractStartDate { get; set; }

        [Column("ContractEndDate")]
        public DateTime? ContractEndDate { get; set; }

        /// <summary>
        /// Duration is a decimal with no unit stated here.
        /// </summary>
        [Column("Duration")]
        public decimal Duration { get; set; }

        /// <summary>
        /// Both mileages are non-nullable longs, so an unset value reads as 0.
        /// </summary>
        [Column("AnnualMileage")]
        public long AnnualMileage { get; set; }

        [Column("CurrentMileage")]
        public long CurrentMileage { get; set; }

        /// <summary>
        /// Nullable, unlike CurrentMileage, so a reading can exist without a report date.
        /// </summary>
        [Column("DateCurrentMileageReported")]
        public DateTime? DateCurrentMileageReported { get; set; }

        [Column("MOTDate")]
        public DateTime? MOTDate { get; set; }

        [Column("TheoreticFuelConsumption")]
        public decimal TheoreticFuelConsumption { get; set; }

        [Column("ContractCategory")]
        public string ContractCategory { get; set; }

        /// <summary>
        /// Stored as a bool, unlike the text flags elsewhere.
        /// </summary>
        [Column("EnvironmentalTaxation")]
        public bool EnvironmentalTaxation { get; set; }

    }

    /// <summary>
    /// Not mapped to a table. It holds only the identifying fields of a vehicle.
    /// </summary>
    public class VehicleShortInfo
    {
        public string System { get; set; }
        public string VehicleId { get; set; }
        public string LicensePlateNumber { get; set; }
        public string Vehicle { get; set; }
        public string VehicleChoiceText { get; set; }
        public string CarStatus { get; set; }


        /// <summary>
        /// Every field starts as "", so none is null.
        /// </summary>
        public VehicleShortInfo()
        {
            System = "";
            VehicleId = "";
            LicensePlateNumber = "";
            Vehicle = "";
            VehicleChoiceText = "";
            CarStatus = "";
        } 
    }

}
