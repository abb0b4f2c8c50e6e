/*
 * Sets up the app's shell page. It first merges a phone or tablet style dictionary into the
 * application resources, then loads the shell's XAML. Next it runs a one-time legacy database
 * conversion, gated by a saved preference. It then picks the home page template by device idiom
 * and clears the stored current lift id.
 */
using CommonServiceLocator;
using Renrilio.LiftRight.Business;
using Renrilio.LiftRight.Business.Utility;
using Renrilio.LiftRight.Core.Enums;
using Renrilio.LiftRight.Core.Models;
using Renrilio.LiftRight.Mobile.Services;
using Renrilio.LiftRight.Mobile.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Renrilio.LiftRight.Mobile
{
	public partial class AppShell : Shell
	{
		private SavedPreferences _savedPreferences;
		public AppShell()
		{
			// Runs before InitializeComponent so resources looked up while the shell's XAML loads
			// already include the idiom styles.
			SetCorrectResourceDictionary();
			InitializeComponent();
			ValidateDatabaseConversion();
			LiftsPage.ContentTemplate = new DataTemplate(typeof(LiftsPage));

			// forcing HomeView content only when creating the app,not every time we navigate with shell
			if (Device.Idiom == TargetIdiom.Tablet)
			{
				Routing.RegisterRoute("TabletView", typeof(TabletView));
				HomeView.ContentTemplate = new DataTemplate(typeof(TabletView));
			}
			else
			{
				HomeView.ContentTemplate = new DataTemplate(typeof(NewLiftPage));
			}

			ServiceLocator.Current.GetInstance<SavedPreferences>().SetCurrentLiftIdValue("");
		}
		private void SetCorrectResourceDictionary()
		{
			ResourceDictionary appResources = Application.Current.Resources;
			var fileName = Device.Idiom == TargetIdiom.Tablet ? "Views/Styles/TabletLiftRightStyles.xaml" : "Views/Styles/PhoneLiftRightStyles.xaml";

			// Source can only be set from XAML, so the idiom's dictionary is loaded and merged last,
			// where its styles win.
			var idiomDictionary = new ResourceDictionary();
			idiomDictionary.SetAndLoadSource(new System.Uri(fileName, System.UriKind.Relative), fileName, typeof(AppShell).Assembly, null);
			appResources.MergedDictionaries.Add(idiomDictionary);
			Application.Current.Resources = appResources;
		}

		private void ValidateDatabaseConversion()
		{
			_savedPreferences = ServiceLocator.Current.GetInstance<SavedPreferences>();
			// Conversion runs only while the flag is false. Convert's result is stored as the
			// flag, so a false result leaves it unset and the conversion is retried on the next
			// start.
			if (!_savedPreferences.GetLegacyDBConversionCompletedPreferenceValue())
			{
				var legacyDatabaseConverter = new LegacyDatabaseConverter(ServiceLocator.Current.GetInstance<LiftSaver>());
				_savedPreferences.SetLegacyDBConversionCompletedPreferenceValue(legacyDatabaseConverter.Convert());
			}
		}

		/// <summary>
		/// Opens a fixed external web address through the platform launcher; the returned task is
		/// not awaited.
		/// </summary>
		private void LogoTapped(object sender, System.EventArgs args)
		{
			Launcher.OpenAsync(new System.Uri("http://www.insurer.example"));
		}
	}
}
