/*
 * Base for view models that call a SOAP service over HTTPS: it builds the service client against
 * one shared endpoint, has each subclass attach its own handlers to that client, and raises
 * property-change notifications for data binding. Static helpers read the username, password and
 * server name stored in GlobaleVariablen. Client stays null until CreateDriverWCFClient has run.
 */
using DriverDS;
using System;
using System.ComponentModel;
using System.ServiceModel;


namespace PortableApp.ViewModels
{
    public abstract class AbstractWCFViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Read once, when the class is first used: the environment variable wins when set,
        /// otherwise the fixed address is used.
        /// </summary>
        public static readonly EndpointAddress EndPoint = new EndpointAddress(Environment.GetEnvironmentVariable("MOBILITY_SERVICE_URL") ?? "https://mobility-service.example/MultiMobilityControl.svc");

        private MultiMobilityControlClient client;

        public event PropertyChangedEventHandler PropertyChanged;

        protected static string GetPassword()
        {
            string pw = String.Empty;
            if (GlobaleVariablen.password != String.Empty)
            {
                pw = GlobaleVariablen.password;
            }
            return pw;
        }

        public static String GetServer()
        {
            string server = String.Empty;
            if (GlobaleVariablen.server != String.Empty)
            {
                server = GlobaleVariablen.server;
            }
            return server;
        }

        public static void SetServer()
        {
            string server = "fleetdb";
            // Only the exact value "Test" selects the test database; any other value, null
            // included, gives "fleetdb", which GetServer then returns.
            if (GlobaleVariablen.BetaServer == "Test")
            {
                server = "fleetdb_test";
            }
            GlobaleVariablen.server = server;
        }

        protected static string GetUsername()
        {
            string un = String.Empty;
            if (GlobaleVariablen.username != String.Empty)
            {
                un = GlobaleVariablen.username;
            }
            return un;
        }

        protected MultiMobilityControlClient Client
        {
            get { return this.client; }
        }

        protected abstract void AddWebServiceEventListener();

        protected void NotifyPropertyChanged(string propertyName)
        {
            // Copying to a local keeps a handler removed after the null check from causing a
            // NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void HandleWCFError(Exception e)
        {
            
        }

        protected void CreateDriverWCFClient(string username, string password)
        {
            // Transport mode requires an HTTPS endpoint.
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            this.client = new MultiMobilityControlClient(binding, EndPoint);
            // The new client is already stored, so the subclass override can reach it through
            // Client.
            this.AddWebServiceEventListener();
            this.Client.ClientCredentials.UserName.UserName = username;
            this.Client.ClientCredentials.UserName.Password = password;
        }
    }
}
