/*
 * Drives the pet panel for four slots held in parallel lists indexed 0 to 3. Every frame, Update
 * refreshes three things: the status texts of the selected slot through Active, the shared bar of
 * the pet whose battle flag is set, and each slot's card. Button handlers choose a slot through
 * petsell and move stat points between the free pool and six pending buckets. They also send
 * pipe-separated text commands through _Clients. The lists are read here and never resized, so
 * each must hold at least four entries (pet_obj eight) before the first frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using PlayerIOClient;
public class PetPanel : MonoBehaviour
{
    /// <summary>
    /// Every outgoing message goes through Send as one string: a command word followed by fields
    /// joined with '|'.
    /// </summary>
    public Clients _Clients;
    /// <summary>
    /// Shared bar for the pet whose battle flag is 1. BarHp and BarMp may be left unassigned, since
    /// Update checks them for null, but BarPet and BarLvl are used without a check.
    /// </summary>
    public GameObject BarPet; public Image BarHp;public Image BarMp; public Text BarLvl;
    /// <summary>
    /// Eight entries: index i (0 to 3) is shown for an empty slot and index i + 4 for a filled one,
    /// and Update always switches them as a pair.
    /// </summary>
    public List<GameObject> pet_obj;//скрыть и отобразить цветные шары
    /// <summary>
    /// 0 marks an empty slot. A value of 1 or more fills the slot and also indexes
    /// _Image_control.mob_id to get its sprite. Negative values match neither branch in Update, so
    /// that slot's objects are left as they were.
    /// </summary>
    public List<int> PetIds;//значение моба в петах
    public List<Image> pet_image;//значение и перименная в Image
    public List<int> PetLevels;//левел в игре пет
    /// <summary>
    /// 1 shows the slot's battle marker and drives the shared bar, and 0 hides the marker.
    /// petpvptrue reads this value to choose which command to send.
    /// </summary>
    public List<int> PetPvpFlags;//отправляет на бой
    public List<GameObject> pet_obj_pvp;//скрываем и показываем гался в PvP
    public List<Text> pet_lvl_text;//получаем лвл от сервера
    public List<string> PetNicks;//получение ника из сервера
    public List<Text> pet_nik_text;//показ ника пета
    public List<int> pet_cur_hp;//текущее здоровье
    public List<int> pet_max_hp;//полное здоровье
    public List<Text> pet_hp_text;//Текст значений здоровье HP
    public List<Image> pet_hp_bar;//полоска здоровья HP
    public List<int> pet_cur_mp;//текущее магическая энергия MP
    public List<int> pet_max_mp;//полное магическая энергия MP
    public List<Text> pet_mp_text;//Текст значений магической энергии MP
    public List<Image> pet_mp_bar;//полоска магической энергии MP
    /// <summary>
    /// Index 0 to 3 into every per-pet list; Active and the stat buttons all work on this slot
    /// only.
    /// </summary>
    public int petsell;//выбор пета для открытие стату
    public InputField editnik;
    public Image_control _Image_control;//получаем спрайт пета
    //Предметы в статусах пета
    public List<int> hp_new;
    public List<int> mp_new;
    public List<int> force_new;
    public List<int> magic_new;
    public List<int> buff_new;
    public List<int> lov_new;
   
    public List<int> pet_forse;//сила пета
    public List<int> pet_magic;//магия пета
    public List<int> PetLove;//дружба пета
    public List<int> pet_buff;//бафф пета
    public List<int> pet_pdef;//пхись защита пета
    public List<int> pet_mdef;//магит защита пета
    /// <summary>
    /// Free points of each pet; the plus methods take one from here and the minus methods give one
    /// back.
    /// </summary>
    public List<int> pet_new_stat;//скилл поинты
    public List<string> pet_rost;//рост
    public List<int> pet_max_exp;//опыт полный
    public List<int> pet_cur_exp;//опыт текущий
    public List<int> pet_kill;//килы пета
    public List<string> pet_haracter;//характер пета
    //Статус пета
    public Text status_nik;public Text status_rost;public Text status_haracter;public Text status_kill;public Text status_max_exp;public Text status_cur_exp;
    public Text statu_max_hp; public Text statu_max_mp;public Text statu_forse;public Text statu_magic;public Text statu_buff;public Text statu_lov;
    public Text statu_pdef;public Text statu_mdef;public Text statu_new;public Text hptext;public Text mptext;public Text forcetext;public Text magictext;
    public Text bufftext;public Text lovtext;
    /// <summary>
    /// Moves one free point into the pending hp bucket, only while the pet has one left. Each
    /// plus/minus pair keeps the sum of free and pending points constant: with 3 free, two clicks
    /// give hp_new 2 and 1 free, and one hp_minus makes it 1 and 2.
    /// </summary>
    public void hp_plus()
    {
        if (pet_new_stat[petsell] > 0)
        {
            hp_new[petsell]++;
            pet_new_stat[petsell]--;
        }
        
    }
    /// <summary>
    /// Returns one pending point to the free pool and does nothing at 0, so a bucket never goes
    /// negative and no points are created.
    /// </summary>
    public void hp_minus()
    {
        if (hp_new[petsell]>0)
        {
            hp_new[petsell]--;
            pet_new_stat[petsell]++;
        }
        
    }
    /// <summary>
    /// The mp, force, magic, buff and lov pairs below repeat the hp rule with their own bucket and
    /// the same shared pool.
    /// </summary>
    public void mp_plus()
    {
        if(pet_new_stat[petsell] > 0) {
            mp_new[petsell]++;
            pet_new_stat[petsell]--;
        }
    }
    public void mp_minus()
    {
        if (mp_new[petsell]>0)
        {
            mp_new[petsell]--;
            pet_new_stat[petsell]++;
        }
       
    }
    public void force_plus()
    {
        if(pet_new_stat[petsell] > 0) { 
        force_new[petsell]++;
        pet_new_stat[petsell]--;
       }
    }
    public void force_minus()
    {
        if (force_new[petsell]>0)
        {
            force_new[petsell]--;
            pet_new_stat[petsell]++;
        }
      
    }
    public void magic_plus()
    {
        if(pet_new_stat[petsell] > 0) { 
        magic_new[petsell]++;
        pet_new_stat[petsell]--;
       }
    }
    public void magic_minus()
    {
        if (magic_new[petsell]>0)
        {
            magic_new[petsell]--;
            pet_new_stat[petsell]++;
        }
        
    }
    public void buff_plus()
    {
        if(pet_new_stat[petsell] > 0) { 
        buff_new[petsell]++;
        pet_new_stat[petsell]--;
     }
    }
    public void buff_minus()
    {
        if (buff_new[petsell]>0)
        {
            buff_new[petsell]--;
            pet_new_stat[petsell]++;
        }
        
    }
    public void lov_plus()
    {
        if(pet_new_stat[petsell] > 0) { 
        lov_new[petsell]++;
        pet_new_stat[petsell]--;
      }
    }
    public void lov_minus()
    {
        if (lov_new[petsell]>0)
        {
            lov_new[petsell]--;
            pet_new_stat[petsell]++;
        }
      
    }
    /// <summary>
    /// Sends the six pending values in a fixed order followed by the slot index, e.g.
    /// "pet_statu_save|2|0|1|0|0|0|1" for 2 hp and 1 force on slot 1, then zeroes the buckets.
    /// pet_new_stat is not touched, so the spent points stay deducted locally and the minus buttons
    /// can no longer return them.
    /// </summary>
    public void StatuSave()
    {
        _Clients.Send("pet_statu_save|" + hp_new[petsell] + "|" + mp_new[petsell] + "|" + force_new[petsell] + "|" + 
                      magic_new[petsell] + "|" + buff_new[petsell] + "|" + lov_new[petsell] + "|" + petsell);
        hp_new[petsell] = 0;
        mp_new[petsell] = 0;
        force_new[petsell] = 0;
        magic_new[petsell] = 0;
        buff_new[petsell] = 0;
        lov_new[petsell] = 0;


    }
    void Start()
    {
       
    }
    /// <summary>
    /// The four selectors set the slot index; because Update calls Active every frame, the status
    /// texts follow the new slot on the next frame.
    /// </summary>
    public void petsell0()
    {
        petsell = 0;
    }
    public void petsell1()
    {
        petsell = 1;
    }
    public void petsell2()
    {
        petsell = 2;
    }
    public void petsell3()
    {
        petsell = 3;
    }
    /// <summary>
    /// Copies the selected pet's values into the status texts and its pending buckets into the
    /// counters beside the plus/minus buttons. Every list is indexed with petsell, so each must
    /// hold more than petsell entries or the call throws.
    /// </summary>
    public void Active()
    {
        //Тексты полученные из статусов имя пета
        status_nik.text = PetNicks[petsell];
        status_rost.text = pet_rost[petsell];
        status_haracter.text = pet_haracter[petsell];
        status_kill.text = pet_kill[petsell].ToString();
        status_max_exp.text = pet_max_exp[petsell].ToString();
        status_cur_exp.text = pet_cur_exp[petsell].ToString();
        statu_max_mp.text = pet_max_mp[petsell].ToString();
        statu_max_hp.text = pet_max_hp[petsell].ToString();
        statu_forse.text = pet_forse[petsell].ToString();
        statu_magic.text = pet_magic[petsell].ToString();
        statu_buff.text = pet_buff[petsell].ToString();
        statu_lov.text = PetLove[petsell].ToString();
        statu_pdef.text = pet_pdef[petsell].ToString();
        statu_mdef.text = pet_mdef[petsell].ToString();
        statu_new.text = pet_new_stat[petsell].ToString();
        //Параметр меняем скилл поинтами
        hptext.text = hp_new[petsell].ToString();
        mptext.text = mp_new[petsell].ToString();
        forcetext.text = force_new[petsell].ToString();
        magictext.text = magic_new[petsell].ToString();
        bufftext.text = buff_new[petsell].ToString();
        lovtext.text = lov_new[petsell].ToString();
    }
    /// <summary>
    /// Sends a bare "pet|" command with no fields.
    /// </summary>
    public void petload()
    {
        _Clients.Send("pet|");
    }
    /// <summary>
    /// Sends the selected slot and the input field's current text, e.g. "pet_edit_nik|2|Rex";
    /// PetNicks is not changed here.
    /// </summary>
    public void peteditnik()
    {
        _Clients.Send("pet_edit_nik|"+petsell+"|"+editnik.text);
    }
    /// <summary>
    /// Sends "pet_pvp_true" when the slot's flag is 0 and "pet_pvp_false" when it is 1; any other
    /// value sends nothing. PetPvpFlags is left as it is, so the panel only changes once the list
    /// holds a new value.
    /// </summary>
    public void petpvptrue()
    {
     
           if(PetPvpFlags[petsell] == 0)
           {
               _Clients.Send("pet_pvp_true|" + petsell);
           }
           else
               if (PetPvpFlags[petsell] == 1)
               {
                   _Clients.Send("pet_pvp_false|" + petsell);
               }
         
        
    }
    void Update()
    {
        // Runs every frame so the status texts always match petsell and the latest list values.
        Active();//активация панели pet
        //Если в первом слоте есть пет 
        if (PetPvpFlags[0] == 1)
        {
            // The four flag checks run in slot order, and each one resets the shared bar and
            // markers, so when several flags are 1 the highest such slot wins. Only slot 0's else
            // branch hides BarPet; a 0 in slots 1 to 3 hides just that slot's marker.
            pet_obj_pvp[0].SetActive(true);
            pet_obj_pvp[1].SetActive(false);
            pet_obj_pvp[2].SetActive(false);
            pet_obj_pvp[3].SetActive(false);
            BarPet.SetActive(true);
            // Lerp eases the fill toward cur / (max + 0.1), closing a fraction of the gap each
            // frame (Time.deltaTime * 2, about 0.033 at 60 fps) instead of jumping. The 0.1 keeps
            // the division finite when max is 0 and leaves a full pet just under 1: 100 / 100.1 ≈
            // 0.999.
            if (BarHp != null)
                BarHp.fillAmount = Mathf.Lerp(BarHp.fillAmount, pet_cur_hp[0] / (pet_max_hp[0] + 0.1f), Time.deltaTime * 2);
            if (BarMp != null)
                BarMp.fillAmount = Mathf.Lerp(BarMp.fillAmount, pet_cur_mp[0] / (pet_max_mp[0] + 0.1f), Time.deltaTime * 2);
            BarLvl.text = PetLevels[0].ToString();
           
        }
        else
        {
            pet_obj_pvp[0].SetActive(false);
            BarPet.SetActive(false);
        }
        if(PetPvpFlags[1] == 1)
            {
               
                pet_obj_pvp[0].SetActive(false);
                pet_obj_pvp[1].SetActive(true);
                pet_obj_pvp[2].SetActive(false);
                pet_obj_pvp[3].SetActive(false);
                BarPet.SetActive(true);
                if (BarHp != null)
                    BarHp.fillAmount = Mathf.Lerp(BarHp.fillAmount, pet_cur_hp[1] / (pet_max_hp[1] + 0.1f), Time.deltaTime * 2);
                if (BarMp != null)
                    BarMp.fillAmount = Mathf.Lerp(BarMp.fillAmount, pet_cur_mp[1] / (pet_max_mp[1] + 0.1f), Time.deltaTime * 2);
                BarLvl.text = PetLevels[1].ToString();
                
            }
        else
        {
                pet_obj_pvp[1].SetActive(false);
        }
        if (PetPvpFlags[2] == 1)
        {
                
                pet_obj_pvp[0].SetActive(false);
                pet_obj_pvp[1].SetActive(false);
                pet_obj_pvp[2].SetActive(true);
                pet_obj_pvp[3].SetActive(false);
                BarPet.SetActive(true);

                if (BarHp != null)
                    BarHp.fillAmount = Mathf.Lerp(BarHp.fillAmount, pet_cur_hp[2] / (pet_max_hp[2] + 0.1f), Time.deltaTime * 2);
                if (BarMp != null)
                    BarMp.fillAmount = Mathf.Lerp(BarMp.fillAmount, pet_cur_mp[2] / (pet_max_mp[2] + 0.1f), Time.deltaTime * 2);
                BarLvl.text = PetLevels[2].ToString();
               
            }
        else
        {
                
                pet_obj_pvp[2].SetActive(false);
        }
        if (PetPvpFlags[3] == 1)
        {
               
                pet_obj_pvp[0].SetActive(false);
                pet_obj_pvp[1].SetActive(false);
                pet_obj_pvp[2].SetActive(false);
                pet_obj_pvp[3].SetActive(true);
                BarPet.SetActive(true);
                if (BarHp != null)
                    BarHp.fillAmount = Mathf.Lerp(BarHp.fillAmount, pet_cur_hp[3] / (pet_max_hp[3] + 0.1f), Time.deltaTime * 2);
                if (BarMp != null)
                    BarMp.fillAmount = Mathf.Lerp(BarMp.fillAmount, pet_cur_mp[3] / (pet_max_mp[3] + 0.1f), Time.deltaTime * 2);
                BarLvl.text = PetLevels[3].ToString();

            }
        else
        {
                
                pet_obj_pvp[3].SetActive(false);
        }


        // An empty slot shows placeholder i and hides card i + 4.
        if (PetIds[0] == 0)
        {
            pet_obj[0].SetActive(true);
            pet_obj[4].SetActive(false);
        }
        if (PetIds[1] == 0)
        {
            pet_obj[1].SetActive(true);
            pet_obj[5].SetActive(false);
        }
        if (PetIds[2] == 0)
        {
            pet_obj[2].SetActive(true);
            pet_obj[6].SetActive(false);
        }
        if (PetIds[3] == 0)
        {
            pet_obj[3].SetActive(true);
            pet_obj[7].SetActive(false);
        }
        // A filled slot swaps the pair the other way and refreshes its whole card every frame:
        // sprite, level, nick and current values as text, with the bars eased like the shared bar
        // above.
        if (PetIds[0] >= 1)
        {
            pet_obj[0].SetActive(false);
            pet_obj[4].SetActive(true);
            // mob_id must have an entry at the pet's id, or this line throws on every frame.
            pet_image[0].GetComponent<Image>().sprite = _Image_control.mob_id[PetIds[0]];
            pet_lvl_text[0].text = PetLevels[0].ToString();
           pet_nik_text[0].text = PetNicks[0];
            pet_hp_text[0].text = pet_cur_hp[0].ToString();
            pet_hp_bar[0].fillAmount = Mathf.Lerp(pet_hp_bar[0].fillAmount, pet_cur_hp[0]/(pet_max_hp[0]+0.1f), Time.deltaTime * 2);
            pet_mp_text[0].text = pet_cur_mp[0].ToString();
            pet_mp_bar[0].fillAmount = Mathf.Lerp(pet_mp_bar[0].fillAmount, pet_cur_mp[0] / (pet_max_mp[0]+0.1f), Time.deltaTime * 2);
        }
        if (PetIds[1] >= 1)
        {
            pet_obj[1].SetActive(false);
            pet_obj[5].SetActive(true);
            pet_image[1].GetComponent<Image>().sprite = _Image_control.mob_id[PetIds[1]];
            pet_lvl_text[1].text = PetLevels[1].ToString();
            pet_nik_text[1].text = PetNicks[1];
            pet_hp_text[1].text = pet_cur_hp[1].ToString();
            pet_hp_bar[1].fillAmount = Mathf.Lerp(pet_hp_bar[1].fillAmount, pet_cur_hp[1] / (pet_max_hp[1] + 0.1f), Time.deltaTime * 2);
            pet_mp_text[1].text = pet_cur_mp[1].ToString();
            pet_mp_bar[1].fillAmount = Mathf.Lerp(pet_mp_bar[1].fillAmount, pet_cur_mp[1] / (pet_max_mp[1] + 0.1f), Time.deltaTime * 2);
        }
        if (PetIds[2] >= 1)
        {
            pet_obj[2].SetActive(false);
            pet_obj[6].SetActive(true);
            pet_image[2].GetComponent<Image>().sprite = _Image_control.mob_id[PetIds[2]];
            pet_lvl_text[2].text = PetLevels[2].ToString();
            pet_nik_text[2].text = PetNicks[2];
            pet_hp_text[2].text = pet_cur_hp[2].ToString();
            pet_hp_bar[2].fillAmount = Mathf.Lerp(pet_hp_bar[2].fillAmount, pet_cur_hp[2] / (pet_max_hp[2] + 0.1f), Time.deltaTime * 2);
            pet_mp_text[2].text = pet_cur_mp[2].ToString();
            pet_mp_bar[2].fillAmount = Mathf.Lerp(pet_mp_bar[2].fillAmount, pet_cur_mp[2] / (pet_max_mp[2] + 0.1f), Time.deltaTime * 2);
        }
        if (PetIds[3] >= 1)
        {
            pet_obj[3].SetActive(false);
            pet_obj[7].SetActive(true);
            pet_image[3].GetComponent<Image>().sprite = _Image_control.mob_id[PetIds[3]];
            pet_lvl_text[3].text = PetLevels[3].ToString();
            pet_nik_text[3].text = PetNicks[3];
            pet_hp_text[3].text = pet_cur_hp[3].ToString();
            pet_hp_bar[3].fillAmount = Mathf.Lerp(pet_hp_bar[3].fillAmount, pet_cur_hp[3] / (pet_max_hp[3] + 0.1f), Time.deltaTime * 2);
            pet_mp_text[3].text = pet_cur_mp[3].ToString();
            pet_mp_bar[3].fillAmount = Mathf.Lerp(pet_mp_bar[3].fillAmount, pet_cur_mp[3] / (pet_max_mp[3] + 0.1f), Time.deltaTime * 2);
        }

    }
}
