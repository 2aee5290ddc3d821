/*
 * Builds label/value rows for list views and drops any row whose feature is hidden or whose value
 * is null or empty. Each AddVisibleListItem overload passes its arguments on to the five-argument
 * version. Missing arguments default to the ListItem type and to the localized string found in
 * AppResources under the field key. GetVisibilty4Feature, which BroadcastMessagesViewModel also
 * calls, maps the same key to a name in HiddenFieldResources and checks it against the hidden
 * fields loaded on App.ViewModel.
 */
using System;
using System.Collections.ObjectModel;
using PortableApp.ViewModels.ListItems;
using PortableApp.Resources;
using System.Linq;

namespace PortableApp.ViewModels
{
    public static class CommonViewManagementFunctions
    {

        internal static void AddVisibleListItem(ObservableCollection<ListItem> listItemCollection, String fieldResourceKey, String fieldValue)
        {
            AddVisibleListItem(listItemCollection, fieldResourceKey, fieldValue, typeof(ListItem));
        }

        internal static void AddVisibleListItem(ObservableCollection<ListItem> listItemCollection, String fieldResourceKey, decimal number, String suffix, String format)
        {
            // The number is formatted before the emptiness check, so this overload always passes a
            // non-empty value; e.g. 12.5 with format "F1" and suffix "km" gives "12.5 km" in an
            // English culture.
            AddVisibleListItem(listItemCollection, fieldResourceKey, number.ToString(format) + " " + suffix);
        }

        internal static void AddVisibleListItem(ObservableCollection<ListItem> listItemCollection, String fieldResourceKey, String fieldValue, Type listItemType)
        {
            // The label comes from AppResources under the same key that drives the visibility
            // lookup; a key with no resource yields a null label.
            String featureLocalString = (String)AppResources.ResourceManager.GetString(fieldResourceKey);
            AddVisibleListItem(listItemCollection, fieldResourceKey, fieldValue, listItemType, featureLocalString);
        }

        internal static void AddVisibleListItem(ObservableCollection<ListItem> listItemCollection, String fieldResourceKey, String fieldValue, String featureLocalString)
        {
            AddVisibleListItem(listItemCollection, fieldResourceKey, fieldValue, typeof(ListItem), featureLocalString);
        }

        internal static void AddVisibleListItem(ObservableCollection<ListItem> listItemCollection, String fieldResourceKey, String fieldValue, Type listItemType, String featureLocalString)
        {
            if (!GetVisibilty4Feature(fieldResourceKey) || String.IsNullOrEmpty(fieldValue))
                return;

            // Only an exact type match counts: any other type, including subclasses, adds nothing.
            if (listItemType.Equals(typeof(ListItem)))
                listItemCollection.Add(new ListItem(featureLocalString, fieldValue, false));
            else if (listItemType.Equals(typeof(MailListItem)))
                listItemCollection.Add(new MailListItem(featureLocalString, fieldValue));
            else if (listItemType.Equals(typeof(PhoneListItemViewModel)))
                listItemCollection.Add(new PhoneListItemViewModel(featureLocalString, fieldValue));
            else if (listItemType.Equals(typeof(VehicleChooserListItem)))
                listItemCollection.Add(new VehicleChooserListItem(featureLocalString, fieldValue));
        }

        /// <summary>
        /// Defaults to shown: the result is true before the hidden fields are loaded, or when the
        /// list or the key's HiddenFieldResources entry is missing.
        /// </summary>
        internal static Boolean GetVisibilty4Feature(String fieldResourceKey)
        {
            //// No visibility filter means all are displayed...
            if (!App.ViewModel.HiddenFields.IsHiddenFieldsLoaded)
                return true;

            var hiddenFields = App.ViewModel.HiddenFields.HiddenFields;
            var hiddenFieldFleetString = Resources.HiddenFieldResources.ResourceManager.GetString(fieldResourceKey);
            if (hiddenFields == null || hiddenFieldFleetString == null)
                return true;

            // Compares names without regard to case by calling ToLower on both sides; a match
            // means the feature is hidden.
            return !hiddenFields.Any(f => f.FeatureName.ToLower().Equals(hiddenFieldFleetString.ToLower()));
        }



    }
}
