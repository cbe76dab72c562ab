// The game through PlayerClient and the stand-in PlayerIO room.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds its own Start and disposes it at the end. With room: true the constructor
/// returns only after the client shows the connected text and Player_Player exists, so those tests
/// begin logged in as "Player". Actions go through Start.Do as command strings, and answers from
/// the room are polled with Shows, Until or Received rather than read at once.
/// </summary>
public class RoomJobsTests
{
    [Fact]
    public void ConnectReadsTheVersionAndOffersTheUpdate()
    {
        // Without a room the PIO address is "off" and the game is given port 1, so the
        // connection-error text is expected. Shows polls because that text appears only after some
        // frames.
        using (var start = new Start())
        {
            start.Shows("PlayerClient.infMesg", "Ошибка подключения");
        }
        using (var start = new Start(room: true))
        {
            // These values are read without polling because the room-enabled constructor has
            // already waited for the login to finish.
            Assert.Equal("3", start.Show("PlayerClient._vers"));
            Assert.Equal("Новости\n\nДобро пожаловать!", start.Show("PlayerClient._Text"));
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.11"));
            // Raising the room's version to 4, above the 3 the client shows, and sending a fresh
            // "Version" request through _connect is expected to open panel 11. versionFalse then
            // closes it.
            start.Room.Version = 4;
            start.Room.Url = "http://127.0.0.1/new";
            start.Get<PlayerClient>("PlayerClient")._connect.Send("Version");
            start.Shows("PlayerClient._objectPanel.11", "active=True");
            start.Do("click PlayerClient.versionFalse");
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.11"));
            // The download click is expected to write an "OpenURL:" line with the room's Url to
            // Console.Out. Standard output is swapped for a StringWriter and restored in finally,
            // even if the click throws, so later tests still write to the real console.
            StringWriter log = new StringWriter();
            TextWriter was = Console.Out;
            Console.SetOut(log);
            try { start.Do("click PlayerClient.clientDownload"); }
            finally { Console.SetOut(was); }
            Assert.Contains("OpenURL: http://127.0.0.1/new", log.ToString());
        }
    }

    [Fact]
    public void RegisterChecksLengthAndPasswords()
    {
        using (var start = new Start(room: true))
        {
            // Field 2 takes the login, 5 the password and 6 the repeat. "an" has two characters,
            // below the three-character minimum.
            start.Do("type PlayerClient._listInputFiled.2 an", "type PlayerClient._listInputFiled.5 secret", "click PlayerClient.Registration");
            Assert.Equal("Минимум 3 символа", start.Show("PlayerClient._infMesgReg"));
            // "secreT" differs from "secret" only in case, so the password comparison is expected
            // to be case-sensitive.
            start.Do("type PlayerClient._listInputFiled.2 anna", "type PlayerClient._listInputFiled.6 secreT", "click PlayerClient.Registration");
            Assert.Equal("Пароли не совпадают!", start.Show("PlayerClient._infMesgReg"));
            // Shows polls here because success is reported only after the room answers.
            start.Do("type PlayerClient._listInputFiled.6 secret", "click PlayerClient.Registration");
            start.Shows("PlayerClient._infMesgReg", "Регистрация прошла успешно");
            // Registering the same login again is expected to get the taken-login text, so the
            // room keeps the account for the rest of the test.
            start.Do("click PlayerClient.Registration");
            start.Shows("PlayerClient._infMesgReg", "Логин уже занят");
        }
    }

