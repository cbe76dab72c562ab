/*
 * A component holding two strings, nik and groupname, with no behaviour.
 */
using UnityEngine;

public class group : MonoBehaviour
{
    public string nik;
    public string groupname;
}
