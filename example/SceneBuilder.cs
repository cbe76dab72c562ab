// Builds the game's scene in code, as Unity would load it: one object per component that the game
// keeps in its scene, tagged, named and wired the way the scripts read them, and the prefabs that
// the scripts instantiate. Art is missing: every sprite is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using Tiled2Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene in code, then leaves each field that is still empty to Wiring.Fill. Build
/// runs in phases. First it creates tagged objects, one object per game component, named UI
/// placeholders, prefabs and shared panels. Next it sets the fields that must hold particular
/// objects, including the helper steps (Lists, SharedSlots, Farm, Battle, Looks, Map, PetLists).
/// Then it runs Fill over every scene object and prefab. Fill only fills empty fields, so every
/// explicit assignment must come before it. The steps after Fill (BattleRoot, FarmOverlays, hiding
/// panels, the ticker) read fields that Fill created. The scene dictionary is the state shared with
/// Wiring: it maps each component type to the first instance added.
/// </summary>
public class SceneBuilder
{
    /// <summary>
    /// These defaults match Program's. Build copies both values into Clients.
    /// </summary>
    public string Host = "127.0.0.1";
    public int Port = 7777;

    /// <summary>
    /// Holds one component per exact type, and the first one added wins. Fill hands these out for
    /// fields typed as game components.
    /// </summary>
    private readonly Dictionary<Type, Component> scene = new Dictionary<Type, Component>();
    /// <summary>
    /// This is the parent of every named UI placeholder and panel. It is created anew on each
    /// Build.
    /// </summary>
    private Transform canvas;

