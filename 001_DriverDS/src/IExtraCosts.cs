/*
 * Contract for one extra cost entry, implemented by ExtraCosts.
 */
using System;

namespace DriverDS
{
    public interface IExtraCosts
    {
        DateTime? ServiceDate { get; set; }
        string ServiceType { get; set; }
        decimal ServiceAmount { get; set; }
    }
}
