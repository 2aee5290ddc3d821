/*
 * Minimal vehicle identity and status text. The constructor sets all six strings to empty so none
 * is null on a new object, and VehicleInfo runs it as its base constructor.
 */
namespace DriverDS
{
    public class VehicleShortInfo
    {
        public VehicleShortInfo()
        {
            //constructor to make binding work in LeaseRest
            System = "";
            VehicleId = "";
            LicensePlateNumber = "";
            Vehicle = "";
            VehicleChoiceText = "";
            CarStatus = "";
        }

        /// <summary>
        /// Because this property is named System, the bare word System inside this class and its
        /// subclasses refers to the property, not the namespace.
        /// </summary>
        public string System { get; set; }
        public string VehicleId { get; set; }
        public string LicensePlateNumber { get; set; }
        public string Vehicle { get; set; }
        public string VehicleChoiceText { get; set; }
        public string CarStatus { get; set; }
    }
}
