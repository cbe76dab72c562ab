/*
 * A component with only public fields (object references, a flag, text and an id) and no behaviour
 * of its own.
 */
using UnityEngine;

public class mail : MonoBehaviour
{
    public GameObject username;
    public GameObject data;
    public bool _mail;
    public string text;
    public int id;

    public GameObject menu;
    public GameObject opend;
    public GameObject _open;
    public GameObject _sms;
    public GameObject otvet;
}
