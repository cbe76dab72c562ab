/*
 * Keeps saved logins and passwords in Save.json under the persistent data path and builds one
 * profile button per entry under objpaste. Start loads the file, or writes an empty one. It then
 * copies the arrays into _loginload and _lodipass, refills the login fields from the entry whose
 * 1-based number is in play, and instantiates missing profile objects named profil_ plus the
 * login. saves appends the typed login and reruns Start, while playid and Toggles rewrite single
 * fields.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class SaveProfil : MonoBehaviour
{
    public InputField _login, _password;
    public Toggle _savepass;
    public GameObject obj, objpaste;

    /// <summary>
    /// In-memory copy of the file; every write serializes the whole object.
    /// </summary>
    private Save sv = new Save();
    private string path;
    /// <summary>
    /// _play and _id are 1-based entry numbers; with 0 no entry matches _play-1 == i, so no fields
    /// are filled.
    /// </summary>
    public int _size, _play, _id;
    public string[] _loginload;
    public string[] _lodipass;
    private int copied, found;

    void Start()
    {
        Directory.CreateDirectory(Application.persistentDataPath + "/Save");
        path = Path.Combine(Application.persistentDataPath, "Save.json");
        if (File.Exists(path)){
            sv = JsonUtility.FromJson<Save>(File.ReadAllText(path));
            this._size = sv.size;
            this._play = sv.play;
            this._loginload = new string[sv.size];
            this._lodipass = new string[sv.size];
            _savepass.isOn = sv.savepass;
            // Reads size entries from both arrays, so the file's login and password arrays must be
            // at least that long.
            for (int i = 0; i <= _size-1; i++)
            {
                _loginload[i] = sv.login[i];
                _lodipass[i] = sv.password[i];
                if (_play-1 == i)
                {
                    _login.text = sv.login[i];
                    _password.text = sv.password[i];
                }

                // The name check keeps reruns of Start from duplicating buttons for logins already
                // shown; two entries with the same login share one button.
                if(GameObject.Find("profil_"+sv.login[i]) == null)
                {
                    GameObject objs = Instantiate(obj);
                    objs.transform.parent = objpaste.transform;
                    objs.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    objs.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
                    objs.GetComponent<SaveProfilObj>().login.GetComponent<Text>().text = sv.login[i];
                    objs.GetComponent<SaveProfilObj>().pass = sv.password[i];
                    objs.GetComponent<SaveProfilObj>().id = i;
                    objs.name = "profil_"+sv.login[i];
                }
            }
        }
        else
        {
            // A fresh Save has size 0, so nothing is listed on the first run.
            File.WriteAllText(path, JsonUtility.ToJson(sv));
        }
    }

    void Update()
    {
        
    }

    public void Toggles()
    {
        sv.savepass = _savepass.isOn;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }
    public void playid()
    {
        sv.play = _id;
        File.WriteAllText(path, JsonUtility.ToJson(sv));
    }
    public void saves()
    {
        copied = 0;
        found = 0;
        // Arrays grow by one: with _size 2, indexes 0 and 1 are copied and index 2 is left for the
        // new login.
        sv.login = new string[_size+1];
        sv.password = new string[_size+1];
        sv.savepass = _savepass.isOn;
        sv.size = _size+1;
        for (int i = 0; i <= _size-1; i++)
        {
            sv.login[i] = _loginload[i];
            sv.password[i] = _lodipass[i];
            copied++;
            if (_loginload[i] == _login.text)
            {
                found = 1;
            }
        }
        // With _size 2 and a new login, found stays 0, so the login goes to index 2 and play
        // becomes 3, selecting it on the next Start; if the login is already stored, nothing is
        // written.
        if (copied == _size-1 || found == 0)
        {
            sv.login[_size] = _login.text;
            sv.play = _size+1;
            // Without the toggle the new entry's password slot is left unset.
            if (_savepass.isOn)
            {
                sv.password[_size] = _password.text;
            }
            File.WriteAllText(path, JsonUtility.ToJson(sv));
        }
        // Reloads from disk to refresh the fields and add the new button.
        Start();
    }
}

/// <summary>
/// Shape of Save.json as written by JsonUtility; login and password are parallel arrays indexed
/// alike.
/// </summary>
[System.Serializable]
public class Save
{
    public string[] login;
    public string[] password;
    public int size;
    public bool savepass;
    public int play;
}
