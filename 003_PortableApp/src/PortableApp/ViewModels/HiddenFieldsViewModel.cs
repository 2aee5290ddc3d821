/*
 * Loads the hidden-field definitions for the logged-in user through a WCF client. It falls back to
 * the local database when the device is offline or the reply is empty. Either way it then triggers
 * the main view model's loading of data, vehicles, fuel cards and broadcast messages.
 * LoadHiddenFields reads the credentials and passes them to SendHiddenFieldRequests, which creates
 * the client on first use and hands the reply string to HiddenFieldsCompleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using DriverDS;
using Xamarin.Forms;

namespace PortableApp.ViewModels
{
	public class HiddenFieldsViewModel:AbstractWCFViewModel
	{
		public HiddenFieldsViewModel ()
		{
			this.HiddenFields = new List<HiddenField> ();
		}
			
		public List<DriverDS.HiddenField> HiddenFields {
			get;
			private set;
		}

		public Boolean IsHiddenFieldsLoaded {
			get;
			set;
		}

		internal void LoadHiddenFields ()
		{
			string username = GetUsername ();
			string password = GetPassword ();
			SendHiddenFieldRequests (username, password);
		}

		protected override void AddWebServiceEventListener(){}

		private void SendHiddenFieldRequests (string username, string password)
		{
			// The client is built once, with the credentials of the first call, and reused
			// afterwards.
			if (Client == null) {
				CreateDriverWCFClient (username, password);
			}
			// AddRange appends, so clearing first keeps repeated loads from piling up duplicates.
			HiddenFields.Clear ();

			DependencyService.Get<ITakePictures> ().isConnected ();
			if (GlobaleVariablen.isConnected) {
				HiddenFieldsCompleted(Client.GetHiddenFields (GetServer(), username, password, "Android"));
			} else {
				// An empty reply routes to the local-database branch of HiddenFieldsCompleted.
				HiddenFieldsCompleted("");
			}
		}			
					
		private void HiddenFieldsCompleted (string s)
		{
			if (s != null && s != string.Empty) {
				XmlSerializer serializer = new XmlSerializer (typeof(List<HiddenField>));
				XmlReader reader = XmlReader.Create (new StringReader (s));
				// Moves the reader onto its first node before deserializing.
				reader.Read ();
				HiddenFields.AddRange (serializer.Deserialize (reader) as List<DriverDS.HiddenField>);

				IsHiddenFieldsLoaded = true;
				if (!App.ViewModel.IsDataLoaded) {
					App.ViewModel.LoadData ();
				}


				// Stores the fresh list so that a later offline start can use the local-database
				// branch.
				GlobaleVariablen.db.saveHiddenFields (HiddenFields);
				App.ViewModel.LoadVehicles ();
				App.ViewModel.FuelCards.LoadFuelcards ();
				App.ViewModel.BroadcastMessages.LoadBroadcastMessages ();

			} else {
				GlobaleVariablen.db.loadHiddenFields ();
				if (HiddenFields != null) {
					IsHiddenFieldsLoaded = true;
					if (!App.ViewModel.IsDataLoaded) {
						App.ViewModel.LoadData ();
					}
					App.ViewModel.LoadVehicles ();
					App.ViewModel.FuelCards.LoadFuelcards ();
					App.ViewModel.BroadcastMessages.LoadBroadcastMessages ();
				} else {
					Device.BeginInvokeOnMainThread (async () => {
						await GlobaleVariablen.login.DisplayAlert (Resources.AppResources.Error, Resources.AppResources._fliapp_ServerIsNotReachablePleaseCheckYourInternet, Resources.AppResources.OK);
					});
				}
			}
		}

	}
}
