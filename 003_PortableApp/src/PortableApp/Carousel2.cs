/*
 * An empty carousel page that only calls the base constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PortableApp
{
	public class Carousel2 : CarouselPage
	{
		public Carousel2 ()
			: base()
		{

		}
	}
}
