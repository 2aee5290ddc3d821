using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using DriverDS;
using PortableApp.ViewModels.ListItems;

namespace PortableApp.ViewModels
{
    /// <summary>
    /// The FAQ questions of the FAQs page, its category list and the rows that match the current
    /// keyword and category.
    /// </summary>
    public class FAQViewModel : AbstractWCFViewModel
    {
        /// <summary>
        /// First entry of Categories; choosing it shows every category.
        /// </summary>
        private const string ALL_CATEGORIES = "----";

        private string currentSearchString;
        private string currentCategory;

        public FAQViewModel()
        {
            FAQQuestions = new List<FAQQuestion>();
            Categories = new ObservableCollection<string>();
            FAQItems = new ObservableCollection<ListItem>();
        }

        // The FAQ questions with their answers (result of the web service request)
        public List<FAQQuestion> FAQQuestions { get; private set; }

        public ObservableCollection<string> Categories { get; private set; }

        public ObservableCollection<ListItem> FAQItems { get; private set; }

        public string CurrentSearchString
        {
            get { return currentSearchString; }
            set
            {
                currentSearchString = value;
                AddFAQItems();
            }
        }

        public string CurrentCategory
        {
            get { return currentCategory; }
            set
            {
                currentCategory = value;
                AddFAQItems();
            }
        }

        /// <summary>
        /// Runs to the end before it returns, because the FAQs page reads the result at once.
        /// </summary>
        internal void LoadFAQs()
        {
            string username = GetUsername();
            string password = GetPassword();

            if (Client == null)
            {
                CreateDriverWCFClient(username, password);
            }
            Xamarin.Forms.DependencyService.Get<ITakePictures>().isConnected();
            if (GlobaleVariablen.isConnected)
            {
                FAQQuestionsCompleted(Client.GetFAQQuestions(GetServer(), username, password, GlobaleVariablen.cultureCode, "Android"));
            }
            else
            {
                FAQQuestionsCompleted("");
            }
        }

        protected override void AddWebServiceEventListener()
        {
        }

        private void FAQQuestionsCompleted(string s)
        {
            if (s != null && s != string.Empty)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<FAQQuestion>));
                XmlReader reader = XmlReader.Create(new StringReader(s));
                reader.Read();
                FAQQuestions = (List<FAQQuestion>)serializer.Deserialize(reader);

                GlobaleVariablen.db.saveFAQQuestions(FAQQuestions);
            }
            else
            {
                // Fills FAQQuestions of App.ViewModel.FAQ, which is this view model.
                GlobaleVariablen.db.loadFAQQuestions();
            }

            Categories.Clear();
            Categories.Add(ALL_CATEGORIES);
            foreach (string category in FAQQuestions.Select(q => q.Category).Distinct())
            {
                Categories.Add(category);
            }
            currentCategory = ALL_CATEGORIES;
            AddFAQItems();
        }

        /// <summary>
        /// Keeps the questions of the current category whose title holds the search string, in
        /// any letter case.
        /// </summary>
        private void AddFAQItems()
        {
            FAQItems.Clear();
            foreach (FAQQuestion question in FAQQuestions)
            {
                if (currentCategory != null && currentCategory != ALL_CATEGORIES && question.Category != currentCategory)
                {
                    continue;
                }
                if (!String.IsNullOrEmpty(currentSearchString) && (question.Title == null || question.Title.IndexOf(currentSearchString, StringComparison.CurrentCultureIgnoreCase) < 0))
                {
                    continue;
                }
                FAQItems.Add(new NavigateListItem(question.Category, question.Title, "/FAQAnswer.xaml?msg=" + question.FaqId));
            }
            NotifyPropertyChanged("FAQItems");
        }
    }
}
