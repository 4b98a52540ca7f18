// Stand-in for the game's center server and its status service (a game's server is not
// rebuilt): order numbers, the pay status and recharge reports. It also takes the requests that
// a run sends to it as a proxy. Usage: CenterServer PORT [STATUS]
using System;
using System.Net;
using System.Text;
using System.Threading;

public class CenterServer
{
    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]), args.Length > 1 ? args[1] : "1");
        Console.WriteLine("center server on port " + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    /** Listens on http://+:port/ and answers on a thread of its own; status is the pay mode. */
    public static HttpListener Start(int port, string status)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://+:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request, status));
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    private static string Answer(HttpListenerRequest request, string status)
    {
        string path = request.Url.AbsolutePath, r = request.QueryString["r"];
        string order = Guid.NewGuid().ToString("N");
        if (path == "/jalsalor/api/pay_callback.php" && r == "vivo")
            return "{\"orderNumber\": \"" + order + "\", \"accessKey\": \"" + Guid.NewGuid().ToString("N") + "\"}";
        if ((path == "/jalsalor/api/pay_callback.php" && r == "quxun" && request.QueryString["getOrderId"] == "1")
            || (path == "/jalsalor/api/quxun_callback.php" && request.QueryString["getOrderId"] == "2"))
            return "{\"orderId\": \"" + order + "\"}";
        if ((path == "/jalsalor/center/api.php" && r == "paypackage") || path == "/DataAnalysis/parameter/sdkStatus")
            return "{\"status\": " + status + "}";
        return "recharge serverFlag=" + request.QueryString["serverFlag"] + " market=" + request.QueryString["market"];
    }
}
