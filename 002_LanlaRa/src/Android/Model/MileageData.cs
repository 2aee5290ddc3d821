/*
 * In-memory mileage record with no SQLite mapping. It adds display strings for the registration
 * date and for the value joined with its unit.
 */
using System;

namespace LanlaRa.Android.Model
{
    public class MileageData
    {
        public String Accepted { get; set; }
        public DateTime? RegistrationDate { get; set; }
        /// <summary>
        /// Returns "" when RegistrationDate is null, because .Value throws and the catch keeps the
        /// default. Otherwise it returns the short date in the current culture.
        /// </summary>
        public string RegistrationDate_DisplayLoc
        {
            get
            {
                 String resultString = "";
                try
                {
                    DateTime d = RegistrationDate.Value;
                    resultString =  d.ToString("d");

                }
                catch(Exception e)
                {

                }


                return resultString;
            }
        }

        public decimal MileageValue { get; set; }
        public string MileageUnit { get; set; }

        /// <summary>
        /// "F0" rounds to a whole number, so 12345.6 with unit "km" gives "12346 km". A null unit
        /// leaves a trailing space.
        /// </summary>
        public string MileageValueAndUnit
        {
            get
            {
                return MileageValue.ToString("F0") + " " + MileageUnit;
            }
        }

    }
}