    [Fact]
    public void LoginOnlineListSpawnAndDisconnect()
    {
        using (var start = new Start(room: true))
        {
            // The logged-in name appears in the status text, in its own row of the online list and
            // as the main controller.
            Assert.Equal("Player", start.Show("PlayerClient._StatusText.0"));
            Assert.Equal("Player", start.Show("PlayerClient.userPObj.Player.msg.username"));
            Assert.True(start.Get<PlayerController>("Player_Player.PlayerController").IsMain);
            start.Get<GameObject>("PlayerClient.panelOnline").SetActive(false); // the online window is closed when Player2 comes
            // The peer joins with the same userId "Player". The test expects it to receive an
            // OldLogin naming the existing player and to appear in the online list as Player2.
            using (var bob = new RoomPeer(start.Room.Port, "Player"))
            {
                bob.Send("online");
                Assert.Equal("Player", bob.Next("OldLogin").GetString(1));
                start.Shows("PlayerClient.userPObj.Player2.msg.username", "Player2");
                // Spawn is expected to create Player_Player2, whose controller is not main and
                // whose camera is disabled.
                start.Do("click PlayerClient.Spawn");
                Assert.True(start.Until(() => GameObject.Find("Player_Player2") != null));
                PlayerController other = start.Get<PlayerController>("Player_Player2.PlayerController");
                Assert.False(other.IsMain);
                Assert.False(other._camera.enabled);

                // test2 is expected to set smo to True, and sms to open the row's _sms panel. nide
                // closes that panel without sending.
                start.Do("click PlayerClient.userPObj.Player2.msg.test2");
                Assert.Equal("True", start.Show("PlayerClient.userPObj.Player2.msg.smo"));
                start.Do("click PlayerClient.userPObj.Player2.msg.sms");
                Assert.Equal("active=True", start.Show("PlayerClient.userPObj.Player2.msg._sms"));
                start.Do("type send_text письмо");
                start.Do("click nide");
                Assert.Equal("active=False", start.Show("PlayerClient.userPObj.Player2.msg._sms"));
                // The letter typed before nide is still there after reopening: send_nide is
                // expected to send a mail request with Player2 as addressee and that same text.
                start.Do("click PlayerClient.userPObj.Player2.msg.sms", "click send_nide");
                start.Received("mail s:Player2 s:письмо");
                // send_pati is expected to pass Invite_to_Group on to the peer, with Player2 at
                // index 1.
                start.Do("click PlayerClient.userPObj.Player2.msg.send_pati");
                Assert.Equal("Player2", bob.Next("Invite_to_Group").GetString(1));

                // An OldLogin1 broadcast naming Player2 is expected to remove the online-list row.
                // That row is a GameObject named Player2, not Player_Player2.
                start.Pio("OldLogin1", "0 \"Player2\"");
                Assert.True(start.Until(() => GameObject.Find("Player2") == null));
                // Login1 naming the own login is expected to switch from panel 0 to panel 2 and to
                // make the client send createMail.
                start.Pio("Login1", "0 \"Player\"");
                start.Shows("PlayerClient._objectPanel.2", "active=True");
                Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.0"));
                start.Received("createMail");
            }
            // Leaving the using block closes the peer's socket. The client is then expected to
            // destroy Player_Player2 and keep only one entry in _players.
            Assert.True(start.Until(() => GameObject.Find("Player_Player2") == null));
            Assert.Single(start.Get<PlayerClient>("PlayerClient")._players);
        }
    }

    [Fact]
    public void ChatToAllAndInPrivate()
    {
        using (var start = new Start(room: true))
        using (var bob = new RoomPeer(start.Room.Port, "Bob"))
        {
            // Field 8 is the chat input, and the peer receives the text at index 1. The minichat
            // line reads the name, a colon, the text and a period, ending in a newline.
            start.Do("type PlayerClient._listInputFiled.8 всем привет", "click PlayerClient.SendMsgChat");
            Assert.Equal("всем привет", bob.Next("Chat").GetString(1));
            Assert.True(start.Until(() => start.Show("PlayerClient.minichat") == "Player: всем привет.\n"));
            // A general chat message adds one row under chat_panel.0, while the clone under
            // chat_panel.1 stays inactive.
            Assert.Equal(1, start.Get<GameObject>("PlayerClient.chat_panel.0").transform.childCount);
            Assert.Equal("active=False", start.Show("PlayerClient.chat_panel.1.chat_sms1(Clone)"));
            // A ChatLs from the peer addressed to "Player" is expected to add exactly one private
            // row under chat_panel.2 naming Bob.
            bob.Send("ChatLs", "ответ", "Player");
            Assert.True(start.Until(() => start.Get<GameObject>("PlayerClient.chat_panel.2").transform.childCount == 1));
            Assert.Equal("Bob", start.Show("PlayerClient.chat_panel.2.chat_sms(Clone).chats.komy_nik"));
            // Clicking the row's menu picks Bob as addressee. The outgoing ChatLs then carries the
            // text at index 1 and Bob at index 5.
            start.Do("click PlayerClient.chat_panel.2.chat_sms(Clone).chats.menu", "type PlayerClient.InputFiledLs секрет",
                "click PlayerClient.SendMsgChatLs");
            PlayerIOClient.Message ls = bob.Next("ChatLs");
            Assert.Equal("секрет", ls.GetString(1));
            Assert.Equal("Bob", ls.GetString(5));
        }
    }

