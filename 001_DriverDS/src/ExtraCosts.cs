/*
 * One extra cost: a service type, its amount and an optional service date.
 */
using System;

namespace DriverDS
{
    public class ExtraCosts:IExtraCosts
    {
        public DateTime? ServiceDate { get; set; }
        public string ServiceType { get; set; }
        public decimal ServiceAmount { get; set; }
    }
}
