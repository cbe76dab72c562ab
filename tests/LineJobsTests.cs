// The game through Clients.cs and the stand-in line server, as a player uses it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each fact opens its own Start with server: true and disposes it at the end. Where a second
/// player is needed, a Peer connects to start.Server.Port as login "bob" with the character "Bob";
/// its Next and Send read and write raw pipe-separated lines on that connection. Checks that follow
/// a server round trip use Shows or Until, while checks of local validation read the value at once
/// with Show.
/// </summary>
public class LineJobsTests
{
    [Fact]
    public void ConnectShowsNetReconnectsFromTheFieldsAndClosesOnQuit()
    {
        // The first block expects the automatic connection to report "net", and quitting to drop
        // socketReady to False. The second, with connect: false, starts on "wap" and connects only
        // after the host field and the server's actual port are typed and ConnectToServer is
        // clicked.
        using (var start = new Start(server: true))
        {
            Assert.Equal("net", start.Show("Clients.wapnet"));
            start.Do("quit");
            Assert.Equal("False", start.Show("Clients.socketReady"));
        }
        using (var start = new Start(server: true, connect: false))
        {
            Assert.Equal("wap", start.Show("Clients.wapnet"));
            start.Do("type HostInput 127.0.0.1", "type PortInput " + start.Server.Port, "click Clients.ConnectToServer");
            Assert.Equal("True", start.Show("Clients.socketReady"));
        }
    }

    [Fact]
    public void RegisterChecksTheFieldsAndTheLogin()
    {
        using (var start = new Start(server: true))
        {
            // An empty form and then a mismatched repeat password are both rejected at once. Only
            // the matching pair "pw"/"pw" gets an answer that shows acc, hides reg and copies
            // "anna" into the login field. The last click sends the same login again, which is now
            // taken, so the answer is the incorrect-login message.
            start.Do("click Registration.Reg");
            Assert.Equal("active=True Заполните все поля!", start.Show("msg"));
            start.Do("type Registration._login anna", "type Registration._password pw", "type Registration._repassword px", "click Registration.Reg");
            Assert.Equal("active=True Пароли не совпали!", start.Show("msg"));
            start.Do("type Registration._repassword pw", "click Registration.Reg");
            start.Shows("acc", "active=True");
            Assert.Equal("active=False", start.Show("reg"));
            Assert.Equal("anna", start.Show("InputField_Login_.InputField"));
            start.Do("click Registration.Reg");
            start.Shows("msg", "active=True Данный логин введен не корректно попробуйте другой.");
        }
    }

    [Fact]
    public void LogInShowsTheCharacterSlots()
    {
        using (var start = new Start(server: true))
        using (new Peer(start.Server.Port, "bob", "Bob"))
        {
            start.Do("click Logins.Login");
            Assert.Equal("active=True Заполните все поля!", start.Show("msg"));
            // The password "px" fails and "pw" succeeds, so the Peer's account "bob" holds "pw".
            // Bob owns one character, so slot 1 offers a selection and slot 2 a create button.
            start.Do("type InputField_Login_ bob", "type InputField_Password_ px", "click Logins.Login");
            start.Shows("msg", "active=True не правильный логин или пароль.");
            start.Do("type InputField_Password_ pw", "click Logins.Login");
            start.Shows("slotSel1", "active=True");
            Assert.Equal("active=False", start.Show("slotCreate1"));
            Assert.Equal("active=True", start.Show("slotCreate2"));
            Assert.Equal("active=False", start.Show("log"));
            // The slot images are checked only after a Frame. They show Bob's looks as girl
            // sprites, and clicking tonik1 copies the nick into both selectedPlayer and
            // loadPlayer.
            start.Game.Frame();
            Assert.Equal("sprite=Sprite_girl_golova2 fill=1.00", start.Show("selectedPlayer._id3_SelectionImage"));
            Assert.Equal("sprite=Sprite_girl_telo1 fill=1.00", start.Show("selectedPlayer._id2_SelectionImage"));
            start.Do("click selectedPlayer.tonik1");
            Assert.Equal("Bob", start.Show("selectedPlayer.nik"));
            Assert.Equal("Bob", start.Show("loadPlayer.loadNik"));
        }
    }