    [Fact]
    public void MailIsLoadedIntoRows()
    {
        using (var start = new Start(room: true))
        using (var bob = new RoomPeer(start.Room.Port, "Bob"))
        {
            // The peer mails the logged-in player, and the short wait lets the mail reach the room
            // before loadmail asks for it.
            bob.Send("mail", "Player", "привет, как дела?");
            start.Do("wait 0.2", "click PlayerClient.loadmail");
            start.Shows("PlayerClient.mailPObj.mail_row(Clone).mail.text", "привет, как дела?");
            Assert.Equal("active=True Bob", start.Show("PlayerClient.mailPObj.mail_row(Clone).mail.username"));
            Assert.Equal("True", start.Show("PlayerClient.mailPObj.mail_row(Clone).mail._mail"));
            Assert.Equal("sms_почта", start.Get<mail>("PlayerClient.mailPObj.mail_row(Clone).mail")._sms.name);
            // A second loadmail still yields one row in mailPObj and one child under panelMail, so
            // loading again replaces the rows rather than adding to them.
            start.Do("click PlayerClient.loadmail", "wait 0.5");
            start.Shows("PlayerClient.mailPObj.mail_row(Clone).mail.text", "привет, как дела?");
            Assert.Equal(1, start.Get<GameObject>("PlayerClient.mailPObj").transform.childCount);
            Assert.Equal(1, start.Get<GameObject>("PlayerClient.panelMail").transform.childCount);
        }
    }

    [Fact]
    public void GroupCreateLoadAndInvite()
    {
        using (var start = new Start(room: true))
        using (var bob = new RoomPeer(start.Room.Port, "Bob"))
        {
            // load_Group opens _GroupObj.0 and back_GroupMenu closes it. _Group opens _GroupObj.1,
            // where " 1.Player" has a leading space, then the position, a period and the name.
            start.Do("click PlayerClient.load_Group");
            start.Shows("PlayerClient._GroupObj.0", "active=True");
            start.Do("click PlayerClient.back_GroupMenu");
            Assert.Equal("active=False", start.Show("PlayerClient._GroupObj.0"));
            start.Do("click PlayerClient._Group");
            start.Shows("PlayerClient._GroupObj.1", "active=True");
            Assert.Equal(" 1.Player", start.Show("PlayerClient._GroupText.0"));
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.10"));
            start.Do("click PlayerClient.back_Group");
            Assert.Equal("active=False", start.Show("PlayerClient._GroupObj.1"));
            // An Invite_to_Group for "Player" from Bob is expected to put Bob into _GroupText.4,
            // show object 6 and fill object 7's groupname with Bob.
            bob.Send("Invite_to_Group", "player", "Player", "Bob");
            start.Shows("PlayerClient._GroupText.4", "Bob");
            Assert.Equal("active=True", start.Show("PlayerClient._GroupObj.6"));
            Assert.Equal("Bob", start.Show("PlayerClient._GroupObj.7.group.groupname"));
        }
    }

    [Fact]
    public void AClickOnTheGroundSendsMoveAndOthersMove()
    {
        using (var start = new Start(room: true))
        using (var bob = new RoomPeer(start.Room.Port, "Bob"))
        {
            // The peer's Move arrives before Spawn, and Spawn is expected to create Player_Bob.
            bob.Send("online");
            start.Shows("PlayerClient.userPObj.Bob.msg.username", "Bob");
            bob.Send("Move", 5f, 5f, 0f);
            start.Do("wait 0.2", "click PlayerClient.Spawn");
            Assert.True(start.Until(() => GameObject.Find("Player_Bob") != null));
            // A mouse press at screen point 500, 200 is expected to resolve to world point (1, 0,
            // -1). The client sends that as a Move with three floats and prints it with two
            // decimals in infMesg. Test then refers to the own Player_Player object.
            start.Do("mouse 500 200");
            start.Received("Move f:1 f:0 f:-1");
            Assert.Equal("позиция косания: (1.00, 0.00, -1.00)", start.Show("PlayerClient.infMesg"));
            Assert.True(start.Until(() => start.Get<PlayerClient>("PlayerClient").Test == GameObject.Find("Player_Player")));
            // A later Move from the peer is expected to bring Player_Bob to exactly (2, 3, 0), and
            // Until keeps running frames while it gets there.
            bob.Send("Move", 2f, 3f, 0f);
            Assert.True(start.Until(() => GameObject.Find("Player_Bob").transform.position == new Vector3(2, 3, 0)));
        }
    }

