namespace PortableApp
{
    using PortableApp.ViewModels;
    using Xamarin.Forms;

    /// <summary>
    /// Class App.
    /// </summary>
    public class App
    {
        private static MainViewModel viewModel;

        /// <summary>
        /// Gets the Main Page.
        /// </summary>
        /// <returns>Page.</returns>
        public static Xamarin.Forms.Page GetMainPage()
        {
			// This creates its own MainViewModel, separate from the lazily created one returned by
			// ViewModel.
			GlobaleVariablen.m = new MainViewModel();


			return new NavigationPage(GlobaleVariablen.m.InitializeLogin());
        }

        /// <summary>
        /// Gets the Navigation handler.
        /// </summary>
        /// <value>The xamarin navigation interface.</value>
        public static INavigation Navigation { get; set; }

        /// <summary>
        /// Gets the View model.
        /// </summary>
        /// <value>The view model.</value>
        public static MainViewModel ViewModel
        {
            get
            {
                // The view model is created lazily on first access; this check has no locking, so
                // it assumes access from one thread.
                if (viewModel == null)
                {
                    viewModel = new MainViewModel();
                }

                return viewModel;
            }
        } 
    }
}
