// Test helpers: the "Unity" collection (the Unity world is global state) and a listener on
// 127.0.0.1 that plays the game server for NetHelper.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Unity", DisableParallelization = true)]
public class UnityCollection
{
}

public sealed class TestServer : IDisposable
{
    readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
    Task<TcpClient> mAccept;
    TcpClient mClient;
    StreamReader mReader;
    StreamWriter mWriter;

    public TestServer()
    {
        mListener.Start();
    }

    public int Port => ((IPEndPoint)mListener.LocalEndpoint).Port;

    // Takes the next client connection (a reconnect replaces the current one); false on timeout.
    public bool WaitConnect(int timeoutMs = 5000)
    {
        mAccept ??= mListener.AcceptTcpClientAsync();
        if (!mAccept.Wait(timeoutMs)) return false;
        mClient?.Dispose();
        mClient = mAccept.Result;
        mAccept = null;
        mReader = new StreamReader(mClient.GetStream());
        mWriter = new StreamWriter(mClient.GetStream()) { AutoFlush = true, NewLine = "\n" };
        return true;
    }

    // The next line the client sent, or null on timeout.
    public string WaitLine(int timeoutMs = 5000)
    {
        if (mClient == null && !WaitConnect(timeoutMs)) return null;
        mClient.ReceiveTimeout = timeoutMs;
        try
        {
            return mReader.ReadLine();
        }
        catch (IOException)
        {
            return null;
        }
    }

    public void Send(string line)
    {
        if (mClient == null) WaitConnect();
        mWriter.WriteLine(line);
    }

    public void Dispose()
    {
        mClient?.Dispose();
        mListener.Stop();
    }
}
