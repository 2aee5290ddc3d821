/*
 * Contract for a contracted service and its dates; ContractServices implements it with
 * auto-properties.
 */
using System;

namespace DriverDS
{
    public interface IContractServices
    {
        string ServiceDescription { get; set; }
        string SupplierName { get; set; }
        DateTime? ContractStartDate { get; set; }
        DateTime? ContractEndDate { get; set; }
        DateTime? StartDate { get; set; }
    }
}
