 
/*
 * Adds a bindable line colour to the Xamarin.Forms Image; it defaults to Color.Default and binds
 * one way.
 */
using Xamarin.Forms;


public class ImageWithTouch : Image
{
	public static readonly BindableProperty CurrentLineColorProperty =
				BindableProperty.Create<ImageWithTouch, Color>(p => p.CurrentLineColor, Color.Default, BindingMode.OneWay);

	public Color CurrentLineColor 
	{
		get { return (Color)GetValue(CurrentLineColorProperty); }
		set { SetValue(CurrentLineColorProperty, value); }
	}
}
