/*
 * Lets the player spend free stat points on six stats before sending them to the server. Each plus
 * method moves one point from point into the pending _new counter and each minus moves one back,
 * so point plus all pending counters stays constant. Update shows base plus pending values.
 * StatuSave sends the pending counters and clears them, and otvet parses the semicolon-separated
 * text in itemsDataString into base values, panel texts and point.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    public Clients _Clients;
    public loadPlayer _lp;
    
    public string itemsDataString;
    public string[] Player;

    public int point;
    public Text _point;

    /// <summary>
    /// Base value from otvet plus points added since the last save; the text shows their sum.
    /// </summary>
    public int hp, hp_new; public Text hptext;
    public int mp, mp_new; public Text mptext;
    public int force, force_new; public Text forcetext;
    public int magic, magic_new; public Text magictext;
    public int buff, buff_new; public Text bufftext;
    public int lov, lov_new; public Text lovtext;

    void Update()
    {
        _point.text = point.ToString();

        hptext.text = (hp + hp_new).ToString();
        mptext.text = (mp + mp_new).ToString();
        forcetext.text = (force + force_new).ToString();
        magictext.text = (magic + magic_new).ToString();
        bufftext.text = (buff + buff_new).ToString();
        lovtext.text = (lov + lov_new).ToString();
    }

    public void hp_plus()
    {
        // Does nothing at 0 points, so point never goes negative.
        if (point > 0)
        {
            hp_new++;
            point--;
        }
    }
    public void hp_minus()
    {
        // Only pending points can be taken back; the shown value never drops below the base from
        // otvet.
        if (hp_new > 0)
        {
            hp_new--;
            point++;
        }
    }


    public void mp_plus()
    {
        if (point > 0)
        {
            mp_new++;
            point--;
        }
    }
    public void mp_minus()
    {
        if (mp_new > 0)
        {
            mp_new--;
            point++;
        }
    }


    public void force_plus()
    {
        if (point > 0)
        {
            force_new++;
            point--;
        }
    }
    public void force_minus()
    {
        if (force_new > 0)
        {
            force_new--;
            point++;
        }
    }


    public void magic_plus()
    {
        if (point > 0)
        {
            magic_new++;
            point--;
        }
    }
    public void magic_minus()
    {
        if (magic_new > 0)
        {
            magic_new--;
            point++;
        }
    }


    public void buff_plus()
    {
        if (point > 0)
        {
            buff_new++;
            point--;
        }
    }
    public void buff_minus()
    {
        if (buff_new > 0)
        {
            buff_new--;
            point++;
        }
    }


    public void lov_plus()
    {
        if (point > 0)
        {
            lov_new++;
            point--;
        }
    }
    public void lov_minus()
    {
        if (lov_new > 0)
        {
            lov_new--;
            point++;
        }
    }


    public void StatuSave()
    {
        // Format statu_save|hp|mp|force|magic|buff|lov with the pending amounts only, not totals.
        _Clients.Send("statu_save|" + this.hp_new + "|" + this.mp_new + "|" + this.force_new + "|" + this.magic_new + "|" + this.buff_new + "|" + this.lov_new);
        // Counters reset right after sending and point is not restored, so spent points stay spent
        // until otvet reloads point.
        hp_new = 0;
        mp_new = 0;
        force_new = 0;
        magic_new = 0;
        buff_new = 0;
        lov_new = 0;
    }
    public void otvet()
    {
        // Needs at least 15 fields: 0 is max hp, the odd fields 1 to 11 are hp, mp, force, magic,
        // buff and lov, each followed by a text for _statuPanel 1 to 6, field 13 goes to
        // _statuPanel[7] and field 14 is the free points.
        Player = itemsDataString.Split(';');
        _lp.max_hp = int.Parse(Player[0]);
        hp = int.Parse(Player[1]);
        _lp._statuPanel[1].text = Player[2];
        mp = int.Parse(Player[3]);
        _lp._statuPanel[2].text = Player[4];
        force = int.Parse(Player[5]);
        _lp._statuPanel[3].text = Player[6];
        magic = int.Parse(Player[7]);
        _lp._statuPanel[4].text = Player[8];
        buff = int.Parse(Player[9]);
        _lp._statuPanel[5].text = Player[10];
        lov = int.Parse(Player[11]);
        _lp._statuPanel[6].text = Player[12];
        _lp._statuPanel[7].text = Player[13];
        point = int.Parse(Player[14]);
    }
}
