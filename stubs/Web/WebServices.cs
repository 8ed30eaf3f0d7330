// Stand-in for the two web services that the app calls, which can't be had here. The phone reaches them through
// the standard proxy setting (http_proxy=http://127.0.0.1:8080), so the app's addresses stay as the code names them.
// - The dictionary's mobile page (http://dict.youdao.com/m/search?q=WORD): there is no dictionary here, so the
//   answer is an HTML page that shows WORD.
// - The translation service (http://api.microsofttranslator.com/V2/Http.svc/Translate?...&to=T&text=X): it needs a
//   key and translates, so the answer is the service's reply form with "[T] X", which shows what was asked.
// - Anything else: 404.
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

public static class WebServices
{
    public static void Main( string[] args )
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        Start(port);
        Console.WriteLine("The stand-in web services answer on port " + port + "; Ctrl+C ends them.");
        Thread.Sleep(Timeout.Infinite);
    }

    public static void Start( int port )
    {
        var listener = new HttpListener( );
        listener.Prefixes.Add("http://+:" + port + "/");
        listener.Start( );
        var thread = new Thread(( ) => { while (true) Answer(listener.GetContext( )); });
        thread.IsBackground = true;
        thread.Start( );
    }

    static void Answer( HttpListenerContext context )
    {
        Uri url = context.Request.Url;
        var query = context.Request.QueryString;
        string body = "", type = "text/plain; charset=utf-8";
        if (url.Host == "dict.youdao.com" && url.AbsolutePath == "/m/search")
        {
            string word = WebUtility.HtmlEncode(query["q"]);
            body = "<html><body><h1>" + word + "</h1></body></html>";
            type = "text/html; charset=utf-8";
        }
        else if (url.Host == "api.microsofttranslator.com" && url.AbsolutePath == "/V2/Http.svc/Translate")
        {
            body = "<string xmlns=\"http://schemas.microsoft.com/2003/10/Serialization/\">"
                + SecurityElement.Escape("[" + query["to"] + "] " + query["text"]) + "</string>";
            type = "application/xml; charset=utf-8";
        }
        else context.Response.StatusCode = 404;
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.ContentType = type;
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close( );
    }
}
