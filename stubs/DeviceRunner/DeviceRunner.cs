// Stand-in for the Android device's screen and touch: the device runner starts MainActivity as
// Android does (OnCreate, then the start of its lifecycle), shows the current screen as text and
// carries out input lines. Alerts and action sheets reach it through the messages Xamarin.Forms
// platforms subscribe to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Renrilio.LiftRight.Mobile.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Android
{
    public class DeviceRunner
    {
        private const string Help = "commands: type <entry> <text> | tap <target> | hold <list item> <action> | open <flyout item> | " +
                                    "answer <button> | back | camera <image file> | gallery <image file> | quit";
        private readonly List<object> _dialogs = new List<object>();
        private View _flyoutHeader;

        public static void Main(string[] args)
        {
            for (var i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--device": DeviceStandIn.Root = args[++i]; break;
                    case "--tablet": DeviceStandIn.Tablet = true; break;
                    case "--offline": DeviceStandIn.Online = false; break;
                }
            }

            var runner = new DeviceRunner();
            runner.Start();
            Console.WriteLine(Help);
            Console.Write(runner.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    runner.Do(line);
                }
                catch (Exception e)
                {
                    // An exception from a command is printed and the loop goes on, where on
                    // Android an unhandled exception in the app ends it.
                    Console.WriteLine("! " + e.Message);
                }

                Console.Write(runner.Screen());
            }
        }

        public void Start()
        {
            _ = DeviceStandIn.Root;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => _dialogs.Add(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, args) => _dialogs.Add(args));
            var activity = new MainActivity();
            activity.PerformCreate(null);
            activity.PerformStart();
            Render();
        }

        private static Shell Shell => (Shell)Application.Current.MainPage;

        public Page CurrentPage
        {
            get
            {
                var page = Shell.Navigation.ModalStack.LastOrDefault() ?? Shell.CurrentPage
                           ?? ((IShellContentController)Shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
                return page is NavigationPage navigationPage ? navigationPage.CurrentPage : page;
            }
        }

        public string Screen()
        {
            var page = CurrentPage;
            var text = new StringBuilder();
            text.AppendLine($"== {TitleOf(page)} ==");
            foreach (var item in page.ToolbarItems)
                text.AppendLine($"toolbar [{ToolbarText(item)}]");
            foreach (var view in Visible(page))
                Describe(view, text);
            text.AppendLine("flyout: " + string.Join(" | ", Shell.Items.Select(i => i.Title)));
            foreach (var view in Visible(FlyoutHeader))
                Describe(view, text);
            foreach (var dialog in _dialogs)
            {
                if (dialog is AlertArguments alert)
                    text.AppendLine($"alert {alert.Title}: {alert.Message} " + string.Join(" ", new[] { alert.Accept, alert.Cancel }.Where(b => b != null).Select(b => $"[{b}]")));
                else if (dialog is ActionSheetArguments sheet)
                    text.AppendLine($"action sheet {sheet.Title}: " + string.Join(" ", sheet.Buttons.Append(sheet.Cancel).Where(b => b != null).Select(b => $"[{b}]")));
            }

            return text.ToString();
        }

        private View FlyoutHeader
        {
            get
            {
                if (_flyoutHeader == null)
                {
                    _flyoutHeader = (View)Shell.FlyoutHeaderTemplate.CreateContent();
                    _flyoutHeader.Parent = Shell;
                }

                return _flyoutHeader;
            }
        }

        private static string TitleOf(Page page)
        {
            return Shell.GetTitleView(page) is Label label ? label.Text : page.Title;
        }

        private static string ToolbarText(ToolbarItem item)
        {
            return item.Text ?? AutomationProperties.GetName(item) ?? item.IconImageSource?.ToString();
        }

        /// <summary>The visible elements under an element, in order.</summary>
        private static IEnumerable<Element> Visible(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                    continue;
                yield return child;
                if (!(child is ListView))
                    foreach (var descendant in Visible(child))
                        yield return descendant;
            }
        }

        private static string TextOf(Element element)
        {
            switch (element)
            {
                case Label label:
                    return label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                case Button button:
                    return button.Text;
                case Image image:
                    return (image.Source as FileImageSource)?.File;
                default:
                    return null;
            }
        }

        private static string NameOf(Element element)
        {
            var scope = default(NameScope);
            for (var e = element; e != null && scope == null; e = e.Parent)
                scope = NameScope.GetNameScope(e) as NameScope;
            var names = scope == null ? null : (Dictionary<string, object>)typeof(NameScope).GetField("_names", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(scope);
            return names?.FirstOrDefault(n => n.Value == element).Key ?? AutomationProperties.GetName(element);
        }

        private void Describe(Element element, StringBuilder text)
        {
            var name = NameOf(element);
            switch (element)
            {
                case Label label when !string.IsNullOrEmpty(TextOf(label)):
                    var color = label.TextColor == Color.Default ? "" : " " + label.TextColor.ToHex();
                    text.AppendLine($"label \"{TextOf(label)}\"{color}" + (Tappable(label).Any() ? " [tap]" : ""));
                    break;
                case Entry entry:
                    text.AppendLine($"entry {Entries().IndexOf(entry) + 1} {name}: \"{entry.Text}\"");
                    break;
                case Editor editor:
                    text.AppendLine($"editor {name}: \"{editor.Text}\"");
                    break;
                case Button button:
                    text.AppendLine($"button [{button.Text}] {button.BackgroundColor.ToHex()}");
                    break;
                case Switch toggle:
                    text.AppendLine($"switch {name}: {(toggle.IsToggled ? "on" : "off")}");
                    break;
                case Image image when Tappable(image).Any():
                    text.AppendLine($"image \"{TextOf(image)}\" [tap]");
                    break;
                case Image image when image.Source is StreamImageSource:
                    text.AppendLine("image (photo)");
                    break;
                case WebView web:
                    text.AppendLine("web " + (web.Source is UrlWebViewSource url ? url.Url : Shorten(((HtmlWebViewSource)web.Source)?.Html)));
                    break;
                case ListView list:
                    var index = 0;
                    foreach (var item in (IEnumerable)list.ItemsSource ?? new object[0])
                        text.AppendLine($"item {++index}: " + string.Join(" | ", Cell(list, item).Select(TextOf).Where(t => !string.IsNullOrEmpty(t))));
                    break;
            }
        }

        private static string Shorten(string html)
        {
            var plain = Regex.Replace(Regex.Replace(html ?? "", "<[^>]+>", " "), @"\s+", " ").Trim();
            return plain.Length > 300 ? plain.Substring(0, 300) + "..." : plain;
        }

        private static IEnumerable<TapGestureRecognizer> Tappable(View view)
        {
            var spans = view is Label label && label.FormattedText != null ? label.FormattedText.Spans.SelectMany(s => s.GestureRecognizers) : new IGestureRecognizer[0];
            return view.GestureRecognizers.Concat(spans).OfType<TapGestureRecognizer>();
        }

        /// <summary>The views of an item's cell, the cell's own view first.</summary>
        private static IEnumerable<Element> Cell(ListView list, object item)
        {
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = item;
            return Visible(cell);
        }

        private List<Entry> Entries()
        {
            return Visible(CurrentPage).OfType<Entry>().ToList();
        }

        private Element Find(string target)
        {
            var page = CurrentPage;
            var found = Visible(page).Concat(Visible(FlyoutHeader)).FirstOrDefault(e =>
                target == NameOf(e) || target == TextOf(e) || (TextOf(e)?.Contains(target) == true && Tappable(e as View ?? new ContentView()).Any()));
            return found ?? (Element)page.ToolbarItems.FirstOrDefault(t => ToolbarText(t) == target)
                ?? throw new ArgumentException("Nothing to tap named " + target);
        }

        /// <summary>Carries out one input line, then runs what it queued for the main thread.</summary>
        public void Do(string line)
        {
            var parts = line.Trim().Split(' ', 2);
            var rest = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "type":
                    var typed = rest.Split(' ', 2);
                    var field = int.TryParse(typed[0], out var order) ? Entries()[order - 1] : (Element)Find(typed[0]);
                    var value = typed.Length > 1 ? typed[1] : "";
                    // Text is set in one step and Completed is never raised, where the Android
                    // keyboard changes Text key by key and raises Completed on its enter key.
                    if (field is Entry entry) entry.Text = value;
                    else ((Editor)field).Text = value;
                    break;
                case "tap":
                    Tap(rest);
                    break;
                case "hold":
                    var list = Visible(CurrentPage).OfType<ListView>().First();
                    var item = ((IEnumerable)list.ItemsSource).Cast<object>().First(i => rest.StartsWith(TextOf(Cell(list, i).First(e => TextOf(e) != null)) + " "));
                    var cell = (ViewCell)list.ItemTemplate.CreateContent();
                    cell.BindingContext = item;
                    ((IMenuItemController)cell.ContextActions.First(a => rest.EndsWith(" " + a.Text))).Activate();
                    break;
                case "open":
                    Shell.CurrentItem = Shell.Items.First(i => i.Title == rest);
                    break;
                case "answer":
                    var dialog = _dialogs.Last();
                    _dialogs.Remove(dialog);
                    if (dialog is AlertArguments alert) alert.SetResult(rest == alert.Accept);
                    else ((ActionSheetArguments)dialog).SetResult(rest);
                    break;
                case "back":
                    // As Android's back key: the top page first; a modal page that does not handle it is popped.
                    var top = Shell.Navigation.ModalStack.LastOrDefault() ?? Shell;
                    if (!top.SendBackButtonPressed() && top != Shell) Shell.Navigation.PopModalAsync();
                    break;
                case "camera":
                    DeviceStandIn.CameraImage = Path.GetFullPath(rest);
                    break;
                case "gallery":
                    DeviceStandIn.GalleryImage = Path.GetFullPath(rest);
                    break;
                default:
                    throw new ArgumentException(Help);
            }

            Render();
        }

        /// <summary>The screen shows the current page, which then has the platform behind it.</summary>
        private void Render()
        {
            // Work posted to the main thread runs only while Pump runs, whereas Android's main
            // looper runs it as it arrives.
            DeviceStandIn.Pump();
            // Set directly here, where on Android the page gets this when a renderer is made for
            // it, and its alerts wait until then.
            CurrentPage.IsPlatformEnabled = true;
            DeviceStandIn.Pump();
        }

        /// <summary>A list item by its text, else a button, label, image or toolbar item.</summary>
        private void Tap(string target)
        {
            foreach (var list in Visible(CurrentPage).OfType<ListView>())
            {
                var item = ((IEnumerable)list.ItemsSource ?? new object[0]).Cast<object>().FirstOrDefault(i => Cell(list, i).Any(e => TextOf(e) == target));
                if (item != null)
                {
                    // Only SelectedItem is set, so ItemSelected can be raised but ItemTapped is
                    // not, though a tap on an Android list raises it too, even on an item already
                    // selected.
                    list.SelectedItem = item;
                    return;
                }
            }

            switch (Find(target))
            {
                case Button button:
                    ((IButtonController)button).SendClicked();
                    break;
                case ToolbarItem item:
                    ((IMenuItemController)item).Activate();
                    break;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    break;
                case View view:
                    // Every tap recognizer of the view and of its spans fires, whatever its
                    // NumberOfTapsRequired, where on Android only the span under the finger fires,
                    // and only after the required number of taps.
                    foreach (var tap in Tappable(view).ToList())
                        tap.SendTapped(view);
                    break;
            }
        }
    }
}
