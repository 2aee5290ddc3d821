/*
 * Contract for a full vehicle record, covering identity, contract, mileage, emissions and tax
 * data. VehicleInfo satisfies it by inheriting the first six members from VehicleShortInfo and
 * declaring the rest itself.
 */
using System;

namespace DriverDS
{
    public interface IVehicleInfo 
    {
        /// <summary>
        /// A member named System means that, inside an implementing class, the bare name System
        /// refers to this property, so qualified names such as System.DateTime there need the
        /// global:: prefix.
        /// </summary>
        string System { get; set; }
        string VehicleId { get; set; }
        string LicensePlateNumber { get; set; }
        string Vehicle { get; set; }
        string VehicleChoiceText { get; set; }
        string CarStatus { get; set; }
        /// <summary>
        /// AnnualMileage and CurrentMileage are whole numbers held as Int64, while Duration and the
        /// other amounts are decimal.
        /// </summary>
        Int64 AnnualMileage { get; set; }
        string CarLevel { get; set; }
        DateTime? CarRegistrationDate { get; set; }
        string CO2Emission { get; set; }
        string ContractCategory { get; set; }
        DateTime? ContractEndDate { get; set; }
        DateTime? ContractStartDate { get; set; }
        string CostCenterName { get; set; }
        Int64 CurrentMileage { get; set; }
        DateTime? DateCurrentMileageReported { get; set; }
        decimal Duration { get; set; }
        string EnvironmentalLabel { get; set; }
        Boolean EnvironmentalTaxation { get; set; }
        string LeasingCompany { get; set; }
        string Make { get; set; }
        string Model { get; set; }
        string ModelYear { get; set; }
        DateTime? MOTDate { get; set; }
        decimal TaxableValue { get; set; }
        decimal TheoreticFuelConsumption { get; set; }
        string VersionName { get; set; }
       
    }
}
