using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's socket client against the game-server stand-in, all on 127.0.0.1.
/// </summary>
public class NetTests
{
    static NetManager net;
    static TopControllerForMenu top;

    /// <summary>A scene holding the client (pointed at the port) and the menu's rank panel (closed).</summary>
    static void BuildScene(int port)
    {
        Engine.Reset(Path.Combine(Path.GetTempPath(), "gnet-" + Guid.NewGuid().ToString("N")));
        GameDataController.tag_MenuTopLoadFinished = false;
        Engine.BeginScene();
        net = new GameObject("NetManager").AddComponent<NetManager>();
        net.port = port;
        GameObject panel = new GameObject("TopForMenu");
        panel.SetActive(false);
        top = panel.AddComponent<TopControllerForMenu>();
        Engine.EndScene();
    }

    /// <summary>Runs frames until done, for at most three seconds of real time (the replies come on another thread).</summary>
    static void FrameUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 3000)
        {
            Engine.Frame();
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void WithoutServerTheRankPanelShowsBadNetAfterItsTimeout()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int freePort = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BuildScene(freePort);

        top.gameObject.SetActive(true); // opens the rank panel, which connects and asks for the list
        Thread.Sleep(200); // the refused connect ends in real time
        Engine.Run(11f); // the panel gives up after ten seconds

        Assert.False(net.ifIsInit());
        Assert.True(top.txGetWorldDataFail.gameObject.activeSelf);
        Assert.Equal(LanguageController.GetText("tx_code_BadNet"), top.txGetWorldDataFail.text);
        Assert.True(top.btnWorldReconnect.gameObject.activeSelf);
    }
}
