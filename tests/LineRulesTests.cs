// The rules that the game over the line server rests on: Clients' reply branches, Inventory and
// Shop parsing, the stat point rules of Stats and PetPanel, and player_online's list.
using System.Linq;
using UnityEngine;
using Xunit;

public class LineRulesTests
{
    /// <summary>
    /// Builds a 28-field pipe-separated pet line for a test server to broadcast. The sixth field
    /// takes the hp value and the last field takes the slot index, so one template can be made
    /// invalid in one field at a time.
    /// </summary>
    private static string PetLine(string index, string hp = "50")
    {
        return "pet|Рекс|3|0|2|" + hp + "|40|20|20|1|1|1|1|1|1|4|0|0|0|0|0|0|малыш|100|0|0|злой|" + index;
    }

    [Fact]
    public void APetLineIsDroppedWholeWhenShortOutOfRangeOrNotANumber()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            // Has only four fields, so it is too short and must be ignored.
            start.Server.Broadcast("pet|Рекс|3|0");
            // PetNicks shows four slots, 0 to 3, so index 4 is out of range and the whole line is
            // dropped.
            start.Server.Broadcast(PetLine("4"));
            // An hp that is not a number drops the line for slot 1, even though the other fields
            // parse.
            start.Server.Broadcast(PetLine("1", "много"));
            start.Server.Broadcast(PetLine("2"));
            // Slot 0 keeps its existing pet, slot 2 gets the valid line, and slots 1 and 3 stay
            // empty.
            start.Shows("PetPanel.PetNicks", "[Пушок, , Рекс, ]");
            Assert.Equal("злой", start.Show("PetPanel.pet_haracter.2"));
            Assert.Equal("50", start.Show("PetPanel.pet_max_hp.2"));
            // Slot 1's id is still 0, so the bad-hp line wrote nothing to that slot, not even part
            // of its fields.
            Assert.Equal("0", start.Show("PetPanel.PetIds.1"));
        }
    }

    [Fact]
    public void UnknownShopAndPasswordRepliesChangeNothing()
    {
        using (var start = new Start(server: true))
        {
            // Hidden first, so any activation caused by the unknown reply would be visible.
            start.Get<GameObject>("editpasword.Errors").SetActive(false);
            start.Server.Broadcast("shop_buy|later");
            start.Server.Broadcast("edit_pass_menu|later");
            // Gives any delayed reaction to the two unknown replies time to appear before both
            // panels are checked.
            start.Game.Wait(0.4);
            Assert.Equal("active=False", start.Show("msg"));
            Assert.Equal("active=False", start.Show("editpasword.Errors"));
            start.Server.Broadcast("Error|Сервер перезагружается");
            // A known Error reply, by contrast, opens msg with the server's text.
            start.Shows("msg", "active=True Сервер перезагружается");
        }
    }

    [Fact]
    public void InventoryAndShopSlotsAreFilledAndEmptiedFromTheirLines()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            LineServer.Character hero = start.Server.accounts[0].Slots[0];
            // The items are written straight into the server-side character, so the client sees
            // them only after inv_start asks for the inventory again.
            hero.Inventory[2] = LineServer.Stock[5];
            hero.Inventory[3] = LineServer.Stock[1];
            start.Do("click Inventory.inv_start");
            start.Shows("Inventory.slot.2.artinventory.Item_infa", "Петомец: Яйцо дракона");
            // Stock[1] arrives in slot 3 with item id 2.
            Assert.Equal("2", start.Show("Inventory.slot.3.artinventory.itemid"));
            // Emptying a slot on the server and refreshing must clear the client slot: its id goes
            // back to 0 and its info text becomes empty.
            hero.Inventory[3] = null;
            start.Do("click Inventory.inv_start");
            start.Shows("Inventory.slot.3.artinventory.itemid", "0");
            Assert.Equal(string.Empty, start.Show("Inventory.slot.3.artinventory.Item_infa"));

            // The shop is filled from the server's stock; slot 4 holds a level 5 sword.
            start.Do("click Shop.inv_start");
            start.Shows("Shop.slot.4.Shop_item.Item_name", "Стальной меч");
            Assert.Contains("Уровень: 5", start.Show("Shop.slot.4.Shop_item.Item_infa"));
            // Six ▼-separated entries, each with only two '/' fields, replace the shop. Slots 4
            // and 5 come out cleared instead of keeping their earlier items.
            start.Server.Broadcast("shop_start|1/x▼2/x▼3/x▼4/x▼5/x▼6/x");
            start.Shows("Shop.slot.4.Shop_item.itemid", "0");
            Assert.Equal("0", start.Show("Shop.slot.5.Shop_item.buy"));
        }
    }

    [Fact]
    public void StatPointsMoveOnlyWhileThereAreSomeAndTheReplyFillsItsFields()
    {
        using (var start = new Start())
        {
            Stats stats = start.Get<Stats>("Stats");
            // With no free points, plus is refused, so the following minus has nothing to return
            // and the sum stays 0.
            start.Do("click Stats.mp_plus", "click Stats.mp_minus");
            Assert.Equal(0, stats.point + stats.mp_new);
            stats.point = 1;
            // With one point, the second plus is refused, and the second minus finds nothing left
            // to return.
            start.Do("click Stats.buff_plus", "click Stats.buff_plus", "click Stats.buff_minus", "click Stats.buff_minus");
            Assert.Equal(1, stats.point);
            Assert.Equal(0, stats.buff_new);
            // A 15-field semicolon-separated reply. Field 0 (110) becomes max_hp, field 1 (100)
            // becomes hp, fields 12 and 13 (3 and 4) fill status panel entries 6 and 7, and field
            // 14 (2) becomes the free points.
            stats.itemsDataString = "110;100;60;50;7;5;6;5;8;5;9;5;3;4;2";
            start.Do("click Stats.otvet");
            Assert.Equal("3", start.Show("loadPlayer._statuPanel.6"));
            Assert.Equal("4", start.Show("loadPlayer._statuPanel.7"));
            Assert.Equal(2, stats.point);
            Assert.Equal(100, stats.hp);
            Assert.Equal(110, start.Get<loadPlayer>("loadPlayer").max_hp);
        }
    }

    [Fact]
    public void PetPointsMoveOnlyWhileThereAreSomeAndTheSaveSendsTheSlot()
    {
        using (var start = new Start())
        {
            PetPanel pets = start.Get<PetPanel>("PetPanel");
            // Gives pet slot 3 exactly one point to spend.
            pets.pet_new_stat[3] = 1;
            // petsell3 selects slot 3. magic_plus spends the one point, lov_plus is refused
            // because none is left, and mp_minus is refused because mp_new[3] is already 0.
            start.Do("click PetPanel.petsell3", "click PetPanel.magic_plus", "click PetPanel.lov_plus", "click PetPanel.mp_minus");
            Assert.Equal(1, pets.magic_new[3]);
            Assert.Equal(0, pets.lov_new[3]);
            Assert.Equal(0, pets.pet_new_stat[3]);
            Assert.Equal(0, pets.mp_new[3]);
            // magictext is checked only after a frame has run.
            start.Game.Frame();
            Assert.Equal("1", start.Show("PetPanel.magictext"));
            // Saving sends slot 3 and clears its pending magic points.
            start.Do("click PetPanel.StatuSave");
            Assert.Equal(0, pets.magic_new[3]);
        }
    }

    [Fact]
    public void TheOnlineListLeavesOutSelfAndPlayersAlreadyThere()
    {
        using (var start = new Start(server: true))
        {
            start.EnterWorld();
            // Three ▼-separated entries whose fifth and sixth '/' fields are the position. Anna's
            // own entry is skipped, and the second Bob entry is ignored because Bob already
            // exists.
            start.Server.Broadcast("load_online|Anna/0/0/0/0/9/9▼Bob/1/1/0/0/2.5/-1▼Bob/1/1/0/0/7/7");
            // Players are spawned over later frames, so the check waits for Bob.
            Assert.True(start.Until(() => GameObject.Find("Player_Bob") != null));
            Assert.Equal(new Vector3(2.5f, -1, 0), GameObject.Find("Player_Bob").transform.position);
            // Anna stays at the origin instead of moving to (9, 9), which shows her entry was not
            // applied.
            Assert.Equal(Vector3.zero, GameObject.Find("Player_Anna").transform.position);
            Assert.Single(World.SceneObjects(), g => g.name == "Player_Bob");
            // An empty list spawns nothing and removes nothing, so both Player_ objects remain.
            start.Server.Broadcast("load_online|");
            start.Game.Wait(0.2);
            Assert.Equal(2, World.SceneObjects().Count(g => g.name.StartsWith("Player_")));
        }
    }
}