    [Fact]
    public void CreateACharacterChecksTheNick()
    {
        using (var start = new Start(server: true))
        using (new Peer(start.Server.Port, "bob", "Bob"))
        {
            start.Do("type Registration._login anna", "type Registration._password pw", "type Registration._repassword pw", "click Registration.Reg");
            // Two clicks on the first selector end on "Женский", and two on the third end on
            // "Одежда 2". One click on the second changes the hairstyle, whose sprite is checked
            // only after a Frame.
            start.Do("click createPlayers._id1_RightSelection", "click createPlayers._id1_RightSelection",
                "click createPlayers._id2_RightSelection", "click createPlayers._id3_RightSelection", "click createPlayers._id3_RightSelection");
            Assert.Equal("Женский", start.Show("createPlayers._id1_SelectionText"));
            Assert.Equal("Одежда 2", start.Show("createPlayers._id3_SelectionText"));
            start.Game.Frame();
            Assert.Equal("sprite=Sprite_girl_golova1 fill=1.00", start.Show("createPlayers._hairstyle"));
            // cid2 picks the second slot. "Annabel" has seven letters and fails the five-letter
            // limit at once. "Bob" is refused by the server because the Peer's character already
            // holds that nick. "Anna" is created into slot 2, leaving the first and third entries
            // of _nik empty.
            start.Do("click createPlayers.cid2", "type createPlayers.nik Annabel", "click createPlayers.Create");
            Assert.Equal("Ник не может быть длиной больше чем 5 символов.", start.Show("Registration._msg"));
            start.Do("type createPlayers.nik Bob", "click createPlayers.Create");
            start.Shows("Registration._msg", "Данный ник уже занят.");
            start.Do("type createPlayers.nik Anna", "click createPlayers.Create");
            start.Shows("slotSel2", "active=True");
            Assert.Equal("[, Anna, ]", start.Show("selectedPlayer._nik"));
            Assert.Equal("active=False", start.Show("slotCreate2"));
        }
    }

    [Fact]
    public void EnterTheWorld()
    {
        using (var start = new Start(server: true))
        {
            // EnterWorld fills everything checked below from the server's answers: Anna's object
            // with a white nick, the seven status values with 500 gold, HP 100/100 and five free
            // stat points. The system chat line may arrive later than the rest, so it is polled
            // with Until.
            start.EnterWorld();
            PlayerController p = start.Get<PlayerController>("Player_Anna.PlayerController");
            Assert.Equal("Anna", p.NIK.text);
            Assert.Equal(new Color(255, 255, 255).ToString(), p.NIK.color.ToString());
            Assert.Equal("[Anna, нет, 500, 0, 100, 0, 0]", start.Show("loadPlayer._statusPanel"));
            Assert.Equal("100/100", start.Show("loadPlayer.Barhp"));
            Assert.Equal("5", start.Show("loadPlayer._statuPanel.8"));
            Assert.Equal("5", start.Show("Stats.point"));
            Assert.Equal("active=True Я родился", start.Show("msg"));
            Assert.Equal("active=False", start.Show("acc"));
            Assert.True(start.Until(() => start.Show("ChatAll.systemchat").Contains("артифакт тест")));
            Assert.Equal("Пушок", start.Show("PetPanel.PetNicks.0"));
        }
    }

    [Fact]
    public void SeeWhoIsOnline()
    {
        using (var start = new Start(server: true))
        using (new Peer(start.Server.Port, "bob", "Bob"))
        {
            start.EnterWorld();
            // Bob's object appears only after the answer to onl. It is built as a non-main
            // PlayerController with hairstyle 2, and Anna's own object must still exist exactly
            // once, so the online list must not add a second copy of the local player.
            start.Do("click Clients.onl");
            Assert.True(start.Until(() => GameObject.Find("Player_Bob") != null));
            PlayerController bob = start.Get<PlayerController>("Player_Bob.PlayerController");
            Assert.False(bob.IsMain);
            Assert.Equal("Bob", bob.NIK.text);
            Assert.Equal(2, bob.hairstyle);
            Assert.Single(World.SceneObjects(), g => g.name == "Player_Anna");
        }
    }

