/*
 * Builds the ticket message list page in code and drives its loading through shared global state.
 * The constructor lays out a header, a busy indicator, the shared messages list view and a row of
 * buttons, and wires the refresh, new-ticket and tap handlers. Refreshing and paging both raise
 * the shared activityPage.IsBusy flag, then hand the work to the tickets view model on a
 * background task through MessagesTask or MoreMessagesTask. Tapping a regular row opens its ticket
 * details, while tapping any other conversation row requests the next page. The constructor sets
 * messagesAreSelected, and leaving through a tap or the new-ticket button clears it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using PortableApp.ViewModels.Conversation;
using PortableApp.Resources;
using DriverDS;

namespace PortableApp
{
    /// <summary>
    /// Page whose widgets are all created in the constructor; its list view and busy flag live in
    /// GlobaleVariablen and App.ViewModel rather than in the page.
    /// </summary>
    public class Messages : ContentPage
    {
    	/// <summary>
    	/// Set true once the constructor has finished building the page and set false when either
    	/// load task starts.
    	/// </summary>
    	private bool scrollCheckActive;

    	public Messages()
        {
            // Marks the message list as the current view; the new-ticket button and a tap on a
            // regular row set it back to false before they navigate.
            GlobaleVariablen.messagesAreSelected = true;
            NavigationPage.SetHasNavigationBar(this, false);
            // Adds one to the shared counter for every Messages page constructed; nothing in this
            // class decrements it.
            GlobaleVariablen.onBackClose += 1;

            // buttonHeight sizes both the menu grid and its grid row, and paddingSides gives the
            // 10-unit border rows and columns.
            double buttonHeight = 100;
            int paddingSides = 10;

            Button buttonRefresh = new Button
            {
                Image = new FileImageSource
                {
                    File = "erneuern_black_small_small.png"
                },
                TextColor = Color.White,
                BorderColor = Color.Black,
                BackgroundColor = Color.Transparent,
                Scale = 0.6
            };

            // Refresh reloads the ticket list through getMessagesData.
            buttonRefresh.Clicked += async(object sender, EventArgs e) =>
            {
                await getMessagesData();
            };

            Button buttonNew = new Button
            {
                Image = new FileImageSource
                {
                    File = "NewMail_black_small_small.png"
                },
                TextColor = Color.White,
                BorderColor = Color.Black,
                BackgroundColor = Color.Transparent,
                Scale = 0.6
            };

            // Creates a fresh NewTicket page and stores it globally before pushing it; if an
            // attachments view already exists, its byte buffer is cleared and its grid reloaded
            // before the new page is shown.
            buttonNew.Clicked += (e, f) =>
            {
                GlobaleVariablen.messagesAreSelected = false;
                GlobaleVariablen.nt = new NewTicket(null);
                if (GlobaleVariablen.attachments != null)
                {
                    GlobaleVariablen.attachmentBytes = null;
                    GlobaleVariablen.attachments.reloadGrid();
                }

                // The push is not awaited, so the handler returns before the navigation finishes.
                App.Navigation.PushAsync(GlobaleVariablen.nt);
            };

            Button buttonLoadMore = new Button
            {
                Image = new FileImageSource
                {
                    File = "android_loadMore.png"
                },
                TextColor = Color.White,
                BorderColor = Color.Black,
                BackgroundColor = Color.Transparent,
            };

            buttonLoadMore.Clicked += async(object sender, EventArgs e) =>
            {
                await getMoreMessagesData();
            };

            // Horizontal row holding the refresh and new-ticket buttons, centred with 40 units
            // between them.
            StackLayout buttonLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Spacing = 40,
                Padding = 3,
                Children =
                {
                    buttonRefresh,
                    buttonNew
                }
            };

            Label headerLabel = new Label
            {
                Text = "Contoso Mobility Control",
                TextColor = Color.Black,
                Font = Font.SystemFontOfSize(15)
            };

            Label titleLabel = new Label
            {
                Text = AppResources._fliapp__MenuItem_TicketSystem,
                LineBreakMode = LineBreakMode.WordWrap,
                Font = Font.SystemFontOfSize(25),
                TextColor = Color.White
            };

            Image iconImage = new Image
            {
                Source = "Tickets_small_small.png"
            };

            // The header label and icon share one 60-unit row split 3:1, and the title label is
            // stacked beneath them.
            StackLayout menuStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Children =
                {
                    new StackLayout
                    {
                        Orientation = StackOrientation.Vertical,
                        VerticalOptions = LayoutOptions.Start,
                        Children =
                        {
                            new Grid
                            {
                                VerticalOptions = LayoutOptions.Start,
                                RowDefinitions =
                                {
                                    new RowDefinition
                                    {
                                        Height = new GridLength (60, GridUnitType.Absolute)
                                    }
                                },
                                ColumnDefinitions =
                                {
                                    new ColumnDefinition
                                    {
                                        Width = new GridLength (3, GridUnitType.Star)
                                    },
                                    new ColumnDefinition
                                    {
                                        Width = new GridLength (1, GridUnitType.Star)
                                    }
                                },
                                Children =
                                {
                                    {
                                        headerLabel,
                                        0,
                                        0
                                    },
                                    {
                                        iconImage,
                                        1,
                                        0
                                    }
                                }
                            }
                        }
                    },
                    titleLabel
                }
            };

            // Wraps the header stack in a grid 100 units high; added without a position, the stack
            // lands in column 0, row 0, the star-width column.
            Grid menu = new Grid
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = buttonHeight,
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = new GridLength (1, GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (paddingSides, GridUnitType.Auto)
                    }
                },
                Children =
                {
                    menuStack
                }
            };

            // Bindings on this page resolve against the shared activityPage, the same object whose
            // IsBusy the load methods toggle.
            BindingContext = GlobaleVariablen.activityPage;

            ActivityIndicator activityIndicator = new ActivityIndicator
            {
                Color = Color.Black,
                IsEnabled = true,
                MinimumHeightRequest = 200,
                MinimumWidthRequest = 200	
            };

            // The list view instance is global and shows the view model's conversation items
            // directly, one MessageCell per item at a fixed row height of 105.
            GlobaleVariablen.MessagesListView.ItemsSource = App.ViewModel.Tickets.ConversationItems;
            GlobaleVariablen.MessagesListView.ItemTemplate = new DataTemplate(() => new MessageCell());
            GlobaleVariablen.MessagesListView.RowHeight = 105;
            // TicketsViewModel.loadContent gives each new Messages page a new list view, so this
            // is its only handler.
            GlobaleVariablen.MessagesListView.ItemTapped += async(object sender, ItemTappedEventArgs e) =>
            {
                await onItemTapped(sender, e);
            };

            // The list is wrapped in a clipped ScrollView and a clipped StackLayout, so rows are
            // not drawn outside the list's grid cell.
            ScrollView scrollView = new ScrollView
            {
                IsClippedToBounds = true,
                Content = GlobaleVariablen.MessagesListView
            };

            StackLayout clippedStack = new StackLayout
            {
                IsClippedToBounds = true,
                Children =
                {
                    scrollView
                }
            };

            // Grid for layouting the borders
            Grid grid = new Grid
            {
                BackgroundColor = Color.Transparent,
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        // Rows from the top: a 10-unit border, the 100-unit menu, the auto-height
                        // busy indicator, the star-height list that takes all leftover height, the
                        // auto-height button row, and a 10-unit border.
                        Height = new GridLength (paddingSides, GridUnitType.Absolute)
                    },

                    new RowDefinition
                    {
                        Height = new GridLength (buttonHeight, GridUnitType.Absolute)
                    },

                    new RowDefinition
                    {
                        Height = new GridLength (1, GridUnitType.Auto)
                    },

                    new RowDefinition
                    {
                        Height = new GridLength (1, GridUnitType.Star)
                    },

                    new RowDefinition
                    {
                        Height = new GridLength (1, GridUnitType.Auto)
                    },

                    new RowDefinition
                    {
                        Height = new GridLength (paddingSides, GridUnitType.Absolute)
                    },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        // Columns are 10, star and 10, and every child sits in the middle one;
                        // each initializer triple below is (view, column, row), so the activity
                        // indicator at 1, 2 lands in the middle column of the third row.
                        Width = new GridLength (paddingSides, GridUnitType.Absolute)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (1, GridUnitType.Star)
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength (paddingSides, GridUnitType.Absolute)
                    }
                },
                Children =
                {
                    {
                        menu,
                        1,
                        1
                    },
                    {
                        activityIndicator,
                        1,
                        2
                    },
                    {
                        clippedStack,
                        1,
                        3
                    },
                    {
                        buttonLayout,
                        1,
                        4
                    }
                }
            };

			// The background image is set on the main thread, so it may be applied after the
			// content has been assigned.
			Device.BeginInvokeOnMainThread (() => { BackgroundImage = "back2.png"; });
			Content = grid;

            // Clears the shared busy flag once the page is built, ending any busy state left from
            // an earlier load.
            GlobaleVariablen.activityPage.IsBusy = false;
            scrollCheckActive = true;
        }

        /// <summary>
        /// Handles taps forwarded from the list view. The check compares the exact runtime type, so
        /// an item of any other type, including a subclass of ConversationObject, is ignored. A
        /// regular data cell opens TicketDetails for the conversation's last received ticket
        /// without awaiting the push; any other conversation row loads the next page.
        /// </summary>
        public async Task onItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item.GetType() == typeof(PortableApp.ViewModels.Conversation.ConversationObject))
            {
                ConversationObject c = (ConversationObject)e.Item;
                if (c.IsNormalDataCell)
                {
                	GlobaleVariablen.messagesAreSelected = false;
                    Ticket t = c.LastMessageReceived;
                    App.Navigation.PushAsync(new TicketDetails(t));
                }
                else
                {
                    await getMoreMessagesData();
                }
            }
        }

        /// <summary>
        /// Starts a full reload; because the method contains no await, it runs synchronously and
        /// its task is already complete when LoadTickets(false) returns.
        /// </summary>
        public async Task MessagesTask()
        {
            scrollCheckActive = false;
            App.ViewModel.Tickets.LoadTickets(false);
        }

        /// <summary>
        /// Raises IsBusy, runs MessagesTask on a thread-pool task and lowers IsBusy afterwards.
        /// StartNew returns a Task&lt;Task&gt; and only the outer task is awaited; it completes
        /// once MessagesTask has returned, which, as MessagesTask has no await, is after
        /// LoadTickets has run.
        /// </summary>
        private async Task getMessagesData()
        {
            GlobaleVariablen.activityPage.IsBusy = true;

            await Task.Factory.StartNew(() => MessagesTask());

            GlobaleVariablen.activityPage.IsBusy = false;
        }

        /// <summary>
        /// Requests the next page from the view model; if LoadNextPage throws, the exception stops
        /// here and IsBusy is cleared, so a failed page request does not leave the indicator
        /// raised.
        /// </summary>
        public async Task MoreMessagesTask()
        {
            try
            {
                scrollCheckActive = false;
                App.ViewModel.Tickets.LoadNextPage();
            }
            catch(Exception ex)
            {
            	GlobaleVariablen.activityPage.IsBusy = false;
            }
        }

        /// <summary>
        /// Unlike getMessagesData, this method does not clear IsBusy itself; after a successful
        /// load TicketsViewModel.TicketsCompleted clears it.
        /// </summary>
        private async Task getMoreMessagesData()
        {
            try
            {
                // Raised before the background task starts, so the indicator shows while
                // LoadNextPage runs.
                GlobaleVariablen.activityPage.IsBusy = true;
                // Exceptions from LoadNextPage are caught inside MoreMessagesTask, so this catch
                // only sees failures from setting the flag or from starting the task.
                await Task.Factory.StartNew(() => MoreMessagesTask());
            }
            catch (Exception ex)
            {
                GlobaleVariablen.activityPage.IsBusy = false;
            }
        }  
    }  
}
