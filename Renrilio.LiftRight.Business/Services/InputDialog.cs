/*
 * Shows a modal page that asks for a lift name and returns a task that completes when the user
 * answers. InputBox reads three theme colours from the application resources, builds labels, an
 * Entry and Ok and Cancel buttons, and pushes the page modally. A single TaskCompletionSource
 * links the buttons to the returned task: Ok completes it with the Entry text and Cancel completes
 * it with null, and either one then pops the page.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Renrilio.LiftRight.Business.Services
{
    public class InputDialog
    {
        public Task<string> InputBox(INavigation navigation)
        {
            // TryGetValue leaves the out variable null when a key is missing. The checks below
            // rely on that null, and the casts to Color assume any value found is a Color.
            Application.Current.Resources.TryGetValue("TextPrimary", out object textColor);
            Application.Current.Resources.TryGetValue("EntryBackground", out object entryBackColor);
            Application.Current.Resources.TryGetValue("BackgroundPrimary", out object pageBackColor);

            var tcs = new TaskCompletionSource<string>();

            if (textColor == null || entryBackColor == null)
            {
                return tcs.Task;
            }

            var lblTitle = new Label
            {
                Text = "Save Lift",
                HorizontalOptions = LayoutOptions.Start,
                FontAttributes = FontAttributes.Bold,
                TextColor = (Color)textColor
            };

            var lblMessage = new Label
            {
                Text = "Enter name for this lift:",
                TextColor = (Color)textColor
            };

            var txtInput = new Entry
            {
                Text = "",
                WidthRequest = 250,
                TextColor = (Color) textColor,
                BackgroundColor = (Color)entryBackColor
            };

            // Clicking Ok finishes the task with the entered text.
            var okButton = new Button { Text = "Ok", WidthRequest = 100, HeightRequest = 44 };
            okButton.Clicked += async (s, e) =>
                {
                    var result = txtInput.Text;
                    // TrySetResult succeeds only for the first button press. A second tap, or Ok
                    // after Cancel, does not pop a second page. The text may be an empty string if
                    // nothing was typed.
                    if (tcs.TrySetResult(result)) await navigation.PopModalAsync();
                };

            // Cancel completes the task with null and then pops the page; a second click finds the
            // task completed and does neither.
            var cancelButton = new Button { Text = "Cancel", WidthRequest = 100, HeightRequest = 44 };
            cancelButton.Clicked += async (s, e) =>
                {
                    if (tcs.TrySetResult(null)) await navigation.PopModalAsync();
                };

            var buttonsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = {
                    cancelButton,
                    okButton
                }
            };

            var layout = new StackLayout
            {
                Padding = new Thickness(0, 40, 0, 0),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,

                Orientation = StackOrientation.Vertical,
                Children =
                {
                    lblTitle,
                    lblMessage,
                    txtInput,
                    buttonsLayout
                }
            };

            var page = new ContentPage();
            
            // Unlike the text and entry colours, the page background is optional; without it the
            // page keeps its default colour.
            if (pageBackColor != null)
            {
                page.BackgroundColor = (Color) pageBackColor;
            }

            page.Content = layout;
            // The push is started without awaiting it, so focus is requested and the task is
            // returned at once. The caller's await finishes only when one of the buttons completes
            // the task.
            navigation.PushModalAsync(page);

            txtInput.Focus();

            return tcs.Task;
        }
    }
}
