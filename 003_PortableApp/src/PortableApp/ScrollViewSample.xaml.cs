/*
 * Builds a demonstration page in code: a large bold header above a scrollable body of long
 * explanatory text. The text sits in a label inside a StackLayout, and that stack is the content
 * of a ScrollView set to fill and expand. As a result, the body scrolls beneath the fixed header
 * once it is taller than the space left on the screen.
 */
using Xamarin.Forms;

namespace PortableApp
{ 
    public class ScrollViewSample : ContentPage
    {
    
        /// <summary>
        /// All widgets are created and assigned here, and the page keeps no fields.
        /// </summary>
        public ScrollViewSample ()
        {
            var headerLabel = new Label 
            { 
                Text = "ScrollView", 
                Font = Font.SystemFontOfSize(50, FontAttributes.Bold),
                HorizontalOptions = LayoutOptions.Center
            };

            // One string built from concatenated literals; each \n\n pair leaves a blank line
            // between paragraphs inside the single label.
            string contentText =
                "Sometimes page content fits entirely on the page. That's very convenient. But " +
                "on many occasions, the content of the page is much too large for the page, or " +
                "only becomes available at runtime.\n\n" +

                "For cases such as these, the ScrollView provides a solution. Simply set its " +
                "Content property to your content — in this case a Label but in the general case " +
                "very likely a Layout derivative with multiple children — and the ScrollView provides " +
                "scrolling with the distinctive look and touch familiar to the user.\n\n" +

                "The ScrollView is also capable of horizontal scrolling, and while that's usually " +
                "not as common as vertical scrolling, sometimes it comes in handy.\n\n" +

                "Most often, the content of a ScrollView is a StackLayout. Whenever you're using " +
                "a StackLayout with a number of items determined only at runtime, you should " +
                "probably put it in a StackLayout just to be sure your stuff doesn't go running " +
                "off the bottom of the screen.the page. That's very convenient. But " +
                "on many occasions, the content of the page is much too large for the page, or " +
                "only becomes available at runtime.\n\n" +

                "For cases such as these, the ScrollView provides a solution. Simply set its " +
                "Content property to your content — in this case a Label but in the general case " +
                "very likely a Layout derivative with multiple children — and the ScrollView provides " +
                "scrolling with the distinctive look and touch familiar to the user.\n\n" +

                "The ScrollView is also capable of horizontal scrolling, and while that's usually " +
                "not as common as vertical scrolling, sometimes it comes in handy.\n\n";

            // NamedSize.Large resolves to a size chosen by each platform, so how much of the text
            // fits on one screen varies by device.
            Label bodyLabel = new Label { Text = contentText, Font = Font.SystemFontOfSize(NamedSize.Large) };

            StackLayout pageContent = new StackLayout
            {
                Children = { bodyLabel }
            };

            // FillAndExpand lets the ScrollView take all the height left below the header in the
            // outer stack, giving it a bounded viewport to scroll within, and IsClippedToBounds
            // keeps the label from drawing outside that viewport.
            ScrollView scrollView = new ScrollView
            {
                Content = pageContent,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsClippedToBounds = true
            };

            // Build the page
            Content = new StackLayout
            {
                Children =
                {
                    headerLabel,
                    scrollView
                }
            };
        }
    }
}
