/*
 * Contact details for one supplier of a service type: phone numbers for normal hours, after hours
 * and abroad, a contact name, e-mail, web address and reference text. WalletCardService groups
 * these in its ServiceSuppliers list.
 */
using System;

namespace DriverDS
{
    public class ServiceSupplier
    {
        public Int32 ServiceTypeID { get; set; }
        public String PhoneNumber { get; set; }
        public String AfterHourPhoneNumber { get; set; }
        public String AbroadPhoneNumber { get; set; }
        public String SupplierName { get; set; }
        public String SupplierContactName { get; set; }
        public String EMail { get; set; }
        public String SupplierURL { get; set; }
        public String SupplierReferenceInfo { get; set; }
    }
}
