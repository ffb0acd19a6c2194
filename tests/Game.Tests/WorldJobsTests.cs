using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// In the world: entering the zone, moving, chatting.
public class WorldJobsTests : GameTest
{
	[Fact]
	public void PlayEntersTheZoneWithTheHudAndTheZonesObjects()
	{
		EnterWorld("walker", "Hong");
		Assert.Equal("Hong", Text(Hud + "/UICharacterInfo/NameLabel"));
		Assert.Equal(Message(265), Text(Hud + "/UIMiniMap/MapName"));
		Assert.NotNull(Find("NPC_OBJECT_001"));
		Assert.Equal(0, Find("Z001").GetComponentInChildren<Terrain>().lightmapIndex);
		// Only the first four received types are compared, so later messages don't affect the
		// result.
		Assert.Equal(new[] { 1, 3, 5, 6 }, Received("walker").Take(4));
	}

	[Fact]
	public void HoldingWMovesThePlayerAndTellsTheServer()
	{
		EnterWorld("runner", "Hong");
		List<float> speeds = new List<float>();
		server.PacketReceived = (type, data) =>
		{
			// T_ACTION_1: the action record after the type, its speed at offset 36.
			lock (speeds)
			{
				if (type == 7)
				{
					speeds.Add(BitConverter.ToSingle(data, 36));
				}
			}
		};
		Vector3 start = Find("AVATAR_OBJECT_001").transform.position;
		Do("key W down");
		Do("wait 1");
		lock (speeds)
		{
			// While W is held, at least one reported speed must be above zero.
			Assert.Contains(speeds, speed => speed > 0f);
		}
		Do("key W up");
		Do("wait 0.5");
		Assert.NotEqual(start, Find("AVATAR_OBJECT_001").transform.position);
		lock (speeds)
		{
			// Releasing W must end with a report of speed 0 as the last one received.
			Assert.Equal(0f, speeds.Last());
		}
	}

	[Fact]
	public void AChatLineGoesThroughTheServerIntoTheChatList()
	{
		EnterWorld("talker", "Hong");
		Do("call " + Hud + "/UIIngameChat UIInGameChat.OnClickVisibleEmotion");
		Do("type " + Hud + "/UIIngameChat/ChatInputRoot/InputChat Hello world");
		Do("call " + Hud + "/UIIngameChat UIInGameChat.OnClickSendChatting");
		Until(() => Find(Hud + "/UIIngameChat").GetComponentsInChildren<UILabel>().Any(l => l.text == "Hello world"));
		// The server must have received a message of type 36 from the account as well.
		Assert.Contains(36, Received("talker"));
	}
}
