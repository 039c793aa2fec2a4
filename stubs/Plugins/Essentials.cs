// Stand-in for Xamarin.Essentials, whose served build throws off a phone: the version from the app's
// AndroidManifest.xml, and the dialer and browser written to standard output.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string VersionString =>
            (string)XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root
                .Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android"));
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            Console.WriteLine("dialer: " + number);
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine("browser: " + new Uri(uri).OriginalString);
            return Task.CompletedTask;
        }
    }
}
