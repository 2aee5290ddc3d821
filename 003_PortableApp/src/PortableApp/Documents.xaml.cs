/*
 * Defines three types. The page holds one fixed-size list view with no items. Group is a named
 * observable collection of documents, and GroupList pairs a name with an observable collection of
 * list views.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PortableApp
{
    public class Documents : ContentPage
    {
        /// <summary>
        /// Public, and the constructor assigns no items, so whatever the list shows has to be
        /// supplied from outside this class.
        /// </summary>
        public ListView ListView;

        public Documents()
        {
            ListView = new ListView();
            
            NavigationPage.SetHasNavigationBar(this, false);
            var TestStackLayout = new StackLayout();
            ListView.WidthRequest = 250;
            ListView.HeightRequest = 250;
            ListView.BackgroundColor = Color.White;
            TestStackLayout.Children.Add(ListView);

            // Replaces the white set a few lines above, so the list is drawn blue.
            ListView.BackgroundColor = Color.Blue;
            BackgroundImage = "back2.png";
            Content = TestStackLayout;
        }
    }

    public class Group : ObservableCollection<DriverDS.Document>
    {
        /// <summary>
        /// Set only in the constructor, so a group keeps its name for its lifetime.
        /// </summary>
        public string GroupName { get; private set; }

        public Group(string tmpGroupName)
        {
            GroupName = tmpGroupName;
        }
    }

    public class GroupList
    {
        public string GroupName { get; private set; }

        public ObservableCollection<ListView> List { get; set; }

        public GroupList(string tmpGroupName)
        {
            GroupName = tmpGroupName;
            List = new ObservableCollection<ListView>();
        }
    }
}
