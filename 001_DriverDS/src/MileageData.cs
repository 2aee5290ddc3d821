using System;

namespace DriverDS
{
    /// <summary>
    /// One mileage reading; Accepted is kept as text, not parsed.
    /// </summary>
    public class MileageData
    {
        /// <summary>
        /// "AcceptedDate": "1-1-1900",
        /// </summary>
        public String Accepted { get; set; }

        // used in OLMile
        public DateTime? RegistrationDate { get; set; }
        public string RegistrationDate_DisplayLoc
        {
            get
            {
                // Empty when RegistrationDate is null; "d" gives the current culture's short
                // date.
                return RegistrationDate.HasValue ? RegistrationDate.Value.ToString("d") : "";
            }
        }
        public decimal MileageValue { get; set; }
        
        public string MileageUnit { get; set; }
        public string MileageValueAndUnit
        {
            get
            {
                // Rounds to a whole number with two spaces before the unit, e.g. 12345.6 and "km"
                // give "12346  km".
                return MileageValue.ToString("F0")+ "  "+MileageUnit;
            }
        }
    }
}
