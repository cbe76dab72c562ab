/*
 * Stores the player's display settings in a Settings.xml file under Application.persistentDataPath
 * and applies them to UI objects every frame. The handlers below set at most one mirrored field,
 * then call save, which writes all fields into a Settingss record, and then load, which reads the
 * file back into the fields and the slider. Update never touches the file. It only turns the
 * current field values into CanvasGroup alpha and CanvasScaler scale factors, so whatever load
 * sets appears on the next frame.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// XmlSerializer maps each public field to an element of the same name. If a field is renamed,
/// files written before that load its value as false or 0.
/// </summary>
[System.Serializable]
public class Settingss{
    public bool _fps_bool;
    public bool _mini_chat_bool;
    public int _interface_size_int;
    public int _joystik_size_int;
    /// <summary>
    /// Filled from and restored to the slider value rather than a SaveXML field.
    /// </summary>
    public float _joystik_transparency;
   
}
public class SaveXML : MonoBehaviour
{
    public GameObject _fps;
    public bool _fps_bool;
    public GameObject _mini_chat;
    public bool _mini_chat_bool;
    public GameObject _interface_size;
    public int _interface_size_int;
    public GameObject _joystik_size;
    public int _joystik_size_int;
    public Slider slider;
    public GameObject _joystik_view;

    /// <summary>
    /// Runs before the first Update, so the first frame already uses the saved values. Without a
    /// file, the inspector values stay.
    /// </summary>
    void Start()
    {
        load();
    }
    void Update()
    {
        // Both joystick objects take the slider value as alpha every frame, so slider changes show
        // at once, even before they are saved.
        _joystik_view.GetComponent<CanvasGroup>().alpha = slider.GetComponent<Slider>().value;
        _joystik_size.GetComponent<CanvasGroup>().alpha = slider.GetComponent<Slider>().value;
        if (_fps_bool == true)
        {
            _fps.GetComponent<CanvasGroup>().alpha = 1;
        }
        if (_fps_bool == false)
        {
            _fps.GetComponent<CanvasGroup>().alpha = 0;
        }
        if (_mini_chat_bool == true)
        {
            _mini_chat.GetComponent<CanvasGroup>().alpha = 1;
        }
        if (_mini_chat_bool == false)
        {
            _mini_chat.GetComponent<CanvasGroup>().alpha = 0;
        }
        // Only 0 and 1 are mapped, to scale factors 1 and 2. Any other stored value leaves the
        // current scale factor unchanged.
        if (_interface_size_int == 0)
        {
            _interface_size.GetComponent<CanvasScaler>().scaleFactor = 1;
        }
        if (_interface_size_int == 1)
        {
            _interface_size.GetComponent<CanvasScaler>().scaleFactor = 2;
        }
        if (_joystik_size_int == 0)
        {
            _joystik_size.GetComponent<CanvasScaler>().scaleFactor = 1;
        }
        if (_joystik_size_int == 1)
        {
            _joystik_size.GetComponent<CanvasScaler>().scaleFactor = 2;
        }
    }
   

    public void save()
    {
        XmlSerializer formatter = new XmlSerializer(typeof(Settingss));

        Settingss setting = new Settingss();
        setting._fps_bool = _fps_bool;
        setting._mini_chat_bool = _mini_chat_bool;
        setting._interface_size_int = _interface_size_int;
        setting._joystik_size_int = _joystik_size_int;
        setting._joystik_transparency = slider.GetComponent<Slider>().value;

        // FileMode.Create truncates an existing file, so each save replaces the whole record.
        using (FileStream fs = new FileStream(Application.persistentDataPath + "/Settings.xml", FileMode.Create, FileAccess.Write))
        {
            formatter.Serialize(fs, setting);
        }
    }
    public void load()
    {
        // With no file yet, the fields and the slider keep their current values.
        if (!File.Exists(Application.persistentDataPath + "/Settings.xml"))
        {
            return;
        }
        XmlSerializer formatter = new XmlSerializer(typeof(Settingss));
        Settingss newsetting = new Settingss();

        using (FileStream fs = new FileStream(Application.persistentDataPath + "/Settings.xml", FileMode.Open, FileAccess.Read))
        {
            newsetting = formatter.Deserialize(fs) as Settingss;
        }
        _fps_bool = newsetting._fps_bool;
        _mini_chat_bool = newsetting._mini_chat_bool;
        _interface_size_int = newsetting._interface_size_int;
        _joystik_size_int = newsetting._joystik_size_int;
        // Transparency is restored through the slider, because Update reads joystick alpha from
        // the slider.
        slider.GetComponent<Slider>().value = newsetting._joystik_transparency;
    }
    /// <summary>
    /// This handler and the ones below save the full record and then reload it, so the fields and
    /// the slider end up matching the file.
    /// </summary>
    public void fps_true()
    {
        _fps_bool = true;
        save();
        load();
    }
    public void fps_False()
    {
        _fps_bool = false;
        save();
        load();
    }
    public void mini_chat_true()
    {
        _mini_chat_bool = true;
        save();
        load();
    }
    public void mini_chat_False()
    {
        _mini_chat_bool = false;
        save();
        load();
    }
    public void _interface_size_0()
    {
        _interface_size_int = 0;
        save();
        load();
    }
    public void _interface_size_1()
    {
        _interface_size_int = 1;
        save();
        load();
    }
    public void _joystik_size_0()
    {
        _joystik_size_int = 0;
        save();
        load();
    }
    public void _joystik_size_1()
    {
        _joystik_size_int = 1;
        save();
        load();
    }
    /// <summary>
    /// Changes no field. It saves the slider's current value as the transparency and reloads.
    /// </summary>
    public void _joystik_transparency_save()
    {
        save();
        load();
    }
}