    [Fact]
    public void ScreensSwitchTheirPanels()
    {
        // No room is needed here. Each click only switches entries of _objectPanel, and the
        // asserts check which index each button turns on and, where given, which one it turns off.
        using (var start = new Start())
        {
            start.Do("click PlayerClient.RegistrationMenu");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.1"));
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.0"));
            start.Do("click PlayerClient.BackMainMenuIsReg");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.18"));
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.1"));
            start.Do("click PlayerClient.select_login");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.0"));
            start.Do("click PlayerClient.create_select");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.20"));
            start.Do("click PlayerClient.mMail");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.16"));
            start.Do("click PlayerClient.mSettings");
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.16"));
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.17"));
            start.Do("click PlayerClient.mChat");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.9"));
            start.Do("click PlayerClient.mAbout");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.8"));
            start.Do("click PlayerClient.mOnline");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.7"));
            // PanelFalse closes panel 5 and PanelTrue opens it again.
            start.Do("click PlayerClient.mZdanie", "click PlayerClient.PanelFalse");
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.5"));
            start.Do("click PlayerClient.mMenu", "click PlayerClient.mPers", "click PlayerClient.PanelTrue");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.5"));
            start.Do("click PlayerClient.mInventory");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.4"));
            // With the inventory panel closed by hand, Escape is expected to open panel 4 again.
            // The short wait gives the key a frame to be handled.
            start.Get<GameObject>("PlayerClient._objectPanel.4").SetActive(false);
            start.Do("key Escape", "wait 0.05");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.4"));
            // p2a is clicked twice in this sequence. Afterwards the four _objectUi entries are
            // expected to be on, on, on and off.
            start.Do("click PlayerClient.p1", "click PlayerClient.p1a", "click PlayerClient.p2", "click PlayerClient.p2a", "click PlayerClient.p2a");
            Assert.Equal("[active=True, active=True, active=True, active=False]", start.Show("PlayerClient._objectUi"));
            // These clicks move between _tavernaPanel entries. After tavernaDeactive, panel 0 is
            // expected on and panel 2 off.
            start.Do("click PlayerClient.shopActive", "click PlayerClient.tavernaActive", "click PlayerClient.taverna1a");
            Assert.Equal("active=True", start.Show("PlayerClient._tavernaPanel.1"));
            start.Do("click PlayerClient.taverna2a", "click PlayerClient.taverna2d", "click PlayerClient.taverna1d", "click PlayerClient.tavernaDeactive");
            Assert.Equal("active=True", start.Show("PlayerClient._tavernaPanel.0"));
            Assert.Equal("active=False", start.Show("PlayerClient._tavernaPanel.2"));
        }
    }

