using Xamarin.Forms;

namespace PortableApp
{
	/// <summary>
	/// Group header of the documents list: the name of the bound Group.
	/// </summary>
	public class HeaderCell : ViewCell
	{
		public HeaderCell ()
		{
			var groupName = new Label { TextColor = Color.Black, Font = Font.SystemFontOfSize (18, FontAttributes.Bold) };
			groupName.SetBinding (Label.TextProperty, "GroupName");

			View = new StackLayout { Padding = new Thickness (10, 5), Children = { groupName } };
		}
	}
}
