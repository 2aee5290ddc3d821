// Stand-in for the fleet web service MultiMobilityControl: its data, read from seed.xml at start
// with XmlSerializer into the DriverDS classes; what the calls change stays in memory.
using System.Xml.Serialization;
using DriverDS;

namespace MobilityService
{
    [XmlRoot("MobilityService")]
    public class Store
    {
        [XmlElement("Driver")]
        public List<Driver> Drivers = new List<Driver>();
        public List<Document> Documents = new List<Document>();
        public List<FAQQuestion> FAQQuestions = new List<FAQQuestion>();
    }

    public class Driver
    {
        [XmlAttribute]
        public string UserName;
        [XmlAttribute]
        public string Password;
        public UserInfo User;
        public DriverInfo Info;
        public List<HiddenField> HiddenFields = new List<HiddenField>();
        [XmlElement("Vehicle")]
        public List<Vehicle> Vehicles = new List<Vehicle>();
        public List<BroadcastMessage> BroadcastMessages = new List<BroadcastMessage>();
        public List<Ticket> Tickets = new List<Ticket>();
    }

    public class Vehicle
    {
        public VehicleInfo Info;
        public List<ContractServices> ContractServices = new List<ContractServices>();
        public List<MileageData> Mileage = new List<MileageData>();
        public List<Fuelcard> Fuelcards = new List<Fuelcard>();
        public List<WalletCardService> WalletCardServices = new List<WalletCardService>();
    }
}
