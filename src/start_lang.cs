/*
 * Sets the text of every listed UI label from the language index that lang saves under the
 * PlayerPrefs key "lang". The index is read and all labels are rewritten on every frame, so a
 * change made through lang shows on the next frame with no direct call between the two classes.
 * Index 0 gives Russian texts and index 1 Uzbek ones. Any other value leaves the labels as they
 * were. Each branch writes every field, so all the listed Text fields must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class start_lang : MonoBehaviour {
    public int a;
    /// <summary>
    /// The field name hides the inherited name property, so name.text here means this Text label.
    /// </summary>
    public Text login, savePass, reg, ifPass, ifLogin,name,dolg,damage,menupers,lvl,ohota,cerkva;
    public Text shop,taverna,zdanie,chat,inventory,locations,Character,mail,online,about,about1,about2,about3, about4, about5, about6;

    void Update()
    {
        
        // A missing key reads as 0, so the Russian texts are the default.
        a = PlayerPrefs.GetInt("lang");
        if (a == 0)
        {
            login.text = "Войти";
            savePass.text = "Запомнить пароль?";
            reg.text = "Регистрация";
            ifPass.text = "Введите пароль";
            ifLogin.text = "Введите логин";
            name.text = "Имя: ";
            dolg.text = "Должность: ";
            damage.text = "Урон: ";
            menupers.text = "Меню";
            lvl.text = "Уровень: ";
            ohota.text = "Охота";
            cerkva.text = "Храм";
            shop.text = "Рынок";
            taverna.text = "Таверна";
            zdanie.text = "Здания";
            chat.text = "Чат";
            inventory.text = "Инвентарь";
            locations.text = "Локации";
            Character.text = "Персонаж";
            mail.text = "Почта";
            online.text = "Игроки";
            about.text = "Об игре";
            about1.text = "Об игре";
            about2.text = "Должности игроков:";
            about3.text = "Игрок";
            about4.text = "Модератор";
            about5.text = "Администратор";
            about6.text = "Поддержка игри:";
        }
        // Must set the same labels as the block above, or a label keeps the other language's text
        // after a switch.
        if (a == 1)
        {
            login.text = "Kirish";
            savePass.text = "Parolni eslash?";
            reg.text = "Ro'yxatga olish";
            ifPass.text = "Parolni kiriting";
            ifLogin.text = "Loginni kiriting";
            name.text = "Ism: ";
            dolg.text = "Lavozim: ";
            damage.text = "Zarar: ";
            menupers.text = "Menyu";
            lvl.text = "Darajasi:";
            ohota.text = "Ov";
            cerkva.text = "Ibodatxona";
            shop.text = "Bozor";
            taverna.text = "Qovoqhona";
            zdanie.text = "Binolar";
            chat.text = "Suhbat";
            inventory.text = "Inventarizatsiya";
            locations.text = "Joylari";
            Character.text = "fe'l";
            mail.text = "Pochta";
            online.text = "Futbolchilar";
            about.text = "O'yin haqida";
            about1.text = "O'yin haqida";
            about2.text = "Post futbolchilar:";
            about3.text = "O'yinchi";
            about4.text = "Moderator";
            about5.text = "Administrator";
            about6.text = "O'yin qo'llab-quvvatlash:";
        }



    }
}
