using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/** Runs typed lines through the start, with the center server's stand-in on a free loopback port. */
public static class Game
{
    public static readonly string dataPath = Directory.CreateTempSubdirectory("sdk").FullName;
    public static readonly int port = FreePort();
    /** a loopback port where nothing listens */
    public static readonly int downPort = FreePort();

    static Game()
    {
        CenterServer.Start(port, "1");
        // the fixed status address goes to the stand-in too
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port, true);
        Start("");
    }

    /** What the start prints for these lines. */
    public static string Start(string lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(lines));
        try
        {
            Host.Main(new[] { dataPath });
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    private static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int free = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }
}
