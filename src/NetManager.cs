/*
 * The game's socket client for the game server: one TCP connection to host:port, messages framed by
 * JsonTools as ["name",{body}], one per line in UTF-8. A background thread reads the replies into a
 * queue; Update hands each on, on the main thread, to the receivers registered for its name.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;

public class NetManager : MonoBehaviour
{
    public static NetManager instance;

    public string host = "127.0.0.1";
    public int port = 7310;

    private readonly object sync = new object();
    private TcpClient socket;
    private StreamWriter writer;
    private volatile bool isInit = false;
    private TcpClient pending;
    private Task connecting;
    private readonly ConcurrentQueue<string> replies = new ConcurrentQueue<string>();
    private readonly Dictionary<string, List<IRecieveFromServer>> receivers = new Dictionary<string, List<IRecieveFromServer>>();

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Hands the replies that arrived since the last frame to their receivers.
    /// </summary>
    void Update()
    {
        string line;
        while (replies.TryDequeue(out line))
        {
            List<IRecieveFromServer> list;
            if (!receivers.TryGetValue(JsonTools.GetFuncName(line), out list))
            {
                continue;
            }
            string funcBody = JsonTools.GetFuncBody(line);
            // A receiver may unregister while it handles the reply.
            foreach (IRecieveFromServer item in list.ToArray())
            {
                item.OnRecieve(funcBody);
            }
        }
    }

    void OnDestroy()
    {
        SocketQuit();
    }

    /// <summary>
    /// Connects without blocking the frame loop. A call while a connect is under way waits for it;
    /// on failure the manager stays not inited.
    /// </summary>
    public IEnumerator InitSocket()
    {
        if (isInit)
        {
            yield break;
        }
        if (connecting == null)
        {
            SocketQuit();
            pending = new TcpClient();
            connecting = pending.ConnectAsync(host, port);
        }
        Task task = connecting;
        while (!task.IsCompleted)
        {
            yield return null;
        }
        // The first caller to see the connect end takes it on (the next call does, if every
        // waiting coroutine was stopped).
        if (connecting == task)
        {
            FinishConnect();
        }
    }

    private void FinishConnect()
    {
        TcpClient client = pending;
        Task task = connecting;
        pending = null;
        connecting = null;
        if (task.IsFaulted || !client.Connected)
        {
            Debug.Log("Connect to server fail: " + host + ":" + port);
            client.Close();
            return;
        }
        lock (sync)
        {
            socket = client;
            writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
            writer.NewLine = "\n";
            writer.AutoFlush = true;
            isInit = true;
        }
        Thread reader = new Thread(() => ReadReplies(client));
        reader.IsBackground = true;
        reader.Start();
    }

    /// <summary>
    /// Runs on the reader thread until the connection ends, then marks this connection gone.
    /// </summary>
    private void ReadReplies(TcpClient client)
    {
        try
        {
            StreamReader reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    replies.Enqueue(line.Trim());
                }
            }
        }
        catch (IOException) { }
        catch (System.ObjectDisposedException) { }
        lock (sync)
        {
            if (socket == client)
            {
                isInit = false;
            }
        }
    }

    public bool ifIsInit()
    {
        return isInit;
    }

    public void SetIsInItFalse()
    {
        isInit = false;
    }

    public void SocketQuit()
    {
        lock (sync)
        {
            isInit = false;
            if (socket != null)
            {
                socket.Close();
                socket = null;
                writer = null;
            }
        }
    }

    public void SocketSend(string cmd, JsonData body)
    {
        Send(JsonTools.JsonDataToJson(cmd, body));
    }

    /// <summary>
    /// For a body already written as JSON text, e.g. "{}".
    /// </summary>
    public void SocketSend(string cmd, string body)
    {
        Send(JsonTools.StrToJson(cmd, body));
    }

    /// <summary>
    /// A message sent while not connected, or whose write fails, is dropped; the caller's timeout
    /// then tells the player.
    /// </summary>
    private void Send(string line)
    {
        lock (sync)
        {
            if (!isInit || writer == null)
            {
                Debug.Log("Socket not inited, message dropped: " + line);
                return;
            }
            try
            {
                writer.WriteLine(line);
            }
            catch (IOException e)
            {
                Debug.Log("SocketSend fail: " + e.Message);
                isInit = false;
            }
        }
    }

    public void RegisterFromServer(IRecieveFromServer receiver, string rsp)
    {
        List<IRecieveFromServer> list;
        if (!receivers.TryGetValue(rsp, out list))
        {
            list = new List<IRecieveFromServer>();
            receivers[rsp] = list;
        }
        if (!list.Contains(receiver))
        {
            list.Add(receiver);
        }
    }

    public void UnRegisterFromServer(IRecieveFromServer receiver, string rsp)
    {
        List<IRecieveFromServer> list;
        if (receivers.TryGetValue(rsp, out list))
        {
            list.Remove(receiver);
        }
    }
}
