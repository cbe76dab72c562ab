// The rules that the game through PlayerClient rests on: PlayerClient's message cases, smot's
// equip branches, newtest's turn and msg's menus.
using UnityEngine;
using Xunit;

public class RoomRulesTests
{
    [Fact]
    public void SmotSwapsAnItemOfTheSameKindAndRefusesTooLowALevel()
    {
        using (var start = new Start(room: true))
        {
            // Slots 0 and 7 hold items of the same kind. Putting on slot 7 is therefore expected
            // to take off slot 0 in one InventorySendItem1false2 request carrying 1 and 8, twice.
            start.Do("click PlayerClient._smots.0.smot.InOn", "click PlayerClient._smots.7.smot.InOn");
            start.Received("InventorySendItem1false2 i:1 i:8 i:1 i:8");
            Assert.Equal("False", start.Show("PlayerClient._smots.0.smot.odets"));
            Assert.Equal("True", start.Show("PlayerClient._smots.7.smot.odets"));
            Assert.Equal("smot8", start.Get<inventorye>("inventorye").odeta1.name);
            // With lvlSmot set to 2 before any level rise, putting on slot 1 is expected to be
            // refused. InOff on slot 0 then leaves inv1 true.
            start.Get<smot>("PlayerClient._smots.1.smot").lvlSmot = 2;
            start.Do("click PlayerClient._smots.1.smot.InOn", "click PlayerClient._smots.0.smot.InOff");
            Assert.Equal("False", start.Show("PlayerClient._smots.1.smot.odets"));
            Assert.True(start.Get<inventorye>("inventorye").inv1);
        }
    }

    [Fact]
    public void ABattleTurnNeedsALivingMobAndTheMobAnswersOnlyALivingPlayer()
    {
        using (var start = new Start(room: true))
        {
            // With no mob loaded, udar1 leaves atak active.
            start.Do("click newtest.udar1");
            Assert.Equal("active=True", start.Show("newtest.atak"));
            start.Pio("artifact_pvp", "0 1 30");
            start.Shows("newtest.MobHp.0", "30");
            // The player's HP is set to zero directly. The hit is still sent, but after 5.5 s atak
            // stays hidden and no mob1udars is logged.
            start.Get<newtest>("newtest")._hp_player[0] = 0;
            start.Do("click newtest.udar1", "wait 5.5");
            start.Received("mob1udar");
            Assert.Equal("active=False", start.Show("newtest.atak"));
            Assert.DoesNotContain("mob1udars", start.RoomLog.ToString());
        }
    }

    [Fact]
    public void TheOnlineRowMenuTogglesAndTheLetterCancels()
    {
        using (var start = new Start(room: true))
        {
            // Two test2 clicks toggle smo back to False and leave opend hidden. smsf closes the
            // letter panel, and test opens the menu.
            start.Do("wait 0.1", "click PlayerClient.userPObj.Player.msg.test2", "click PlayerClient.userPObj.Player.msg.test2");
            Assert.Equal("False", start.Show("PlayerClient.userPObj.Player.msg.smo"));
            Assert.Equal("active=False", start.Show("PlayerClient.userPObj.Player.msg.opend"));
            start.Do("click PlayerClient.userPObj.Player.msg.sms", "click PlayerClient.userPObj.Player.msg.smsf");
            Assert.Equal("active=False", start.Show("PlayerClient.userPObj.Player.msg._sms"));
            start.Do("click PlayerClient.userPObj.Player.msg.test");
            Assert.Equal("active=True", start.Show("PlayerClient.userPObj.Player.msg.menu"));
        }
    }

    [Fact]
    public void MessageCasesPickHeadsAndIgnoreWhatTheyDoNotConcern()
    {
        using (var start = new Start(room: true))
        using (var bob = new RoomPeer(start.Room.Port, "Bob"))
        {
            // The room's record for Bob gets Floor 1 and Hair 2 before he chats. The chat row's
            // head is expected to use sprite _pimage4 at full fill.
            start.Room.players.Find(p => p.Nik == "Bob").Floor = 1;
            start.Room.players.Find(p => p.Nik == "Bob").Hair = 2;
            bob.Send("Chat", "привет");
            start.Shows("PlayerClient.chat_panel.0.chat_sms(Clone).chats.head", "active=True");
            Assert.Equal("sprite=_pimage4 fill=1.00", start.Show("PlayerClient.chat_panel.0.chat_sms(Clone).chats.head.Image"));
            // A messagetext with false and a ChatLs addressed to someone else should change
            // nothing. Polling for the ServerMsg text gives both time to be handled before the
            // negative checks.
            start.Pio("messagetext", "false \"скрыто\"");
            start.Pio("ChatLs", "\"Bob\" \"не тебе\" 0 0 1 \"Кто-то\"");
            start.Pio("ServerMsg", "\"готово\"");
            start.Shows("PlayerClient.infMesg", "готово");
            Assert.Equal("active=False", start.Show("PlayerClient.mes"));
            Assert.Equal(0, start.Get<GameObject>("PlayerClient.chat_panel.2").transform.childCount);
            // An invite naming someone else is expected not to show object 6, while Load_Group
            // with false still opens _GroupObj.0.
            start.Pio("Invite_to_Group", "true \"Кто-то\" \"Группа\"");
            start.Pio("Load_Group", "false");
            start.Shows("PlayerClient._GroupObj.0", "active=True");
            Assert.Equal("active=False", start.Show("PlayerClient._GroupObj.6"));
        }
    }
}
