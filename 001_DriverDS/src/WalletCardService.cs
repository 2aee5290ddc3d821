/*
 * One service type with its FAQ category and the suppliers that provide it; ServiceSuppliers is
 * not created here and stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DriverDS
{
    public class WalletCardService
    {
        public Int32 ServiceTypeID { get; set; }
        public String ServiceDescription { get; set; }
        public String ServiceTypeCode { get; set; }
        public Int32 FAQCategoryID { get; set; }
        public String FAQCategoryDescription { get; set; }
        public List<ServiceSupplier> ServiceSuppliers { get; set; }
	}
}
