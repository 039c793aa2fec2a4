using OneSignalSDK.Xamarin;
using Xamarin.Forms;

namespace ValviTo
{
    public partial class App : Xamarin.Forms.Application
    {
        public App ()
        {
            // InitializeComponent must run first so resources declared in App.xaml exist before
            // MainPage is built.
            InitializeComponent();
            
            MainPage = new MainPage();
            
            OneSignal.Default.Initialize("ONESIGNAL_APP_ID");

            // Prompt for push on iOS
            OneSignal.Default.PromptForPushNotificationsWithUserResponse();
            // On Android, Resize shrinks the window when the keyboard opens, so focused input
            // fields stay visible.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.SetWindowSoftInputModeAdjust(Current, Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
        }

        protected override void OnStart ()
        {
            // Handle when your app starts
        }

        protected override void OnSleep ()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume ()
        {
            // Handle when your app resumes
        }
    }
}
