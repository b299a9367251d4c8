// Stand-in for the game server (not the server): listens on a port of 127.0.0.1, prints each line a
// client sends to stdout, and sends each line typed on its own stdin to the connected client (the
// newest one). It has no game rules and no canned answers: whoever drives it plays the server.
// Usage: dotnet run --project stubs/GameServer -- PORT
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class Program
{
    static readonly object sLock = new object();
    static StreamWriter sClient;

    static int Main(string[] args)
    {
        int port;
        if (args.Length != 1 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: GameServer PORT");
            return 2;
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.Error.WriteLine("listening on 127.0.0.1:" + port);
        new Thread(() => Accept(listener)) { IsBackground = true }.Start();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            lock (sLock)
            {
                if (sClient == null)
                {
                    Console.Error.WriteLine("no client connected; not sent: " + line);
                    continue;
                }
                try
                {
                    sClient.WriteLine(line);
                }
                catch (IOException e)
                {
                    Console.Error.WriteLine("send failed: " + e.Message);
                }
            }
        }
        // Input closed: keep serving the client until the process is stopped.
        Console.Error.WriteLine("input closed; still listening");
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    static void Accept(TcpListener listener)
    {
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            StreamWriter writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\n" };
            lock (sLock)
            {
                sClient = writer;
            }
            Console.Error.WriteLine("client connected");
            new Thread(() => Read(new StreamReader(stream), writer)) { IsBackground = true }.Start();
        }
    }

    static void Read(StreamReader reader, StreamWriter writer)
    {
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                Console.WriteLine(line);
            }
        }
        catch (IOException)
        {
        }
        lock (sLock)
        {
            if (sClient == writer)
            {
                sClient = null;
            }
        }
        Console.Error.WriteLine("client disconnected");
    }
}
