/*
 * Keeps one persistent TCP client that first asks a locator server for a list of game servers and
 * then holds one connection to a chosen server, building each request by hand. GetLocateInfo opens
 * a short-lived socket of its own, sends a version request, reads length-prefixed replies until an
 * end marker, and only then copies the collected entries into mLOCATE_INFO. Connect opens mSocket,
 * and each T_ method writes a fixed-size packet whose first int is a type code, looping on Send
 * until every byte is out. The mWaitFor flags gate the senders: a method refuses to send while a
 * relevant flag is true, and several set a flag after sending so only one request of that kind is
 * outstanding. A failed send sets mNetworkErrorState and closes mSocket through Close.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public partial class S02_NETWORK_OBJECT : MonoBehaviour
{

	/// <summary>
	/// Protocol version sent in the locator request; Awake sets it to 65, overwriting any Inspector
	/// value.
	/// </summary>
	public int mVERSION_VALUE;

	public string mLOCATE_IP;
	public int mLOCATE_PORT;
	/// <summary>
	/// Count of valid entries in mLOCATE_INFO; GetLocateInfo resets it to 0 up front and sets it
	/// only when the end marker arrives, so a failed query leaves it 0 even though the old array
	/// contents remain.
	/// </summary>
	public int mTOTAL_LOCATE_INFO_NUM;
	/// <summary>
	/// Fixed 100-slot table; slots at index mTOTAL_LOCATE_INFO_NUM and above hold freshly
	/// initialized, unused entries.
	/// </summary>
	public LOCATE_INFO[] mLOCATE_INFO;

	/// <summary>
	/// Reusable packet structures, created and initialized once in Awake; three avatar entries are
	/// kept.
	/// </summary>
	private G_MEMBER_INFO mG_MEMBER_INFO_FOR_PACKET;
	private G_SHOP_GOLD_INFO mG_SHOP_GOLD_INFO_FOR_PACKET;
	private G_SHOP_SILVER_INFO mG_SHOP_SILVER_INFO_FOR_PACKET;
	private G_WORLD_INFO mG_WORLD_INFO_FOR_PACKET;
	private G_AVATAR_INFO[] mG_AVATAR_INFO_FOR_PACKET;
	private G_PARTY_INFO mG_PARTY_INFO_FOR_PACKET;
	private G_GUILD_INFO mG_GUILD_INFO_FOR_PACKET;
	private G_OBJECT_FOR_AVATAR mG_OBJECT_FOR_AVATAR_FOR_PACKET;
	private G_OBJECT_FOR_NPC mG_OBJECT_FOR_NPC_FOR_PACKET;
	private G_OBJECT_FOR_MONSTER mG_OBJECT_FOR_MONSTER_FOR_PACKET;
	private G_OBJECT_FOR_ITEM mG_OBJECT_FOR_ITEM_FOR_PACKET;

	/// <summary>
	/// The game-server connection; it is null whenever no connection is open, which every sender
	/// checks first.
	/// </summary>
	public Socket mSocket;

	/// <summary>
	/// Count of buffered bytes for mSocket; Connect resets it to 0 so leftovers from an earlier
	/// connection are dropped.
	/// </summary>
	public int mRecvSize;
	/// <summary>
	/// Two 100000-byte buffers, the same size GetLocateInfo uses for its own pair, where unparsed
	/// bytes are moved through the second buffer back to the front of the first.
	/// </summary>
	public byte[] mRecvBuffer_1;
	public byte[] mRecvBuffer_2;

	/// <summary>
	/// Set true by any failed Send on mSocket; Connect clears it.
	/// </summary>
	public bool mNetworkErrorState;
	public float mPostTimeForCheckPacket;
	/// <summary>
	/// Request gates: while one is true, the senders that check it return false without sending.
	/// T_LOAD, T_CREATE_AVATAR, T_DELETE_AVATAR, T_ZONE_1 and T_ZONE_2 set mWaitForPacketResult;
	/// T_G_ACTION_INFO_1 and T_REVIVE set mWaitForActionPacket; T_USE_STAT_POINT sets
	/// mWaitForItemPacket. Among the methods here only Connect clears them.
	/// </summary>
	public bool mWaitForPacketResult;
	public bool mWaitForActionPacket;
	public bool mWaitForItemPacket;
	public List<ITEM_FACTOR> LoseItemFactors;

	/// <summary>
	/// Lazily creates the singleton: returns the cached instance, or builds a new GameObject, adds
	/// this component and keeps it across scene loads. AddComponent runs Awake before returning, so
	/// buffers and tables are ready on first access.
	/// </summary>
	public static S02_NETWORK_OBJECT Instance
	{
		get
		{
			if (null != mInstance)
				return mInstance;

			GameObject tNetworkObject;

			tNetworkObject = new GameObject("NETWORK_OBJECT");

			mInstance = tNetworkObject.AddComponent(typeof(S02_NETWORK_OBJECT)) as S02_NETWORK_OBJECT;

			// Passing the component keeps its whole GameObject alive across scene changes.
			DontDestroyOnLoad(mInstance);

			return mInstance;
		}
	}

	/// <summary>
	/// Puts every field into a known starting state; no socket is opened here.
	/// </summary>
	void Awake()
	{
		int tLoopCount;


		mVERSION_VALUE = 65;

		// The locator address is a setting; the literal is its default.
		mLOCATE_IP = PlayerPrefs.GetString("LOCATE_IP", "203.0.113.10");
		// The port also comes from PlayerPrefs, with 50001 used when the key is absent.
		mLOCATE_PORT = PlayerPrefs.GetInt("LOCATE_PORT", 50001);
		mTOTAL_LOCATE_INFO_NUM = 0;
		// Each slot is initialized in place so unused slots look like fresh entries.
		mLOCATE_INFO = new LOCATE_INFO[100];
		tLoopCount = 0;
		while (tLoopCount < 100)
		{
			mLOCATE_INFO[tLoopCount].Initialize();
			tLoopCount++;
		}

		mG_MEMBER_INFO_FOR_PACKET = new G_MEMBER_INFO();
		mG_MEMBER_INFO_FOR_PACKET.Initialize();

		mG_SHOP_GOLD_INFO_FOR_PACKET = new G_SHOP_GOLD_INFO();
		mG_SHOP_GOLD_INFO_FOR_PACKET.Initialize();

		mG_SHOP_SILVER_INFO_FOR_PACKET = new G_SHOP_SILVER_INFO();
		mG_SHOP_SILVER_INFO_FOR_PACKET.Initialize();

		mG_WORLD_INFO_FOR_PACKET = new G_WORLD_INFO();
		mG_WORLD_INFO_FOR_PACKET.Initialize();

		// Three avatar slots, each initialized in place.
		mG_AVATAR_INFO_FOR_PACKET = new G_AVATAR_INFO[3];
		mG_AVATAR_INFO_FOR_PACKET[0].Initialize();
		mG_AVATAR_INFO_FOR_PACKET[1].Initialize();
		mG_AVATAR_INFO_FOR_PACKET[2].Initialize();

		mG_PARTY_INFO_FOR_PACKET = new G_PARTY_INFO();
		mG_PARTY_INFO_FOR_PACKET.Initialize();

		mG_GUILD_INFO_FOR_PACKET = new G_GUILD_INFO();
		mG_GUILD_INFO_FOR_PACKET.Initialize();

		mG_OBJECT_FOR_AVATAR_FOR_PACKET = new G_OBJECT_FOR_AVATAR();
		mG_OBJECT_FOR_AVATAR_FOR_PACKET.Initialize();

		mG_OBJECT_FOR_NPC_FOR_PACKET = new G_OBJECT_FOR_NPC();
		mG_OBJECT_FOR_NPC_FOR_PACKET.Initialize();

		mG_OBJECT_FOR_MONSTER_FOR_PACKET = new G_OBJECT_FOR_MONSTER();
		mG_OBJECT_FOR_MONSTER_FOR_PACKET.Initialize();

		mG_OBJECT_FOR_ITEM_FOR_PACKET = new G_OBJECT_FOR_ITEM();
		mG_OBJECT_FOR_ITEM_FOR_PACKET.Initialize();

		mSocket = null;

		mRecvSize = 0;
		mRecvBuffer_1 = new byte[100000];
		mRecvBuffer_2 = new byte[100000];

		mNetworkErrorState = false;
		// Connect restores this same 3600 value on every new connection.
		mPostTimeForCheckPacket = 3600.0f;
		mWaitForPacketResult = false;
		mWaitForActionPacket = false;
		mWaitForItemPacket = false;
		LoseItemFactors = new List<ITEM_FACTOR>();
	}

	/// <summary>
	/// Closes mSocket when the application exits; GetLocateInfo manages its own socket separately.
	/// </summary>
	void OnApplicationQuit()
	{
		Close();
	}

	/// <summary>
	/// Queries the locator over a separate blocking TCP socket and returns a status: 0 with at
	/// least one entry, 1 if the socket cannot be made or mLOCATE_IP does not parse, 2 on connect,
	/// send, receive or framing errors, 3, 4 or 5 when a type-1 reply carries result 1, 2 or
	/// another nonzero value, and 6 when the list ended empty. The caller is blocked until the
	/// exchange ends.
	/// </summary>
	public int GetLocateInfo()
	{
		// Reset first so every failure path below reports zero entries.
		mTOTAL_LOCATE_INFO_NUM = 0;

		Socket tSocket;
		try
		{
			tSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		}
		catch (Exception tException)
		{
			tException.ToString();
			return 1;
		}

		// Disables Nagle so the small request leaves at once.
		tSocket.NoDelay = true;

		IPAddress tServer_IP;
		try
		{
			tServer_IP = IPAddress.Parse(mLOCATE_IP);
		}
		catch (Exception tException)
		{
			tException.ToString();
			tSocket.Close();
			return 1;
		}

		IPEndPoint tIPEndPoint = new IPEndPoint(tServer_IP, mLOCATE_PORT);
		try
		{
			tSocket.Connect(tIPEndPoint);
		}
		catch (Exception tException)
		{
			tException.ToString();
			tSocket.Close();
			return 2;
		}

		// The request is 8 bytes, type code 1 then the version; outgoing data carries no length
		// prefix.
		byte[] mSendBuffer = new byte[8];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)1);
		Array.Copy(tQueue, 0, mSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)mVERSION_VALUE);
		Array.Copy(tQueue, 0, mSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		// Send may accept fewer bytes than offered, so the loop advances the offset by what was
		// taken until nothing remains.
		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = tSocket.Send(mSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				tSocket.Close();
				return 2;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}


		// Local buffers keep the locator exchange apart from the game connection; the local
		// mRecvSize hides the field of that name, which stays untouched.
		byte[] tRecvBuffer1 = new byte[100000];
		byte[] tRecvBuffer2 = new byte[100000];
		int mRecvSize;
		byte[] tQueue1 = new byte[4];
		byte[] tQueue2 = new byte[16];
		int tCount;
		LOCATE_INFO[] tLOCATE_INFO;

		bool tIsEnd = false;

		tCount = 0;
		// Entries gather here and reach mLOCATE_INFO only when the end marker arrives, so a failed
		// query never partly overwrites the table.
		tLOCATE_INFO = new LOCATE_INFO[100];
		for (int loop = 0; loop < 100; loop++)
			tLOCATE_INFO[loop].Initialize();

		mRecvSize = 0;
		while (false == tIsEnd)
		{
			try
			{
				// A timeout of -1 waits without limit, so a silent server blocks this call.
				bool tIsResult = tSocket.Poll(-1, SelectMode.SelectRead);

				if (true == tIsResult)
				{
					// Reads into the free tail of the buffer; a result below 1 means the peer
					// closed the connection.
					int tLastRecvSize = tSocket.Receive(tRecvBuffer1, mRecvSize, 100000 - mRecvSize, SocketFlags.None);
					if (1 > tLastRecvSize)
					{
						tSocket.Close();
						return 2;
					}

					mRecvSize += tLastRecvSize;

					// Parses as many whole frames as are buffered. Each frame starts with a 4-byte
					// total length that includes the header, followed by a 4-byte message type.
					while (true)
					{
						if (4 > mRecvSize)
							break;

						Array.Copy(tRecvBuffer1, 0, tQueue1, 0, 4);
						int tTotalSize = BitConverter.ToInt32(tQueue1, 0);
						// Lengths under 8 cannot hold the header and lengths over 100000 could
						// never fit the buffer, so both end the query with 2.
						if (8 > tTotalSize || 100000 < tTotalSize)
						{
							tSocket.Close();
							return 2;
						}
						// The frame is not complete yet; go back and wait for more data.
						if (tTotalSize > mRecvSize)
							break;

						Array.Copy(tRecvBuffer1, 4, tQueue1, 0, 4);
						int tParsingMessage = BitConverter.ToInt32(tQueue1, 0);
						// Type 1 carries a 4-byte result right after the 8-byte header, so frames
						// shorter than 12 are rejected; only result 0 lets parsing continue.
						if (1 == tParsingMessage)
						{
							int tTotalSize_1;

							if (12 > tTotalSize)
							{
								tSocket.Close();
								return 2;
							}

							tTotalSize_1 = 8;

							Array.Copy(tRecvBuffer1, tTotalSize_1, tQueue1, 0, 4);
							int tResult_1 = BitConverter.ToInt32(tQueue1, 0);
							tTotalSize_1 += 4;

							if (1 == tResult_1)
							{
								tSocket.Close();
								return 3;
							}
							else if (2 == tResult_1)
							{
								tSocket.Close();
								return 4;
							}
							else if (0 != tResult_1)
							{
								tSocket.Close();
								return 5;
							}

							// Moves bytes past this frame to the front through the second buffer.
							// With 50 bytes buffered and a 12-byte frame, 38 bytes move to offset
							// 0 and mRecvSize becomes 38; if those 38 do not yet hold a whole
							// frame, the loop breaks and waits.
							if (0 < mRecvSize - tTotalSize)
							{
								Array.Copy(tRecvBuffer1, tTotalSize, tRecvBuffer2, 0, mRecvSize - tTotalSize);
								Array.Copy(tRecvBuffer2, 0, tRecvBuffer1, 0, mRecvSize - tTotalSize);
							}

							mRecvSize -= tTotalSize;
						}
						else if (2 == tParsingMessage)
						{
							int tTotalSize_1;

							// Type 2 is one server entry: 8 header bytes, active state, server
							// number, a 16-byte IP string, port, player limit and present count,
							// so 8 + 4 + 4 + 16 + 4 + 4 + 4 = 44 bytes minimum.
							if (44 > tTotalSize)
							{
								tSocket.Close();
								return 2;
							}

							// Entries past the 100th are dropped, but their frames are still
							// consumed.
							if (tCount < 100)
							{
								tTotalSize_1 = 8;

								Array.Copy(tRecvBuffer1, tTotalSize_1, tQueue1, 0, 4);
								tLOCATE_INFO[tCount].mActiveState = BitConverter.ToInt32(tQueue1, 0);
								tTotalSize_1 += 4;

								Array.Copy(tRecvBuffer1, tTotalSize_1, tQueue1, 0, 4);
								tLOCATE_INFO[tCount].mServerNumber = BitConverter.ToInt32(tQueue1, 0);
								tTotalSize_1 += 4;

								Array.Copy(tRecvBuffer1, tTotalSize_1, tQueue2, 0, 16);
								// The 16 raw bytes are decoded with the platform default encoding
								// and passed through GET_VALID_STRING before being stored.
								tLOCATE_INFO[tCount].mServerIP = S04_UTILITY_OBJECT.Instance.GET_VALID_STRING(Encoding.Default.GetString(tQueue2, 0, 16));
								tTotalSize_1 += 16;

								Array.Copy(tRecvBuffer1, tTotalSize_1, tQueue1, 0, 4);
								tLOCATE_INFO[tCount].mServerPort = BitConverter.ToInt32(tQueue1, 0);
								tTotalSize_1 += 4;

								Array.Copy(tRecvBuffer1, tTotalSize_1, tQueue1, 0, 4);
								tLOCATE_INFO[tCount].mPlayerLimitNum = BitConverter.ToInt32(tQueue1, 0);
								tTotalSize_1 += 4;

								Array.Copy(tRecvBuffer1, tTotalSize_1, tQueue1, 0, 4);
								tLOCATE_INFO[tCount].mPlayerPresentNum = BitConverter.ToInt32(tQueue1, 0);
								tTotalSize_1 += 4;

								tCount += 1;
							}

							if (0 < mRecvSize - tTotalSize)
							{
								Array.Copy(tRecvBuffer1, tTotalSize, tRecvBuffer2, 0, mRecvSize - tTotalSize);
								Array.Copy(tRecvBuffer2, 0, tRecvBuffer1, 0, mRecvSize - tTotalSize);
							}

							mRecvSize -= tTotalSize;
						}
						else if (3 == tParsingMessage)
						{
							// Type 3 ends the list and must be the last bytes received; any
							// trailing data returns 2.
							if (0 < mRecvSize - tTotalSize)
							{
								tSocket.Close();
								return 2;
							}

							mTOTAL_LOCATE_INFO_NUM = tCount;

							// All 100 slots are copied, so slots past tCount receive freshly
							// initialized entries and data from an earlier query is cleared.
							for (int loop = 0; loop < 100; loop++)
								mLOCATE_INFO[loop].Assign(tLOCATE_INFO[loop]);

							tIsEnd = true;
							// Leaves the frame loop; tIsEnd then ends the receive loop.
							break;
						}
						else
						{
							// An unknown message type ends the query with 2.
							tSocket.Close();
							return 2;
						}
					}
				}
			}
			catch (Exception tException)
			{
				// Any exception during receive or parsing, a socket error included, yields 2.
				tException.ToString();
				tSocket.Close();
				return 2;
			}
		}

		tSocket.Close();

		// Reaching here means the end marker arrived; an empty list is reported as 6 rather than
		// success.
		if (1 > mTOTAL_LOCATE_INFO_NUM)
			return 6;

		return 0;
	}

	// Connect 0=서버연결에 성공했음 1=게임클라이언트관련문제 2=서버소켓관련문제 
	public int Connect(string tServerIP, int tServerPort)
	{
		// On each failure Close runs, which leaves mSocket null.
		try
		{
			mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		}
		catch (Exception tException)
		{
			tException.ToString();
			Close();
			return 1;
		}

		mSocket.NoDelay = true;

		IPAddress tServer_IP;
		try
		{
			tServer_IP = IPAddress.Parse(tServerIP);
		}
		catch (Exception tException)
		{
			tException.ToString();
			Close();
			return 1;
		}

		IPEndPoint tIPEndPoint = new IPEndPoint(tServer_IP, tServerPort);
		try
		{
			mSocket.Connect(tIPEndPoint);
		}
		catch (Exception tException)
		{
			tException.ToString();
			Close();
			return 2;
		}

		// A new connection starts with an empty receive buffer and every gate and the error flag
		// cleared, so senders blocked on the old connection can send again.
		mRecvSize = 0;

		mNetworkErrorState = false;
		mPostTimeForCheckPacket = 3600.0f;
		mWaitForPacketResult = false;
		mWaitForActionPacket = false;
		mWaitForItemPacket = false;

		return 0;
	}

	/// <summary>
	/// A second call finds mSocket null and returns without doing anything.
	/// </summary>
	public void Close()
	{
		if (null == mSocket)
			return;

		mSocket.Close();
		mSocket = null;
	}

	/// <summary>
	/// Sends the 214-byte login packet: type 1, version, login type, then the ID and password each
	/// in a fixed 101-byte field. Returns false without sending when there is no connection or a
	/// result is pending, and sets mWaitForPacketResult after a full send.
	/// </summary>
	public bool T_LOAD(int tVersionValue, int tLoginType, string tI_ID, string tPassword)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;

		byte[] tSendBuffer = new byte[214];
		byte[] tQueue = new byte[4];
		byte[] tQueue1 = new byte[101];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)1);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tVersionValue);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tLoginType);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		// The encoded string goes to the start of its field; the new buffer is zero-filled, so
		// bytes after the string stay 0 and the offset always advances by the full 101.
		tQueue1 = Encoding.Default.GetBytes(tI_ID);
		Array.Copy(tQueue1, 0, tSendBuffer, tStartPos, tQueue1.Length);
		tStartPos += 101;

		tQueue1 = Encoding.Default.GetBytes(tPassword);
		Array.Copy(tQueue1, 0, tSendBuffer, tStartPos, tQueue1.Length);
		tStartPos += 101;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				// Marks the failure and drops the connection; later senders then return false at
				// the null check.
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		// Blocks the other result-gated requests until the reply is handled.
		mWaitForPacketResult = true;

		return true;
	}

	/// <summary>
	/// Sends a bare 4-byte type-2 packet. It honours mWaitForPacketResult but does not set it, so
	/// it can be repeated while no result is pending.
	/// </summary>
	public bool T_CHECK()
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;

		byte[] tSendBuffer = new byte[4];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)2);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		return true;
	}

	/// <summary>
	/// 49 bytes: type 3, slot, a 21-byte zero-padded name field, then tribe, gender, head, face and
	/// weapon as ints, so 4 + 4 + 21 + 5 × 4.
	/// </summary>
	public bool T_CREATE_AVATAR(int tSlotNumber, string tAvatarName, int tTribe, int tGender, int tHead, int tFace, int tWeapon)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;

		byte[] tSendBuffer = new byte[49];
		byte[] tQueue = new byte[4];
		byte[] tQueue1 = new byte[21];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)3);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tSlotNumber);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue1 = Encoding.Default.GetBytes(tAvatarName);
		Array.Copy(tQueue1, 0, tSendBuffer, tStartPos, tQueue1.Length);
		tStartPos += 21;

		tQueue = BitConverter.GetBytes((int)tTribe);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tGender);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tHead);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tFace);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tWeapon);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		// Same partial-send loop as the other senders; an exception sets the error flag and closes
		// mSocket.
		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		mWaitForPacketResult = true;

		return true;
	}

	/// <summary>
	/// 8 bytes: type 4 and the slot number; sets mWaitForPacketResult after sending.
	/// </summary>
	public bool T_DELETE_AVATAR(int tSlotNumber)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;

		byte[] tSendBuffer = new byte[8];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)4);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tSlotNumber);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		mWaitForPacketResult = true;

		return true;
	}

	/// <summary>
	/// 12 bytes: type 5, slot and zone number; result-gated like the other character requests.
	/// </summary>
	public bool T_ZONE_1(int tSlotNumber, int tZoneNumber)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;

		byte[] tSendBuffer = new byte[12];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)5);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tSlotNumber);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tZoneNumber);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		mWaitForPacketResult = true;

		return true;
	}

	/// <summary>
	/// 105 bytes: type 6 and a 101-byte zero-padded field holding tG_ID.
	/// </summary>
	public bool T_ZONE_2(string tG_ID)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;

		byte[] tSendBuffer = new byte[105];
		byte[] tQueue = new byte[4];
		byte[] tQueue1 = new byte[101];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)6);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue1 = Encoding.Default.GetBytes(tG_ID);
		Array.Copy(tQueue1, 0, tSendBuffer, tStartPos, tQueue1.Length);
		tStartPos += 101;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		mWaitForPacketResult = true;

		return true;
	}

	/// <summary>
	/// 56 bytes in fourteen 4-byte fields: type 7, index, facing, two coordinate triples, speed,
	/// then skill and target fields that default to 0. It also refuses while an action is pending
	/// and sets mWaitForActionPacket afterwards.
	/// </summary>
	public bool T_G_ACTION_INFO_1(int tIndex, float tFront, float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z, float tCoord_2_X, float tCoord_2_Y, float tCoord_2_Z, float tSpeed, int tSkillIndex=0, int tTargetObjectSort=0, int tTargetObjectServerIndex=0, int tTargetObjectUniqueNumber=0)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;
		if (true == mWaitForActionPacket)
			return false;

		byte[] tSendBuffer = new byte[56];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)7);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tIndex);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		// Floats are written with BitConverter in the host's byte order, like the ints.
		tQueue = BitConverter.GetBytes((float)tFront);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_X);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Y);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Z);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_2_X);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_2_Y);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_2_Z);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tSpeed);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tSkillIndex);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tTargetObjectSort);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tTargetObjectServerIndex);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tTargetObjectUniqueNumber);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		mWaitForActionPacket = true;

		return true;
	}

	/// <summary>
	/// 24 bytes: type 8, index, facing and one position. It checks both gates but sets neither, so
	/// it can be sent again without waiting for a reply.
	/// </summary>
	public bool T_G_ACTION_INFO_2(int tIndex, float tFront, float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;
		if (true == mWaitForActionPacket)
			return false;

		byte[] tSendBuffer = new byte[24];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)8);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tIndex);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tFront);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_X);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Y);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Z);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		return true;
	}

	/// <summary>
	/// 16 bytes: type 9 and a position; gated like T_G_ACTION_INFO_2 and likewise sets no flag.
	/// </summary>
	public bool T_COORD(float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;
		if (true == mWaitForActionPacket)
			return false;

		byte[] tSendBuffer = new byte[16];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)9);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_X);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Y);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Z);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		return true;
	}

	/// <summary>
	/// 40 bytes: type 10, hit state, a position and six ints naming the other object and the hit
	/// action and skill. Only mWaitForPacketResult gates it, so hits go out even while an action is
	/// pending.
	/// </summary>
	public bool T_HIT(int tHitState, float tCoord_1_X, float tCoord_1_Y, float tCoord_1_Z, int tOtherObjectSort, int tOtherObjectIndex, int tOtherUniqueNumber, int tHitActionIndex, int tHitSkillIndex)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;

		byte[] tSendBuffer = new byte[40];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)10);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tHitState);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_X);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Y);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((float)tCoord_1_Z);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tOtherObjectSort);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tOtherObjectIndex);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tOtherUniqueNumber);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tHitActionIndex);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tHitSkillIndex);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		return true;
	}

	/// <summary>
	/// 8 bytes: type 11 and the item kind used; sets mWaitForActionPacket after sending.
	/// </summary>
	public bool T_REVIVE(int tUseItemSort)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;
		if (true == mWaitForActionPacket)
			return false;

		// Popups are cleared once the gates pass, before the send is attempted, so they close even
		// if the send fails.
		if (null != UIController.Instance)
			UIController.Instance.ClearPopup();

		byte[] tSendBuffer = new byte[8];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)11);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tUseItemSort);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		mWaitForActionPacket = true;

		return true;
	}

	/// <summary>
	/// 20 bytes: type 12 and four point counts. It is gated by mWaitForItemPacket rather than the
	/// action flag.
	/// </summary>
	public bool T_USE_STAT_POINT(int tStatPoint_1, int tStatPoint_2, int tStatPoint_3, int tStatPoint_4)
	{
		if (null == mSocket)
			return false;

		if (true == mWaitForPacketResult)
			return false;
		if (true == mWaitForItemPacket)
			return false;

		// The loading indicator is turned on before sending and is not turned off here, even when
		// Send fails.
		if (null != UIController.Instance)
			UIController.Instance.SetActiveServerLoadingSequence(true);

		byte[] tSendBuffer = new byte[20];
		byte[] tQueue = new byte[4];
		int tStartPos = 0;

		tQueue = BitConverter.GetBytes((int)12);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tStatPoint_1);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tStatPoint_2);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tStatPoint_3);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		tQueue = BitConverter.GetBytes((int)tStatPoint_4);
		Array.Copy(tQueue, 0, tSendBuffer, tStartPos, 4);
		tStartPos += 4;

		int mRemainSendSize = tStartPos;
		int tTotalSendSize = 0;

		while (0 < mRemainSendSize)
		{
			int tLastSendSize;
			try
			{
				tLastSendSize = mSocket.Send(tSendBuffer, tTotalSendSize, mRemainSendSize, SocketFlags.None);
			}
			catch (Exception tException)
			{
				tException.ToString();
				mNetworkErrorState = true;
				Close();
				return false;
			}

			mRemainSendSize -= tLastSendSize;
			tTotalSendSize += tLastSendSize;
		}

		// Blocks other item-gated requests until this result is handled.
		mWaitForItemPacket = true;

		return true;
	}

}
