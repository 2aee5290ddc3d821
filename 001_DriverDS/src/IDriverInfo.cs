/*
 * Contract for a driver's personal and employment data, work and home addresses, and manager
 * contacts. MilesToWork and StartEntitlement are nullable; every other member is a string. Values
 * such as FulltimeParttimePercentage and AdvancedDriverFlag are therefore held as text.
 */
using System;

namespace DriverDS
{
    public interface IDriverInfo
    {
        string Gender { get; set; }
        string AdvancedDriverFlag { get; set; }
        string CostCenterName { get; set; }
        string StaffNumber { get; set; }
        string EmployeeEmail { get; set; }
        string EmployeeOfficePhone { get; set; }
        string EmployeeMobilePhone { get; set; }
        string NationalInsuranceNumber { get; set; }
        string SecondaryEmployeeNumber { get; set; }
        string Mgr1email { get; set; }
        string Mgr2email { get; set; }
        /// <summary>
        /// Nullable here, so an implementer may leave it null; DriverInfo starts it at 0.
        /// </summary>
        decimal? MilesToWork { get; set; }
        string MilesToWorkMeasurment { get; set; }
        string Department { get; set; }
        /// <summary>
        /// Nullable as well; DriverInfo starts it at 1 January 1900 rather than null.
        /// </summary>
        DateTime? StartEntitlement { get; set; }
        string FulltimeParttimePercentage { get; set; }
        string WorkLocationName { get; set; }
        string WorkAddressLine1 { get; set; }
        string WorkAddressLine2 { get; set; }
        string WorkNumber { get; set; }
        string WorkZipCode { get; set; }
        string WorkCity { get; set; }
        string WorkStateProvince { get; set; }
        string WorkcountryName { get; set; }
        string EmployeeAddressLine1 { get; set; }
        string EmployeeAddressLine2 { get; set; }
        string EmployeeBuildingNumber { get; set; }
        string EmployeeZipCode { get; set; }
        string EmployeeCity { get; set; }
        string EmployeeStateProvince { get; set; }
        string EmployeecountryName { get; set; }
        string EmployeeLevel { get; set; }
        string DriversLicenseNumber { get; set; }
        string Manager1Heading { get; set; }
        string Manager2Heading { get; set; }
        string PrivateUse { get; set; }
    }
}
