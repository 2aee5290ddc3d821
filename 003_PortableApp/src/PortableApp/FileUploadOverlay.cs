/*
 * Shows upload progress on a full-screen black page with no navigation bar, as a file counter and
 * a percentage. Callers set the three public fields and then call reload. The labels change only
 * in reload, so setting the fields alone leaves the old text on screen.
 */
using System;
using Xamarin.Forms;

namespace PortableApp
{
    public class FileUploadOverlay : ContentPage
    {

        public int _currentFile;
        public int _fileCount;
        /// <summary>
        /// This is a fraction that reload multiplies by 100, so 1.0 shows as 100%.
        /// </summary>
        public double _uploadProgress;

        Label title, progress;

        public FileUploadOverlay()
        {
            // This placeholder text stays until reload is first called.
            title = new Label { Text = "Upload file 0 / 0", Font = Font.SystemFontOfSize(15), TextColor = Color.White, HorizontalOptions = LayoutOptions.Center }; 
            progress = new Label { Text = "0%", Font = Font.SystemFontOfSize(15), TextColor = Color.White, HorizontalOptions = LayoutOptions.Center };

            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = Color.Black;

            var stackLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Children =
                {
                    title,
                    progress
                }
            };

            Content = stackLayout;
        }

        /// <summary>
        /// Math.Round rounds halves to even by default, so a fraction of 0.125 becomes 12.5 and
        /// shows as 12%.
        /// </summary>
        public void reload() {
            title.Text = "Upload file " + _currentFile + " / " + _fileCount;
            // Scales the fraction before rounding, so 0.4567 becomes 45.67 and shows as 46%.
            progress.Text = Math.Round(_uploadProgress * 100) + "%";
        }
    }
}
