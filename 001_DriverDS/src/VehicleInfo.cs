/*
 * A full vehicle record. It inherits the identity and status strings from VehicleShortInfo, whose
 * constructor runs first and sets them to empty. The make, model, contract, mileage, emissions and
 * tax members are declared here to satisfy IVehicleInfo. These added members get no start values,
 * so the strings and dates are null and the numbers are zero until set.
 */
using System;

namespace DriverDS
{
    public class VehicleInfo : VehicleShortInfo, IVehicleInfo
    {
        public string Make { get; set; }
        public string Model { get; set; }
        public string VersionName { get; set; }
        public string ModelYear { get; set; }
        public string CostCenterName { get; set; }
        public string CO2Emission { get; set; }
        public decimal TaxableValue { get; set; }
        public string CarLevel { get; set; }
        public DateTime? CarRegistrationDate { get; set; }
        public string EnvironmentalLabel { get; set; }
        public string LeasingCompany { get; set; }
        public DateTime? ContractStartDate { get; set; }
        public DateTime? ContractEndDate { get; set; }
        public decimal Duration { get; set; }
        public Int64 AnnualMileage { get; set; }
        public Int64 CurrentMileage { get; set; }
        public DateTime? DateCurrentMileageReported { get; set; }
        public DateTime? MOTDate { get; set; }
        public decimal TheoreticFuelConsumption { get; set; }
        public string ContractCategory { get; set; }
        public Boolean EnvironmentalTaxation { get; set; }

    }
}
