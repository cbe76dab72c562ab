// Stand-in for the game's line server: answers Clients.cs's '|'-separated protocol on 127.0.0.1
// from state it keeps in memory (accounts, up to three characters each with stats, gold,
// inventory, equipment and pets, the connected players). Each connection is a ServerClient
// (src/ServerClient.cs). Lines to one client go one at a time, about 100 ms apart, since the client
// reads one line a frame and only while bytes wait in the socket.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class LineServer
{
    public class Item
    {
        public string Class, Name, Set, Stat;
        public int Id, Size = 1, Level = 1, Hp, Mp, Fiz, Mag, Buff, Lov, Pdef, Mdef, Price;

        public string Fields()
        {
            return Class == "egg" ? "egg/" + Id + "/" + Name + "/" + Size
                : string.Join("/", Class, Id, Name, Size, Set, Stat, Level, Hp, Mp, Fiz, Mag, Buff, Lov, Pdef, Mdef);
        }
    }

    public class Pet
    {
        public string Nik = "Пушок", Rost = "малыш", Haracter = "добрый";
        public int Id = 1, Pvp, Lvl = 1, MaxHp = 50, CurHp = 50, MaxMp = 20, CurMp = 20, Forse = 3, Magic = 3,
            Buff = 3, Lov = 3, Pdef = 1, Mdef = 1, NewStat = 3, MaxExp = 100, CurExp, Kill;
    }

    public class Character
    {
        public int Id, Lvl = 1, Floor, Hair, Clothing, Weapon, Location, Gold = 500, Real, MaxExp = 100, CurExp, Zsp,
            Hp = 100, CurHp = 100, Mp = 50, CurMp = 50, Forse = 5, Magic = 5, Buff = 5, Lov = 5, Pdef = 1, Mdef = 1,
            StatusGroup, NewStat = 5;
        public string Nik, Group = "нет", Clan = "нет";
        public float X, Y;
        public Item[] Inventory = new Item[35];
        public Item[] Equip = new Item[5];
        public Pet[] Pets = new Pet[4];

        public int Bonus(Func<Item, int> stat) { return Equip.Where(i => i != null).Sum(stat); }
    }

    public class Account
    {
        public int Id;
        public string Login, Password, Email = string.Empty;
        public Character[] Slots = new Character[3];
    }

    private class Peer
    {
        public ServerClient Client;
        public StreamWriter Writer;
        public readonly List<string> Queue = new List<string>();
    }

    public static readonly string[] EquipClasses = { "shoulders", "bib", "bracers", "boots", "weapon" };

    // The shop's stock: slot N of shop_start is entry N-1.
    public static readonly Item[] Stock =
    {
        new Item { Class = "shoulders", Id = 1, Name = "Медные наплечники", Set = "медь1", Stat = "обычный", Pdef = 2, Price = 50 },
        new Item { Class = "bib", Id = 2, Name = "Медный нагрудник", Set = "медь1", Stat = "обычный", Hp = 10, Pdef = 3, Price = 80 },
        new Item { Class = "bracers", Id = 3, Name = "Медные наручи", Set = "медь1", Stat = "обычный", Pdef = 1, Price = 40 },
        new Item { Class = "boots", Id = 4, Name = "Медные сапоги", Set = "медь1", Stat = "обычный", Lov = 1, Price = 40 },
        new Item { Class = "weapon", Id = 5, Name = "Стальной меч", Set = "сталь", Stat = "редкий", Level = 5, Fiz = 5, Price = 300 },
        new Item { Class = "egg", Id = 6, Name = "Яйцо дракона", Price = 1000 },
    };

    private readonly object gate = new object();
    public readonly List<Account> accounts = new List<Account>();
    private readonly List<Peer> peers = new List<Peer>();
    private readonly Dictionary<ServerClient, Account> sessions = new Dictionary<ServerClient, Account>();
    private TcpListener listener;
    private int nextId = 1;

    public int Port { get; private set; }
    public TextWriter Log = Console.Out;

    /// <summary>Listens on 127.0.0.1 (port 0 takes a free one) and returns the port.</summary>
    public int Start(int port)
    {
        listener = Listen(port, tcp =>
        {
            Peer peer = new Peer { Client = new ServerClient(tcp), Writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) };
            peer.Client.ip = tcp.Client.RemoteEndPoint.ToString();
            lock (gate) peers.Add(peer);
            Read(peer);
        });
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(Pump) { IsBackground = true }.Start();
        return Port;
    }

    public void Stop() { listener.Stop(); }

    /// <summary>A listener on 127.0.0.1 that serves each connection on a thread of its own.</summary>
    public static TcpListener Listen(int port, Action<TcpClient> serve)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, port);
        l.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient tcp = l.AcceptTcpClient();
                    new Thread(() => serve(tcp)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (InvalidOperationException) { }
        }) { IsBackground = true }.Start();
        return l;
    }

    private void Read(Peer peer)
    {
        try
        {
            StreamReader reader = new StreamReader(peer.Client.tcp.GetStream(), new UTF8Encoding(false));
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                lock (gate)
                {
                    Log.WriteLine("tcp " + (peer.Client.nik != string.Empty ? peer.Client.nik : peer.Client.ip) + ": " + line);
                    try { Handle(peer, line.Split('|')); }
                    catch (Exception e) { Log.WriteLine("tcp: bad line (" + e.Message + ")"); }
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        lock (gate)
        {
            peers.Remove(peer);
            sessions.Remove(peer.Client);
        }
    }

    // Sends each client its next queued line, one every 100 ms.
    private void Pump()
    {
        while (true)
        {
            Thread.Sleep(100);
            lock (gate)
            {
                foreach (Peer p in peers.Where(p => p.Queue.Count > 0).ToList())
                {
                    string line = p.Queue[0];
                    p.Queue.RemoveAt(0);
                    try
                    {
                        p.Writer.WriteLine(line);
                        p.Writer.Flush();
                    }
                    catch (Exception) { peers.Remove(p); }
                }
            }
        }
    }

    private static void Send(Peer p, string line)
    {
        if (line.StartsWith("moving_online|"))
        {
            string nik = line.Split('|')[1];
            int queued = p.Queue.FindIndex(q => q.StartsWith("moving_online|" + nik + "|"));
            if (queued >= 0) { p.Queue[queued] = line; return; }
        }
        p.Queue.Add(line);
    }

    /// <summary>Pushes a line to every connected client (the operator's `tcp` line).</summary>
    public void Broadcast(string line)
    {
        lock (gate) foreach (Peer p in peers) Send(p, line);
    }

    private IEnumerable<Peer> InWorld() { return peers.Where(p => p.Client.nik != string.Empty); }

    private Character Hero(Peer p)
    {
        return sessions.TryGetValue(p.Client, out Account a) ? a.Slots.FirstOrDefault(c => c != null && c.Nik == p.Client.nik) : null;
    }

    private void Handle(Peer p, string[] s)
    {
        Account account = sessions.TryGetValue(p.Client, out Account a) ? a : null;
        Character hero = Hero(p);
        switch (s[0])
        {
            case "Registration":
                if (accounts.Any(x => x.Login == s[1]))
                {
                    Send(p, "Registration|Данный логин введен не корректно попробуйте другой.");
                    break;
                }
                account = new Account { Id = nextId++, Login = s[1], Password = s[2] };
                accounts.Add(account);
                LogIn(p, account);
                Send(p, "Registration|Успех");
                break;

            case "Logins":
                account = accounts.FirstOrDefault(x => x.Login == s[1] && x.Password == s[2]);
                if (account == null)
                {
                    Send(p, "Logins|не правильный логин или пароль.");
                    break;
                }
                LogIn(p, account);
                Send(p, "Logins|" + account.Login);
                for (int k = 0; k < 3; k++)
                {
                    Character c = account.Slots[k];
                    if (c != null) Send(p, "Logins|player_" + (k + 1) + "|" + c.Floor + "|" + c.Hair + "|" + c.Clothing + "|" + c.Weapon + "|" + c.Nik);
                }
                break;

            case "Create_player":
                if (account == null) break;
                if (accounts.Any(x => x.Slots.Any(c => c != null && c.Nik == s[1])))
                {
                    Send(p, "Create_player|Данный ник уже занят.");
                    break;
                }
                int slot = int.Parse(s[2]);
                account.Slots[slot - 1] = new Character
                {
                    Id = nextId++, Nik = s[1], Floor = int.Parse(s[3]), Hair = int.Parse(s[4]), Clothing = int.Parse(s[5]),
                    Pets = new[] { new Pet(), null, null, null },
                };
                Send(p, "Create_player|успешно|" + slot + "|" + s[1]);
                break;

            case "load_player":
                hero = account?.Slots.FirstOrDefault(c => c != null && c.Nik == s[1]);
                if (hero == null) break;
                p.Client.nik = hero.Nik;
                p.Client.nik_id = hero.Id.ToString();
                Send(p, "load_player|" + PlayerFields(hero));
                break;

            case "ref_player":
                if (hero != null) Send(p, "ref_player|" + PlayerFields(hero));
                break;

            case "pet":
                if (hero == null) break;
                for (int i = 0; i < 4; i++)
                    if (hero.Pets[i] != null) Send(p, "pet|" + PetFields(hero.Pets[i], i));
                break;

            case "load_online":
                Send(p, "load_online|" + string.Join("▼", InWorld().Select(Hero).Where(c => c != null)
                    .Select(c => string.Join("/", c.Nik, c.Floor, c.Hair, c.Clothing, c.Weapon, Num(c.X), Num(c.Y)))));
                break;

            case "moving_online":
                if (hero == null) break;
                hero.X = Parse(s[2]);
                hero.Y = Parse(s[3]);
                foreach (Peer o in InWorld().Where(o => o != p))
                    Send(o, "moving_online|" + hero.Nik + "|" + string.Join("|", s.Skip(1)));
                break;

            case "ChatWorld":
                if (hero == null) break;
                foreach (Peer o in InWorld()) Send(o, "ChatWorld|" + hero.Nik + "|" + string.Join("|", s.Skip(1)));
                break;

            case "ChatLs":
                if (hero == null) break;
                foreach (Peer o in InWorld().Where(o => o.Client.nik == s[1]))
                    Send(o, "ChatLs|" + hero.Nik + "|" + string.Join("|", s.Skip(1)));
                break;

            case "ChatSystem":
                foreach (Peer o in peers) Send(o, "ChatSystem|" + s[1]);
                break;

            case "edit_pass_menu":
                Account target = accounts.FirstOrDefault(x => x.Login == s[1]);
                if (target == null) Send(p, "edit_pass_menu|Не правильный логин.");
                else if (target.Password != s[2]) Send(p, "edit_pass_menu|Не правильный пароль.");
                else
                {
                    target.Password = s[3];
                    Send(p, "edit_pass_menu|Пароль был успешно изменен.");
                }
                break;

            case "edit_pass_game":
                if (account != null && account.Password == s[1]) account.Password = s[2];
                break;

            case "setEmail":
                if (account != null) account.Email = s[1];
                break;

            case "editEmail":
                if (account != null && account.Email == s[1]) account.Email = s[2];
                break;

            case "statu_save":
                if (hero == null) break;
                int[] points = s.Skip(1).Take(6).Select(int.Parse).ToArray();
                if (points.Any(x => x < 0) || points.Sum() > hero.NewStat) break;
                hero.Hp += points[0]; hero.Mp += points[1]; hero.Forse += points[2];
                hero.Magic += points[3]; hero.Buff += points[4]; hero.Lov += points[5];
                hero.NewStat -= points.Sum();
                Send(p, "statu_save|" + string.Join(";",
                    hero.Hp + hero.Bonus(i => i.Hp), hero.Hp, hero.Mp + hero.Bonus(i => i.Mp), hero.Mp,
                    hero.Forse + hero.Bonus(i => i.Fiz), hero.Forse, hero.Magic + hero.Bonus(i => i.Mag), hero.Magic,
                    hero.Buff + hero.Bonus(i => i.Buff), hero.Buff, hero.Lov + hero.Bonus(i => i.Lov), hero.Lov,
                    hero.Pdef + hero.Bonus(i => i.Pdef), hero.Mdef + hero.Bonus(i => i.Mdef), hero.NewStat));
                break;

            case "inventory_start":
                if (hero == null) break;
                Send(p, "inventory_start|" + string.Join("▼", hero.Inventory.Select((it, i) => it == null ? (i + 1).ToString() : (i + 1) + "/" + it.Fields())));
                break;

            case "inventory_profile_start":
                if (hero == null) break;
                Send(p, "inventory_profile_start|" + string.Join("▼", hero.Equip.Select((it, i) => it == null ? "x" : (i + 1) + "/" + it.Fields())));
                break;

            case "inv_nadet":
                if (hero == null) break;
                int from = int.Parse(s[1]) - 1;
                Item item = from >= 0 && from < 35 ? hero.Inventory[from] : null;
                int place = item == null ? -1 : Array.IndexOf(EquipClasses, item.Class);
                if (place < 0) break;
                if (item.Level > hero.Lvl)
                {
                    Send(p, "inventory_nadet|Ваш уровень слишком маленький");
                    break;
                }
                hero.Inventory[from] = hero.Equip[place];
                hero.Equip[place] = item;
                break;

            case "inv_snat":
                if (hero == null) break;
                int worn = Array.IndexOf(EquipClasses, s[1]);
                int free = Array.IndexOf(hero.Inventory, null);
                if (worn < 0 || free < 0 || hero.Equip[worn] == null) break;
                hero.Inventory[free] = hero.Equip[worn];
                hero.Equip[worn] = null;
                break;

            case "shop_start":
                Send(p, "shop_start|" + string.Join("▼", Enumerable.Range(0, 6).Select(i => ShopFields(i))));
                break;

            case "shop_buy":
                if (hero == null) break;
                int n = int.Parse(s[2]) - 1;
                if (n < 0 || n >= Stock.Length) break;
                int empty = Array.IndexOf(hero.Inventory, null);
                if (hero.Gold < Stock[n].Price) Send(p, "shop_buy|money_error");
                else if (empty < 0) Send(p, "shop_buy|inv_error");
                else
                {
                    hero.Gold -= Stock[n].Price;
                    hero.Inventory[empty] = Stock[n];
                    Send(p, "shop_buy|buy_yes");
                }
                break;

            case "pet_statu_save":
                Pet pet = PetAt(hero, s[7]);
                if (pet == null) break;
                int[] pp = s.Skip(1).Take(6).Select(int.Parse).ToArray();
                if (pp.Any(x => x < 0) || pp.Sum() > pet.NewStat) break;
                pet.MaxHp += pp[0]; pet.CurHp += pp[0]; pet.MaxMp += pp[1]; pet.CurMp += pp[1];
                pet.Forse += pp[2]; pet.Magic += pp[3]; pet.Buff += pp[4]; pet.Lov += pp[5];
                pet.NewStat -= pp.Sum();
                Send(p, "pet_update|");
                break;

            case "pet_edit_nik":
                pet = PetAt(hero, s[1]);
                if (pet == null || s[2] == string.Empty) break;
                pet.Nik = s[2];
                Send(p, "pet_update|");
                break;

            case "pet_pvp_true":
            case "pet_pvp_false":
                pet = PetAt(hero, s[1]);
                if (pet == null) break;
                foreach (Pet other in hero.Pets.Where(x => x != null)) other.Pvp = 0;
                pet.Pvp = s[0] == "pet_pvp_true" ? 1 : 0;
                Send(p, "pet_update|");
                break;
        }
    }

    private void LogIn(Peer p, Account account)
    {
        sessions[p.Client] = account;
        p.Client.account_id = account.Id.ToString();
        p.Client.login = account.Login;
        p.Client.nik = string.Empty;
    }

    private static Pet PetAt(Character hero, string slot)
    {
        int i = int.Parse(slot);
        return hero != null && i >= 0 && i < 4 ? hero.Pets[i] : null;
    }

    private static string Num(float f) { return f.ToString(CultureInfo.InvariantCulture); }

    // Positions come as the sender's culture wrote them, "3.25" or "3,25".
    private static float Parse(string f) { return float.Parse(f.Replace(',', '.'), CultureInfo.InvariantCulture); }

    private static string PlayerFields(Character c)
    {
        string[] sets = c.Equip.Take(4).Select(i => i == null ? "x" : i.Set).ToArray();
        return string.Join("|", c.Id, c.Lvl, c.Nik, c.Nik.Length, c.Floor, c.Hair, c.Clothing, c.Weapon, 1, Num(c.X), Num(c.Y),
            c.Location, c.Group, c.Clan, c.Gold, c.Real, c.MaxExp, c.CurExp, c.Zsp, c.Hp + c.Bonus(i => i.Hp), c.CurHp,
            c.Mp + c.Bonus(i => i.Mp), c.CurMp, c.Forse + c.Bonus(i => i.Fiz), c.Magic + c.Bonus(i => i.Mag),
            c.Buff + c.Bonus(i => i.Buff), c.Lov + c.Bonus(i => i.Lov), c.Pdef + c.Bonus(i => i.Pdef),
            c.Mdef + c.Bonus(i => i.Mdef), c.StatusGroup, c.NewStat, sets[0], sets[1], sets[2], sets[3]);
    }

    // Fields 1 to 27 as Clients' pet case reads them; the pending buckets (16 to 21) go out empty.
    private static string PetFields(Pet t, int index)
    {
        return string.Join("|", t.Nik, t.Id, t.Pvp, t.Lvl, t.MaxHp, t.CurHp, t.MaxMp, t.CurMp, t.Forse, t.Magic, t.Buff,
            t.Lov, t.Pdef, t.Mdef, t.NewStat, 0, 0, 0, 0, 0, 0, t.Rost, t.MaxExp, t.CurExp, t.Kill, t.Haracter, index);
    }

    // Shop slot: an item with its price in field 16, an egg with the pet it holds and its price in field 30.
    private static string ShopFields(int i)
    {
        if (i >= Stock.Length) return (i + 1) + "/x";
        Item it = Stock[i];
        if (it.Class != "egg") return (i + 1) + "/" + it.Fields() + "/" + it.Price;
        string[] pet = PetFields(new Pet { Id = 2, Nik = "Дракон" }, 0).Split('|');
        return (i + 1) + "/" + it.Fields() + "/" + string.Join("/", pet.Take(25)) + "/" + it.Price;
    }
}