    [Fact]
    public void MoveIsSentAndOthersMoveAsTheyArrive()
    {
        using (var start = new Start(server: true))
        using (var bob = new Peer(start.Server.Port, "bob", "Bob"))
        {
            start.EnterWorld();
            start.Do("click Clients.onl");
            Assert.True(start.Until(() => GameObject.Find("Player_Bob") != null));
            // Exactly one PlayerController is main after Bob arrives. Holding Horizontal at 1 for
            // 0.2 s must send Anna's moves to the Peer as moving_online lines, with field 2
            // "windows" and field 3 positive and growing between two consecutive lines.
            Assert.Single(World.FindAll<PlayerController>(), p => p.IsMain);
            start.Do("axis Horizontal 1", "wait 0.2", "axis Horizontal 0");
            string[] move = bob.Next("moving_online|Anna|").Split('|');
            Assert.Equal("windows", move[2]);
            Assert.True(float.Parse(move[3]) > 0);
            Assert.True(float.Parse(bob.Next("moving_online|Anna|").Split('|')[3]) > float.Parse(move[3]));
            // Bob's lines carry a platform, x, y and two more values, and his object must land on
            // (x, y, 0). From "windows|3.5|2|0|-1" he lands on (3.5, 2, 0), and the last value -1
            // reaches his hair animator's MoveY with PlayerMoving true.
            bob.Send("moving_online|android|3|0|1|0");
            Assert.True(start.Until(() => GameObject.Find("Player_Bob").transform.position == new Vector3(3, 0, 0)));
            bob.Send("moving_online|windows|3.5|2|0|-1");
            Assert.True(start.Until(() => GameObject.Find("Player_Bob").transform.position == new Vector3(3.5f, 2, 0)));
            Animator hair = start.Get<Animator>("Player_Bob.PlayerController._hairstyle");
            Assert.Equal(-1f, hair.parameters["MoveY"]);
            Assert.True(hair.parameters["PlayerMoving"].Equals(true));
            // Each player's hair animator is picked from that player's own looks, so Anna and Bob
            // end with different controllers.
            Assert.Equal("men_hairstyle0", start.Show("Player_Anna.PlayerController._hairstyle.runtimeAnimatorController"));
            Assert.Equal("girl_hairstyle2", start.Show("Player_Bob.PlayerController._hairstyle.runtimeAnimatorController"));
        }
    }

    [Fact]
    public void ChatInTheWorldAndInPrivate()
    {
        using (var start = new Start(server: true))
        using (var bob = new Peer(start.Server.Port, "bob", "Bob"))
        {
            start.EnterWorld();
            // The Peer sends only the text and three numbers, yet minichat shows "Bob привет", so
            // the server adds the sender's nick. Clicking that message's menu makes Bob the
            // addressee of a private message.
            bob.Send("ChatWorld|привет|1|2|1");
            Assert.True(start.Until(() => start.Show("ChatAll.minichat").Contains("Bob привет")));
            start.Do("click ChatAll.chat_panel.0.msg_id_.chats.menu");
            Assert.Equal("Bob", start.Show("ChatSend.komy_nik"));
            start.Do("click ChatSend.ChatActiveLs", "type ChatSend._text hi", "click ChatControll.smile_3", "click ChatSend.Chat_Send");
            Assert.Equal("Сообщение Bob", start.Show("ChatSend.ChatActiveText"));
            // An outgoing private line is the sender, the addressee, the text with the chosen
            // smile appended as "<sprite=3>", then Anna's three numbers 0, 0 and 1. An incoming
            // private line adds one entry under chat_panel.1.
            Assert.Equal("ChatLs|Anna|Bob|hi <sprite=3>|0|0|1", bob.Next("ChatLs|"));
            bob.Send("ChatLs|Anna|тайна|1|2|1");
            Assert.True(start.Until(() => start.Get<GameObject>("ChatAll.chat_panel.1").transform.childCount == 1));
            start.Do("click ChatSend.ChatActiveWorld", "type ChatSend._text всем", "click ChatSend.Chat_Send");
            Assert.Equal("ChatWorld|Anna|всем|0|0|1", bob.Next("ChatWorld|Anna"));
            // A line the server pushes on its own as ChatSystem appears in the system chat wrapped
            // in a yellow colour tag.
            start.Server.Broadcast("ChatSystem|сервер");
            Assert.True(start.Until(() => start.Show("ChatAll.systemchat").Contains("<color=#ffff00>сервер</color>")));
        }
    }

    [Fact]
    public void ChangeThePassword()
    {
        using (var start = new Start(server: true))
        {
            // An empty form and a mismatched new password are rejected at once. The same form gets
            // the wrong-login answer before EnterWorld and the wrong-password answer after it, so
            // the account exists only once EnterWorld has run.
            start.Do("click editpasword.editpas");
            Assert.Equal("Заполните все поля!", start.Show("editpasword.error"));
            start.Do("type editpasword.login anna", "type editpasword.pass pw", "type editpasword.newpass n1", "type editpasword.renewpass n2", "click editpasword.editpas");
            Assert.Equal("Новый пароль не совпал!", start.Show("editpasword.error"));
            start.Do("type editpasword.renewpass n1", "click editpasword.editpas");
            start.Shows("editpasword.error", "Не правильный логин.");
            start.EnterWorld();
            start.Do("type editpasword.pass px", "click editpasword.editpas");
            start.Shows("editpasword.error", "Не правильный пароль.");
            start.Do("type editpasword.pass pw", "click editpasword.editpas");
            start.Shows("editpasword.error", "Пароль был успешно изменен.");
            // After "pw" is changed to "n1", the in-game form must be given "n1" as the current
            // password to set "n3". The result is read straight from the server's first account.
            start.Do("type editpaswordgame.pass n1", "type editpaswordgame.newpass n3", "type editpaswordgame.renewpass n3", "click editpaswordgame.editpas");
            Assert.True(start.Until(() => start.Server.accounts[0].Password == "n3"));
        }
    }

