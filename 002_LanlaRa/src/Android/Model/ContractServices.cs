/*
 * SQLite table row for a contracted service, with its supplier and optional contract dates.
 */
using System;
using SQLite;


namespace LanlaRa.Android.Model
{
    [Table("ContractServices")]
    public class ContractServices
    {
       
            /// <summary>
            /// sqlite-net assigns this key on insert.
            /// </summary>
            [Column("InternalContractServiceID"), PrimaryKey, AutoIncrement]
            public int InternalContractServiceID { get; set; }

            [Column("ServiceDescription")]
            public string ServiceDescription { get; set; }

            [Column("SupplierName")]
            public string SupplierName { get; set; }

            [Column("ContractStartDate")]
            public DateTime? ContractStartDate { get; set; }

            [Column("ContractEndDate")]
            public DateTime? ContractEndDate { get; set; }

            /// <summary>
            /// Stored separately from ContractStartDate, so the two dates can differ.
            /// </summary>
            [Column("StartDate")]
            public DateTime? StartDate { get; set; }

       


    }
}
