using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net;
using System.Net.Sockets;
using Microsoft.Phone.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the app on the phone's own entry, types the action lines and reads what the phone printed.
public class MainPageTests
{
    internal static string Run( string actions )
    {
        TextReader input = Console.In;
        TextWriter output = Console.Out, printed = new StringWriter( );
        Console.SetIn(new StringReader(actions));
        Console.SetOut(printed);
        try { Host.Main( ); }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        return printed.ToString( );
    }

    // The stand-in web services, started once on a free port; the phone's requests go to them as to a proxy.
    static readonly Lazy<int> web = new Lazy<int>(( ) =>
    {
        // Listening on port 0 lets the system pick a free port; the probe stops at once so the web
        // services can bind that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start( );
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop( );
        WebServices.Start(port);
        return port;
    });

    internal static void UseStandInWeb( ) => WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + web.Value);

    static object SoundSetting => IsolatedStorageSettings.ApplicationSettings["SoundSetting"];

    [Fact]
    public void FirstStartShowsMainPageAndStoresSoundOff( )
    {
        IsolatedStorageFile.GetUserStoreForApplication( ).Remove( );
        string printed = Run("");
        Assert.StartsWith("== 有道词典.MainPage", printed);
        // Assert.Equal compares as objects here, so the stored value must be the boolean false; a
        // string such as "False" would fail.
        Assert.Equal(false, SoundSetting);
    }

    [Fact]
    public void SoundSettingOkStoresOnCancelOffOtherKeepsAndLaterStartsReadIt( )
    {
        IsolatedStorageFile.GetUserStoreForApplication( ).Remove( );
        Assert.Contains("[声音设置] 打开提示音？", Run("bar 声音\nok\n"));
        Assert.Equal(true, SoundSetting);
        // An answer other than ok or cancel gives MessageBoxResult.None, and the setting keeps its
        // earlier true.
        Run("bar 声音\nlater\n");
        Assert.Equal(true, SoundSetting);
        Run("bar 声音\ncancel\n");
        Assert.Equal(false, SoundSetting);
        Run("");
        Assert.Equal(false, SoundSetting);
    }

    [Fact]
    public void LookUpLoadsTheDictionaryPage( )
    {
        UseStandInWeb( );
        string printed = Run("type textBox1 hello\nkey textBox1 Enter\nshow\n");
        Assert.Contains("webBrowser1: WebBrowser, opacity 1, http://dict.youdao.com/m/search?q=hello, page \"hello\"", printed);
        Assert.Contains("Bar1: ProgressBar, opacity 0\n", printed);
    }

    [Fact]
    public void LookUpWithNoNetworkReportsIt( )
    {
        WebRequest.DefaultWebProxy = null;
        string printed = Run("type textBox1 hello world\nkey textBox1 Enter\nshow\n");
        Assert.Contains("[无法连接到网络。]", printed);
        Assert.Contains("webBrowser1: WebBrowser, opacity 0, http://dict.youdao.com/m/search?q=hello%20world, page \"\"", printed);
        Assert.Contains("Bar1: ProgressBar, opacity 0\n", printed);
    }

    [Fact]
    public void BlankWordAsksForOneAndLooksNothingUp( )
    {
        // The first Enter comes on an empty box; then Split(' ', 3) leaves the three spaces after
        // the separator as the text, so both attempts are refused, which the count of two prompts
        // checks.
        string printed = Run("key textBox1 Enter\ntype textBox1    \nkey textBox1 Enter\nshow\n");
        Assert.Equal(2, printed.Split("[请输入要查询的词。]").Length - 1);
        Assert.Contains("webBrowser1: WebBrowser, opacity 0\n", printed);
    }

    [Fact]
    public void ClearEmptiesTheBox( )
    {
        Assert.Contains("textBox1: TextBox, opacity 1, \"\"", Run("type textBox1 hello\ntap button2\nshow\n"));
    }

    [Fact]
    public void AboutShowsTheVersion( )
    {
        Assert.Contains("[有道词典 1.3.1]", Run("bar 关于\n"));
    }
}