    [Fact]
    public void SetAndChangeTheEmail()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            start.Do("click emailedit._setEmail");
            Assert.Equal("Заполните все поле!", start.Show("emailedit.error"));
            start.Do("type emailedit.setEmail a@b.c", "click emailedit._setEmail");
            Assert.True(start.Until(() => start.Server.accounts[0].Email == "a@b.c"));
            start.Do("type emailedit.loadail a@b.c", "type emailedit.newail d@e.f", "click emailedit._editEmail");
            Assert.True(start.Until(() => start.Server.accounts[0].Email == "d@e.f"));
        }
    }

    [Fact]
    public void SpendStatPoints()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            // Anna starts with 5 free points. Two hp_plus clicks and a lov_plus undone by
            // lov_minus leave 5 - 2 = 3. After saving, HP is 100 + 2 = 102 on both the stat panel
            // and loadPlayer, so each point spent on HP adds one.
            start.Do("click Stats.hp_plus", "click Stats.hp_plus", "click Stats.lov_plus", "click Stats.lov_minus");
            Assert.Equal("3", start.Show("Stats.point"));
            start.Do("click Stats.StatuSave");
            start.Shows("Stats.hp", "102");
            start.Game.Frame();
            Assert.Equal("3", start.Show("Stats._point"));
            Assert.Equal("102", start.Show("Stats.hptext"));
            Assert.Equal("102", start.Show("loadPlayer.max_hp"));
            Assert.Equal("1", start.Show("loadPlayer._statuPanel.7"));
        }
    }

    [Fact]
    public void InventoryEquipsAndTakesOff()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            // Items are written straight into the server's copy of the character: shoulders from
            // the медь1 set in 0, an item above Anna's level in 1 and the chest piece in 2.
            // inv_start then reloads the list.
            LineServer.Character hero = start.Server.accounts[0].Slots[0];
            hero.Inventory[0] = LineServer.Stock[0];
            hero.Inventory[1] = LineServer.Stock[4];
            hero.Inventory[2] = LineServer.Stock[1];
            start.Do("click Inventory.inv_start");
            start.Shows("Inventory.slot.0.artinventory.Item_name", "Медные наплечники");
            Assert.Contains("Комплект: медь1", start.Show("Inventory.slot.0.artinventory.Item_infa"));
            start.Do("click Inventory.slot.1.artinventory.button", "click Inventory.slot.1.artinventory.nadet");
            start.Shows("msg", "active=True Ваш уровень слишком маленький");
            // Slot 2 and then slot 0 are selected before nadet. Only the shoulders in slot 0 are
            // equipped: slot 0 empties, the chest stays in slot 2 and defence rises to 3.
            start.Do("click Inventory.slot.2.artinventory.button", "click Inventory.slot.0.artinventory.button",
                "click Inventory.slot.0.artinventory.nadet");
            start.Shows("Inventory.slot.0.artinventory.itemid", "0", 4);
            Assert.Equal("Медный нагрудник", hero.Inventory[2].Name);
            start.Do("click Inventory.inv_startProfil");
            start.Shows("Inventory.Playerslot.0.slot_profil.Item_name", "Медные наплечники");
            start.Shows("loadPlayer.pdef", "3");
            // The chest is equipped on the server side, and the profile is reopened to show it. Of
            // the two profile slots selected, only the last, 0, is taken off by snat. The
            // shoulders return to Inventory[0] while the chest stays equipped.
            hero.Equip[1] = LineServer.Stock[1];
            start.Do("click Inventory.inv_startProfil");
            start.Shows("Inventory.Playerslot.1.slot_profil.Item_name", "Медный нагрудник");
            start.Do("click Inventory.Playerslot.0.slot_profil.button1", "click Inventory.Playerslot.0.slot_profil.infa",
                "click Inventory.Playerslot.0.slot_profil.Name");
            Assert.Equal("active=True", start.Show("Inventory.Playerslot.0.slot_profil.menuPanel"));
            Assert.StartsWith("Класс: shoulders", start.Show("Inventory.Playerslot.0.slot_profil.infatext"));
            start.Do("click Inventory.Playerslot.1.slot_profil.button", "click Inventory.Playerslot.0.slot_profil.button",
                "click Inventory.Playerslot.0.slot_profil.snat");
            start.Shows("Inventory.Playerslot.0.slot_profil.itemid", "0", 4);
            Assert.Equal("Медные наплечники", hero.Inventory[0].Name);
            Assert.Equal("Медный нагрудник", hero.Equip[1].Name);
        }
    }

    [Fact]
    public void TheShopOpensAtTheTraderAndSells()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            // Walking right brings Anna to the trader, which opens the shop panel.
            start.Do("axis Horizontal 1");
            start.Shows("shop_panel.CanvasGroup", "alpha=1 interactable=True");
            start.Do("axis Horizontal 0");
            start.Shows("Shop.slot.5.Shop_item.Item_name", "Яйцо дракона");
            Assert.Equal("1000", start.Show("Shop.slot.5.Shop_item.buy"));
            Assert.Equal("80", start.Show("Shop.slot.1.Shop_item.buy"));
            // The egg costs 1000 against 500 gold, so buying it fails. Slot 3 and then slot 1 are
            // selected, and only slot 1's item, costing 80, is bought: 500 - 80 = 420 gold. It
            // lands in Inventory[0] with nothing in Inventory[1].
            start.Do("click Shop.slot.5.Shop_item.button", "click Shop.slot.5.Shop_item.nadet");
            start.Shows("msg", "active=True Не достаточно денег");
            start.Do("click Shop.slot.3.Shop_item.button", "click Shop.slot.1.Shop_item.button", "click Shop.slot.1.Shop_item.nadet");
            start.Shows("msg", "active=True Куплено");
            start.Shows("Shop.money", "420", 4);
            Assert.Equal("Медный нагрудник", start.Server.accounts[0].Slots[0].Inventory[0].Name);
            Assert.Null(start.Server.accounts[0].Slots[0].Inventory[1]);
            // Filling entries 0 to 34 on the server leaves no room, so the next purchase is
            // refused.
            for (int i = 0; i < 35; i++) start.Server.accounts[0].Slots[0].Inventory[i] = LineServer.Stock[0];
            start.Do("click Shop.slot.0.Shop_item.button", "click Shop.slot.0.Shop_item.nadet");
            start.Shows("msg", "active=True Нету места в инвентаре");
        }
    }

    [Fact]
    public void PetsFillThePanelAndTakeTheirPoints()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            start.Game.Frame();
            Assert.Equal("active=True", start.Show("PetPanel.pet_obj.4"));
            Assert.Equal("active=False", start.Show("PetPanel.pet_obj.0"));
            Assert.Equal("Пушок", start.Show("PetPanel.status_nik"));
            // Pet 0 is selected before its points are spent. The force point is taken back by
            // force_minus, so only the HP point is saved, leaving the pet's maximum HP at 51.
            start.Do("click PetPanel.petsell0", "click PetPanel.hp_plus", "click PetPanel.force_plus", "click PetPanel.force_minus");
            Assert.Equal("2", start.Show("PetPanel.pet_new_stat.0"));
            start.Do("click PetPanel.StatuSave");
            start.Shows("PetPanel.pet_max_hp.0", "51");
            start.Do("type PetPanel.editnik Rex", "click PetPanel.peteditnik");
            start.Shows("PetPanel.pet_nik_text.0", "Rex");
            // petpvptrue toggles the pet's bar: the first click shows it and the second hides it
            // again.
            start.Do("click PetPanel.petpvptrue");
            start.Shows("PetPanel.BarPet", "active=True");
            start.Do("click PetPanel.petpvptrue");
            start.Shows("PetPanel.BarPet", "active=False");
        }
    }

    [Fact]
    public void RefreshReadsThePlayerAgain()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            LineServer.Character hero = start.Server.accounts[0].Slots[0];
            // Gold and equipment are changed only on the server. Equip holds the first four stock
            // items and a null fifth entry. Sending ref_player| through Clients must read them
            // back, so gold shows 42 and the boots come from the медь1 set.
            hero.Gold = 42;
            hero.Equip = LineServer.Stock.Take(4).Append(null).ToArray();
            start.Get<Clients>("Clients").Send("ref_player|");
            start.Shows("loadPlayer._statusPanel.2", "42");
            PlayerController p = start.Get<PlayerController>("Player_Anna.PlayerController");
            Assert.Equal("медь1", p.boots_id);
            start.Game.Frame();
            Assert.Equal(2, p.hairstyle);
        }
    }
}
