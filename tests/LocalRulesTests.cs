// The rules that the game's own screens rest on: system_pvp's retaliation and its win and loss
// checks, and what ferma refuses.
using UnityEngine;
using Xunit;

public class LocalRulesTests
{
    [Fact]
    public void TheBattleIsLostWhenPlayerAndPetHaveFallen()
    {
        using (var start = new Start())
        {
            system_pvp pvp = start.Get<system_pvp>("system_pvp");
            // With the pet down, only the player can act. With 10 hp, one strike from the mob
            // finishes the player.
            pvp.pet_hp_cur[0] = 0;
            pvp.player_hp_cur[0] = 10;
            start.Do("click system_pvp.udar1");
            // The player's strike takes mob 0 from 20 to 10.
            Assert.Equal("10", start.Show("system_pvp.mob_hp_cur.0"));
            start.Shows("system_pvp.player_hp_cur.0", "0", 6);
            start.Shows("system_pvp.SYSTEM", "active=False", 5);
            // A loss clears both panel flags, so neither side can act afterwards.
            Assert.Equal(0, pvp.windowActivePanel);
            Assert.Equal(0, pvp.windowActivePanelPet);
        }
    }

    [Fact]
    public void ALivingMobStrikesThePlayerOrThePetAndThePanelReopens()
    {
        using (var start = new Start())
        {
            system_pvp pvp = start.Get<system_pvp>("system_pvp");
            // With 40 hp, the mob survives both strikes, 40 to 20, and so strikes back.
            pvp.mob_hp_cur[0] = 40;
            start.Do("click system_pvp.udar1", "click system_pvp.udar1pet");
            // The mob's strike lands on either the player or the pet, so only the sum of their hp
            // is checked.
            Assert.True(start.Until(() => pvp.player_hp_cur[0] + pvp.pet_hp_cur[0] == 120, 8));
            Assert.Equal(20, pvp.mob_hp_cur[0]);
            // While the mob lives, the player's panel reopens and SYSTEM stays open.
            start.Shows("system_pvp.windowActivePanel", "1", 3);
            start.Do("wait 1.2");
            Assert.Equal("active=True", start.Show("system_pvp.SYSTEM"));

            // With no pet, only the player strikes, so 40 becomes 30. The sum then falls from 120
            // to 110, the same 10 the mob's strike costs.
            pvp.pet_size = 0;
            pvp.mob_hp_cur[0] = 40;
            start.Do("click system_pvp.udar1");
            Assert.Equal(30, pvp.mob_hp_cur[0]);
            Assert.True(start.Until(() => pvp.player_hp_cur[0] + pvp.pet_hp_cur[0] == 110, 7));
        }
    }

    [Fact]
    public void TheFarmRefusesStepsOutOfOrder()
    {
        using (var start = new Start())
        {
            ferma farm = start.Get<ferma>("ferma");
            // The bed is unlocked but has not been worked, so pouring, planting and harvesting are
            // all refused and nothing is shown.
            farm.BlockSlotN[0] = false;
            start.Do("click ferma.Pour", "click ferma.Plants", "click ferma.Sobrat", "wait 1.2");
            Assert.Equal(0, farm.fermaSlotStatusN[0]);
            Assert.Equal(0, farm.growthStatusN[0]);
            Assert.Equal("alpha=0 interactable=True", start.Show("ferma.PourN.0.CanvasGroup"));
            Assert.Equal("alpha=0 interactable=True", start.Show("ferma.Plant2N.0.CanvasGroup"));
            Assert.Equal("alpha=0 interactable=True", start.Show("ferma.PlantN.0.CanvasGroup"));
            // Status 2 with a seed still refuses planting, because the bed has not been watered.
            farm.fermaSlotStatusN[0] = 2;
            farm.semena = 1;
            start.Do("click ferma.Plants");
            Assert.Equal("alpha=0 interactable=True", start.Show("ferma.PlantN.0.CanvasGroup"));
            // Status 1 with no seed also refuses.
            farm.fermaSlotStatusN[0] = 1;
            farm.semena = 0;
            start.Do("click ferma.Plants");
            Assert.Equal("alpha=0 interactable=True", start.Show("ferma.PlantN.0.CanvasGroup"));
            // With 50 gold, the 100-gold seed, the planting and the first dog are all refused.
            farm.gold = 50;
            start.Do("click ferma.buySemena", "click ferma.Plants", "click ferma.buyDog1");
            Assert.Equal("0 50 active=False", farm.semena + " " + farm.gold + " " + start.Show("ferma.dog1"));
            // A bed that is already locked is not changed by buyBUt.
            farm.BlockSlotN[0] = true;
            start.Do("click ferma.buyBUt");
            Assert.True(farm.BlockSlotN[0]);
            farm.gold = 100;
            // 100 gold buys one seed, leaving 0. The first Plants spends that seed, so the second
            // has none to use.
            start.Do("click ferma.buySemena", "click ferma.Plants", "click ferma.Plants");
            Assert.Equal("0 0", farm.semena + " " + farm.gold);
            // With the ripe flag set, harvesting shows Plant2N and then clears the flag within 3
            // seconds.
            farm.plantsStatusSlotTrue[0] = true;
            start.Do("click ferma.Sobrat");
            Assert.Equal("alpha=1 interactable=True", start.Show("ferma.Plant2N.0.CanvasGroup"));
            Assert.True(start.Until(() => !farm.plantsStatusSlotTrue[0], 3));
        }
    }
}