    [Fact]
    public void TavernaDishesAndHealing()
    {
        using (var start = new Start(room: true))
        {
            // Choosing a dish and confirming it with its Bool button shows that dish's
            // _tavernaObjectUi entries. With tavernaOkorok chosen, confirming Sup again is
            // expected to hide entries 4 and 5 and show 10.
            start.Do("click PlayerClient.tavernaSup", "click PlayerClient.tavernaSupBool");
            Assert.Equal("active=True", start.Show("PlayerClient._tavernaObjectUi.4"));
            Assert.Equal("active=True", start.Show("PlayerClient._tavernaObjectUi.5"));
            Assert.Equal("active=False", start.Show("PlayerClient._tavernaObjectUi.0"));
            start.Do("click PlayerClient.tavernaOkorok", "click PlayerClient.tavernaSupBool");
            Assert.Equal("active=False", start.Show("PlayerClient._tavernaObjectUi.4"));
            Assert.Equal("active=False", start.Show("PlayerClient._tavernaObjectUi.5"));
            Assert.Equal("active=True", start.Show("PlayerClient._tavernaObjectUi.10"));
            // Each of the four dishes is chosen and confirmed in turn, after which entry 9 is
            // expected on.
            foreach (string dish in new[] { "Yabloko", "Hleb", "Kaha", "Kurka" })
                start.Do("click PlayerClient.taverna" + dish, "click PlayerClient.taverna" + dish + "Bool");
            Assert.Equal("active=True", start.Show("PlayerClient._tavernaObjectUi.9"));
            // T1 is expected to show the total "Всего 100/100", open panel 3 and send T1 to the
            // room.
            start.Do("click PlayerClient.tavernaOkorokBool", "click PlayerClient.T1");
            Assert.Equal("Всего 100/100", start.Show("PlayerClient._tavernaText.1"));
            Assert.Equal("active=True", start.Show("PlayerClient._tavernaPanel.3"));
            start.Received("T1");
            // The room's answers fill _tavernaText.0: "taverna" with a number reports that many
            // lives restored, and "taverna2" with no arguments reports too little money. "hp" sets
            // CurHp.
            start.Pio("taverna", "30");
            start.Shows("PlayerClient._tavernaText.0", "Востановлено жизней: 30");
            start.Pio("taverna2");
            start.Shows("PlayerClient._tavernaText.0", "Не хватает денег");
            start.Pio("hp", "75");
            start.Shows("PlayerClient._Info_.CurHp", "75");
            start.Do("click PlayerClient.tavernaOkno");
            Assert.Equal("active=False", start.Show("PlayerClient._tavernaPanel.3"));
        }
    }

    [Fact]
    public void EquipmentPutsOnAndTakesOffEachKind()
    {
        using (var start = new Start(room: true))
        {
            // Before artifact_exp raises CurLevel to 2, putting on slot 6 is refused. After it,
            // all seven slots can be put on.
            start.Do("click PlayerClient._smots.6.smot.InOn");
            Assert.Equal("False", start.Show("PlayerClient._smots.6.smot.odets"));
            start.Pio("artifact_exp", "50 200 2 120 60 6 6 6 6");
            start.Shows("PlayerClient._Info_.CurLevel", "2");
            // Each put-on sends InventorySendItem1true with the slot number plus one, twice. So k
            // = 0 gives "i:1 i:1" and k = 6 gives "i:7 i:7".
            for (int k = 0; k < 7; k++)
            {
                start.Do("click PlayerClient._smots." + k + ".smot.InOn");
                Assert.Equal("True", start.Show("PlayerClient._smots." + k + ".smot.odets"));
                Assert.True(start.Get<Image>("PlayerClient._smots." + k + ".smot.smots.Image").enabled);
                start.Received("InventorySendItem1true i:" + (k + 1) + " i:" + (k + 1));
            }
            Assert.True(start.Get<inventorye>("inventorye").mech);
            // One Frame lets the Animator pick up the new state before meh is read.
            start.Game.Frame();
            Assert.True(start.Get<Animator>("inventorye.id3.Animator").parameters["meh"].Equals(true));
            // Taking all seven off in order ends with "i:7 i:7" for the last slot. After another
            // Frame, meh is expected not to be true.
            for (int k = 0; k < 7; k++)
            {
                start.Do("click PlayerClient._smots." + k + ".smot.InOff");
                Assert.Equal("False", start.Show("PlayerClient._smots." + k + ".smot.odets"));
                Assert.False(start.Get<Image>("PlayerClient._smots." + k + ".smot.smots.Image").enabled);
            }
            start.Received("InventorySendItem1false i:7 i:7");
            Assert.False(start.Get<inventorye>("inventorye").inv7b);
            start.Game.Frame();
            Assert.False(start.Get<Animator>("inventorye.id3.Animator").parameters["meh"].Equals(true));

            // For smotref the first argument becomes MaxHp and the last becomes Weapon. For
            // invSend the second argument becomes Damage.
            start.Pio("smotref", "150 60 9 8 7 6 5 4 2");
            start.Shows("PlayerClient._Info_.MaxHp", "150");
            Assert.Equal(2, start.Get<PlayerClient>("PlayerClient")._Info_.Weapon);
            start.Pio("invSend", "160 12");
            start.Shows("PlayerClient._Info_.Damage", "12");
            // In Inventoryc the first argument is the slot index and the second the item id,
            // followed by the name and the description. The info text is expected to start with
            // the description followed by the first stat in brackets.
            start.Pio("Inventoryc", "3 5 \"Меч\" \"Острый\" 1 2 3 4 5 6 7 8 \"weapon\" \"A\" 1 10 0 100 3 0");
            start.Shows("PlayerClient.slot.3.artinventory.Item_name", "Меч");
            Assert.StartsWith("Острый Хп [1]", start.Show("PlayerClient.slot.3.artinventory.Item_infa"));
            // Inventoryp fills Playerslot the same way, here slot 2 with id 5.
            start.Pio("Inventoryp", "2 5 \"Меч\" \"Острый\" 1 2 3 4 5 6 7 8 \"weapon\" \"A\" 1 10 0 100 3 0");
            start.Shows("PlayerClient.Playerslot.2.artinventory.itemid", "5");
            // With only a slot and a zero id, slot 3's itemid reads 0 again.
            start.Pio("Inventoryc", "3 0");
            start.Shows("PlayerClient.slot.3.artinventory.itemid", "0");
            // InventoryRef from the room is expected to make the client ask for
            // UsersInventoryProfil, and inv2 sends tr.
            start.Pio("InventoryRef");
            start.Received("UsersInventoryProfil");
            start.Do("click PlayerClient.inv2");
            start.Received("tr");
        }
    }

