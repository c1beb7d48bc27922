/*
 * Runs a blocking TCP client on two background threads that share static state. The send thread
 * connects once and then drains sendQueue onto the socket. The receive thread reads each packet as
 * a 10-byte header and then its body, and appends it to recvQueue for other code to poll through
 * GetMsgSize and GetMsg. The flags startconnect and connectsucceed mark connecting, connected, or
 * stopped (both false), and the stopped state makes either thread leave its loop. Any connect,
 * send or receive error closes the socket and ends that thread, and both queues are locked on
 * their SyncRoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
public class GameSocketConnect
{
	/// <summary>
	/// True while a connect is pending; together with connectsucceed it is the state both threads
	/// poll, and both false tells each loop to exit.
	/// </summary>
	private static bool startconnect = false;

	/// <summary>
	/// Set false when ThreadMain starts and true on each of its three exit paths, so it reads true
	/// whenever the send loop is not running.
	/// </summary>
	private static bool exitThreadMain = true;

	/// <summary>
	/// Set false when ThreadMain_Recv starts and true on both of its exit paths.
	/// </summary>
	private static bool exitThreadMainRecv = true;

	/// <summary>
	/// Set by the send thread once Connect returns; cleared by either thread on error and by
	/// CloseConnection.
	/// </summary>
	public static bool connectsucceed = false;

	public static string connectException = string.Empty;

	private int receiveLen;

	public int connectTime;

	/// <summary>
	/// Receives log lines from both threads and holds sendCatch.
	/// </summary>
	private static NetMgr gc;

	/// <summary>
	/// One socket shared by both threads and every instance; only BuildSocket replaces it.
	/// </summary>
	public static Socket socket;

	private static IPAddress ipAddress;

	private static IPEndPoint ipe;

	private Thread sendthread;

	private Thread recvthread;

	private static string sName;

	private static string ip;

	private static int port;

	/// <summary>
	/// Header bytes in every packet: five 16-bit fields, parsed by PacketHeadUnpack2.
	/// </summary>
	public static int HeadSize = 10;

	/// <summary>
	/// When true, the constructor keeps the existing socket instead of building a new one.
	/// </summary>
	private static bool alreadyInNet = false;

	/// <summary>
	/// Filled by SendMsg and drained one packet per loop pass by ThreadMain.
	/// </summary>
	public static Queue<MessagePacket> sendQueue = new Queue<MessagePacket>();

	/// <summary>
	/// Filled by ThreadMain_Recv and drained by callers of GetMsg.
	/// </summary>
	public static Queue<MessagePacket> recvQueue = new Queue<MessagePacket>();

	private static DateTime waitConn;

	/// <summary>
	/// Overwrites the static address and NetMgr that all instances share; no thread starts until
	/// StartConnect.
	/// </summary>
	public GameSocketConnect(string name, string _ip, int _port, NetMgr gameconnect)
	{
		GameSocketConnect.sName = name;
		GameSocketConnect.ip = _ip;
		GameSocketConnect.port = _port;
		GameSocketConnect.gc = gameconnect;
		if (!GameSocketConnect.AlreadyInNet)
		{
			this.BuildSocket();
		}
		Log.W("StartConnect！ ip:{0}, port:{1}", new object[]
		{
			GameSocketConnect.ip,
			GameSocketConnect.port
		});
	}

	/// <summary>
	/// Each pass first handles connecting, then sends at most one queued packet once connected. The
	/// 2-second sleep comes before the connect attempt, and the same pass that connects already
	/// checks the send queue.
	/// </summary>
	private static void ThreadMain()
	{
		GameSocketConnect.exitThreadMain = false;
		while (true)
		{
			bool flag = GameSocketConnect.startconnect && !GameSocketConnect.connectsucceed;
			if (flag)
			{
				try
				{
					Thread.Sleep(2000);
					GameSocketConnect.socket.Connect(GameSocketConnect.ipe);
					GameSocketConnect.connectsucceed = true;
					GameSocketConnect.startconnect = false;
					string msg = string.Format("ThreadMain connectsucceed！", new object[0]);
					GameSocketConnect.gc.EnqueueNetlogString(msg);
				}
				catch (Exception arg)
				{
					GameSocketConnect.startconnect = false;
					GameSocketConnect.connectsucceed = false;
					string msg2 = string.Format("ThreadMain socket.Connect  connectException ec=" + arg, new object[0]);
					GameSocketConnect.gc.EnqueueNetlogString(msg2);
					GameSocketConnect.socket.Close();
					GameSocketConnect.exitThreadMain = true;
					break;
				}
			}
			else
			{
				// Neither connecting nor connected, as after CloseConnection or a receive error,
				// so the send loop stops.
				if (!GameSocketConnect.startconnect && !GameSocketConnect.connectsucceed)
				{
					Thread.Sleep(50);
					GameSocketConnect.exitThreadMain = true;
					break;
				}
			}
			// Sends one packet per pass; with an empty queue it sleeps 50 ms before polling again.
			bool flag2 = GameSocketConnect.connectsucceed && !GameSocketConnect.startconnect;
			if (flag2)
			{
				bool flag3 = GameSocketConnect.GetSendMsgSize() > 0;
				if (flag3)
				{
					MessagePacket sendMsg = GameSocketConnect.GetSendMsg();
					try
					{
						// Sends the whole packed buffer, header, body and trailing byte as built
						// by PacketPack.
						GameSocketConnect.socket.Send(sendMsg.buffer);
					}
					catch (Exception arg2)
					{
						// Clearing both flags also makes the receive thread exit on its next pass,
						// and closing the socket makes a Receive it is blocked in throw, so it
						// takes its exception path.
						GameSocketConnect.startconnect = false;
						GameSocketConnect.connectsucceed = false;
						string msg3 = string.Format("ThreadMain  socket.Send  connectException ec=" + arg2, new object[0]);
						GameSocketConnect.gc.EnqueueNetlogString(msg3);
						GameSocketConnect.socket.Close();
						GameSocketConnect.exitThreadMain = true;
						break;
					}
				}
				else
				{
					Thread.Sleep(50);
				}
			}
		}
	}

	/// <summary>
	/// Fills mp.buffer completely, looping because a stream Receive may return fewer bytes than
	/// asked. Example: a 21-byte body arriving as 15 and then 6 bytes gives num 15, then a 6-byte
	/// request, then num 21 and the loop ends. An empty buffer returns without reading.
	/// </summary>
	private static void recvPacketData(MessagePacket mp)
	{
		if (mp.buffer.Length <= 0)
		{
			return;
		}
		int num = 0;
		while (true)
		{
			byte[] array = new byte[mp.buffer.Length - num];
			// Never asks for more than the bytes still missing, so the next message's bytes are
			// not consumed. A zero return means the peer closed the connection and throws.
			int num2 = GameSocketConnect.socket.Receive(array, array.Length, SocketFlags.None);
			if (num2 == 0)
			{
				throw new SocketException((int)SocketError.ConnectionReset);
			}
			int i;
			for (i = 0; i < num2; i++)
			{
				if (i >= array.Length)
				{
					break;
				}
				mp.buffer[num + i] = array[i];
			}
			// num counts the bytes placed so far and is the offset for the next copy.
			num += num2;
			string msg = string.Format("recvPacketData , recvBytes1:{0}, mp.buffer.Length:{1}", num, mp.buffer.Length);
			GameSocketConnect.gc.EnqueueNetlogString(msg);
			if (num == mp.buffer.Length)
			{
				break;
			}
		}
	}

	/// <summary>
	/// While a connect is pending it sleeps 50 ms per pass. Once connected, each pass reads one
	/// full packet: the header into a HeadSize buffer, then PacketHeadUnpack2 swaps in a body
	/// buffer and the same helper fills it. Any exception, including the peer closing, closes the
	/// socket, clears both flags and ends the thread.
	/// </summary>
	private static void ThreadMain_Recv()
	{
		GameSocketConnect.exitThreadMainRecv = false;
		while (true)
		{
			bool flag = GameSocketConnect.connectsucceed && !GameSocketConnect.startconnect;
			if (flag)
			{
				string msg = string.Format("ThreadMain_Recv  Receive packe Head!!", new object[0]);
				GameSocketConnect.gc.EnqueueNetlogString(msg);
				try
				{
					MessagePacket messagePacket = new MessagePacket(GameSocketConnect.HeadSize);
					GameSocketConnect.recvPacketData(messagePacket);
					// After this, bodyLength already counts the trailing byte and equals the new
					// buffer length, so the second read takes body plus that byte.
					messagePacket.PacketHeadUnpack2();
					string msg2 = string.Format("ThreadMain_Recv！bufferSize={0},protocolID={1},nFlags={2},nModuleId={3},bodyLength={4}", new object[]
					{
						messagePacket.bufferSize,
						messagePacket.protocolID,
						messagePacket.nFlags,
						messagePacket.nModuleId,
						messagePacket.bodyLength
					});
					GameSocketConnect.gc.EnqueueNetlogString(msg2);
					GameSocketConnect.recvPacketData(messagePacket);
					string msg3 = string.Format("ThreadMain_Recv  Received whole packet, Insert RecvQueue!! mp.protocolID{0}:", messagePacket.protocolID);
					GameSocketConnect.gc.EnqueueNetlogString(msg3);
					// Only the body is left in buffer; the header values stay in the packet
					// fields.
					GameSocketConnect.InsertRecvQueue(messagePacket);
				}
				catch (Exception arg)
				{
					GameSocketConnect.startconnect = false;
					GameSocketConnect.connectsucceed = false;
					string msg4 = string.Format("ThreadMain_Recv connectException ec=" + arg, new object[0]);
					GameSocketConnect.gc.EnqueueNetlogString(msg4);
					GameSocketConnect.socket.Close();
					GameSocketConnect.exitThreadMainRecv = true;
					break;
				}
			}
			else
			{
				if (!GameSocketConnect.startconnect && !GameSocketConnect.connectsucceed)
				{
					GameSocketConnect.exitThreadMainRecv = true;
					break;
				}
				Thread.Sleep(50);
			}
		}
	}

	/// <summary>
	/// Send thread starts after startconnect is set, so it goes straight to the connect attempt.
	/// </summary>
	public void startNetThread()
	{
		// Set before either thread starts, so the receive thread waits in its sleep branch instead
		// of seeing both flags false and exiting at once.
		GameSocketConnect.startconnect = true;
		this.sendthread = new Thread(new ThreadStart(GameSocketConnect.ThreadMain));
		this.sendthread.Start();
		this.recvthread = new Thread(new ThreadStart(GameSocketConnect.ThreadMain_Recv));
		this.recvthread.Start();
	}

	public void EndNetThread()
	{
	}

	public static bool AlreadyInNet
	{
		get
		{
			return GameSocketConnect.alreadyInNet;
		}
		set
		{
			GameSocketConnect.alreadyInNet = value;
		}
	}

	/// <summary>
	/// IPAddress.Parse accepts only a literal address and throws FormatException otherwise; the
	/// socket's address family follows the parsed address.
	/// </summary>
	public void BuildSocket()
	{
		Log.W("BuildSocket！ ipAddress:{0}, port:{1}", new object[]
		{
			GameSocketConnect.ip,
			GameSocketConnect.port
		});
		GameSocketConnect.ipAddress = IPAddress.Parse(GameSocketConnect.ip);
		GameSocketConnect.ipe = new IPEndPoint(GameSocketConnect.ipAddress, GameSocketConnect.port);
		GameSocketConnect.socket = new Socket(GameSocketConnect.ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
	}

	public void StartConnect()
	{
		this.startNetThread();
	}

	private static void CleanRecvQueue()
	{
		lock (((ICollection)GameSocketConnect.recvQueue).SyncRoot)
		{
			GameSocketConnect.recvQueue.Clear();
		}
	}

	private static void InsertRecvQueue(MessagePacket recv)
	{
		lock (((ICollection)GameSocketConnect.recvQueue).SyncRoot)
		{
			GameSocketConnect.recvQueue.Enqueue(recv);
		}
	}

	/// <summary>
	/// Check this before GetMsg, since Queue.Dequeue throws InvalidOperationException on an empty
	/// queue.
	/// </summary>
	public static int GetMsgSize()
	{
		int num;
		lock (((ICollection)GameSocketConnect.recvQueue).SyncRoot)
		{
			num = GameSocketConnect.recvQueue.Count;
		}
		return num;
	}

	public static MessagePacket GetMsg()
	{
		MessagePacket result;
		lock (((ICollection)GameSocketConnect.recvQueue).SyncRoot)
		{
			result = GameSocketConnect.recvQueue.Dequeue();
		}
		return result;
	}

	private static void CleanSendQueue()
	{
		lock (((ICollection)GameSocketConnect.sendQueue).SyncRoot)
		{
			GameSocketConnect.sendQueue.Clear();
		}
	}

	/// <summary>
	/// ThreadMain checks this before GetSendMsg, because Dequeue throws on an empty queue.
	/// </summary>
	public static int GetSendMsgSize()
	{
		int num;
		lock (((ICollection)GameSocketConnect.sendQueue).SyncRoot)
		{
			num = GameSocketConnect.sendQueue.Count;
		}
		return num;
	}

	public static MessagePacket GetSendMsg()
	{
		MessagePacket result;
		lock (((ICollection)GameSocketConnect.sendQueue).SyncRoot)
		{
			result = GameSocketConnect.sendQueue.Dequeue();
		}
		return result;
	}

	/// <summary>
	/// The packet is only queued here and goes out later on the send thread. sendCatch keeps the
	/// first packet recorded for each protocolID; a later one with the same ID does not replace it
	/// until CloseConnection clears sendCatch.
	/// </summary>
	public void SendMsg(MessagePacket mp)
	{
		lock (((ICollection)GameSocketConnect.sendQueue).SyncRoot)
		{
			GameSocketConnect.sendQueue.Enqueue(mp);
		}
		if (!GameSocketConnect.gc.sendCatch.ContainsKey(mp.protocolID))
		{
			GameSocketConnect.gc.sendCatch.Add(mp.protocolID, mp);
		}
	}

	/// <summary>
	/// Clearing both flags makes both threads leave their loops; packets not yet sent and received
	/// packets not yet read are dropped with the queues.
	/// </summary>
	public void CloseConnection()
	{
		Log.W("socketconnect  CloseConnection !", new object[0]);
		GameSocketConnect.socket.Close();
		GameSocketConnect.startconnect = false;
		GameSocketConnect.connectsucceed = false;
		GameSocketConnect.CleanRecvQueue();
		GameSocketConnect.CleanSendQueue();
		this.EndNetThread();
		GameSocketConnect.gc.sendCatch.Clear();
	}
}
