/*
 * Holds a driver's employment details, work and home addresses and manager contacts behind
 * IDriverInfo. The constructor gives every property a non-null start value, so a new object has no
 * null strings, a MilesToWork of 0 and a set StartEntitlement. Callers can overwrite any value
 * afterwards. Most strings start empty, but Department, WorkCity and EmployeeLevel start as a
 * single space.
 */
using System;

namespace DriverDS
{
    public class DriverInfo : IDriverInfo
    {
        /// <summary>
        /// Sets all 36 properties, so no member of a new object is null.
        /// </summary>
        public DriverInfo()
            //constructor to initialize some properties to make binding work in LeaseRest
        {
            Gender = String.Empty;
            AdvancedDriverFlag = String.Empty;
            CostCenterName = String.Empty;
            StaffNumber = String.Empty;
            EmployeeEmail = String.Empty;
            EmployeeOfficePhone = string.Empty;
            EmployeeMobilePhone = string.Empty;
            NationalInsuranceNumber = String.Empty;
            SecondaryEmployeeNumber = String.Empty;
            // Starts at zero rather than null, even though the type is nullable.
            MilesToWork = new decimal?(0m);
            MilesToWorkMeasurment = String.Empty;
            // A single space rather than an empty string, as with WorkCity and EmployeeLevel, so
            // string.IsNullOrEmpty returns false for these three on a new object.
            Department = " ";
            // DateTime.Parse reads this text with the current culture's rules on every
            // construction and yields midnight on 1 January 1900, so StartEntitlement is not null
            // on a new object.
            StartEntitlement = new DateTime?(DateTime.Parse("1900-1-1"));
            FulltimeParttimePercentage = String.Empty;
            WorkLocationName = String.Empty;
            WorkAddressLine1 = String.Empty;
            WorkAddressLine2 = String.Empty;
            WorkNumber = string.Empty;
            WorkZipCode = String.Empty;
            // A space, like Department, so this field is not empty on a new object.
            WorkCity = " ";
            WorkStateProvince = String.Empty;
            WorkcountryName = String.Empty;
            EmployeeAddressLine1 = String.Empty;
            EmployeeAddressLine2 = String.Empty;
            EmployeeBuildingNumber = String.Empty;
            EmployeeZipCode = String.Empty;
            EmployeeCity = String.Empty;
            EmployeeStateProvince = String.Empty;
            EmployeecountryName = String.Empty;
            // A space, so this field is also not empty on a new object.
            EmployeeLevel = " ";
            DriversLicenseNumber = String.Empty;
            Mgr1email = string.Empty;
            Mgr2email = string.Empty;
            Manager1Heading = String.Empty;
            Manager2Heading = String.Empty;
            PrivateUse = String.Empty;

        }
        public string Gender { get; set; }
        public string AdvancedDriverFlag { get; set; }
        public string CostCenterName { get; set; }
        public string StaffNumber { get; set; }
        public string EmployeeEmail { get; set; }
        public string EmployeeOfficePhone { get; set; }
        public string EmployeeMobilePhone { get; set; }
        public string NationalInsuranceNumber { get; set; }
        public string SecondaryEmployeeNumber { get; set; }
        public string Mgr1email { get; set; }
        public string Mgr2email { get; set; }
        /// <summary>
        /// Nullable, but the constructor starts it at 0, so it is null only if a caller assigns
        /// null.
        /// </summary>
        public decimal? MilesToWork { get; set; }
        public string MilesToWorkMeasurment { get; set; }
        public string Department { get; set; }
        public DateTime? StartEntitlement { get; set; } 
        public string FulltimeParttimePercentage { get; set; }
        public string WorkLocationName { get; set; }
        public string WorkAddressLine1 { get; set; }
        public string WorkAddressLine2 { get; set; }
        public string WorkNumber { get; set; }
        public string WorkZipCode { get; set; }
        public string WorkCity { get; set; }
        public string WorkStateProvince { get; set; }
        public string WorkcountryName { get; set; }
        public string EmployeeAddressLine1 { get; set; }
        public string EmployeeAddressLine2 { get; set; }
        public string EmployeeBuildingNumber { get; set; }
        public string EmployeeZipCode { get; set; }
        public string EmployeeCity { get; set; }
        public string EmployeeStateProvince { get; set; }
        public string EmployeecountryName { get; set; }
        public string EmployeeLevel { get; set; }
        public string DriversLicenseNumber { get; set; }
        public string Manager1Heading { get; set; }
        public string Manager2Heading { get; set; }
        public string PrivateUse { get; set; }
    }
}
