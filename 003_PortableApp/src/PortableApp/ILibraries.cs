/*
 * Declares two contracts the shared code works against: ITakePictures for taking or picking a
 * picture, turning an Image into bytes and a connectivity check, and UserDB for storing data of
 * the kinds the service returns, saved login details and raw row operations. The file holds only
 * signatures, so the behaviour comes from whatever classes implement these interfaces.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using DriverDS;
using System.ServiceModel;

namespace PortableApp
{
    public interface ITakePictures{
        /// <summary>
        /// takePicture and selectPicture return nothing, so a chosen picture cannot come back to
        /// the caller through these calls.
        /// </summary>
        void takePicture();
		void selectPicture();
        Task<byte[]> createArrayfromImage(Image image);
        /// <summary>
        /// A plain Task carries no value, so callers can only await completion or catch a thrown
        /// fault.
        /// </summary>
        Task isConnected();
    }

    public interface UserDB
    {
        void saveAAC(List<AllowancesAndContributions> aacs);
        List<AllowancesAndContributions> loadAAC();
        List<ContractServices> loadContractServices();
        void saveContractServices(List<ContractServices> contractservices);
        /// <summary>
        /// These load methods return void, unlike loadAAC or loadTickets, so they hand no data back
        /// to the caller.
        /// </summary>
        void loadDocuments();
        void saveDocuments(List<Document> documents);
        void saveDriverInfo(DriverInfo driver);
        DriverInfo loadDriverInfo();        
        void saveFAQQuestions(List<FAQQuestion> faqQuestions);
        void loadFAQQuestions();
        void saveFuelCards(List<Fuelcard> fuelCards);
        void loadFuelCards();
        void saveHiddenFields(List<HiddenField> hiddenFields);
        void loadHiddenFields();
        void saveMileageData(List<MileageData> mileages);
        List<MileageData> loadMileageData();
        void saveWalletCardService(List<WalletCardService> walletcards);
        List<WalletCardService> loadWalletCardService();
        void saveVehicleInfo(List<VehicleInfo> vehicleInfos);
        List<VehicleInfo> loadVehicleInfo();
        void saveUserInfo(UserInfo userInfo);
        UserInfo loadUserInfo();
        void saveUserSettings(Dictionary<string,string> settings);
        Dictionary<string, string> loadUserSettings();
        void saveTickets(List<Ticket> tickets);
        List<Ticket> loadTickets();
        bool offlineLogin(string username, string password);
        /// <summary>
        /// The savepw flag travels with the credentials, and isPasswordSaved and getSavedPassword
        /// read that saved state back.
        /// </summary>
        void saveLogin(string username, string password, bool savepw);
        string getSavedUsername();
        string getSavedPassword();
        bool isPasswordSaved();

        //DB
        int Execute(string s);
        /// <summary>
        /// The new() constraint lets implementations create T instances when filling query results.
        /// </summary>
        List<T> Query<T>(string s) where T : new();
        int Delete(object obj);
        int DeleteAll<T>() where T : new();
        int Insert(object obj);
        int InsertAll(System.Collections.IEnumerable objects);
        int InsertOrReplace(object obj);
        int Update(object obj);
        int UpdateAll(System.Collections.IEnumerable objects);


    }
   
}