    [Fact]
    public void ShopBuysAndMoney()
    {
        using (var start = new Start(room: true))
        {
            // Received waits for shop4, the last of the four, and shop1 is then checked without
            // polling. This relies on the room logging requests in the order they were sent. The
            // trailing newline means shop1 carried no arguments.
            start.Do("click PlayerClient.shop1", "click PlayerClient.shop2", "click PlayerClient.shop3", "click PlayerClient.shop4");
            start.Received("shop4");
            Assert.Contains(": shop1\n", start.RoomLog.ToString());
            // Money gives copper, silver and gold in that order.
            start.Pio("Money", "5 6 7");
            start.Shows("PlayerClient._Info_.Gold", "7");
            Assert.Equal(5, start.Get<PlayerClient>("PlayerClient")._Info_.Copper);
            Assert.Equal(6, start.Get<PlayerClient>("PlayerClient")._Info_.Silver);
        }
    }

    [Fact]
    public void BattleTurnsAndTheWin()
    {
        using (var start = new Start(room: true))
        {
            // artifact_pvp opens battle panel 21 and closes 22. The mob's HP list shows the third
            // argument as current over maximum.
            start.Pio("artifact_pvp", "0 2 80");
            start.Shows("PlayerClient._objectPanel.21", "active=True");
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.22"));
            start.Shows("newtest.MobList.0", "80 / 80");
            // udar1 hides atak, sets udar on the first player's Animator and sends mob1udar.
            start.Do("click newtest.udar1");
            Assert.Equal("active=False", start.Show("newtest.atak"));
            Assert.True(start.Get<Animator>("newtest.PlayerListAnim.0.Animator").parameters["udar"].Equals(true));
            start.Received("mob1udar");
            // Artifact_pvp_1 updates the mob's HP and Artifact_pvp_3 the pet's, both shown as
            // current over maximum.
            start.Pio("Artifact_pvp_1", "70 80");
            start.Shows("newtest.MobList.0", "70 / 80");
            start.Pio("Artifact_pvp_3", "90 100");
            start.Shows("newtest.PlayerPetList.0", "90 / 100");
            // atak comes back only after a delay, so this poll gets 7 seconds instead of the
            // default 5. The client is also expected to send mob1udars in that turn.
            start.Shows("newtest.atak", "active=True", 7);
            start.Received("mob1udars");
            // loadmob's fourth argument lands in _loadmob[3], and Artifact_pvp_2's first argument
            // sets CurExp.
            start.Pio("loadmob", "1 2 3 4");
            start.Shows("PlayerClient._loadmob.3", "4");
            start.Pio("Artifact_pvp_2", "40 550");
            start.Shows("PlayerClient._Info_.CurExp", "40");
            start.Pio("artifact_exp", "50 200 2 120 60 6 6 6 6");
            start.Shows("PlayerClient._Info_.CurLevel", "2");
            // Artifact_pvp_win closes panel 21, opens 22 and is expected to make the client send
            // artifact_exp.
            start.Pio("Artifact_pvp_win");
            start.Shows("PlayerClient._objectPanel.21", "active=False");
            Assert.Equal("active=True", start.Show("PlayerClient._objectPanel.22"));
            start.Received("artifact_exp");
        }
    }

