/*
 * Drives the built Android head end to end. Run starts it as a child process, feeds lines as the
 * user on its standard input, and returns what it printed. Most tests skip the three start lines:
 * the page, the menu and the push-id eval. The last test instead builds SemConexao pages in this
 * process and taps their retry button twice: once with this machine's network and once from a
 * thread moved into its own network namespace.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xamarin.Forms;
using Xunit;

public class AppTests
{
    const string Menu = "webview: https://galravikpizzaria.meldania.example?Origem=Android&v=1.0";

    // Runs the app with the user's lines on its standard input; returns what it printed.
    static string[] Run(string input)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ValviTo.Droid.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using var app = Process.Start(start);
        app.StandardInput.Write(input);
        // Closing input ends the launcher's read loop, so the process exits. Output is read to the
        // end before waiting, so a full pipe cannot stall the child.
        app.StandardInput.Close();
        var output = app.StandardOutput.ReadToEnd();
        app.WaitForExit();
        // Removing empty entries drops the blank left after the final newline.
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void StartOpensTheMenuAndHandsThePushIdOnce()
    {
        var lines = Run("https://galravikpizzaria.meldania.example/pedido\n");
        Assert.Equal(new[] { "page: MainPage", Menu }, lines.Take(2));
        // A GUID is 36 hex digits and dashes. Only the order page follows, so the eval happens
        // once.
        Assert.Matches(@"^eval: setCookieId\('[0-9a-f-]{36}'\)$", lines[2]);
        Assert.Equal(new[] { "webview: https://galravikpizzaria.meldania.example/pedido" }, lines.Skip(3));
    }

    [Fact]
    public void PhoneLinksGoToTheDialer()
    {
        // Both the lowercase and the uppercase scheme reach the dialer, and neither prints a
        // webview line.
        Assert.Equal(new[] { "dialer: tel:1234", "dialer: TEL:5678" }, Run("tel:1234\nTEL:5678\n").Skip(3));
    }

    [Fact]
    public void TrackingLinksGoToTheBrowserAndABadOneShowsTheError()
    {
        var lines = Run("https://rastreio.example/correios?c=1\ncorreios\n").Skip(3).ToArray();
        Assert.Equal("browser: https://rastreio.example/correios?c=1", lines[0]);
        // "correios" is not an absolute URI, so opening it fails and the app shows an alert. Two
        // lines in all means neither link opened in the WebView.
        Assert.StartsWith("alert: Erro : ", lines[1]);
        Assert.Equal(2, lines.Length);
    }

    [Fact]
    public void StoreLinksGetThePlatformOnce()
    {
        // lojas/7 gets ?Origem=Android&v=1.0. lojas/9 already has a query, so it gets
        // &Origem=Android&v=1.0 instead. lojas/8 already names Origem, so it is left as it is.
        var lines = Run("https://app.meldania.example/lojas/7\nhttps://app.meldania.example/lojas/8?Origem=Android\nhttps://app.meldania.example/lojas/9?x=1\n");
        Assert.Equal(new[]
        {
            "webview: https://app.meldania.example/lojas/7?Origem=Android&v=1.0",
            "webview: https://app.meldania.example/lojas/8?Origem=Android",
            "webview: https://app.meldania.example/lojas/9?x=1&Origem=Android&v=1.0"
        }, lines.Skip(3));
    }

    [Fact]
    public void BackReturnsToThePageBeforeAndIsAlwaysHandled()
    {
        var lines = Run("https://galravikpizzaria.meldania.example/pedido\nback\nback\n");
        // Skip(4) passes the start lines and the order page. The first back returns to the menu;
        // the second, with no page before it, is still reported handled.
        Assert.Equal(new[] { Menu, "back: handled", "back: handled" }, lines.Skip(4));
    }

    [DllImport("libc")]
    static extern int unshare(int flags);

    // Taps the retry button of a SemConexao held in a NavigationPage; returns that host.
    static NavigationPage Retry()
    {
        // The stub Init ignores both arguments, so nulls suffice to set up platform services
        // without the launcher.
        Forms.Init(null, null);
        var page = new ValviTo.SemConexao();
        var host = new NavigationPage(page);
        ((IButtonController)((StackLayout)page.Content).Children.OfType<Button>().Single()).SendClicked();
        Assert.NotSame(page, host.CurrentPage);
        return host;
    }

    [Fact]
    public void RetryOpensTheMenuOnlineAndReplacesItselfOffline()
    {
        var online = Retry();
        Assert.Equal(2, online.Navigation.NavigationStack.Count);
        Assert.IsType<ValviTo.MainPage>(online.CurrentPage);
        NavigationPage offline = null;
        // 0x40000000 is Linux's CLONE_NEWNET. unshare moves only this thread into a new network
        // namespace, and the assert fails where the process may not do so. Join makes the result
        // visible before the checks.
        var thread = new Thread(() => { Assert.Equal(0, unshare(0x40000000)); offline = Retry(); });
        thread.Start();
        thread.Join();
        // Offline, retry replaces itself with a fresh SemConexao instead of pushing a page.
        Assert.Single(offline.Navigation.NavigationStack);
        Assert.IsType<ValviTo.SemConexao>(offline.CurrentPage);
    }
}
