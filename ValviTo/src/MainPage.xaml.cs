/*
 * Hosts a web menu in a WebView whose start address is built from a subdomain, the platform name
 * and the app version. The navigation handler sends phone links to the dialer and opens addresses
 * containing "correios" in the system browser. It also reloads store pages with origin and version
 * query parameters added. After a page loads, the push device id is passed once to page script,
 * and the back button walks WebView history.
 */
using System;
using System.Dynamic;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OneSignalSDK.Xamarin;

using Xamarin.Essentials;
namespace ValviTo
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class MainPage : ContentPage
    {



        /// <summary>
        /// Stays null on platforms other than iOS and Android, so the query then carries an empty
        /// Origem value.
        /// </summary>
        public string Plataforma { get; set; }
        public string urlCardapio = "galravikpizzaria";
        public string urlMeldaNia = "meldania.example";
        public string urlMeldaNiaLojas = "app.meldania.example/lojas/";

        public string urlMeldaNiaSandbox = "https://sandbox-meldaniaapp.restaurant-host.example/";
        public MainPage()
        {
            InitializeComponent();


            if(Device.RuntimePlatform == "iOS")
                Plataforma = "Apple";
            
            if(Device.RuntimePlatform == "Android")
                Plataforma = "Android";
     

            {

                // With Plataforma "Android" and version 1.2, the query becomes
                // "?Origem=Android&v=1.2".
                Webview.Source = "https://" + urlCardapio + "." + urlMeldaNia + "?Origem=" + Plataforma + "&v=" + AppInfo.VersionString;

            }


        }
     
        private void OnNavigating(object sender, WebNavigatingEventArgs s)
        {
            if (Device.RuntimePlatform == "Android")
                if (s.Url.ToLower().StartsWith("tel:"))
                {
                    PhoneDialer.Open(s.Url);
                    s.Cancel = true;
                }



            if (Device.RuntimePlatform == "iOS")
                if (s.Url.ToLower().StartsWith("tel:"))
                {
                    // On iOS the four-character "tel:" prefix is stripped before dialing, while
                    // Android receives the whole URI.
                    PhoneDialer.Open(s.Url.Remove(0,4));
                    s.Cancel = true;
                }

 

            if (s.Url.Contains("correios"))
            {
                try
                {
                    OpenBrowser(s.Url);
                    s.Cancel = true;
                }
                catch (Exception e)
                {

                }

                s.Cancel = true;
            }

            // The Origem check prevents endless reloads, because the rewritten address contains
            // Origem and passes through on its own navigation. The separator is "&" when a query
            // already exists.
            if (s.Url.Contains("lojas") && !s.Url.Contains("Origem"))
            {
                Webview.Source = s.Url + (s.Url.Contains("?") ? "&" : "?") + "Origem=" + Plataforma + "&v=" + AppInfo.VersionString;
                s.Cancel = true;
            }


        }
        /// <summary>
        /// Errors surface as an alert here and do not reach the caller.
        /// </summary>
        private async void OpenBrowser(string url)

        {

            try
            {
                await Browser.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
            }

            catch (Exception e)
            {
                await DisplayAlert("Erro : ", e.Message, "Ok");
            }

        }
        private void OnNavigated(object sender, WebNavigatedEventArgs s)
        {
            try
            {
                // The id can be empty before push registration completes, and then the handler
                // stays subscribed and retries on the next load.
                var userId = OneSignal.Default.DeviceState.userId;

                if(!string.IsNullOrWhiteSpace(userId))
                {
                    Webview.Eval("setCookieId('" + userId + "')");
                    Webview.Navigated -= OnNavigated;
                }
            }
            catch(Exception e)
            {

            }
            
        }

        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();

            // The back press is consumed even without history, so the page is not closed by it.
            if(Webview.CanGoBack)
            {
                Webview.GoBack();
                return true;
            }

            base.OnBackButtonPressed();
            return true;
        }
    }
}