    public void Build()
    {
        // Build starts from empty, so a second Build never hands out components or prefabs from
        // the previous one. Clearing also empties Wiring's shared prefab set.
        scene.Clear();
        Wiring.Prefabs.Clear();
        canvas = new GameObject("Canvas").transform;

        // The objects that the scripts find by tag.
        PlayerClient pc = Obj<PlayerClient>("ManagerClient", "ManagerClient");
        Camera camera = Obj<Camera>("Main Camera", "ManagerClient2");
        inventorye inv = Obj<inventorye>("Inv", "Inv");
        // This single tagged object carries three components, which therefore share one GameObject
        // and tag. The server object below works the same way.
        GameObject tcp = Tagged("miniyu_tcp", "miniyu_tcp");
        Clients clients = Add<Clients>(tcp);
        Npc npc = Add<Npc>(tcp);
        ChatSend chatSend = Add<ChatSend>(tcp);
        GameObject server = Tagged("server", "server");
        loadPlayer lp = Add<loadPlayer>(server);
        player_online online = Add<player_online>(server);
        Image_control ic = Obj<Image_control>("Image_control", "Image_control");

        // The other components of the scene, one object each.
        Registration reg = Obj<Registration>();
        Logins logins = Obj<Logins>();
        selectedPlayer sel = Obj<selectedPlayer>();
        createPlayers create = Obj<createPlayers>();
        editpasword editPass = Obj<editpasword>();
        editpaswordgame editPassGame = Obj<editpaswordgame>();
        emailedit email = Obj<emailedit>();
        Stats stats = Obj<Stats>();
        Inventory inventory = Obj<Inventory>();
        Shop shopNpc = Obj<Shop>();
        PetPanel pets = Obj<PetPanel>();
        ChatAll chatAll = Obj<ChatAll>();
        ChatControll chatControll = Obj<ChatControll>();
        Obj<MySqlConnected>();
        Settings settings = Obj<Settings>();
        SaveXML saveXml = Obj<SaveXML>();
        SaveProfil saveProfil = Obj<SaveProfil>();
        save saveLogin = Obj<save>();
        lang language = Obj<lang>();
        Obj<start_lang>();
        system_pvp pvp = Obj<system_pvp>();
        ferma farm = Obj<ferma>();
        shop shopMenus = Obj<shop>();
        newtest battle = Obj<newtest>();
        Obj<setings>();
        Obj<sait>();
        Obj<fps>();
        Obj<PetStats>();
        controll control = Obj<controll>();
        tttttt glide = Obj<tttttt>();
        UserObjectController mover = Obj<UserObjectController>();
        mover.IsMain = true;
        mover.isPC = true;
        // These are set before Fill, so Fill sees them as filled and leaves them alone.
        mover.Point = Wiring.Prefab("MoveTarget");

        // The names that the scripts find.
        GameObject hostInput = Named<InputField>("HostInput").gameObject;
        Named<InputField>("PortInput");
        Named<Button>("меню_онлайн");
        Named<Button>("send_nide");
        Named<Button>("nide");
        InputField sendText = Named<InputField>("send_text");
        // The field is pointed at the Text that Placeholder already put on the same object.
        sendText.textComponent = sendText.GetComponent<Text>();
        // This makes eight separate objects with the same name, because Named never reuses an
        // existing object.
        for (int i = 0; i < 8; i++) Named<Button>("меню");
        GameObject loginProfil = Named<CanvasGroupActivator>("Login profil").gameObject;
        InputField loginField = Named<InputField>("InputField_Login_");
        InputField passwordField = Named<InputField>("InputField_Password_");
        Named<Image>("PlayerPers");
        // npc1 lives outside the canvas and carries a 2D collider, placed at x = 5.
        GameObject npc1 = new GameObject("npc1");
        npc1.AddComponent<BoxCollider2D>();
        npc1.transform.position = new Vector3(5, 0, 0);

        // Prefabs.
        GameObject player = PlayerPrefab();
        GameObject chatLine = Prefab<chats>("chat_sms");
        GameObject onlineRow = Prefab<msg>("online_row");
        GameObject mailRow = Prefab<mail>("mail_row");
        mailRow.tag = "maild";
        GameObject profileRow = Prefab<SaveProfilObj>("profil_row");
        // The row's login Text is a child of the row itself, so it belongs to the prefab.
        profileRow.GetComponent<SaveProfilObj>().login = Wiring.Placeholder("login", profileRow.transform).GetComponent<Text>();

        // Screens and panels that several components share.
        GameObject popup = Wiring.Placeholder("msg", canvas);
        Text popupText = popup.GetComponent<Text>();
        popup.SetActive(false);
        GameObject loading = Panel("loading", false);
        GameObject regScreen = Panel("reg", false);
        GameObject logScreen = Panel("log", true);
        GameObject accScreen = Panel("acc", false);
        GameObject createScreen = Panel("createAcc", false);
        // Each set has three panels, named slotCreate1..3 and slotSel1..3. Create slots start
        // active and select slots start hidden.
        GameObject[] slotCreate = Enumerable.Range(1, 3).Select(i => Panel("slotCreate" + i, true)).ToArray();
        GameObject[] slotSel = Enumerable.Range(1, 3).Select(i => Panel("slotSel" + i, false)).ToArray();
        GameObject shopPanel = Panel("shop_panel", true);
        shopPanel.AddComponent<CanvasGroupActivator>().Deactivate();
        InputField chatInput = Named<InputField>("chat_input");

        // From here to Fill, the assignments give fields particular objects. Chained assignments
        // make several components share one object, and each field set here is non-null when Fill
        // runs.
        clients.host = Host;
        clients.port = Port;
        clients.loading = loading;
        clients.msg = popup;
        clients._msg = popupText;

        reg.msg = logins.msg = popup;
        reg._msg = logins._msg = popupText;
        reg._reg = regScreen;
        reg._acc = logins._acc = create._acc = lp.acc = accScreen;
        logins._log = logScreen;
        logins._login = saveProfil._login = saveLogin.Login = loginField;
        logins._password = saveProfil._password = saveLogin.Password = passwordField;
        reg._slotCreate1 = logins._slotCreate1 = slotCreate[0];
        reg._slotCreate2 = logins._slotCreate2 = slotCreate[1];
        reg._slotCreate3 = logins._slotCreate3 = slotCreate[2];
        logins._slotSel1 = slotSel[0];
        logins._slotSel2 = slotSel[1];
        logins._slotSel3 = slotSel[2];
        create._createAcc = createScreen;
        // These lists receive their visible texts. Fill leaves any non-empty list as it is.
        create._id1_ItemListText.AddRange(new[] { "Мужской", "Женский" });
        create._id2_ItemListText.AddRange(new[] { "Прическа 1", "Прическа 2", "Прическа 3" });
        create._id3_ItemListText.AddRange(new[] { "Одежда 1", "Одежда 2" });
        // Each array has three entries, one per character slot.
        sel._nik = new[] { string.Empty, string.Empty, string.Empty };
        sel.floor = new int[3];
        sel.hairstyle = new int[3];
        sel.clothing = new int[3];
        sel.weapon = new int[3];

        lp._player = player;
        chatSend._text = chatControll.chat = chatInput;
        chatAll.chat_sms = new[] { chatLine };
        npc._npc = new[] { shopPanel };

        // The helpers run before Fill, so the lists and fields they set count as filled.
        Lists(ic);
        SharedSlots(inventory, shopNpc, pc);
        Farm(farm);
        Battle(pvp, battle);
        Looks(inv, control, glide);
        Map();

        // The first entry is the real player prefab. The other two are placeholders under pc.
        pc._playersObj = new[] { player, Wiring.Placeholder("_playersObj1", pc.transform), Wiring.Placeholder("_playersObj2", pc.transform) };
        pc.userObj = onlineRow;
        pc.mailObj = mailRow;
        pc.chat_sms = new[] { chatLine, UiPrefab("chat_sms1") };
        // Each of these PlayerClient fields is set by name to a UI prefab named after the field.
        // Type.GetField without flags finds only public fields.
        foreach (string name in new[] { "menuOnline", "podmenuOnline", "podmenuOnline2", "vpanelSend", "send", "pati", "menuMail", "podmenuMail", "open", "SMS" })
            typeof(PlayerClient).GetField(name).SetValue(pc, UiPrefab(name));
        pc.menuMail.tag = "maild1";
        pc._fermaOnline = farm;
        pc._boj = battle;
        pc._Inv = inv;
        // This is the same list object that inventory holds, so both see the 35 inventory slots.
        pc.slot = inventory.slot;
        pc.Playerslot = Wiring.Objects<artinventory>("Playerslot", 5, pc.transform).Select(a => a.gameObject).ToList();
        // These are eight smot objects of kinds 1 to 8, and _smot is the one on the first.
        pc._smots = Enumerable.Range(1, 8).Select(k => Smot(k, pc).gameObject).ToArray();
        pc._smot = pc._smots[0].GetComponent<smot>();
        pc._GroupObj = Enumerable.Range(0, 8).Select(i => Wiring.Placeholder("_GroupObj" + i, pc.transform)).ToArray();
        // Only the last of the eight group objects gets a group component.
        pc._GroupObj[7].AddComponent<group>();
        pc.infMesg = string.Empty;

        saveProfil.obj = profileRow;
        language.ItemList.AddRange(new[] { Wiring.Blank("ru"), Wiring.Blank("uz") });
        language.ItemListText.AddRange(new[] { "Русский", "O'zbek" });
        // One slider object is shared by Settings and SaveXML.
        settings.slider = saveXml.slider = Named<Slider>("joystick_alpha");

        // These lengths apply by field name to every component with such a field. For example, an
        // empty slot list or array anywhere becomes 35 entries long. Unlisted names get 16 entries
        // when the elements are non-MonoBehaviour Unity objects, and otherwise none.
        var lengths = new Dictionary<string, int>
        {
            ["_statusPanel"] = 7, ["_statuPanel"] = 9, ["_pimage"] = 6, ["chat_panel"] = 4, ["_npc"] = 1,
            ["slot"] = 35, ["Playerslot"] = 5, ["_StatusText"] = 18, ["_GroupText"] = 5,
            ["_listInputFiled"] = 9, ["_loadmob"] = 4, ["_objectPanel"] = 23, ["_objectUi"] = 4,
            ["_tavernaObjectUi"] = 12, ["_tavernaPanel"] = 4, ["_tavernaText"] = 2, ["_id1_ItemList"] = 4,
            ["_id1_ItemList1"] = 6, ["_menuObjectUi"] = 14, ["_smotIco"] = 6, ["pet_obj"] = 8,
        };
        // Four-entry lists are set before Fill so Fill does not lengthen them.
        PetLists(pets);
        // Fill visits each MonoBehaviour on every scene object and registered prefab. It runs only
        // after all explicit wiring.
        foreach (GameObject g in World.SceneObjects().Concat(Wiring.Prefabs))
            foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour>()) Wiring.Fill(c, scene, lengths);
        // This needs Fill to have run, because Fill gave _objectPanel its 23 placeholders. Index
        // 21 becomes the battle root.
        battle.BattleRoot = pc._objectPanel[21];
        // This runs after Fill because it reads farm fields that Fill created.
        FarmOverlays(farm);
        // PlayerClient's screens start hidden; its Start and the server's messages open them.
        foreach (GameObject panel in pc._objectPanel.Concat(pc._objectUi).Concat(pc._GroupObj).Concat(pc._tavernaObjectUi)
                     .Concat(pc._tavernaPanel.Skip(1)).Append(pc.mes).Append(pc.FalseMail))
            panel.SetActive(false);
        // The ticker Text comes from the _Ticker placeholder, which Placeholder gave a Text.
        farm.Ticker = farm._Ticker.GetComponent<Text>();
        farm._Ticker.SetActive(false);
        farm.TickerTimer = 3f;
        hostInput.GetComponent<InputField>().text = string.Empty;
    }

    /// <summary>
    /// The object is named after the type unless a name is given, and the tag is optional. The
    /// component is registered as the scene's T only if no T is registered yet.
    /// </summary>
    private T Obj<T>(string name = null, string tag = null) where T : Component
    {
        return Add<T>(Tagged(name ?? typeof(T).Name, tag));
    }

    /// <summary>
    /// A null tag leaves the object untagged.
    /// </summary>
    private GameObject Tagged(string name, string tag)
    {
        GameObject g = new GameObject(name);
        if (tag != null) g.tag = tag;
        return g;
    }

    private T Add<T>(GameObject g) where T : Component { return Wiring.Add<T>(g, scene); }

    /// <summary>
    /// This always makes a new placeholder under the canvas, even when the name repeats. It reuses
    /// a component Placeholder already added, such as Text or Image, and otherwise adds one.
    /// </summary>
    private T Named<T>(string name) where T : Component
    {
        GameObject g = Wiring.Placeholder(name, canvas);
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    private GameObject Panel(string name, bool active)
    {
        GameObject g = Wiring.Placeholder(name, canvas);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The prefab is registered in Wiring.Prefabs and gets five UI components. Unlike Placeholder,
    /// it gets no CanvasScaler or Animator.
    /// </summary>
    private static GameObject UiPrefab(string name)
    {
        GameObject g = Wiring.Prefab(name);
        foreach (Type t in new[] { typeof(Image), typeof(Text), typeof(TextMeshProUGUI), typeof(Button), typeof(CanvasGroup) })
            g.AddComponent(t);
        return g;
    }

    private static GameObject Prefab<T>(string name) where T : MonoBehaviour
    {
        GameObject g = UiPrefab(name);
        g.AddComponent<T>();
        return g;
    }

    // The player: PlayerController with its nick (TextMesh), the hair, clothes and weapon
    // animators, a camera and a 2D collider.
    private static GameObject PlayerPrefab()
    {
        GameObject g = Wiring.Prefab("Player");
        g.AddComponent<BoxCollider2D>();
        PlayerController p = g.AddComponent<PlayerController>();
        g.AddComponent<tauch>();
        p.IsMain = true;
        p.moveSpeed = 3f;
        p.NIK = new GameObject("NIK").AddComponent<TextMesh>();
        // With false as the second argument, the child keeps its local position and does not take
        // on the parent's world offset.
        p.NIK.transform.SetParent(g.transform, false);
        p._camera = Child(g, "Camera").AddComponent<Camera>();
        p._hairstyle = Child(g, "hairstyle").AddComponent<Animator>();
        p._clothes = Child(g, "clothes").AddComponent<Animator>();
        p._weapon = Child(g, "weapon").AddComponent<Animator>();
        p.ride1 = Child(g, "ride1").AddComponent<Animator>();
        p.ride2 = Child(g, "ride2").AddComponent<Animator>();
        return g;
    }

    /// <summary>
    /// This makes a bare child with no UI components, unlike Placeholder.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    // Image_control's looks: one animator controller per hairstyle, clothes and weapon, and blank
    // sprites for heads, bodies, mobs and item icons.
    private static void Lists(Image_control ic)
    {
        // Girls and men get three hairstyles and two sets of clothes each, and there are four
        // weapons.
        Animators(ic.girl_hairstyle, "girl_hairstyle", 3, ic.transform);
        Animators(ic.men_hairstyle, "men_hairstyle", 3, ic.transform);
        Animators(ic.girl_clothes, "girl_clothes", 2, ic.transform);
        Animators(ic.men_clothes, "men_clothes", 2, ic.transform);
        Animators(ic.weapon, "weapon", 4, ic.transform);
        ic.grave = Wiring.Blank("grave");
    }

    /// <summary>
    /// Each animator sits on its own placeholder, which already carries an Animator. Its controller
    /// is named like the object, for example girl_hairstyle0 to girl_hairstyle2.
    /// </summary>
    private static void Animators(List<Animator> list, string name, int count, Transform parent)
    {
        for (int i = 0; i < count; i++)
        {
            Animator a = Wiring.Placeholder(name + i, parent).GetComponent<Animator>();
            a.runtimeAnimatorController = new RuntimeAnimatorController { name = name + i };
            list.Add(a);
        }
    }

    // Inventory, profile and shop slots; the slots of one panel share its menu, button and info texts.
    private static void SharedSlots(Inventory inventory, Shop shop, PlayerClient pc)
    {
        // All 35 inventory slots share this menu, button and the two info texts. The five profile
        // slots below reuse the same two texts.
        GameObject menu = Wiring.Placeholder("inventory_menu", inventory.transform);
        GameObject nadet = Wiring.Placeholder("nadet", inventory.transform);
        Text name = Wiring.Placeholder("item_name", inventory.transform).GetComponent<Text>();
        Text infa = Wiring.Placeholder("item_infa", inventory.transform).GetComponent<Text>();
        menu.SetActive(false);
        foreach (artinventory a in Wiring.Objects<artinventory>("slot", 35, inventory.transform))
        {
            a.menuPanel = menu; a.nadet = nadet; a.nametext = name; a.infatext = infa;
            inventory.slot.Add(a.gameObject);
        }
        GameObject profileMenu = Wiring.Placeholder("profile_menu", inventory.transform);
        GameObject infaButton = Wiring.Placeholder("infa", inventory.transform);
        GameObject snat = Wiring.Placeholder("snat", inventory.transform);
        profileMenu.SetActive(false);
        foreach (slot_profil s in Wiring.Objects<slot_profil>("Playerslot", 5, inventory.transform))
        {
            s.menuPanel = profileMenu; s.infa = infaButton; s.snat = snat; s.nametext = name; s.infatext = infa;
            inventory.Playerslot.Add(s.gameObject);
        }
        GameObject shopMenu = Wiring.Placeholder("shop_menu", shop.transform);
        GameObject buy = Wiring.Placeholder("buy", shop.transform);
        Text shopName = Wiring.Placeholder("shop_item_name", shop.transform).GetComponent<Text>();
        Text shopInfa = Wiring.Placeholder("shop_item_infa", shop.transform).GetComponent<Text>();
        shopMenu.SetActive(false);
        // The six shop slots use their own menu, buy button and texts under the shop.
        foreach (Shop_item s in Wiring.Objects<Shop_item>("shop_slot", 6, shop.transform))
        {
            s.menuPanel = shopMenu; s.nadet = buy; s.nametext = shopName; s.infatext = shopInfa;
            shop.slot.Add(s.gameObject);
        }
        // itemsico gets DefaultLength blank sprites, named item0 to item15.
        pc.itemsico.AddRange(Enumerable.Range(0, Wiring.DefaultLength).Select(i => Wiring.Blank("item" + i)));
    }

    // The farm: sixteen beds, the first one open.
    private static void Farm(ferma farm)
    {
        // Each per-bed list gets sixteen entries, all with the same starting values.
        for (int i = 0; i < 16; i++)
        {
            farm.plantsStatusSlotTrue.Add(false);
            farm.plantsStatusN.Add(0);
            farm.growthStatusN.Add(0);
            farm.fermaSlotStatusN.Add(0);
            farm.BlockSlotN.Add(true);
        }
        farm.fermaSlotStatusImage.AddRange(Enumerable.Range(0, 3).Select(i => Wiring.Blank("ferma_slot" + i)));
        farm.growthStatusImage.AddRange(Enumerable.Range(0, 4).Select(i => Wiring.Blank("growth" + i)));
        farm.plantsStatusImage.AddRange(Enumerable.Range(0, 4).Select(i => Wiring.Blank("plant" + i)));
        farm.Timer = farm.PourTimer = farm.PlantTimer = farm.Plant2Timer = 1f;
        farm.gold = 20000;
    }

    // The farm's overlays start hidden, and the dogs are not bought yet.
    private static void FarmOverlays(ferma farm)
    {
        // Every overlay's CanvasGroup is set to alpha 0. The objects come from Fill's
        // placeholders, which each carry a CanvasGroup.
        foreach (GameObject g in farm.ToDigUpN.Concat(farm.PourN).Concat(farm.PlantN).Concat(farm.Plant2N)
                     .Concat(farm.plantsSlotN).Concat(farm.growthSlotN).Append(farm.menu).Append(farm.buy))
            g.GetComponent<CanvasGroup>().alpha = 0;
        farm.dog1.SetActive(false);
        farm.dog2.SetActive(false);
        farm.korm.SetActive(false);
    }

    // The Tiled2Unity map: a tile layer with an animated tile and a tinted one, an object layer with
    // its objects, and the import marker, switched off as the import leaves it.
    private static void Map()
    {
        GameObject map = new GameObject("Map");
        map.AddComponent<SortingLayerExposed>();
        // The import marker is present but disabled.
        map.AddComponent<ImportBehaviour>().enabled = false;
        GameObject tiles = Child(map, "Tiles");
        tiles.AddComponent<TileLayer>();
        GameObject water = Child(tiles, "water");
        water.AddComponent<MeshRenderer>();
        TileAnimator animator = water.AddComponent<TileAnimator>();
        animator.StartTime = 0.25f;
        animator.Duration = 0.25f;
        animator.TotalAnimationTime = 1f;
        GameObject glass = Child(tiles, "glass");
        glass.AddComponent<MeshRenderer>();
        glass.AddComponent<GPUInstancing>().Opacity = 0.5f;
        GameObject objects = Child(map, "Objects");
        objects.AddComponent<ObjectLayer>();
        Child(map, "Group").AddComponent<GroupLayer>();
        Child(objects, "house").AddComponent<RectangleObject>();
        Child(objects, "well").AddComponent<CircleObject>();
        Child(objects, "fence").AddComponent<PolylineObject>();
        Child(objects, "pond").AddComponent<PolygonObject>();
        Child(objects, "tree").AddComponent<TileObject>();
    }

    // The two battle screens: system_pvp with four monster slots, one pet and one player, and
    // newtest with one player and one mob.
    private static void Battle(system_pvp pvp, newtest battle)
    {
        // Each side holds one entry, matching the single-entry lists below.
        pvp.mob_size = pvp.pet_size = pvp.player_size = 1;
        pvp.windowActivePanel = 1;
        pvp.mob_id_img_id.AddRange(new[] { 1, 2, 3, 4 });
        // Of the four mob entries, only the first has hp 20 of 20. The rest have 0 of 20.
        pvp.mob_hp_cur.AddRange(new[] { 20, 0, 0, 0 });
        pvp.mob_hp_max.AddRange(new[] { 20, 20, 20, 20 });
        pvp.pet_id_img_id.Add(1);
        pvp.pet_hp_cur.Add(30);
        pvp.pet_hp_max.Add(30);
        pvp.floor.Add(0);
        pvp.player_telo_id_img_id.Add(1);
        pvp.player_golova_id_img_id.Add(2);
        pvp.player_hp_cur.Add(100);
        pvp.player_hp_max.Add(100);
        battle._player = 1;
        battle.MobHp = new List<int> { 0 };
        battle._hp_player = new List<int> { 100 };
        battle.mobAtak2 = new[] { 0, 1 };
        // newtest gets a single mob animator under its own object.
        battle.MobListAnimator = Wiring.Objects<Animator>("MobListAnimator", 1, battle.transform);
    }

    // PetPanel's per-pet values, four slots each.
    private static void PetLists(PetPanel pets)
    {
        // Every public List<int> field becomes four zeros and every List<string> four empty
        // strings, replacing any list already there.
        foreach (System.Reflection.FieldInfo f in typeof(PetPanel).GetFields())
        {
            if (f.FieldType == typeof(List<int>)) f.SetValue(pets, new List<int>(new int[4]));
            if (f.FieldType == typeof(List<string>)) f.SetValue(pets, Enumerable.Repeat(string.Empty, 4).ToList());
        }
    }

    // inventorye's eight looks, each an Animator with PlayerAnimation, and controll following its own object.
    private static void Looks(inventorye inv, controll control, tttttt glide)
    {
        control.x = 3;
        control.speed = 2;
        glide.x = 2;
        glide.y = 1;
        glide.speed = 1;
        // Fields id0 to id7 are set by name to placeholders that carry PlayerAnimation.
        for (int i = 0; i < 8; i++)
        {
            GameObject g = Wiring.Placeholder("id" + i, inv.transform);
            g.AddComponent<PlayerAnimation>();
            typeof(inventorye).GetField("id" + i).SetValue(inv, g);
        }
        // gb is controll's own GameObject.
        control.gb = control.gameObject;
    }

    private static smot Smot(int kind, PlayerClient pc)
    {
        GameObject g = Wiring.Placeholder("smot" + kind, pc.transform);
        smot s = g.AddComponent<smot>();
        // Kinds 1 to 7 keep their number as class, and kind 8 gets class 1. Only kind 7 has level
        // 2. Example: kind 8 gives classSmot 1, id 8, slot 8 and lvlSmot 1.
        s.classSmot = kind > 7 ? 1 : kind;
        s.id = kind;
        s.slot = kind;
        s.lvlSmot = kind == 7 ? 2 : 1;
        s._InvPanel = g;
        return s;
    }
}
