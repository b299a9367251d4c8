using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// The TCP connection to the game server, one JSON line per command each way. A reader thread
/// queues each received line into LobbyManager.MessageCache. A reply missing TIME_OUT seconds
/// after SetCheckTimeOut, or RequsetScoketReConnect, closes and reopens the connection, and then
/// GameManager sends the room back in.
/// </summary>
public static class NetHelper
{
    public const float TIME_OUT = 10f;

    private static string sHost;
    private static int sPort;
    private static TcpClient sClient;
    private static StreamWriter sWriter;
    // When the wait for a reply began (Time.realtimeSinceStartup); below zero when no reply is
    // awaited. Each received line ends the wait.
    private static volatile float sCheckTime = -1f;

    public static void Connect(string host, int port)
    {
        sHost = host;
        sPort = port;
        sCheckTime = -1f;
        Open();
    }

    /// <summary>
    /// Sends the json as one line; the callers' flag changes nothing here.
    /// </summary>
    public static void SendCommand(string json, bool flag)
    {
        if (sWriter == null)
        {
            Debug.LogError("Not connected, command dropped: " + json);
            return;
        }
        try
        {
            sWriter.WriteLine(json);
        }
        catch (IOException e)
        {
            Debug.LogError("Send failed: " + e.Message);
        }
    }

    /// <summary>
    /// Starts the wait for a reply from the given time.
    /// </summary>
    public static void SetCheckTimeOut(float time)
    {
        sCheckTime = time;
    }

    public static void RequsetScoketReConnect()
    {
        try
        {
            Open();
        }
        catch (Exception e)
        {
            Debug.LogError("Reconnect failed: " + e.Message);
            return;
        }
        LMMonoSingleton<GameManager>.GetInstance().OnReConnected();
    }

    /// <summary>
    /// Reconnects when the awaited reply is late; run each frame on the main thread
    /// (LobbyManager.Update).
    /// </summary>
    public static void CheckTimeOut()
    {
        if (sCheckTime >= 0f && Time.realtimeSinceStartup - sCheckTime > TIME_OUT)
        {
            sCheckTime = -1f;
            RequsetScoketReConnect();
        }
    }

    static void Open()
    {
        if (sClient != null)
        {
            sClient.Close();
            sClient = null;
            sWriter = null;
        }
        sClient = new TcpClient(sHost, sPort);
        NetworkStream stream = sClient.GetStream();
        sWriter = new StreamWriter(stream);
        sWriter.NewLine = "\n";
        sWriter.AutoFlush = true;
        StreamReader reader = new StreamReader(stream);
        List<object> cache = LMMonoSingleton<LobbyManager>.GetInstance().MessageCache;
        Thread thread = new Thread(() => ReadLines(reader, cache));
        thread.IsBackground = true;
        thread.Start();
    }

    static void ReadLines(StreamReader reader, List<object> cache)
    {
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                sCheckTime = -1f;
                lock (cache)
                {
                    cache.Add(line);
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
