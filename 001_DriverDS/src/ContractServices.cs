/*
 * A contracted service with its supplier name and contract dates, implementing IContractServices;
 * all three dates are nullable, so an unknown date is null.
 */
using System;



namespace DriverDS
{
    public class ContractServices:IContractServices
    {
        public string ServiceDescription { get; set; }
        public string SupplierName { get; set; }
        public DateTime? ContractStartDate { get; set; }
        public DateTime? ContractEndDate { get; set; }
        public DateTime? StartDate { get; set; }

    }
}