    [Fact]
    public void OnlineFarmMessagesLandInTheFarm()
    {
        using (var start = new Start(room: true))
        {
            // Load_Ferma has 8 leading values and five per slot for 16 slots: 8 + 16 × 5 = 88.
            // Index 1 is the gold shown. The first value of each slot, at 8 + slot × 5, is true
            // for slots 2 to 15, so BlockSlotN[2] is true and BlockSlotN[1] false.
            object[] load = new object[88];
            load[0] = true; load[1] = 15000; load[2] = 3; load[3] = 10; load[4] = 100; load[5] = false; load[6] = 0; load[7] = 2;
            for (int slot = 0; slot < 16; slot++)
            {
                load[8 + slot * 5] = slot > 1;
                load[9 + slot * 5] = 0;
                load[10 + slot * 5] = 0;
                load[11 + slot * 5] = false;
                load[12 + slot * 5] = 0;
            }
            // The message is built from typed values and broadcast directly rather than through
            // Pio.
            start.Room.Broadcast(PlayerIOClient.Message.Create("Load_Ferma", load));
            start.Shows("ferma.gold", "15000");
            Assert.True(start.Get<ferma>("ferma").BlockSlotN[2]);
            Assert.False(start.Get<ferma>("ferma").BlockSlotN[1]);
            start.Pio("vspah", "2 15 2");
            start.Shows("ferma.fermaSlotStatusN.1", "2");
            // The ticker shows the message at once and is expected to hide itself within 5 seconds
            // while keeping the text. The client also sends ferma_exp.
            Assert.Equal("active=True Земля Вскопана, опыт + 5", start.Show("ferma._Ticker"));
            Assert.Equal("Земля Вскопана, опыт + 5", start.Show("ferma.Ticker"));
            start.Received("ferma_exp");
            start.Shows("ferma._Ticker", "active=False Земля Вскопана, опыт + 5", 5);
            // pour's second argument and sobrat's third argument become exp. plant is expected to
            // set growthStatusN[1] to 1.
            start.Pio("pour", "1 20 2");
            start.Shows("ferma.exp", "20");
            start.Pio("plant", "1 1 25 2");
            start.Shows("ferma.growthStatusN.1", "1");
            start.Pio("sobrat", "false 0 45 2");
            start.Shows("ferma.exp", "45");
            // buySlot's last argument 3 unblocks BlockSlotN[2], so the slot is given one-based
            // here. Its first argument sets gold.
            start.Pio("buySlot", "10000 false 3");
            start.Shows("ferma.gold", "10000");
            Assert.False(start.Get<ferma>("ferma").BlockSlotN[2]);
            start.Pio("buySemena", "9900 3");
            start.Shows("ferma.semena", "3");
            start.Pio("buyDog", "0 2 true");
            start.Shows("ferma.dog2", "active=True");
            start.Pio("ferma_exp_system", "5 200 4");
            start.Shows("ferma.lvl", "4");
            // fermaDone has three values for each of 16 slots, 48 in all. The first value of each
            // triple sets growthStatusN and the second sets plantsStatusSlotTrue, which is true
            // only for slot 0.
            object[] done = new object[48];
            for (int slot = 0; slot < 16; slot++) { done[slot * 3] = 3; done[slot * 3 + 1] = slot == 0; done[slot * 3 + 2] = 1; }
            start.Room.Broadcast(PlayerIOClient.Message.Create("fermaDone", done));
            start.Shows("ferma.growthStatusN.15", "3");
            Assert.True(start.Get<ferma>("ferma").plantsStatusSlotTrue[0]);
        }
    }

