// Stand-in for the phone: starts the main activity, shows its page and drives the page's WebView as
// Android's renderer does; standard input is the user ("back", or a link tapped in the WebView).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

static class Launcher
{
    static WebView webView;
    static readonly Queue<string> loads = new Queue<string>();
    static readonly List<string> history = new List<string>();

    static void Main()
    {
        var type = typeof(Launcher).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        ((Activity)Activator.CreateInstance(type)).Create(null);

        var page = Application.Current.MainPage;
        Console.WriteLine("page: " + page.GetType().Name);
        page.IsPlatformEnabled = true;
        MessagingCenter.Subscribe<Page, AlertArguments>(page, Page.AlertSignalName, (sender, alert) =>
        {
            Console.WriteLine("alert: " + alert.Title + " " + alert.Message);
            // Prints every alert and answers it with false at once, where Android shows a dialog
            // and waits for a tap.
            alert.SetResult(false);
        });

        webView = page.Descendants().OfType<WebView>().First();
        webView.EvalRequested += (sender, e) => Console.WriteLine("eval: " + e.Script);
        ((IWebViewController)webView).GoBackRequested += (sender, e) => GoBack();
        webView.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == WebView.SourceProperty.PropertyName)
                LoadSource();
        };
        LoadSource();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line == "back")
                Console.WriteLine("back: " + (page.SendBackButtonPressed() ? "handled" : "app closes"));
            else
                Load(line);
        }
    }

    static void LoadSource()
    {
        if (webView.Source is UrlWebViewSource source)
            Load(source.Url);
    }

    static void Load(string url)
    {
        loads.Enqueue(url);
        if (loads.Count > 1)
            return;
        while (loads.Count > 0)
        {
            url = loads.Peek();
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            ((IWebViewController)webView).SendNavigating(navigating);
            if (!navigating.Cancel)
            {
                history.Add(url);
                Show(WebNavigationEvent.NewPage);
            }
            loads.Dequeue();
        }
    }

    static void GoBack()
    {
        // Pops the launcher's own list of shown URLs, where Android's WebView keeps and walks its
        // own back history.
        history.RemoveAt(history.Count - 1);
        Show(WebNavigationEvent.Back);
    }

    static void Show(WebNavigationEvent navigationEvent)
    {
        var url = history[history.Count - 1];
        var controller = (IWebViewController)webView;
        controller.CanGoBack = history.Count > 1;
        Console.WriteLine("webview: " + url);
        controller.SendNavigated(new WebNavigatedEventArgs(navigationEvent, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success));
    }
}
