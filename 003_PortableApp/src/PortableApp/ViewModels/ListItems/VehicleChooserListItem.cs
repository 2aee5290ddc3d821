/*
 * List item for choosing a vehicle; it is enabled only when App.ViewModel.ListOfVehicles holds
 * more than one entry, checked once at construction, so with zero or one vehicle it stays
 * disabled.
 */
using System;
using PortableApp.ViewModels;
using PortableApp.Resources;

namespace PortableApp.ViewModels.ListItems
{
    class VehicleChooserListItem : ListItem
    {
        public VehicleChooserListItem(String header, String information)
            : base(header, information, true)
        {
            this.Enabled = (App.ViewModel.ListOfVehicles.Count > 1);
        }

        public void NavigateTo()
        {
        }
    }
}
