/*
 * Loads a driver's profile, vehicles, contract services and mileages through the inherited WCF
 * client and turns them into observable list items that pages bind to. Login sets User,
 * LoadVehicles picks the first vehicle, and assigning CurrentVehicle rebuilds the vehicle,
 * contract, tax and mileage lists. Each data request follows one pattern. It makes sure Client
 * exists, calls a synchronous client method and hands the XML string to a Completed method. That
 * method deserializes the data and saves it to GlobaleVariablen.db, or, on an empty string, loads
 * the saved copy. State is shared through static GlobaleVariablen fields and App.ViewModel, and
 * User must be set before a vehicle is chosen.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Xml;
using DriverDS;
using Xamarin.Forms;
using PortableApp.ViewModels.ListItems;
using System.Text;
using PortableApp.Resources;
using PortableApp.ViewModels;

namespace PortableApp.ViewModels{
    /// <summary>
    /// Client, CreateDriverWCFClient, HandleWCFError, SetServer, GetUsername, GetPassword and
    /// NotifyPropertyChanged are used here but declared in the base class. Most request methods
    /// block on the client call and process its reply before returning.
    /// </summary>
    public class MainViewModel : AbstractWCFViewModel
    {
        /// <summary>
        /// Backing field for CurrentVehicle. Writing it directly skips the rebuild and reload chain
        /// that the property setter runs.
        /// </summary>
        private VehicleInfo currentVehicle;
        public DriverViewModel Driver { get; private set; }
        public DownloadableDocumentViewModel DownloadableDocuments { get; set; }
        public FAQViewModel FAQ { get; set; }
        public TicketsViewModel Tickets { get; set; }
        public BroadcastMessagesViewModel BroadcastMessages { get; set; }
        public FuelcardViewModel FuelCards { get; set; }
        public UserInfo User { get; private set; }
        public List<VehicleInfo> ListOfVehicles { get; private set; }
        public List<ContractServices> ContractServices { get; private set; }
        public List<MileageData> MileageInformation { get; private set; }
        public HiddenFieldsViewModel HiddenFields { get; set; }
        public InfoText IText { get; set; }

        /// <summary>
        /// Maps a fuel card vendor name to the image file shown for it. Dictionary.Add throws on a
        /// repeated key, so each vendor can be listed only once.
        /// </summary>
        Dictionary<string, string> FuelCardIconPathForVendor;

        public VehicleInfo CurrentVehicle
        {
            get { return currentVehicle; }
            // Every assignment reruns the whole chain, even for the same vehicle, including the
            // server calls for contract services and mileages. The value must not be null, because
            // AddVehicleData reads its license plate on both of its branches.
            // IsContractServicesLoaded is cleared before AddContractData, whose
            // LoadContractServices call sets it back to true only when data arrives. Clearing
            // FuelCards.IsFuelcardsLoaded makes the fuel card view model treat its data as stale
            // for the new vehicle.
            set { currentVehicle = value;
                AddVehicleData(CurrentVehicle);
                IsContractServicesLoaded = false;
                AddContractData(CurrentVehicle);
                AddTaxMOTData(CurrentVehicle);
                FuelCards.IsFuelcardsLoaded = false;
                LoadMileages(CurrentVehicle);
                Driver.UpdateVehicle(); }
        }
        public ObservableCollection<MenuItemViewModel> MainMenuItems { get; private set; }
        public ObservableCollection<ListItem> VehicleItems { get; private set; }
        public ObservableCollection<ListItem> MileageItems { get; private set; }
        public ObservableCollection<ListItem> TaxItems { get; private set; }
        public ObservableCollection<ListItem> ContractItems { get; private set; }
        public ObservableCollection<ListItem> ContractServicesItems { get; private set; }
        public ObservableCollection<ListItem> SettingItems { get; private set; }
        public ObservableCollection<string> Languages { get; private set; }
        public bool IsDataLoaded { get; set; }
        public bool IsVehicleLoaded { get; private set; }
        public bool IsContractServicesLoaded { get; private set; }
        /// <summary>
        /// Reset to true at the start of every SaveMileage call and set to false when the typed
        /// value is not an integer.
        /// </summary>
        public bool canSaveMileage = true;
        /// <summary>
        /// Creates every collection and child view model up front, so bindings never see them as
        /// null. Languages is never assigned in this class, and User, ListOfVehicles,
        /// ContractServices and MileageInformation stay null until their loads complete.
        /// </summary>
        public MainViewModel()
            : base()
        {
            MainMenuItems = new ObservableCollection<MenuItemViewModel>();
            VehicleItems = new ObservableCollection<ListItem>();
            MileageItems = new ObservableCollection<ListItem>();
            ContractServicesItems = new ObservableCollection<ListItem>();
            ContractItems = new ObservableCollection<ListItem>();
            Driver = new DriverViewModel();
            FAQ = new FAQViewModel();
            DownloadableDocuments = new DownloadableDocumentViewModel();
            TaxItems = new ObservableCollection<ListItem>();
            Tickets = new TicketsViewModel();
            BroadcastMessages = new BroadcastMessagesViewModel();
            FuelCards = new FuelcardViewModel();
            HiddenFields = new HiddenFieldsViewModel();
            SettingItems = new ObservableCollection<ListItem>();

            FuelCardIconPathForVendor = new Dictionary<string, string>();
            // The keys are matched with the dictionary's default, case-sensitive comparer, so a
            // lookup must use the same spelling, for example "StatOil".
            FuelCardIconPathForVendor.Add("BP", "bp_logo.jpg");
            FuelCardIconPathForVendor.Add("ENI", "eni_logo.jpg");
            FuelCardIconPathForVendor.Add("General", "general2_logo.jpg");
            FuelCardIconPathForVendor.Add("Galp", "logo-galp.jpg");
            FuelCardIconPathForVendor.Add("Q8", "Q8_logo.jpg");
            FuelCardIconPathForVendor.Add("Shell", "shell_logo.jpg");
            FuelCardIconPathForVendor.Add("StatOil", "statoil_logo.jpg");
            FuelCardIconPathForVendor.Add("Total", "total_logo.jpg");
        }

        public bool SectionVehicleDetailsVisibility { get; private set; }
        public bool SectionContractDetailsVisibility { get; private set; }
        public bool SectionContractServicesVisibility { get; private set; }
        public bool SectionTaxDetailsVisibility { get; private set; }
        /// <summary>
        /// Empties VehicleItems first, so a vehicle switch never leaves rows from the previous
        /// vehicle. Rows are then added only when the section's feature flag is on. The mileage row
        /// reads User.UnitOfMeasurment, so User must already be loaded.
        /// </summary>
        private void AddVehicleData(VehicleInfo vehicle)
        {

            VehicleItems.Clear();
            
            SectionVehicleDetailsVisibility = CommonViewManagementFunctions.GetVisibilty4Feature("SectionVehicleDetailsVisibility");
            
            if (SectionVehicleDetailsVisibility)
            {

                // Reads CurrentVehicle instead of the parameter. The two are the same object when
                // this runs from the CurrentVehicle setter.
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "License_Plate_Nav_Header", CurrentVehicle.LicensePlateNumber, typeof(VehicleChooserListItem));
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "Make", vehicle.Make);
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "ModelYear", vehicle.Model + " " + CurrentVehicle.ModelYear);
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "VersionName", vehicle.VersionName);
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "CO2Emission", vehicle.CO2Emission);
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "TheoreticFuelConsumption", vehicle.TheoreticFuelConsumption, "", "0.##");
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "EnvironmentalLabel", vehicle.EnvironmentalLabel);
                if (CommonViewManagementFunctions.GetVisibilty4Feature("TaxableValue") && CommonViewManagementFunctions.GetVisibilty4Feature("VehicleTaxableValue"))
                {
                    // Needs both feature flags on. The value is formatted to two decimals with a
                    // trailing space, so 1234.5 shows as "1234.50 " using the current culture's
                    // separator, under the label taken from the "TaxableValue" resource.
                    CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "VehicleTaxableValue", vehicle.TaxableValue.ToString("0.00") + " ", typeof(ListItem), AppResources.ResourceManager.GetString("TaxableValue"));
                }
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "CarStatus", CurrentVehicle.CarStatus);
                // Dates are built as day/month/year without zero padding. A null date falls back
                // to DateTime.MinValue through GetValueOrDefault, whose day, month and year are
                // all 1.
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "RegistrationDate", vehicle.CarRegistrationDate.GetValueOrDefault().Day + "/" + vehicle.CarRegistrationDate.GetValueOrDefault().Month + "/" + vehicle.CarRegistrationDate.GetValueOrDefault().Year);
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "CarLevel", vehicle.CarLevel);
                CommonViewManagementFunctions.AddVisibleListItem(VehicleItems, "VehicleDetailsCostCenter", vehicle.CostCenterName, AppResources.CostCenter);

                if (CommonViewManagementFunctions.GetVisibilty4Feature("VehicleDetailsBtnMileage"))
                {
                    // Added directly, not through the visibility helper, as a row that navigates
                    // to the mileage page. For example, a mileage of 45210 with unit km shows
                    // 45210 followed by "km (" plus the report date and ")". The "0.##" format
                    // drops trailing zero decimals.
                    VehicleItems.Add(new NavigateListItem(AppResources.ActualMileageOnDate, (decimal)vehicle.CurrentMileage, User.UnitOfMeasurment + " (" + vehicle.DateCurrentMileageReported.GetValueOrDefault().Day + "/" + vehicle.DateCurrentMileageReported.GetValueOrDefault().Month + "/" + vehicle.DateCurrentMileageReported.GetValueOrDefault().Year + ")", "0.##", "/MileageInformation.xaml"));
                }
                
            }

            // The Section…Visibility properties have private setters that raise nothing
            // themselves, so the flag and the rebuilt collection are announced here for bound
            // views to refresh.
            NotifyPropertyChanged("SectionVehicleDetailsVisibility");
            NotifyPropertyChanged("VehicleItems");

            MileageItems.Clear();
            //do not respect the visibilty flags of SectionVehicleDetailsVisibility since we need the license_plate_number in this page as well
            MileageItems.Add(new VehicleChooserListItem(AppResources.License_Plate_Nav_Header, CurrentVehicle.LicensePlateNumber));
            NotifyPropertyChanged("MileageItems");
        }


        /// <summary>
        /// Rebuilds the tax and MOT rows from scratch. While the section flag is off, it leaves
        /// them empty.
        /// </summary>
        private void AddTaxMOTData(VehicleInfo vehicle)
        {
            TaxItems.Clear();

            SectionTaxDetailsVisibility = CommonViewManagementFunctions.GetVisibilty4Feature("SectionTaxDetailsVisibility");
            if (SectionTaxDetailsVisibility)
            {
                // Any value other than true shows the localized "No".
                CommonViewManagementFunctions.AddVisibleListItem(TaxItems, "EnvironmentalTaxation", vehicle.EnvironmentalTaxation == true ? AppResources.Yes : AppResources.No);
                // This row and the optional TaxableValue row below both show vehicle.TaxableValue,
                // each formatted to two decimals.
                CommonViewManagementFunctions.AddVisibleListItem(TaxItems, "P11dValue", vehicle.TaxableValue, "",  "0.00");
                if (CommonViewManagementFunctions.GetVisibilty4Feature("TaxableValue") && CommonViewManagementFunctions.GetVisibilty4Feature("VehicleTaxableValue"))
                {
                    CommonViewManagementFunctions.AddVisibleListItem(TaxItems, "TaxableValue", vehicle.TaxableValue, "", "0.00");
                }

                // Uses the same unpadded day/month/year format as the other dates, with
                // DateTime.MinValue's parts for a missing date.
                CommonViewManagementFunctions.AddVisibleListItem(TaxItems, "TaxMOTDate", vehicle.MOTDate.GetValueOrDefault().Day.ToString() + "/" + vehicle.MOTDate.GetValueOrDefault().Month.ToString() + "/" + vehicle.MOTDate.GetValueOrDefault().Year.ToString());
            }

            NotifyPropertyChanged("SectionTaxDetailsVisibility");
            NotifyPropertyChanged("TaxItems");
        }

        /// <summary>
        /// Rebuilds the contract rows, then always requests contract services. The request runs
        /// whether or not the contract section is visible.
        /// </summary>
        private void AddContractData(VehicleInfo vehicle) 
        {
            ContractItems.Clear();

            SectionContractDetailsVisibility = CommonViewManagementFunctions.GetVisibilty4Feature("SectionContractDetailsVisibility");
            
            if (SectionContractDetailsVisibility)
            {
                // Takes the plate from App.ViewModel.CurrentVehicle, not from the parameter, so it
                // matches this vehicle only when this instance is App.ViewModel.
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "License_Plate_Nav_Header", App.ViewModel.CurrentVehicle.LicensePlateNumber, typeof(VehicleChooserListItem));
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "LeaseCompany", vehicle.LeasingCompany);
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "ContractType", vehicle.ContractCategory);
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "ContractStartDate",
                    vehicle.ContractStartDate.GetValueOrDefault().Day.ToString() + "/" + vehicle.ContractStartDate.GetValueOrDefault().Month.ToString() + "/" + vehicle.ContractStartDate.GetValueOrDefault().Year.ToString());
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "ContractEndDate",
                   vehicle.ContractEndDate.GetValueOrDefault().Day.ToString() + "/" + vehicle.ContractEndDate.GetValueOrDefault().Month.ToString() + "/" + vehicle.ContractEndDate.GetValueOrDefault().Year.ToString());
                // "F2" always gives two decimals, so a duration of 36 shows as "36.00".
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "Duration", vehicle.Duration.ToString("F2"));
                // Cast to decimal and shown with "0.##", so 20000 shows as "20000" and 12500.5 as
                // "12500.5", followed by the user's unit.
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "AnnualMileage", (decimal)vehicle.AnnualMileage, User.UnitOfMeasurment, "0.##");
                // The row key is "ActualMilageOnDate", but its label comes from the
                // "ActualMileageOnDate" resource.
                CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "ActualMilageOnDate", vehicle.CurrentMileage.ToString() + " " + User.UnitOfMeasurment,  typeof(ListItem), AppResources.ResourceManager.GetString("ActualMileageOnDate"));
                // Any exception while adding the report date row is swallowed. The row is then
                // simply missing, and the rest of the method still runs.
                try
                {
                    CommonViewManagementFunctions.AddVisibleListItem(ContractItems, "DateCurrentMileageReported", vehicle.DateCurrentMileageReported.GetValueOrDefault().Day.ToString() + "/" + vehicle.DateCurrentMileageReported.GetValueOrDefault().Month.ToString() + "/" + vehicle.DateCurrentMileageReported.GetValueOrDefault().Year.ToString());
                }
                catch (Exception)
                {

                }
            }

            // Makes a server call, or a cache lookup when offline, that fills
            // ContractServicesItems before the property notifications below are raised.
            LoadContractServices();

            NotifyPropertyChanged("SectionContractDetailsVisibility");
            NotifyPropertyChanged("ContractData");
        }

        /// <summary>
        /// Clears the services list and refills it only when both the section flag and the
        /// "ContractServices" flag are on. The non-short-circuit &amp; gives the same result here,
        /// because both flags are already read.
        /// </summary>
        private void AddContractServicesData(List<ContractServices> contractServices)
        {
            ContractServicesItems.Clear();

            SectionContractServicesVisibility = CommonViewManagementFunctions.GetVisibilty4Feature("SectionContractServicesVisibility");
            Boolean Visibility_ContractServices = CommonViewManagementFunctions.GetVisibilty4Feature("ContractServices");
            if (SectionContractServicesVisibility & Visibility_ContractServices)
            {

                foreach (ContractServices service in contractServices)
                {
                    var key = service.ServiceDescription;
                    // Each service becomes one row: its description as the key and "start - end"
                    // as the value, both dates in unpadded day/month/year. A missing date shows
                    // DateTime.MinValue's parts.
                    var value = service.ContractStartDate.GetValueOrDefault().Date.Day + "/"
                            + service.ContractStartDate.GetValueOrDefault().Date.Month + "/" 
                            + service.ContractStartDate.GetValueOrDefault().Date.Year + " - " 
                            + service.ContractEndDate.GetValueOrDefault().Date.Day + "/" 
                            + service.ContractEndDate.GetValueOrDefault().Date.Month + "/" 
                            + service.ContractEndDate.GetValueOrDefault().Date.Year;

                    ContractServicesItems.Add(new ListItem(key, value, false));
                }

            }

            NotifyPropertyChanged("SectionContractServicesVisibility");
            NotifyPropertyChanged("ContractServicesItems");
        }

        /// <summary>
        /// Creates a new Login page on each call and stores it in GlobaleVariablen.login. The error
        /// alerts in the login and load paths show on that page, so it must exist before any of
        /// them can fire.
        /// </summary>
        public Page InitializeLogin()
        {
            GlobaleVariablen.login = new Login();
            GlobaleVariablen.login.Title = "Login";

            return GlobaleVariablen.login;
        }

        /// <summary>
        /// Appends to MainMenuItems without clearing it, so a second call duplicates the menu.
        /// Callers can check IsDataLoaded to avoid that.
        /// </summary>
        public void LoadData()
        {
            if (CommonViewManagementFunctions.GetVisibilty4Feature("SectionVehicleDetailsVisibility"))
            {
                MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_Vehicle, PageDescription = "Basic Vehicle Data", PageName = "Vehicle", PageIconImagePath = "/Images/Icons/Vehicle.png" });
            }

            // The Driver, DamageReport, Documents and ChangePassword entries are added
            // unconditionally. The other entries depend on their feature flags.
            MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_Driver, PageDescription = "Basic Driver Data", PageName = "Driver", PageIconImagePath = "/Images/Icons/Driver.png" });

            if (CommonViewManagementFunctions.GetVisibilty4Feature("SectionFuelCardsVisibility"))
            {
                MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_FuelCards, PageDescription = "Subtitle", PageName = "FuelCards", PageIconImagePath = "/Images/Icons/FuelCards.png" });
            }


            MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_DamageReport, PageDescription = "Damage Reporting", PageName = "DamageReport", PageIconImagePath = "/Images/Icons/DamageReport.png" });

            // The Contract entry is gated by the contract services section flag, not by the
            // contract details flag.
            if (CommonViewManagementFunctions.GetVisibilty4Feature("SectionContractServicesVisibility"))
            {
                MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_Contract, PageDescription = "Contract Data", PageName = "Contract", PageIconImagePath = "/Images/Icons/Contract.png" });
            }
            
            MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_Documents, PageDescription = "Subtitle", PageName = "Documents", PageIconImagePath = "/Images/Icons/Documents.png" });

            if (CommonViewManagementFunctions.GetVisibilty4Feature("SectionTaxDetailsVisibility"))
            {
                MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_TAXMOT, PageDescription = "Subtitle", PageName = "TaxMot", PageIconImagePath = "/Images/Icons/MOT.png" });
            }
            
            if (CommonViewManagementFunctions.GetVisibilty4Feature("SectionExtraCostsVisibility"))
            {
                MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources._fliapp__MenuItem_ExtraCosts, PageDescription = "Subtitle", PageName = "ExtraCosts", PageIconImagePath = "/Images/Icons/Extras.png" });
            }
            
            MainMenuItems.Add(new MenuItemViewModel() { PageTitle = AppResources.Password, PageDescription = "Subtitle", PageName = "ChangePassword", PageIconImagePath = "/Images/Icons/Password.png" });

            // Set only after the whole menu is built.
            IsDataLoaded = true;
        }

        /// <summary>
        /// Only raises the change notification. SettingItems is filled nowhere in this class.
        /// </summary>
        public void LoadSettings() 
        {
            NotifyPropertyChanged("SettingItems");
        }
        
        /// <summary>
        /// Reuses the save-password choice already stored in GlobaleVariablen.savePassword.
        /// </summary>
        internal void Login(string username, string password)
        {
            Login(username, password, GlobaleVariablen.savePassword);
        }

        /// <summary>
        /// The server is set before the request, because sendLogin reads GlobaleVariablen.server to
        /// build sysinfo. The savePassword choice is stored first, because LoginCompleted passes it
        /// to saveLogin.
        /// </summary>
        internal void Login(string username, string password, bool savePassword)
        {
            SetServer();

            GlobaleVariablen.savePassword = savePassword;
            // Returns at sendLogin's first await. The outcome is seen only through User, the
            // stored flags and the alerts.
            sendLogin(username, password, GlobaleVariablen.cultureCode);
        }

        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions. When the server is
        /// empty, sysinfo stays empty.
        /// </summary>
        public async void sendLogin(string username, string password, string cultureCode)
        {
            // The client is built only once, with the credentials of the first call. Later logins
            // reuse it, with the new credentials passed only as method arguments.
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, password);
            }
            string sysinfo = string.Empty;
            if (GlobaleVariablen.server != string.Empty)
            {
                sysinfo = GlobaleVariablen.server;
            }
            // The connectivity check is awaited, then a further 200 ms pass, before
            // GlobaleVariablen.isConnected is read below.
            await DependencyService.Get<ITakePictures>().isConnected();
            await System.Threading.Tasks.Task.Delay(200);
            
            if (GlobaleVariablen.isConnected)
            {
                try
                {
                    // Both the service call and LoginCompleted's deserialization run inside the
                    // try block. A failure in either one is reported the same way.
                    LoginCompleted(this.Client.GetUserInfo(sysinfo, username, password, cultureCode, "Android"));
                }
                catch (Exception exc)
                {
                    // The alert is marshalled to the main thread and shown on the login page. The
                    // activity indicator is cleared so the page stops showing busy.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await GlobaleVariablen.login.DisplayAlert(AppResources.Error, exc.Message, AppResources.OK);
                        GlobaleVariablen.activityPage.IsBusy = false;

                        return;
                    });
                }

            }
            else
            {
                // An empty string is what makes LoginCompleted take the offline path.
                LoginCompleted("");
            }
        }

        /// <summary>
        /// An empty string means there is no server reply. The globally stored username and
        /// password are then checked against the local database, not the arguments given to
        /// sendLogin, so those globals must already hold the typed credentials.
        /// </summary>
        void LoginCompleted(string s)
        {
            if (s == string.Empty)
            {
                
                // Checks the credentials against the locally saved login. On success, the cached
                // user profile is loaded.
                if (GlobaleVariablen.db.offlineLogin(GlobaleVariablen.username, GlobaleVariablen.password))
                {
                    User = GlobaleVariablen.db.loadUserInfo();
                    // A cached profile with a null Name counts as no usable user, and the user
                    // gets the same wrong-credentials alert as a failed offline check.
                    if (User.Name != null)
                    {
                        GlobaleVariablen.db.saveLogin(GlobaleVariablen.username, GlobaleVariablen.password, GlobaleVariablen.savePassword);
                        App.ViewModel.HiddenFields.LoadHiddenFields();
                    }
                    else
                    {

                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await GlobaleVariablen.login.DisplayAlert(AppResources.Error, AppResources._fliapp_WrongUsernameOrPassword, AppResources.OK);
                            return;
                        });

                    }
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await GlobaleVariablen.login.DisplayAlert(AppResources.Error, AppResources._fliapp_WrongUsernameOrPassword, AppResources.OK);
                        return;
                    });

                }
            }
            else
            {
                // Deserializes the server's XML into UserInfo. It then caches both the login and
                // the profile, so a later offline login can succeed.
                XmlSerializer serializer1 = new XmlSerializer(typeof(UserInfo));
                XmlReader reader = XmlReader.Create(new StringReader(s));
                // Moves the reader onto its first node before handing it to the serializer.
                reader.Read();
                User = (UserInfo)serializer1.Deserialize(reader);
                GlobaleVariablen.db.saveLogin(GlobaleVariablen.username, GlobaleVariablen.password, GlobaleVariablen.savePassword);
                GlobaleVariablen.db.saveUserInfo(User);
                // Only the online path raises the forgotPW flag. The offline path never sets it.
                if (User.MustResetPassword)
                {
                    GlobaleVariablen.forgotPW = true;
                }



                App.ViewModel.HiddenFields.LoadHiddenFields();
            }
        }

        internal void ResetPassword(string username)
        {
            sendResetPassword(username);
        }

        /// <summary>
        /// Builds the client with an empty password when none exists. The call is synchronous with
        /// no connectivity check, so a client exception reaches the caller.
        /// </summary>
        public void sendResetPassword(string username)
        {
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, "");
            }
            string sysinfo = string.Empty;
            SetServer();
            sysinfo = GlobaleVariablen.server;
            // SetServer runs just before GlobaleVariablen.server is read, so the request uses the
            // current server setting.
            SendResetPasswordCompleted(this.Client.SendResetPassword(sysinfo, username, "Android"));
        }

        /// <summary>
        /// Reply codes: an empty string goes to HandleWCFError, "0" shows the success alert, and
        /// any other value shows the failure alert. Both alerts appear on
        /// GlobaleVariablen.currentContentPage.
        /// </summary>
        void SendResetPasswordCompleted(string s)
        {
            if (s == string.Empty)
            {
                
                this.HandleWCFError(new Exception(AppResources.PasswordResetFailedMessage));
            }
            else if (s.Equals("0"))
            {
                // The alert runs on the main thread, because this method may be reached from a
                // non-UI thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await GlobaleVariablen.currentContentPage.DisplayAlert("",
                        AppResources.PasswordReset, AppResources.OK);

                    return;
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await GlobaleVariablen.currentContentPage.DisplayAlert(AppResources.Error,
                        AppResources.PasswordResetFailedMessage, AppResources.OK);

                    return;
                });
            }
        }

        /// <summary>
        /// All three checks always run, so every failing rule is reported together in one alert.
        /// For example, a six-character new password that doesn't match its repeat yields two
        /// messages, each on its own line.
        /// </summary>
        internal void ChangePassword(string oldPassword, string newPassword, string repeatPassword)
        {
            // Despite its name, this starts true and stays true only when every check passes. Each
            // failure sets it to false.
            bool error = true;
            string errorMessage = "";

            // New passwords need at least 7 characters. A null newPassword throws here.
            if (newPassword.Length < 7)
            {
                error = false;
                errorMessage = AppResources._fliapp_NewPassword_LengthMinimum + Environment.NewLine;
            }
            if(!newPassword.Equals(repeatPassword))
            {
                error = false;
                errorMessage += AppResources._fliapp_NewPassword_MustMatchMessage + Environment.NewLine;
            }
            // The old password is checked offline against the locally saved login, through
            // App.ViewModel.
            if (!App.ViewModel.ValidatePassword(oldPassword))
            {
                error = false;
                errorMessage += AppResources._fliapp_NewPassword_Invalid + Environment.NewLine;
            }

            if (!error)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await GlobaleVariablen.currentContentPage.DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
                });
                return;
            }
            sendChangePassword(oldPassword, newPassword);

        }

        /// <summary>
        /// The username comes from the database's saved login, not from GlobaleVariablen.username.
        /// </summary>
        public void sendChangePassword(string oldPassword, string newPassword)
        {
            string username = string.Empty;
            username = GlobaleVariablen.db.getSavedUsername();
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, oldPassword);
            }
            // Runs only when the first attempt still left Client null, and then retries with an
            // empty password.
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, "");
            }
            string sysinfo = string.Empty;
            sysinfo = GlobaleVariablen.server;
            string s = this.Client.SendChangePassword(sysinfo, username, newPassword, "Android");
            // Any non-empty reply counts as success for storing the new password. The in-memory
            // and saved logins are updated before the completion handler runs.
            if (s != string.Empty)
            {
                GlobaleVariablen.password = newPassword;
                GlobaleVariablen.db.saveLogin(username, newPassword, GlobaleVariablen.savePassword);
            }
            SendChangePasswordCompleted(s);
        }

        /// <summary>
        /// Only an empty reply is treated as an error here, reported with the password-reset
        /// failure message. Other replies just refresh IText bindings.
        /// </summary>
        void SendChangePasswordCompleted(string s)
        {
            if (s == string.Empty)
            {
                
                this.HandleWCFError(new Exception(AppResources.PasswordResetFailedMessage));
                return;
            }
            NotifyPropertyChanged("IText");
        }

        /// <summary>
        /// Uses the globally stored credentials. With a connection, it asks the server for this
        /// vehicle's mileage history. Otherwise, it falls back to the cached history.
        /// </summary>
        internal void LoadMileages(VehicleInfo vehicle)
        {
            string username = string.Empty;
            string password = string.Empty;
            username = GlobaleVariablen.username;
            password = GlobaleVariablen.password;
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, password);
            }
            string sysinfo = string.Empty;
            sysinfo = GlobaleVariablen.server;
            // Unlike sendLogin, the returned task is not awaited, so GlobaleVariablen.isConnected
            // is read right after the call starts.
            DependencyService.Get<ITakePictures>().isConnected();
            if (GlobaleVariablen.isConnected)
            {
                LoadMileagesCompleted(this.Client.GetMileageForVehicle(sysinfo, username, password, vehicle.System, vehicle.VehicleId, 1, 5, "Android"));
            }
            else
            {
                LoadMileagesCompleted("");
            }
        }

        /// <summary>
        /// Null and empty replies both fall back to the database cache. A server reply replaces
        /// MileageInformation and is saved to the cache before the view is refreshed.
        /// </summary>
        void LoadMileagesCompleted(string s)
        {
            if (s != null && s != string.Empty)
            {
                XmlSerializer serializer1 = new XmlSerializer(typeof(List<MileageData>));
                XmlReader reader = XmlReader.Create(new StringReader(s));
                reader.Read();
                MileageInformation = (List<MileageData>)serializer1.Deserialize(reader);
                // Negating CompareTo sorts newest first. Records dated d1 < d2 < d3 end up as d3,
                // d2, d1, and records with no date sort as DateTime.MinValue, so they go last.
                MileageInformation.Sort(delegate(MileageData p1, MileageData p2) { return -p1.RegistrationDate.GetValueOrDefault().CompareTo(p2.RegistrationDate.GetValueOrDefault()); }); // sorts by date
                foreach (MileageData md in MileageInformation)
                {
                    // Every record is stamped with the user's current unit, so User must be loaded
                    // first.
                    md.MileageUnit = User.UnitOfMeasurment;
                }
                GlobaleVariablen.db.saveMileageData(MileageInformation);
                NotifyPropertyChanged("MileageInformation");
                if (GlobaleVariablen.vu != null)
                {
                    GlobaleVariablen.vu.reloadList();
                }

            }
            else
            {
                // The cached list is sorted and stamped the same way, but it is not written back.
                // An empty or missing cache leads to the unreachable-server alert.
                MileageInformation = GlobaleVariablen.db.loadMileageData();
                if (MileageInformation != null && MileageInformation.Count > 0)
                {
                    MileageInformation.Sort(delegate(MileageData p1, MileageData p2) { return -p1.RegistrationDate.GetValueOrDefault().CompareTo(p2.RegistrationDate.GetValueOrDefault()); }); // sorts by date
                    foreach (MileageData md in MileageInformation)
                    {
                        md.MileageUnit = User.UnitOfMeasurment;
                    }
                    NotifyPropertyChanged("MileageInformation");
                    if (GlobaleVariablen.vu != null)
                    {
                        GlobaleVariablen.vu.reloadList();
                    }
                }
                else
                {
                    // The alert is hosted on the login page, so GlobaleVariablen.login must still
                    // exist when the cache is empty.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await GlobaleVariablen.login.DisplayAlert(AppResources.Error, AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK);
                        return;
                    });

                }
            }
        }


        /// <summary>
        /// Validates the typed mileage before anything is sent. On failure, it alerts on the
        /// mileage page and clears the busy indicator.
        /// </summary>
        internal void SaveMileage(string newMileage)
        {
            canSaveMileage = true;
            string errorMessage = "";
            Int32 intValOfNewMileage = 0;
            // Int32.TryParse with default styles rejects empty text, decimals such as "45.5", and
            // values outside the Int32 range, such as "3000000000".
            if (!Int32.TryParse(newMileage, out intValOfNewMileage))
            {
                canSaveMileage = false;
                errorMessage += AppResources.MileageValueRequired;
            }

            // Returns after scheduling the alert and clearing the busy state, so no server call is
            // made.
            if (!canSaveMileage)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await GlobaleVariablen.vu.DisplayAlert(AppResources.Error, errorMessage, AppResources.OK);
                    return;
                });
                NotifyPropertyChanged("IText");
                GlobaleVariablen.activityPage.IsBusy = false;
                return;
            }

            sendSaveMileage(intValOfNewMileage);
        }
        /// <summary>
        /// Builds the client with an empty password when none exists. The mileage is sent for
        /// CurrentVehicle, so a vehicle must be selected first.
        /// </summary>
        public void sendSaveMileage(int newMileage)
        {
            string username = string.Empty;
            if (!string.IsNullOrEmpty(GlobaleVariablen.username))
            {
                username = GlobaleVariablen.username;
            }
            string sysinfo = string.Empty;
            if (!string.IsNullOrEmpty(GlobaleVariablen.server))
            {
                sysinfo = GlobaleVariablen.server;
            }
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, "");
            }
            string vehicleSystem = CurrentVehicle.System;
            string vehicleID = CurrentVehicle.VehicleId;
            // The unit code is 2 when the user's unit is "km" in any letter case, and 187 for any
            // other unit.
            Int32 mileageUnitType = 2;

            if (User.UnitOfMeasurment.ToLower() != "km")
            {
                mileageUnitType = 187;
            }

            SendSaveMileageCompleted(this.Client.SendSaveMileage(sysinfo, vehicleSystem, vehicleID, newMileage, mileageUnitType, username, "Android"));

        }

        /// <summary>
        /// An empty reply goes to HandleWCFError and skips the reload. A "0" reply shows the
        /// changed message, any other reply shows the failure message, and both of these reload the
        /// mileage list from the server.
        /// </summary>
        void SendSaveMileageCompleted(string s)
        {
            if (s == string.Empty)
            {
                
                this.HandleWCFError(new Exception(AppResources.MileageValueRequired));
                return;
            }
            else if (s.Equals("0"))
            {
                // DisplayAlert is called directly rather than through
                // Device.BeginInvokeOnMainThread, and its task is not awaited.
                GlobaleVariablen.vu.DisplayAlert("",
                        AppResources._fliapp_Mileage_Changed, AppResources.OK);
                
            }
            else
            {
                GlobaleVariablen.vu.DisplayAlert("",
                        AppResources._fliapp_Mileage_ChangeFailedMessage, AppResources.OK);
                
            }
            NotifyPropertyChanged("IText");
            LoadMileages(CurrentVehicle);
        }

        /// <summary>
        /// Reads the password only when a username is set. Otherwise, both credentials are sent as
        /// empty strings.
        /// </summary>
        internal void LoadVehicles()
        {
            string username = string.Empty;
            string password = string.Empty;
            // Compares with string.Empty, so a null username is copied through as null.
            if (GlobaleVariablen.username != string.Empty)
            {
                username = GlobaleVariablen.username;
                if (GlobaleVariablen.password != string.Empty)
                {
                    password = GlobaleVariablen.password;
                }
            }

            sendVehicleRequest(username, password, GlobaleVariablen.cultureCode);
        }

        /// <summary>
        /// Follows the same pattern as the other requests: create the client if needed, use the
        /// stored server when it is non-empty, and send an empty string to the handler when
        /// offline.
        /// </summary>
        public void sendVehicleRequest(string username, string password, string cultureCode)
        {
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, password);
            }
            string sysinfo = string.Empty;
            if (GlobaleVariablen.server != string.Empty)
            {
                sysinfo = GlobaleVariablen.server;
            }
            DependencyService.Get<ITakePictures>().isConnected();
            if (GlobaleVariablen.isConnected)
            {
                VehicleCompleted(this.Client.GetVehicleShortInfo(sysinfo, username, password, cultureCode, "Android"));
            }
            else
            {
                VehicleCompleted("");
            }
        }

        /// <summary>
        /// An empty reply means offline, and the cached list is used. Either way, choosing the
        /// first vehicle through the CurrentVehicle setter triggers the full rebuild and reload
        /// chain.
        /// </summary>
        void VehicleCompleted(string s)
        {
            if (s != string.Empty)
            {
                XmlSerializer serializer1 = new XmlSerializer(typeof(List<VehicleInfo>));
                XmlReader reader = XmlReader.Create(new StringReader(s));
                reader.Read();
                ListOfVehicles = (List<VehicleInfo>)serializer1.Deserialize(reader);
                NotifyPropertyChanged("ListOfVehicles");
                
                // The setter runs before the list is saved to the database, so its contract and
                // mileage requests finish first.
                if (ListOfVehicles.Count > 0)
                {
                    CurrentVehicle = ListOfVehicles[0];
                }

                // Set even when the server returned no vehicles. The cache path below neither sets
                // this flag nor raises ListOfVehicles.
                IsVehicleLoaded = true;

                GlobaleVariablen.db.saveVehicleInfo(ListOfVehicles);

            }
            else
            {
                // When the cache is also empty or missing, no vehicle is selected and only the
                // unreachable-server alert is shown.
                ListOfVehicles = GlobaleVariablen.db.loadVehicleInfo();
                if (ListOfVehicles != null && ListOfVehicles.Count > 0)
                {

                    if ( ListOfVehicles.Count > 0)
                    {
                        CurrentVehicle = ListOfVehicles[0];
                    }

                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await GlobaleVariablen.login.DisplayAlert(AppResources.Error, AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK);
                        return;
                    });
                }
            }

        }

        /// <summary>
        /// Reads the vehicle through App.ViewModel, so this instance and App.ViewModel must both
        /// have a selected vehicle.
        /// </summary>
        internal void LoadContractServices()
        {
            string username = GetUsername();
            string password = GetPassword();
            string systemName = App.ViewModel.CurrentVehicle.System;
            string vehicleID = App.ViewModel.CurrentVehicle.VehicleId;

            sendContractServicesRequest(username, password, systemName, vehicleID);
        }

        public void sendContractServicesRequest(string username, string password, string systemName, string vehicleID)
        {
            if (this.Client == null)
            {
                CreateDriverWCFClient(username, password);
            }
            string sysinfo = string.Empty;
            if (GlobaleVariablen.server != string.Empty)
            {
                sysinfo = GlobaleVariablen.server;
            }
            DependencyService.Get<ITakePictures>().isConnected();
            if (GlobaleVariablen.isConnected)
            {
                ContractServicesCompleted(this.Client.GetContractServicesForVehicle(sysinfo, username, password, systemName, vehicleID, "Android"));
            }
            else
            {
                ContractServicesCompleted("");
            }
        }

        /// <summary>
        /// A server reply replaces ContractServices, fills the list rows and is cached. Offline,
        /// the cached list is used if it has entries. IsContractServicesLoaded becomes true only in
        /// those two cases.
        /// </summary>
        void ContractServicesCompleted(string s)
        {
            if (s != string.Empty)
            {
                XmlSerializer serializer1 = new XmlSerializer(typeof(List<ContractServices>));
                XmlReader reader = XmlReader.Create(new StringReader(s));
                reader.Read();
                ContractServices = (List<ContractServices>)serializer1.Deserialize(reader);
                AddContractServicesData(ContractServices);

                GlobaleVariablen.db.saveContractServices(ContractServices);

                // Set after the rows are built and saved, so a reader that sees true also finds
                // ContractServicesItems filled.
                IsContractServicesLoaded = true;

            }
            else
            {
                // A missing or empty cache leaves the rows as they were and shows the
                // unreachable-server alert on the login page.
                ContractServices = GlobaleVariablen.db.loadContractServices();
                if (ContractServices != null && ContractServices.Count > 0)
                {
                    AddContractServicesData(ContractServices);
                    IsContractServicesLoaded = true;
                }
                else
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await GlobaleVariablen.login.DisplayAlert(AppResources.Error, AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK);
                        return;
                    });
                }
            }
        }

        /// <summary>
        /// Left empty. Every request in this class passes the client's return value straight to its
        /// completion method.
        /// </summary>
        protected override void AddWebServiceEventListener()
        {

        }
        /// <summary>
        /// Returns true only when the whole string matches. A null address throws from Regex.Match.
        /// </summary>
        internal bool CheckValidEmail(string emailAddress)
        {
            bool valid = false;
            if (System.Text.RegularExpressions.Regex.Match(emailAddress, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$").Success)
            {
                valid = true;
            }
            return valid;
        }

        /// <summary>
        /// Validates a password based on the value of the password saved locally
        /// </summary>
        /// <param name="password">Password to be validated.</param>
        /// <returns>True if password is valid, False in any other case.</returns>
        internal bool ValidatePassword(string password)
        {
            // Checks the password against the username saved in the database, not
            // GlobaleVariablen.username, so it works even before a login in this session.
            bool valid = false;
            if (GlobaleVariablen.db.offlineLogin(GlobaleVariablen.db.getSavedUsername(), password))
            {
                valid = true;
            }
            return valid;
        }
    }
}
