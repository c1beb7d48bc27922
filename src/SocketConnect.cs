/*
 * Asynchronous TCP client for the same packet format as GameSocketConnect, built on Begin/End
 * callbacks instead of dedicated threads. After ConnectCallBack succeeds it runs a chain with one
 * receive outstanding at a time: header reads until 10 bytes arrive, body reads until bodyLength+1
 * bytes arrive, NetMgr.OnReceiveMessage gets the packet, and the next header read starts. Sends
 * are issued directly on each call. A failed send or receive, or a zero-byte read, closes the
 * socket and clears gc.isConnectSuccess, which ends the chain.
 */
using System;
using System.Net;
using System.Net.Sockets;
public class SocketConnect
{
	public const int HeadSize = 10;

	private int receiveLen;

	public int connectTime;

	private NetMgr gc;

	public Socket socket;

	private IPAddress ipAddress;

	private IPEndPoint ipe;

	/// <summary>
	/// Set true once connected and false by CloseConnection; the constructor builds a socket only
	/// while it is false.
	/// </summary>
	public bool AlreadyInNet;

	private string sName;

	private string ip;

	private int port;

	/// <summary>
	/// Address family for the next socket BuildSocket creates; it must match the address
	/// StartConnect connects to.
	/// </summary>
	private AddressFamily m_ipType;

	private DateTime waitConn;

	/// <summary>
	/// Header bytes received so far for the current packet.
	/// </summary>
	private int HeadPoint;

	public SocketConnect(string name, string ip, int port, AddressFamily ipType, NetMgr gameconnect)
	{
		this.sName = name;
		this.ip = ip;
		this.port = port;
		this.m_ipType = ipType;
		Log.W("SocketConnect！SocketConnect() ip:{0}, port:{1}, m_ipType:{2}", new object[]
		{
			this.ip,
			this.port,
			this.m_ipType
		});
		this.gc = gameconnect;
		// Parse accepts only a literal address and throws FormatException otherwise.
		this.ipAddress = IPAddress.Parse(ip);
		this.ipe = new IPEndPoint(this.ipAddress, port);
		if (!this.AlreadyInNet)
		{
			this.BuildSocket();
		}
	}

	/// <summary>
	/// Changes only the stored values: the current socket keeps its family until BuildSocket runs,
	/// while StartConnect reads the new ip and port directly.
	/// </summary>
	public void SetNetInfo(string ipaddr, int port, AddressFamily ipType)
	{
		this.ip = ipaddr;
		this.port = port;
		this.m_ipType = ipType;
		Log.W("SocketConnect！SetNetInfo() ip:{0}, port:{1}, m_ipType:{2}", new object[]
		{
			this.ip,
			this.port,
			this.m_ipType
		});
	}

	public void BuildSocket()
	{
		Log.W("SocketConnect！BuildSocket() ip:{0}, port:{1}, m_ipType:{2}", new object[]
		{
			this.ip,
			this.port,
			this.m_ipType
		});
		this.socket = new Socket(this.m_ipType, SocketType.Stream, ProtocolType.Tcp);
	}

	/// <summary>
	/// Returns at once and the outcome arrives in ConnectCallBack. Only exceptions thrown here,
	/// such as on a closed socket, show the dialog; asynchronous failures are only logged.
	/// </summary>
	public void StartConnect()
	{
		try
		{
			Log.W("StartConnect！ ip:{0}, port:{1}", new object[]
			{
				this.ip,
				this.port
			});
			this.socket.BeginConnect(this.ip, this.port, new AsyncCallback(this.ConnectCallBack), this.socket);
		}
		catch (Exception ex)
		{
			UIMgr.Instance.PopupDialog(null, new string[]
			{
				I18N.T("alliance_administration_11_1"),
				I18N.T("research_16"),
				string.Format("{0}\n\r {1}", I18N.T("prompt_info_55"), ex.Message)
			});
		}
	}

	private void ConnectCallBack(IAsyncResult ar)
	{
		try
		{
			Socket socket = (Socket)ar.AsyncState;
			socket.EndConnect(ar);
		}
		catch (Exception arg)
		{
			string msg = string.Format("Connect failed！ Exception ec=" + arg, new object[0]);
			this.gc.EnqueueNetlogString(msg);
			return;
		}
		// If already marked connected, returns so a second receive chain is not started on top of
		// the running one.
		if (this.gc.isConnectSuccess)
		{
			return;
		}
		this.gc.isConnectSuccess = true;
		this.gc.checkTime = 0;
		this.AlreadyInNet = true;
		this.ReceivePacketHead();
	}

	/// <summary>
	/// Sends bufferSize bytes of buffer, which after PacketPack is the whole packet; there is no
	/// queue between the caller and BeginSend.
	/// </summary>
	public void SendMsg(MessagePacket mp)
	{
		Log.W("SendMsg:{0}", new object[]
		{
			mp.protocolID
		});
		if (!this.gc.sendCatch.ContainsKey(mp.protocolID))
		{
			this.gc.sendCatch.Add(mp.protocolID, mp);
		}
		this.socket.BeginSend(mp.buffer, 0, mp.bufferSize, SocketFlags.None, new AsyncCallback(this.Callback_OnSendOK), this.socket);
	}

