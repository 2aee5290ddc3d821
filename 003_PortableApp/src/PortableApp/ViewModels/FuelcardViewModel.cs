/*
 * Fetches a driver's fuel cards from a web service and builds a page that shows them.
 * LoadFuelcards calls the service directly when the device reports a connection; otherwise it
 * falls back to the local database. Either way, FuelcardsCompleted fills Fuelcards, then
 * AddFuelcardItems turns them into display items, gated by feature flags. loadContent must run
 * after a load, because it reads FuelcardItems to build one table per card, plus an expandable
 * table of fuelling events, and pushes the page. Nothing here triggers loadContent itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DriverDS;
using PortableApp;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using PortableApp.Resources;

namespace PortableApp.ViewModels
{
	/// <summary>
	/// View model whose collections and flags are filled by a load and read by loadContent and by
	/// bound views, which are told of changes through NotifyPropertyChanged.
	/// </summary>
	public class FuelcardViewModel : AbstractWCFViewModel
	{
		/// <summary>
		/// Cards as deserialized from the service response, or whatever the local database path
		/// leaves here. Cleared at the start of every request.
		/// </summary>
		public List<Fuelcard> Fuelcards
		{
			get;
			private set;
		}

		/// <summary>
		/// Events of the card chosen through SetCurrentFuelCard. It stays an empty list until that
		/// is called.
		/// </summary>
		public List<FuelCardEvent> CurrentFuelCardEvents
		{
			get;
			private set;
		}

		/// <summary>
		/// Display-ready rows built from Fuelcards. This stays empty when the fuel card section
		/// feature is off.
		/// </summary>
		public ObservableCollection<FuelCardListItem> FuelcardItems
		{
			get;
			private set;
		}


		/// <summary>
		/// Set true only after a load that yields cards, from either the service or the local
		/// database.
		/// </summary>
		public bool IsFuelcardsLoaded {
			get;
			set;
		}

		public bool SectionFuelCardsVisibility {
			get;
			private set;
		}

		public bool FuelCardNumberVisibility {
			get;
			private set;
		}

		/// <summary>
		/// Every collection is created here, so callers and loadContent never see null lists, even
		/// before the first load.
		/// </summary>
		public FuelcardViewModel()
		{
			this.Fuelcards = new List<Fuelcard>();

			this.CurrentFuelCardEvents = new List<FuelCardEvent> ();

			this.FuelcardItems = new ObservableCollection<FuelCardListItem>();
				
			this.IsFuelcardsLoaded = false;
		}

		/// <summary>
		/// Entry point for a load: reads the stored credentials and the global culture code, and
		/// hands them to the request.
		/// </summary>
		internal void LoadFuelcards() 
		{
			string username = GetUsername();
			string password = GetPassword();

			SendFuelcardRequests(username, password, GlobaleVariablen.cultureCode);
		}

		internal void SetCurrentFuelCard(Fuelcard fuelcard)
		{
			// Points the current events at the given card's Events list. A null card throws here.
			this.CurrentFuelCardEvents = fuelcard.Events;
		}

		/// <summary>
		/// No listeners are registered; the service result comes back through the direct call in
		/// SendFuelcardRequests.
		/// </summary>
		protected override void AddWebServiceEventListener()
		{
		}

		private void SendFuelcardRequests(string username, string password, string cultureCode)
		{
			// The client is created lazily and only once, with the credentials of the first load.
			// Later loads reuse it.
			if (this.Client == null)
			{
				this.CreateDriverWCFClient(username, password);
			}

			// Clearing before the call matters because FuelcardsCompleted appends with AddRange.
			// Without it, repeated loads would duplicate cards.
			this.Fuelcards.Clear();

			// isConnected is called on the platform service before GlobaleVariablen.isConnected is
			// read. The branch below depends only on that global flag.
			ITakePictures ics = DependencyService.Get<ITakePictures>();
			ics.isConnected();

			if (GlobaleVariablen.isConnected)
			{
				// With a selected vehicle, its system and id narrow the query. Without one, empty
				// strings are sent for both.
				if (App.ViewModel.CurrentVehicle != null)
				{
					this.FuelcardsCompleted(Client.GetFuelcards(GetServer(), username, password, App.ViewModel.CurrentVehicle.System, App.ViewModel.CurrentVehicle.VehicleId, 1, cultureCode, "Android"));
				}
				else
				{
					this.FuelcardsCompleted(Client.GetFuelcards(GetServer(), username, password, "", "", 1, cultureCode, "Android"));		
				}
			}
			else 
			{
				// An empty result routes FuelcardsCompleted into its local database branch, so
				// offline use shows previously saved cards.
				this.FuelcardsCompleted ("");
			}
		
		}

		public void loadContent()
		{
			// Counts one more page on the back-close counter, because this method pushes a new
			// page every time it runs.
			GlobaleVariablen.onBackClose += 1;

			FuelCardLayout FuelCardView = new FuelCardLayout ();

			Label LabelOn = new Label () {
				Text = "FL Mobility Control",
				TextColor = Color.Black,
			};
			Label Label = new Label () {
				Text = AppResources._dallelix__MenuItem_FuelCards,
				TextColor = Color.White,
				Font = Xamarin.Forms.Font.SystemFontOfSize(25),

				LineBreakMode = LineBreakMode.WordWrap
			};
			Image Image = new Image () {
				Source = ("FuelCards_small_small.png")
			};

			StackLayout FuelCardLayout = new StackLayout() { HorizontalOptions = LayoutOptions.CenterAndExpand, Spacing=0
			};
			StackLayout stackMain = new StackLayout () {
				Padding = (10),
				Spacing = 30,
			};

			StackLayout titleStack = new StackLayout () {
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.Start,
			};
			StackLayout StackButtons =
				new StackLayout () {
					Orientation = StackOrientation.Vertical
				};
					
			// Title row: 60 units high, split 3:1 between the app name label and the icon.
			Grid LabeLayout =
					new Grid () {
					VerticalOptions = LayoutOptions.Start,
					RowDefinitions = { new RowDefinition 
					{ Height = new GridLength(60) }
                      
					},
					ColumnDefinitions = {
							new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
							new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
						}
					};
			LabeLayout.Children.Add
					(LabelOn, 0, 0);
			LabeLayout.Children.Add
					(Image, 1, 0);
			titleStack.Children.Add(LabeLayout);
			StackButtons.Children.Add(titleStack);
			StackButtons.Children.Add(Label);
			stackMain.Children.Add (StackButtons);

			// One block per item: a thin blue separator, a detail table, and, if the card has
			// events, a toggle button followed by a hidden events table.
			for (int i = 0; i < this.FuelcardItems.Count; i++) 
			{
				StackLayout HLine = new StackLayout () { HeightRequest = 1, BackgroundColor = Color.Blue };
				FuelCardLayout.Children.Add(HLine);


				Grid FCTable = null;
				int fontSize = 16;
				int fontSize2 = 10;

				// The flag is read through App.ViewModel.FuelCards, not through this instance, so
				// it reflects whichever instance the app holds there.
				if (App.ViewModel.FuelCards.FuelCardNumberVisibility) 
				{

				// Six rows when the card number is shown. The left column holds the localized
				// labels and the right column the values.
				FCTable = new Grid {
					RowSpacing = 0,
					ColumnSpacing = 0,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start,
					BackgroundColor = Color.Transparent,
					RowDefinitions = {
								new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
								new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
						        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
						        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
						        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
						        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
						},
					ColumnDefinitions = {
							new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
							new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
						}
					};
				FCTable.Children.Add(this.BuildFrame(AppResources.cardNumber, true, fontSize), 0, 0);
				FCTable.Children.Add(this.BuildFrame(AppResources.CardIssuer, true, fontSize), 0, 1);
				FCTable.Children.Add(this.BuildFrame(AppResources.Status, true, fontSize), 0, 2);
				FCTable.Children.Add(this.BuildFrame(AppResources.ValidSince, true, fontSize), 0, 3);
				FCTable.Children.Add(this.BuildFrame(AppResources.ProductCoverage, true, fontSize), 0, 4);
				FCTable.Children.Add(this.BuildFrame(AppResources.AreaCoverage, true, fontSize), 0, 5);

				// A null or empty field, or a missing valid-since date, shows "-", so no cell in the
				// value column is ever blank.
				if (this.FuelcardItems[i].CardNumber != null && this.FuelcardItems[i].CardNumber!=String.Empty ) 
				{
				FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].CardNumber, false, fontSize), 1, 0);
				}
				else 
				{
				FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 0);
				}

				if (this.FuelcardItems[i].Issuer != null && this.FuelcardItems[i].Issuer!=String.Empty ) 
				{
				FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].Issuer, false, fontSize), 1, 1);
				}
				else 
				{
					FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 1);
				}

				if (this.FuelcardItems[i].Status != null && this.FuelcardItems[i].Status!=String.Empty ) 
				{
				FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].Status, false, fontSize), 1, 2);
				}
				else 
				{
					FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 2);
				}

				// The date is shown only when the item says a valid-since date exists. This skips
				// the default date that AddFuelcardItems formats for cards without one.
				if (this.FuelcardItems[i].ShowValidFrom && this.FuelcardItems[i].ValidFrom != null && this.FuelcardItems[i].ValidFrom!=String.Empty ) 
				{
				// ValidFrom is parsed back from the short-date text written in AddFuelcardItems
				// and rebuilt as day/month/year without zero padding. For example, day 7 of month
				// 3 shows as 7/3/ followed by the year.
				FCTable.Children.Add(this.BuildFrame(DateTime.Parse(this.FuelcardItems[i].ValidFrom).Day + "/" + DateTime.Parse(this.FuelcardItems[i].ValidFrom).Month + "/" + DateTime.Parse(this.FuelcardItems[i].ValidFrom).Year, false, fontSize), 1, 3);
				}
				else 
				{
					FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 3);
				}

				if (this.FuelcardItems[i].ProductCoverage != null && this.FuelcardItems[i].ProductCoverage!=String.Empty ) 
				{
				FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].ProductCoverage, false, fontSize), 1, 4);
				}
				else 
				{
					FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 4);
				}

				if (this.FuelcardItems[i].AreaCoverage != null && this.FuelcardItems[i].AreaCoverage!= String.Empty  ) 
				{
				FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].AreaCoverage, false, fontSize), 1, 5);
				}
				else 
				{
					FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 5);

				}

				}
				else 
				{
					// Five rows without the card number, so every field moves up one row compared
					// with the table above.
					FCTable = new Grid {
						RowSpacing = 0,
						ColumnSpacing = 0,
						VerticalOptions = LayoutOptions.Center,
						HorizontalOptions = LayoutOptions.Start,
						BackgroundColor = Color.Transparent,
						RowDefinitions = {
							new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
							new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
							new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
							new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
							new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
						},
						ColumnDefinitions = {
						new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
						new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
						}
					};
					FCTable.Children.Add(this.BuildFrame(AppResources.CardIssuer, true, fontSize), 0, 0);
					FCTable.Children.Add(this.BuildFrame(AppResources.Status, true, fontSize), 0, 1);
					FCTable.Children.Add(this.BuildFrame(AppResources.ValidSince, true, fontSize), 0, 2);
					FCTable.Children.Add(this.BuildFrame(AppResources.ProductCoverage, true, fontSize), 0, 3);
					FCTable.Children.Add(this.BuildFrame(AppResources.AreaCoverage, true, fontSize), 0, 4);

					if (this.FuelcardItems[i].Issuer != null && this.FuelcardItems[i].Issuer!=String.Empty ) 
					{
						FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].Issuer, false, fontSize), 1, 0);
					}
					else 
					{
						FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 0);
					}

					if (this.FuelcardItems[i].Status != null && this.FuelcardItems[i].Status!=String.Empty ) 
					{
						FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].Status, false, fontSize), 1, 1);
					}
					else 
					{
						FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 1);
					}

					if (this.FuelcardItems[i].ShowValidFrom && this.FuelcardItems[i].ValidFrom != null && this.FuelcardItems[i].ValidFrom!=String.Empty ) 
					{
						FCTable.Children.Add(this.BuildFrame(DateTime.Parse(this.FuelcardItems[i].ValidFrom).Day + "/" + DateTime.Parse(this.FuelcardItems[i].ValidFrom).Month + "/" + DateTime.Parse(this.FuelcardItems[i].ValidFrom).Year, false, fontSize), 1, 2);
					}
					else 
					{
						FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 2);
					}

					if (this.FuelcardItems[i].ProductCoverage != null && this.FuelcardItems[i].ProductCoverage!=String.Empty ) 
					{
						FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].ProductCoverage, false, fontSize), 1, 3);
					}
					else 
					{
						FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 3);
					}

					if (this.FuelcardItems[i].AreaCoverage != null && this.FuelcardItems[i].AreaCoverage!= String.Empty  ) 
					{
						FCTable.Children.Add(this.BuildFrame(this.FuelcardItems[i].AreaCoverage, false, fontSize), 1, 4);
					}
					else 
					{
						FCTable.Children.Add(this.BuildFrame("-", false, fontSize), 1, 4);

					}

				}
				// The detail table is added after it is fully filled, so it sits directly under
				// its separator.
				FuelCardLayout.Children.Add(FCTable);

				if (this.FuelcardItems [i].Events.Count > 0) 
				{
				// Each card's button has its own toggle counter. It starts even, so the first
				// click shows the events.
				int countFleetbtn = 2;
				// Four equal columns: date, volume, amount and location. Row 0 is the header, so
				// event j goes in row j+1.
				Grid FCTable2 = new Grid {
					RowSpacing = 0,
					ColumnSpacing = 0,
					IsClippedToBounds = true,
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Start,
					BackgroundColor = Color.Transparent,
					ColumnDefinitions = {
						new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
						new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
						new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) },
						new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) }
					}
				};	
				FCTable2.Children.Add(this.BuildFrame(AppResources.Date, true, fontSize2), 0, 0);
				FCTable2.Children.Add(this.BuildFrame(AppResources.Volume, true, fontSize2), 1, 0);
				FCTable2.Children.Add(this.BuildFrame(AppResources.Amount, true, fontSize2), 2, 0);
				FCTable2.Children.Add(this.BuildFrame(AppResources.Location, true, fontSize2), 3, 0);
				for (int j = 0; j < this.FuelcardItems[i].Events.Count; j++) 
				{
				FCTable2.RowDefinitions.Add ( 
					new RowDefinition { Height = new GridLength(0.2, GridUnitType.Star) } 
				);
				// A missing TankingDateTime falls back to the default DateTime rather than
				// failing, so that row still shows a day/month/year.
				FCTable2.Children.Add(this.BuildFrame(this.FuelcardItems[i].Events[j].TankingDateTime.GetValueOrDefault().Day + "/" + this.FuelcardItems[i].Events[j].TankingDateTime.GetValueOrDefault().Month + "/" + this.FuelcardItems[i].Events[j].TankingDateTime.GetValueOrDefault().Year, false, fontSize2), 0, j+1);
				// Quantity and cost are rounded to two places, with halves away from zero. For
				// example, 2.125 shows as 2.13.
				FCTable2.Children.Add(this.BuildFrame (Math.Round (this.FuelcardItems [i].Events [j].Quantity, 2, MidpointRounding.AwayFromZero).ToString (), false, fontSize2), 1, j+1);
				FCTable2.Children.Add(this.BuildFrame (Math.Round (this.FuelcardItems [i].Events [j].CostValue, 2, MidpointRounding.AwayFromZero).ToString (), false, fontSize2), 2, j+1);
				FCTable2.Children.Add(this.BuildFrame(this.FuelcardItems[i].Events[j].Location, false, fontSize2), 3, j+1);
				}
				// The events table starts collapsed and disabled. Only the header button below
				// reveals it.
				FCTable2.IsEnabled = false;
				FCTable2.IsVisible = false;

				Button header = new Xamarin.Forms.Button {
					Image = new Xamarin.Forms.FileImageSource() { File = "Cross.png"},
					Text = "  " + AppResources._dallelix_Fuelcards_ShowFuelTanking,
					Font = Xamarin.Forms.Font.SystemFontOfSize(14),
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					TextColor = Color.FromHex ("2D79BA"),
					BackgroundColor = Color.Transparent,
					BorderRadius = 2,
				};
				// The lambda captures this iteration's table, button and counter, so each button
				// toggles only its own card's events.
				header.Clicked += (object sender, EventArgs e) => {
						// An even counter expands and an odd one collapses.
						if(countFleetbtn % 2 == 0) {
					// The height scales with the child count. For example, 10 children give
					// 10*2*100 = 2000.
					FuelCardView.HeightRequest = FuelCardLayout.Children.Count * 2 * 100;
							// The height grows on expand but is not reduced on collapse, so the
							// view keeps the larger request.
							FCTable2.IsEnabled = true;
							FCTable2.IsVisible = true;
							header.Image = new Xamarin.Forms.FileImageSource() { File = "minus.png"};
						}
						else 
						{
							FCTable2.IsEnabled = false;
							FCTable2.IsVisible = false;
							header.Image = new Xamarin.Forms.FileImageSource() { File = "Cross.png"};
						}
						countFleetbtn++;
				};
				// The button is added before its table so it appears directly above the events it
				// controls.
				FuelCardLayout.Children.Add(header);
					FuelCardLayout.Children.Add(FCTable2);
				}
			}


			// The busy indicator is cleared once the views are built, before the page is pushed.
			GlobaleVariablen.activityPage.IsBusy = false;

			//create scrollview
			ScrollView scroll = new ScrollView {IsClippedToBounds= true};
			StackLayout stack = new StackLayout ();
			// Initial height budget of 500 per card. For example, 3 cards give 1500. Expanding any
			// events table later replaces this value.
			FuelCardView.HeightRequest = this.FuelcardItems.Count * 500;
			scroll.Content = FuelCardLayout;
			stack.Children.Add(scroll);

			stackMain.Children.Add (stack);
			ContentPage Menupage;
			FuelCardView.Content = stackMain;
			Menupage = new Xamarin.Forms.ContentPage ();
			// The page hides the navigation bar. The pushed Task is not awaited, so this method
			// returns before navigation completes.
			NavigationPage.SetHasNavigationBar (Menupage, false);
			Menupage.BackgroundImage = "back2.png";
			Menupage.Content = FuelCardView;
			App.Navigation.PushAsync (Menupage);
		}

		/// <summary>
		/// Wraps one text cell in a shadowless frame with 5 units of padding, used for every header
		/// and value cell in both tables.
		/// </summary>
		private Frame BuildFrame(string value, bool header, int fontsize)
		{
			Frame frame = new Frame()
			{
				Padding = (5),
				Content = CreateStack (value, header, fontsize),
					HasShadow = false,
					VerticalOptions = LayoutOptions.FillAndExpand,
			};
			return frame;
		}

		private StackLayout CreateStack(string value, bool header, int fontsize)
		{
			// Values use a grey derived from black at luminosity 0.4. Headers use the same blue as
			// the event toggle button text.
			Color labelColor = Color.Black.WithLuminosity(0.4f);
			if (header) {
				labelColor = Color.FromHex ("2D79BA");
			}
			StackLayout stack = new StackLayout()
			{
				Spacing = 1,
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Children =
				{
					new Label()
					{   Text = value,
					    BackgroundColor = Color.Transparent,
						TextColor = labelColor,
						Font = Xamarin.Forms.Font.SystemFontOfSize (fontsize)
					}
				}
			};
			return stack;
		}

		private void FuelcardsCompleted(string result)
		{
			// Wir überprüfen das Ergebnis des Requests. Der String sollte XML-Daten enthalten.
			if (result != null && result != String.Empty)
			{
				// The response is deserialized as a whole List<Fuelcard>. Read moves the reader
				// onto the first node before Deserialize starts.
				var ser = new XmlSerializer(typeof(List<Fuelcard>));
				XmlReader reader = XmlReader.Create(new StringReader(result));
				reader.Read();
				// AddRange appends to the list cleared in SendFuelcardRequests, so after one call
				// it holds just this response.
				this.Fuelcards.AddRange((List<Fuelcard>)ser.Deserialize(reader));

				this.AddFuelcardItems(this.Fuelcards);
				// The fresh cards are saved to the local database, which the offline branch below
				// reads on later loads.
				GlobaleVariablen.db.saveFuelCards(this.Fuelcards);
				IsFuelcardsLoaded = true;
				NotifyPropertyChanged("Fuelcards");
			} 
			else 
			{			
				// Offline path: the database load runs first, then items are built from Fuelcards
				// as it stands afterwards.
				GlobaleVariablen.db.loadFuelCards ();
				this.AddFuelcardItems(this.Fuelcards);
				// With no cards, an error alert is shown on the login page. The UI thread is used
				// because this may run off it.
				if ((this.Fuelcards == null) || (this.Fuelcards.Count < 1)) 
				{
					Device.BeginInvokeOnMainThread (async () => {
						await GlobaleVariablen.login.DisplayAlert (AppResources.Error, AppResources._dallelix_ServerIsNotReachablePleaseCheckYourInternet, AppResources.OK);

					});
				} 
				else 
				{			
					IsFuelcardsLoaded = true;
					NotifyPropertyChanged ("Fuelcards");
				}
			}		
			// The busy indicator is cleared on every path, including the failed one.
			GlobaleVariablen.activityPage.IsBusy = false;
		}

		private void AddFuelcardItems(List<Fuelcard> fuelCards)
		{
			// Items are rebuilt from scratch each time, so they mirror only the list passed in.
			this.FuelcardItems.Clear ();

			// The public visibility flag and the local availability flag below read the same
			// feature key, so they always agree.
			SectionFuelCardsVisibility = CommonViewManagementFunctions.GetVisibilty4Feature("SectionFuelCardsVisibility");

			bool SectionFuelCardsAvailability = CommonViewManagementFunctions.GetVisibilty4Feature("SectionFuelCardsVisibility");
			FuelCardNumberVisibility = CommonViewManagementFunctions.GetVisibilty4Feature("FuelCardNumberVisibility");

			// With the section feature off, no items are added. Listeners are still notified below
			// and see an empty list.
			if (SectionFuelCardsAvailability) {
			foreach (Fuelcard fuelCard in fuelCards) 
			{
				string fliCardNumber = fuelCard.FliCardNumber;
				string issuerString = fuelCard.Issuer;
				string status = fuelCard.CardStatus;
				// Missing dates become the default DateTime in short-date form. The HasValue flags
				// passed alongside let the item tell a real date from that placeholder.
				string validFrom = fuelCard.ValidSince.GetValueOrDefault().Date.ToString("d");
				bool hasValidSinceDate = fuelCard.ValidSince.HasValue;
				string validToNull = fuelCard.ValidUntil.GetValueOrDefault().Date.ToString("d");
				bool hasValidUntilDate = fuelCard.ValidUntil.HasValue;
				string productCoverage = fuelCard.ProductCoverage;
				string areaCoverage = fuelCard.AreaCoverage;
				string supplierId = fuelCard.SupplierId;
				string lostOrStolenPhone = fuelCard.LostOrStolenPhone;
				List<FuelCardEvent> fuelCardEvents = fuelCard.Events;

				// Each item carries the card's Events list, which loadContent uses for the
				// expandable events table.
				FuelCardListItem item = new FuelCardListItem(fliCardNumber, issuerString, status, validFrom, hasValidSinceDate, validToNull, hasValidUntilDate, productCoverage, areaCoverage, supplierId, lostOrStolenPhone, fuelCardEvents);
				this.FuelcardItems.Add(item);
			}
			}
			                              
			// Notifications come after the whole rebuild, so bound views refresh once with the
			// final items and flags.
			NotifyPropertyChanged("SectionFuelCardsVisibility");
			NotifyPropertyChanged("FuelCardNumberVisibility");
			NotifyPropertyChanged("FuelcardItems");
		}
	}
}
