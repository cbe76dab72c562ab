/*
 * Stores interface size, joystick size and joystick transparency in Settings.json and applies them
 * every frame to the two canvases. Start loads the file, or writes defaults of 1 and calls itself
 * once more to load them. Each setter changes one value and calls setSave, which writes the file
 * and reloads through Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Settings : MonoBehaviour
{
    private SettingsSave sv = new SettingsSave();
    private string path;

    public GameObject _interface;
    public int interface_size;
    public GameObject _joystik;
    public int joystik_size;
    public Slider slider;
    public float joystik_alpha;

    void Start()
    {
        Directory.CreateDirectory(Application.persistentDataPath + "/Save");
        path = Path.Combine(Application.persistentDataPath, "Settings.json");
        if (File.Exists(path))
        {
            sv = JsonUtility.FromJson<SettingsSave>(File.ReadAllText(path));
            this.interface_size = sv.interface_size;
            this.joystik_size = sv.joystik_size;
            this.joystik_alpha = sv.joystik_alpha;
        }
        else
        {
            sv.interface_size = 1;
            sv.joystik_size = 1;
            sv.joystik_alpha = 1;
            File.WriteAllText(path, JsonUtility.ToJson(sv));
            // The second call finds the file just written, so the recursion stops after one level.
            Start();
        }
    }

    void Update()
    {
        // Sizes are ints, so only whole scale factors such as 1 or 2 are applied.
        _interface.GetComponent<CanvasScaler>().scaleFactor = this.interface_size;
        _joystik.GetComponent<CanvasScaler>().scaleFactor = this.joystik_size;
        _joystik.GetComponent<CanvasGroup>().alpha = joystik_alpha;
    }

    public void setSave()
    {
        sv.interface_size = this.interface_size;
        sv.joystik_size = this.joystik_size;
        sv.joystik_alpha = this.joystik_alpha;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
        // Reloads the just-written values into the fields.
        Start();
    }

    public void interface_size_1()
    {
        interface_size=1;
        setSave();
    }
    public void interface_size_2()
    {
        interface_size=2;
        setSave();
    }
    public void joystik_size_1()
    {
        joystik_size=1;
        setSave();
    }
    public void joystik_size_2()
    {
        joystik_size=2;
        setSave();
    }
    public void _joystik_alpha()
    {
        // Alpha comes straight from the slider value; a Slider ranges 0 to 1 unless its limits are
        // changed.
        joystik_alpha = slider.GetComponent<Slider>().value;
        setSave();
    }
}

[System.Serializable]
public class SettingsSave
{
    public int interface_size;
    public int joystik_size;
    public float joystik_alpha;
}
