/*
 * An Image subclass that adds a settable integer ImageId property.
 */
using System;
using Xamarin.Forms;
namespace PortableApp
{
	public class LongTapImage : Image {

		private int imageId;

		public LongTapImage ()
		{
		}

		public Int32 ImageId
		{ get; set; }
	}
}
