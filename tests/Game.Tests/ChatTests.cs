using System;
using System.Linq;
using SimpleJson;
using Xunit;

// Chat: after Player/init the client asks the chat stand-in's gate, enters a room through its connector, and reads the
// room's pushes into bsChatIntfMgr's list; a message reaches every member of the room.
public class ChatTests
{
	[Fact]
	public void RoomMessageReachesEveryMemberAndARoomChangeLeavesTheOldRoom()
	{
		speakSys chat = speakSys.Ins;
		chat.re_login_game(); // a process starts the game once: no chat left from an earlier test
		chat.last_ask_gate_time = 0f;
		using (StartTests.SignIn("chatter"))
		{
			Assert.True(NetworkTests.RunUntil(() => chat.union_state == (int)speakSys.ChannelState.state_connected, 10));
			int old = chat.chat_room_id;
			// A second member of the room, on the connector the program was sent to: the message reaches both.
			Pomelo.DotNetClient.PomeloClient member = new Pomelo.DotNetClient.PomeloClient();
			string heard = null;
			bool entered = false;
			string[] connector = chat.speakUrl.Split(':');
			member.initClient(connector[0], int.Parse(connector[1]), () =>
			{
				member.on("onChat", r => heard = (string)((JsonObject)r["body"])["content"]);
				member.request("connector.entryHandler.enter", new JsonObject { ["rid"] = serverListMgr.Ins.getCurServer().id + "_" + old }, r => entered = true);
			});
			Assert.True(NetworkTests.RunUntil(() => entered, 5));
			Assert.Equal(0, chat.ask_speak_public(pd_type.pd_gonghui, "hello room"));
			Assert.True(NetworkTests.RunUntil(() => bsChatIntfMgr.Ins._msg.Any(m => m._text == "hello room") && heard == "hello room", 5));

			// The menu's pick of another room, then a message to the old room and one to the new, in that order.
			bsChatIntfMgr.Ins.curInRoom = old % 99 + 1;
			bsChatIntfMgr.Ins.changeRoom();
			chat.pomelo.notify("chat.chatHandler.send", new JsonObject { ["rid"] = serverListMgr.Ins.getCurServer().id + "_" + old,
				["content"] = "to the old room", ["icon"] = "", ["nickName"] = "other", ["lvl"] = "1", ["job"] = "0" });
			Assert.Equal(0, chat.ask_speak_public(pd_type.pd_gonghui, "to the new room"));
			Assert.True(NetworkTests.RunUntil(() => bsChatIntfMgr.Ins._msg.Any(m => m._text == "to the new room"), 5));
			Assert.Equal(old % 99 + 1, chat.chat_room_id);
			Assert.DoesNotContain(chat.list_msg.ToArray(), m => m.msg == "to the old room");
		}
	}
}
