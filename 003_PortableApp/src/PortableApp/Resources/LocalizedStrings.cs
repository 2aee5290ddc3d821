/*
 * Hands out one static AppResources instance, shared by every LocalizedStrings object, through an
 * instance property.
 */
namespace PortableApp.Resources
{

	public class LocalizedStrings
	{
		public LocalizedStrings()
		{
		}

        public AppResources AppResources
		{
			get
			{
				return appResources;
			}			
        }

        private static AppResources appResources = new AppResources();
	}
}
