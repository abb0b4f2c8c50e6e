/*
 * Sets up the app when it launches. The constructor loads XAML and, in release builds, starts App
 * Center. It copies the database file name from the app settings into the application properties,
 * then builds a Unity container that holds the database context, the convention-registered classes
 * and an AutoMapper mapper. That container is exposed through the global service locator, which
 * OnStart later uses to decide whether the EULA page is shown.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Reflection;
using AutoMapper;
using CommonServiceLocator;
using Renrilio.LiftRight.Configuration;
using Renrilio.LiftRight.Mobile.Services;
using Renrilio.LiftRight.Mobile.Utility;
using Renrilio.LiftRight.Mobile.Views;
using Renrilio.LiftRight.Repository.Context;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.EntityFrameworkCore;
using Unity;
using Unity.RegistrationByConvention;
using Unity.ServiceLocation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ServiceLocatorProvider = CommonServiceLocator.ServiceLocatorProvider;

namespace Renrilio.LiftRight.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App
    {
        public App()
        {
            InitializeComponent();

            // Because of the Conditional attribute, this call is removed from any build that does
            // not define RELEASE.
            SetupAppCenter();

            // This must run before the context below is created, because the context reads the
            // dbFileName property that this step sets.
            LoadAppSettings();

            var container = new UnityContainer();

            // One context instance is registered, so every resolution in the container receives
            // that same object.
            container.RegisterInstance(
                new LiftRightContext(new DbContextOptions<LiftRightContext>(), Current.Properties["dbFileName"].ToString()));

            // On Android the platform head assembly is also scanned so its classes get registered.
            // FromMatchingInterface maps each class to its like-named interface, for example Foo
            // to IFoo.
            if (Device.RuntimePlatform == Device.Android)
                container.RegisterTypes(
                    AllClasses.FromAssemblies(Assembly.Load("Renrilio.LiftRight.Core"),
                        Assembly.Load("Renrilio.LiftRight.Mobile"), Assembly.Load("Renrilio.LiftRight.Mobile.Android"),
                        Assembly.Load("Renrilio.LiftRight.Business"), Assembly.Load("Renrilio.LiftRight.Repository")),
                    WithMappings.FromMatchingInterface);
            else
                container.RegisterTypes(
                    AllClasses.FromAssemblies(Assembly.Load("Renrilio.LiftRight.Core"),
                        Assembly.Load("Renrilio.LiftRight.Mobile"), Assembly.Load("Renrilio.LiftRight.Business"),
                        Assembly.Load("Renrilio.LiftRight.Repository")), WithMappings.FromMatchingInterface);
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile<AutoMapperProfile>())
                .CreateMapper();
            container.RegisterInstance(mapper);

            container.AddExtension(new Diagnostic());

            // From here on, ServiceLocator.Current resolves from this container, and OnStart
            // relies on that.
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));

            MainPage = new AppShell();
        }

        /// <summary>
        /// Runs when the activity starts, after the head has mapped the legacy preferences; until
        /// the EULA is accepted on its page, that page is shown over the app.
        /// </summary>
        protected override void OnStart()
        {
            if (!ServiceLocator.Current.GetInstance<SavedPreferences>().GetEulaAcceptedPreferenceValue())
            {
                MainPage.Navigation.PushModalAsync(new EulaPage());
            }
        }

        [Conditional("RELEASE")]
        private void SetupAppCenter()
        {
            AppCenter.Start("android=<android-app-secret>;" +
                            "ios=<ios-app-secret>;",
                typeof(Analytics), typeof(Crashes));
        }

        private static void LoadAppSettings()
        {
            var appSettings = new AppSettingsUtility();
            Current.Properties["dbFileName"] = appSettings.GetAppSetting("Renrilio.LiftRight.Mobile.AppSettings.xml", "dbFileName");
        }
    }
}