    [Fact]
    public void ServerNoticesShowAndDisconnectRebuildsTheScene()
    {
        using (var start = new Start(room: true))
        {
            // messagetext with true shows the text in textmes and activates mes. falsemail with
            // false shows FalseMail, and truemail hides it.
            start.Pio("messagetext", "true \"Сервер скоро перезапустится\"");
            start.Shows("PlayerClient.textmes", "Сервер скоро перезапустится");
            Assert.Equal("active=True", start.Show("PlayerClient.mes"));
            start.Pio("falsemail", "false");
            start.Shows("PlayerClient.FalseMail", "active=True");
            start.Pio("truemail", "true");
            start.Shows("PlayerClient.FalseMail", "active=False");
            // Each notice type goes to its own text: ErrorMsg and ServerMsg to infMesg, MesgLogin
            // and MesgReg to the login and registration messages, and setEmailRef and editpasref
            // to the error texts of emailedit and editpasword.
            start.Pio("ErrorMsg", "\"Ошибка\"");
            start.Shows("PlayerClient.infMesg", "Ошибка");
            start.Pio("ServerMsg", "\"Сообщение\"");
            start.Shows("PlayerClient.infMesg", "Сообщение");
            start.Pio("MesgLogin", "\"Неверный пароль\"");
            start.Shows("PlayerClient._infMesgLogin", "Неверный пароль");
            start.Pio("MesgReg", "\"Готово\"");
            start.Shows("PlayerClient._infMesgReg", "Готово");
            start.Pio("setEmailRef", "\"Почта сохранена\"");
            start.Shows("emailedit.error", "Почта сохранена");
            start.Pio("editpasref", "\"Пароль изменен\"");
            start.Shows("editpasword.error", "Пароль изменен");
            // Create_player switches from panel 20 to panel 19.
            start.Pio("Create_player");
            start.Shows("PlayerClient._objectPanel.19", "active=True");
            Assert.Equal("active=False", start.Show("PlayerClient._objectPanel.20"));
            // The old PlayerClient is kept so the test can see it destroyed, because a destroyed
            // UnityEngine.Object converts to false. The rebuilt scene is expected to connect again
            // with a new PlayerClient.
            PlayerClient before = start.Get<PlayerClient>("PlayerClient");
            start.Pio("DisconnectToServer");
            Assert.True(start.Until(() => !before));
            Assert.True(start.Until(() => start.Show("PlayerClient.infMesg") == "Подключения к серверу."));
            Assert.NotSame(before, start.Get<PlayerClient>("PlayerClient"));
        }
    }

    [Fact]
    public void OtherRequestsGoToTheServer()
    {
        using (var start = new Start(room: true))
        {
            // These four clicks are expected to send IsOnline with false, qv2 and time.
            start.Do("click PlayerClient.spawn", "click PlayerClient.onlinee", "click PlayerClient.vvvvv", "click PlayerClient.cas");
            start.Received("IsOnline b:false");
            start.Received("qv2");
            start.Received("time");
            // Stouch is expected to enable tauch and clear IsMain, and Sjostik reverses both.
            start.Do("click PlayerClient.Stouch");
            Assert.False(start.Get<PlayerController>("Player_Player.PlayerController").IsMain);
            Assert.True(start.Get<tauch>("Player_Player.tauch").enabled);
            start.Do("click PlayerClient.Sjostik");
            Assert.True(start.Get<PlayerController>("Player_Player.PlayerController").IsMain);
            Assert.False(start.Get<tauch>("Player_Player.tauch").enabled);
            // delUs is expected to remove the object named Player after a frame.
            start.Do("click PlayerClient.delUs", "wait 0.05");
            Assert.Null(GameObject.Find("Player"));
            // offsait and exits set World.QuitRequested and send exitgame. The later quit must not
            // send a second one, so after a 200 ms pause the log is expected to hold exactly one.
            start.Do("click PlayerClient.offsait", "click PlayerClient.exits");
            Assert.True(World.QuitRequested);
            start.Received("exitgame");
            start.Do("quit");
            System.Threading.Thread.Sleep(200);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(start.RoomLog.ToString(), ": exitgame\n"));
        }
    }
}
