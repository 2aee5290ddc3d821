/*
 * Plain data for one main-menu entry: four settable strings, with no logic and no change
 * notification.
 */
namespace PortableApp.ViewModels
{
    /// <summary>
    /// One entry of MainViewModel.MainMenuItems.
    /// </summary>
    public class MenuItemViewModel
    {
        public string PageTitle { get; set; }
        public string PageDescription { get; set; }
        public string PageName { get; set; }
        public string PageIconImagePath { get; set; }
    }
}
