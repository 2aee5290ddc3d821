/*
 * SQLite table row holding one driver's employment, contact, manager and work and home address
 * details. The Column attributes pin each column name, so renaming a property leaves the schema
 * unchanged.
 */
using System;
using SQLite;

namespace LanlaRa.Android.Model
{
    [Table("DriverInfo")]
    public class DriverInfo
    {
        /// <summary>
        /// sqlite-net assigns this key on insert.
        /// </summary>
        [Column("InternalDriverID"), PrimaryKey, AutoIncrement]
        public int InternalDriverID { get; set; }

        [Column("Gender")]
        public string Gender { get; set; }

        /// <summary>
        /// Flags and percentages in this table are stored as text, so callers must parse them.
        /// </summary>
        [Column("AdvancedDriverFlag")]
        public string AdvancedDriverFlag { get; set; }

        [Column("CostCenterName")]
        public string CostCenterName { get; set; }

        [Column("StaffNumber")]
        public string StaffNumber { get; set; }

        [Column("EmployeeEmail")]
        public string EmployeeEmail { get; set; }

        [Column("EmployeeOfficePhone")]
        public string EmployeeOfficePhone { get; set; }

        [Column("EmployeeMobilePhone")]
        public string EmployeeMobilePhone { get; set; }

        [Column("NationalInsuranceNumber")]
        public string NationalInsuranceNumber { get; set; }

        [Column("SecondaryEmployeeNumber")]
        public string SecondaryEmployeeNumber { get; set; }

        /// <summary>
        /// Each manager email pairs with a Manager1Heading or Manager2Heading further down.
        /// </summary>
        [Column("Mgr1email")]
        public string Mgr1email { get; set; }

        [Column("Mgr2email")]
        public string Mgr2email { get; set; }

        /// <summary>
        /// The number carries no unit. MilesToWorkMeasurment holds the unit, and null means no
        /// distance is recorded.
        /// </summary>
        [Column("MilesToWork")]
        public decimal? MilesToWork { get; set; }

        /// <summary>
        /// The column keeps this spelling, so queries must match it exactly.
        /// </summary>
        [Column("MilesToWorkMeasurment")]
        public string MilesToWorkMeasurment { get; set; }

        [Column("Department")]
        public string Department { get; set; }

        /// <summary>
        /// Nullable, so a driver may have no entitlement start date.
        /// </summary>
        [Column("StartEntitlement")]
        public DateTime? StartEntitlement { get; set; }

        [Column("FulltimeParttimePercentage")]
        public string FulltimeParttimePercentage { get; set; }

        [Column("WorkLocationName")]
        public string WorkLocationName { get; set; }

        /// <summary>
        /// The Work fields describe the work location and the Employee fields the home address.
        /// Both groups are plain strings with no validation here.
        /// </summary>
        [Column("WorkAddressLine1")]
        public string WorkAddressLine1 { get; set; }

        [Column("WorkAddressLine2")]
        public string WorkAddressLine2 { get; set; }

        [Column("WorkNumber")]
        public string WorkNumber { get; set; }

        [Column("WorkZipCode")]
        public string WorkZipCode { get; set; }

        [Column("WorkCity")]
        public string WorkCity { get; set; }

        [Column("WorkStateProvince")]
        public string WorkStateProvince { get; set; }

        [Column("WorkcountryName")]
        public string WorkcountryName { get; set; }

        [Column("EmployeeAddressLine1")]
        public string EmployeeAddressLine1 { get; set; }

        [Column("EmployeeAddressLine2")]
        public string EmployeeAddressLine2 { get; set; }

        [Column("EmployeeBuildingNumber")]
        public string EmployeeBuildingNumber { get; set; }

        [Column("EmployeeZipCode")]
        public string EmployeeZipCode { get; set; }

        [Column("EmployeeCity")]
        public string EmployeeCity { get; set; }

        [Column("EmployeeStateProvince")]
        public string EmployeeStateProvince { get; set; }

        [Column("EmployeecountryName")]
        public string EmployeecountryName { get; set; }

        [Column("EmployeeLevel")]
        public string EmployeeLevel { get; set; }

        [Column("DriversLicenseNumber")]
        public string DriversLicenseNumber { get; set; }

        [Column("Manager1Heading")]
        public string Manager1Heading { get; set; }

        [Column("Manager2Heading")]
        public string Manager2Heading { get; set; }

        /// <summary>
        /// Stored as text, like the other flags in this table.
        /// </summary>
        [Column("PrivateUse")]
        public string PrivateUse { get; set; }

    }
}
