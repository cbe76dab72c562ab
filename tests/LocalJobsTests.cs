// The game's own screens, with no server; what they save is read back by a second start.
using System.IO;
using Tiled2Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalJobsTests
{
    [Fact]
    public void SettingsJsonSizesAndAlphaSurviveARestart()
    {
        // The data directory from the first start is reused by the second, which is how the test
        // checks what was saved to disk.
        string data;
        using (var start = new Start())
        {
            data = start.Data;
            // The first start writes Settings.json with interface size 1 before anything is
            // clicked.
            Assert.Contains("\"interface_size\":1", File.ReadAllText(Path.Combine(data, "Settings.json")));
            // The typed alpha takes effect only when _joystik_alpha is clicked. The short wait
            // lets the save finish before the game is disposed.
            start.Do("click Settings.interface_size_2", "click Settings.joystik_size_2", "type joystick_alpha 0.4", "click Settings._joystik_alpha", "wait 0.05");
            // Interface size 2 gives a scale factor of 2 at once.
            Assert.Equal(2f, start.Get<CanvasScaler>("Settings._interface.CanvasScaler").scaleFactor);
        }
        using (var start = new Start(data: data))
        {
            // The loaded settings are applied after a short wait, not at construction.
            start.Game.Wait(0.05);
            Assert.Equal(2f, start.Get<CanvasScaler>("Settings._joystik.CanvasScaler").scaleFactor);
            Assert.Equal(0.4f, start.Get<CanvasGroup>("Settings._joystik.CanvasGroup").alpha);
        }
    }

    [Fact]
    public void SettingsXmlStartsWithoutAFileAndIsLoadedAtTheNextStart()
    {
        string data;
        using (var start = new Start())
        {
            data = start.Data;
            // Settings.xml does not exist until something is saved, and fps starts off.
            Assert.False(File.Exists(Path.Combine(data, "Settings.xml")));
            Assert.False(start.Get<SaveXML>("SaveXML")._fps_bool);
            // Turns fps on, mini chat off, sets both sizes to 1, then saves a typed joystick
            // transparency of 0.7.
            start.Do("click SaveXML.fps_true", "click SaveXML.mini_chat_False", "click SaveXML._interface_size_1", "click SaveXML._joystik_size_1",
                "type joystick_alpha 0.7", "click SaveXML._joystik_transparency_save", "wait 0.05");
            Assert.Equal("alpha=1 interactable=True", start.Show("SaveXML._fps.CanvasGroup"));
            // Mini chat is hidden by alpha 0 but stays interactable.
            Assert.Equal("alpha=0 interactable=True", start.Show("SaveXML._mini_chat.CanvasGroup"));
        }
        using (var start = new Start(data: data))
        {
            start.Game.Wait(0.05);
            Assert.True(start.Get<SaveXML>("SaveXML")._fps_bool);
            // A size choice of 1 here reads back as scale factor 2 on the second start.
            Assert.Equal(2f, start.Get<CanvasScaler>("SaveXML._interface_size.CanvasScaler").scaleFactor);
            Assert.Equal(0.7f, start.Get<CanvasGroup>("SaveXML._joystik_view.CanvasGroup").alpha);
        }
    }

    [Fact]
    public void SavedProfilesListLoginsAndFillTheLoginFields()
    {
        string data;
        using (var start = new Start())
        {
            data = start.Data;
            // Saves the first profile with remember-password set, so its password is stored along
            // with its login.
            start.Do("type InputField_Login_ anna", "type InputField_Password_ pw", "type SaveProfil._savepass true",
                "click SaveProfil.Toggles", "click SaveProfil.saves");
            // Bob is saved twice. The duplicate adds nothing, so there are two profiles and two
            // list entries, not three.
            start.Do("type InputField_Login_ bob", "type InputField_Password_ pw2", "click SaveProfil.saves", "click SaveProfil.saves");
            Assert.Equal(2, start.Get<SaveProfil>("SaveProfil")._size);
            Assert.Equal(2, start.Get<GameObject>("SaveProfil.objpaste").transform.childCount);
        }
        using (var start = new Start(data: data))
        {
            // The next start fills the login field with the last saved profile and restores the
            // remember-password flag.
            Assert.Equal("bob", start.Show("InputField_Login_.InputField"));
            Assert.Equal("True", start.Show("SaveProfil._savepass"));
            // The profile list is built after a short wait. Choosing anna's entry copies her saved
            // login and password into the fields.
            start.Do("wait 0.05", "click SaveProfil.objpaste.profil_anna.SaveProfilObj.ok");
            Assert.Equal("anna", start.Show("InputField_Login_.InputField"));
            Assert.Equal("pw", start.Show("InputField_Password_.InputField"));
            // Choosing a profile hides the profile panel and blocks clicks on it.
            Assert.Equal("alpha=0 interactable=False", start.Show("Login profil.CanvasGroup"));
            // Save.json records the choice with "play":1.
            Assert.Contains("\"play\":1", File.ReadAllText(Path.Combine(data, "Save.json")));
        }
    }

    [Fact]
    public void TheLoginIsRememberedThroughES2()
    {
        string data;
        using (var start = new Start())
        {
            data = start.Data;
            // Clicking save.Toggles stores the typed login and password. The wait lets the write
            // finish.
            start.Do("type InputField_Login_ anna", "type InputField_Password_ secret", "click save.Toggles", "wait 0.05");
        }
        using (var start = new Start(data: data))
        {
            // The second start fills both fields from what was stored.
            Assert.Equal("anna", start.Show("InputField_Login_.InputField"));
            Assert.Equal("secret", start.Show("InputField_Password_.InputField"));
            start.Do("wait 0.05");
        }
        using (var start = new Start(data: data))
        {
            // After a start that has restored the password, the next start finds the password
            // field empty, so the stored password is read back only once.
            Assert.Equal(string.Empty, start.Show("InputField_Password_.InputField"));
        }
    }

    [Fact]
    public void TheLanguageIsChosenAndKept()
    {
        string data;
        using (var start = new Start())
        {
            data = start.Data;
            start.Do("wait 0.05");
            Assert.Equal("Войти", start.Show("start_lang.login"));
            // Left, then Right twice, moves one step right of the default language.
            start.Do("click lang.LeftSelection", "click lang.RightSelection", "click lang.RightSelection", "wait 0.05");
            Assert.Equal("O'zbek", start.Show("lang.SelectionText"));
            // Switching the language rewrites the start screen's texts at once.
            Assert.Equal("Kirish", start.Show("start_lang.login"));
            Assert.Equal("O'yin qo'llab-quvvatlash:", start.Show("start_lang.about6"));
        }
        using (var start = new Start(data: data))
        {
            start.Do("wait 0.05");
            // The choice survives a restart, so the texts open in Uzbek.
            Assert.Equal("sprite=uz fill=1.00", start.Show("lang.SelectionImage"));
            Assert.Equal("Bozor", start.Show("start_lang.shop"));
            // One step left from Uzbek brings the Russian texts back.
            start.Do("click lang.LeftSelection", "wait 0.05");
            Assert.Equal("Рынок", start.Show("start_lang.shop"));
        }
    }

    [Fact]
    public void TurnBasedBattleIsWon()
    {
        using (var start = new Start())
        {
            start.Do("wait 0.05");
            // The battle starts with the player's panel open against mob 0.
            Assert.Equal("active=True", start.Show("system_pvp.panel"));
            Assert.Equal("sprite=mob_id1 fill=1.00", start.Show("system_pvp.mob_obj_img.0.Image"));
            // _getAtak0 picks mob 0 as the target. After the player's strike, the turn passes to
            // the pet's panel.
            start.Do("click system_pvp._getAtak0", "click system_pvp.udar1", "wait 0.05");
            Assert.Equal("active=False", start.Show("system_pvp.panel"));
            Assert.Equal("active=True", start.Show("system_pvp.panelPet"));
            start.Do("click system_pvp._getAtak0", "click system_pvp.udar1pet");
            // After the player's and the pet's strikes, mob 0 has 10 of its 20 hp left.
            Assert.Equal("10/20", start.Show("system_pvp.mob_hp_cur.0") + "/20");
            // Once SYSTEM has closed, the battle is over: the mob is at 0 with a grave sprite and
            // the player still has 100 hp.
            start.Shows("system_pvp.SYSTEM", "active=False", 8);
            Assert.Equal("0", start.Show("system_pvp.mob_hp_cur.0"));
            Assert.Equal("sprite=grave fill=1.00", start.Show("system_pvp.mob_obj_img.0.Image"));
            Assert.Equal("100", start.Show("system_pvp.player_hp_cur.0"));
        }
    }

    [Fact]
    public void FarmBedIsBoughtDugWateredAndPlanted()
    {
        using (var start = new Start())
        {
            // Clicking a bed that is still locked opens the buy panel.
            start.Do("click ferma.Clik", "wait 0.05");
            Assert.Equal("alpha=1 interactable=True", start.Show("ferma.buy.CanvasGroup"));
            start.Do("click ferma.buyBUt", "click ferma.Clik", "click ferma.Pour", "click ferma.Plants");
            // Gold is 10000 after the bed is bought and worked.
            Assert.Equal("10000", start.Show("ferma.gold"));
            Assert.Equal("alpha=1 interactable=True", start.Show("ferma.ToDigUpN.0.CanvasGroup"));
            // The bed reaches status 2 with the ferma_slot2 sprite. A second Pour takes it to
            // status 1, the state in which planting is accepted.
            start.Shows("ferma.fermaSlotStatusN.0", "2");
            Assert.Equal("sprite=ferma_slot2 fill=1.00", start.Show("ferma.fermaSlotN.0.Image"));
            start.Do("click ferma.Pour");
            start.Shows("ferma.fermaSlotStatusN.0", "1");
            start.Do("click ferma.Clik", "click ferma.buySemena", "click ferma.Plants");
            Assert.Equal("alpha=1 interactable=True", start.Show("ferma.menu.CanvasGroup"));
            // The seed costs 100: 10000 becomes 9900.
            Assert.Equal("9900", start.Show("ferma.gold"));
            start.Shows("ferma.growthSlotN.0.CanvasGroup", "alpha=1 interactable=True");
            // Each growth timer is cut to 0.1 so the plant steps through growth statuses 1, 2 and
            // 3 and then ripens without waiting.
            start.Get<ferma>("ferma").ROSTTimerDown = 0.1f;
            start.Shows("ferma.growthStatusN.0", "1");
            start.Get<ferma>("ferma").ROST1TimerDown = 0.1f;
            start.Shows("ferma.growthStatusN.0", "2");
            Assert.Equal("Золото : 9900", start.Show("ferma.goldUi"));
            start.Get<ferma>("ferma").ROST2TimerDown = 0.1f;
            start.Shows("ferma.growthStatusN.0", "3");
            start.Get<ferma>("ferma").ROST3TimerDown = 0.1f;
            start.Shows("ferma.plantsSlotN.0.CanvasGroup", "alpha=1 interactable=True");
            // Harvesting shows Plant2N only briefly, then hides it along with the growth and plant
            // slots.
            start.Do("click ferma.Sobrat");
            Assert.Equal("alpha=1 interactable=True", start.Show("ferma.Plant2N.0.CanvasGroup"));
            start.Shows("ferma.growthSlotN.0.CanvasGroup", "alpha=0 interactable=True");
            Assert.Equal("alpha=0 interactable=True", start.Show("ferma.Plant2N.0.CanvasGroup"));
            Assert.Equal("alpha=0 interactable=True", start.Show("ferma.plantsSlotN.0.CanvasGroup"));
            // Both statuses go back to 0, so the bed has to be worked again before the next
            // planting.
            Assert.Equal("0 0", start.Show("ferma.growthStatusN.0") + " " + start.Show("ferma.fermaSlotStatusN.0"));
            // With 9900 gold the second dog is refused.
            start.Do("click ferma.buyDog2");
            Assert.Equal("active=False", start.Show("ferma.dog2"));
            start.Get<ferma>("ferma").gold = 10000;
            // With 10000 the second dog takes all of it, leaving 0, so the first dog is then
            // refused.
            start.Do("click ferma.buyDog2", "click ferma.buyDog1");
            Assert.Equal("active=True", start.Show("ferma.dog2"));
            Assert.Equal("active=False", start.Show("ferma.dog1"));
            Assert.Equal("0", start.Show("ferma.gold"));
        }
    }

    [Fact]
    public void ShopMenusOpenOneSectionAndToggleItsList()
    {
        using (var start = new Start())
        {
            // Opening section ma4 shows menu object 6 and hides object 0.
            start.Do("click shop.ma4");
            Assert.Equal("active=True", start.Show("shop._menuObjectUi.6"));
            Assert.Equal("active=False", start.Show("shop._menuObjectUi.0"));
            // ma4bool shows that section's list, object 7. Clicking it again hides the list.
            start.Do("click shop.ma4bool");
            Assert.Equal("active=True", start.Show("shop._menuObjectUi.7"));
            // Opening ma7 replaces ma4's section, so object 6 is hidden and ma7bool shows object
            // 13.
            start.Do("click shop.ma4bool", "click shop.ma7", "click shop.ma7bool");
            Assert.Equal("active=False", start.Show("shop._menuObjectUi.7"));
            Assert.Equal("active=True", start.Show("shop._menuObjectUi.13"));
            Assert.Equal("active=False", start.Show("shop._menuObjectUi.6"));
        }
    }

    [Fact]
    public void LooksFollowTheirFlags()
    {
        using (var start = new Start())
        {
            // udars sets both the udar and uda parameters, and udarsf clears both.
            start.Do("click inventorye.id2.PlayerAnimation.udars", "wait 0.05");
            Animator a = start.Get<Animator>("inventorye.id2.Animator");
            Assert.True(a.parameters["udar"].Equals(true) && a.parameters["uda"].Equals(true));
            start.Do("click inventorye.id2.PlayerAnimation.udarsf", "wait 0.05");
            Assert.False(a.parameters["udar"].Equals(true) || a.parameters["uda"].Equals(true));
            // With mech set, test turns on meh in the id7 animator.
            start.Get<inventorye>("inventorye").mech = true;
            start.Do("click inventorye.test", "wait 0.05");
            Assert.True(start.Get<Animator>("inventorye.id7.Animator").parameters["meh"].Equals(true));
            // Both objects are expected to reach these exact positions within the wait allowed by
            // Until.
            Assert.True(start.Until(() => start.Get<controll>("controll").transform.position == new Vector3(3, 0, 0)));
            Assert.True(start.Until(() => start.Get<tttttt>("tttttt").transform.position == new Vector3(2, 1, 0)));
            // The fps text is refreshed with a "fps " prefix.
            Assert.StartsWith("fps ", start.Show("fps.fpss"));
        }
    }

    [Fact]
    public void MapTilesBlinkAndAreTinted()
    {
        using (var start = new Start())
        {
            MeshRenderer water = start.Get<MeshRenderer>("Map.Tiles.water.MeshRenderer");
            // Glass is tinted white at half alpha through the renderer's property block, not
            // through its material.
            Assert.Equal(new Color(1, 1, 1, 0.5f).ToString(), start.Get<MeshRenderer>("Map.Tiles.glass.MeshRenderer").propertyBlock.colors["_Color"].ToString());
            // Water blinks: its renderer turns on and then off again, each within 2 seconds.
            Assert.True(start.Until(() => water.enabled, 2));
            Assert.True(start.Until(() => !water.enabled, 2));
            start.Get<TileAnimator>("Map.Tiles.water.TileAnimator").TotalAnimationTime = 0;
            // With a total animation time of zero, one frame must still return within two seconds,
            // so the frame runs on another task to keep the test from hanging.
            Assert.True(System.Threading.Tasks.Task.Run(() => start.Game.Frame()).Wait(2000), "the frame never ends");
            StringWriter log = new StringWriter();
            TextWriter was = System.Console.Out;
            // Console output is captured so the Logger's Begin and End lines can be checked. The
            // finally block restores the console even if a step throws.
            System.Console.SetOut(log);
            try
            {
                using (new Logger("import {0}", "map")) { }
                // Enabling the importer logs the objects still in the scene after the import.
                start.Get<ImportBehaviour>("Map.ImportBehaviour").enabled = true;
                start.Do("wait 0.05");
            }
            finally { System.Console.SetOut(was); }
            Assert.Contains("[Tiled2Unity]Begin: import map\n[Tiled2Unity]End: import map", log.ToString());
            Assert.Contains("left in scene after importing", log.ToString());
        }
    }
}