	/// <summary>
	/// A failed send closes the whole connection, not just this packet.
	/// </summary>
	private void Callback_OnSendOK(IAsyncResult ar)
	{
		try
		{
			Socket socket = (Socket)ar.AsyncState;
			socket.EndSend(ar);
		}
		catch (Exception arg)
		{
			string msg = string.Format("Callback_OnSendOK Connect failed！ Exception ec=" + arg, new object[0]);
			this.gc.EnqueueNetlogString(msg);
			this.CloseConnection();
		}
	}

	/// <summary>
	/// Each packet gets a fresh 10-byte buffer; HeadPoint must be 0 here so the header starts at
	/// offset 0.
	/// </summary>
	public void ReceivePacketHead()
	{
		MessagePacket messagePacket = new MessagePacket(HeadSize);
		this.socket.BeginReceive(messagePacket.buffer, 0, HeadSize, SocketFlags.None, new AsyncCallback(this.Callback_ReceiveHeadOK), messagePacket);
	}

	public void Callback_ReceiveHeadOK(IAsyncResult ar)
	{
		try
		{
			this.receiveLen = this.socket.EndReceive(ar);
			// A zero-length read means the peer closed; the connection is closed and the loop stops.
			if (this.receiveLen == 0)
			{
				this.CloseConnection();
				return;
			}
			if (this.receiveLen > 0)
			{
				MessagePacket messagePacket = (MessagePacket)ar.AsyncState;
				// Example: a 6-byte first read gives HeadPoint 6, below 10, so 4 more bytes are
				// requested at offset 6; the next 4 bring it to 10 and the header is unpacked.
				this.HeadPoint += this.receiveLen;
				if (this.HeadPoint < HeadSize)
				{
					this.socket.BeginReceive(messagePacket.buffer, this.HeadPoint, HeadSize - this.HeadPoint, SocketFlags.None, new AsyncCallback(this.Callback_ReceiveHeadOK), messagePacket);
					string msg = string.Format("HeadPoint < HeadSize！HeadPoint={0} mp.protocolID={1}", this.HeadPoint, messagePacket.protocolID);
					this.gc.EnqueueNetlogString(msg);
				}
				else
				{
					// Replaces buffer with bodyLength+1 bytes and bufferPoint 0; HeadPoint is
					// cleared so the next header starts at 0.
					messagePacket.PacketHeadUnpack();
					this.HeadPoint = 0;
					string msg2 = string.Format("PacketHeadUnpack！bufferSize={0},protocolID={1},nFlags={2},nModuleId={3},bodyLength={4}", new object[]
					{
						messagePacket.bufferSize,
						messagePacket.protocolID,
						messagePacket.nFlags,
						messagePacket.nModuleId,
						messagePacket.bodyLength
					});
					this.gc.EnqueueNetlogString(msg2);
					// Requests the body plus its trailing byte.
					this.socket.BeginReceive(messagePacket.buffer, messagePacket.bufferPoint, messagePacket.bodyLength + 1, SocketFlags.None, new AsyncCallback(this.Callback_ReceiveBodyOK), messagePacket);
				}
			}
		}
		catch (Exception arg)
		{
			string msg3 = string.Format("Callback_ReceiveHeadOK,Connect failed！ Exception ec=" + arg, new object[0]);
			this.gc.EnqueueNetlogString(msg3);
			this.CloseConnection();
		}
	}

	public void Callback_ReceiveBodyOK(IAsyncResult ar)
	{
		try
		{
			MessagePacket messagePacket = (MessagePacket)ar.AsyncState;
			this.receiveLen = this.socket.EndReceive(ar);
			if (this.receiveLen == 0)
			{
				this.CloseConnection();
				return;
			}
			if (this.receiveLen > 0)
			{
				// Example: bodyLength 20 needs 21 bytes; reads of 15 and then 6 bring bufferPoint
				// to 21.
				messagePacket.bufferPoint += this.receiveLen;
				if (messagePacket.bufferPoint == messagePacket.bodyLength + 1)
				{
					string msg = string.Format("Receive BodyOK, protocolID:{0}", messagePacket.protocolID);
					this.gc.EnqueueNetlogString(msg);
					// Runs on the callback thread before the next header read is posted, so
					// packets are delivered one at a time and in order.
					this.gc.OnReceiveMessage(messagePacket);
					this.ReceivePacketHead();
				}
				else
				{
					string msg2 = string.Format("Receive Body  not OK!!, protocolID:{0}", messagePacket.protocolID);
					this.gc.EnqueueNetlogString(msg2);
					this.socket.BeginReceive(messagePacket.buffer, messagePacket.bufferPoint, messagePacket.bodyLength + 1 - messagePacket.bufferPoint, SocketFlags.None, new AsyncCallback(this.Callback_ReceiveBodyOK), messagePacket);
				}
			}
		}
		catch (Exception arg)
		{
			string msg3 = string.Format("Callback_ReceiveBodyOK,  Connect failed！ Exception ec=" + arg, new object[0]);
			this.gc.EnqueueNetlogString(msg3);
			this.CloseConnection();
		}
	}

	/// <summary>
	/// Clearing isConnectSuccess lets a later ConnectCallBack start a new receive chain; the closed
	/// socket cannot be reused, so BuildSocket must run before StartConnect again.
	/// </summary>
	public void CloseConnection()
	{
		string msg = string.Format("CloseConnection!!!", new object[0]);
		this.gc.EnqueueNetlogString(msg);
		this.socket.Close();
		this.gc.isConnectSuccess = false;
		this.AlreadyInNet = false;
	}
}
