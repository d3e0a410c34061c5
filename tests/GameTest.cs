// Test helpers: each test starts from cleared PlayerPrefs with the example's scenes, drives the game with the
// example's commands and frames, and reads what it prints. The engine's state is global, as in Unity, so the
// tests run one at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly StringWriter log = new StringWriter();
    protected readonly List<string> loads = new List<string>();
    readonly TextWriter oldOut = Console.Out, oldError = Console.Error;

    static GameTest()
    {
        Scenes.Register();
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        AudioListener.pause = false;
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        // No request leaves the machine: without a test's own server, the proxy is a closed loopback port.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + FreePort());
        Console.SetOut(output);
        Console.SetError(log);
        Player.SceneLoaded += loads.Add;
    }

    public virtual void Dispose()
    {
        Player.SceneLoaded -= loads.Add;
        Console.SetOut(oldOut);
        Console.SetError(oldError);
    }

    protected static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Loads the scene and plays its first frame.</summary>
    protected static void Start(string scene)
    {
        Player.Start(scene);
        Player.Frame();
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    protected static void Tap(GameObject target)
    {
        Player.Tap(target.transform.position.x, target.transform.position.y);
    }

    /// <summary>Plays frames until the condition holds, for at most the given seconds of game time.</summary>
    protected static void WaitFor(Func<bool> condition, float seconds)
    {
        for (float t = 0; !condition(); t += Player.frameTime)
        {
            Assert.True(t < seconds, "still waiting after " + seconds + " s");
            Player.Frame();
        }
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static int Count(string name)
    {
        return Player.Objects.Count(o => o.name == name);
    }

    protected static int Int(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
}
