/*
 * Builds one copy of the loader's player prefab for each other player in the _data list, places it
 * at that player's x/y and copies the listed numbers into its PlayerController; _data must be set
 * before _spawn runs.
 */
using UnityEngine;

public class player_online : MonoBehaviour
{
    public loadPlayer _lp;
    public string _data;
    public string[] players;
    public string[] player;

    //список онлайн: ник/пол/прическа/одежда/оружие/x/y, игроки через ▼
    public void _spawn()
    {
        players = _data.Split(new char[] { '▼' });
        for (int i = 0; i < players.Length; i++)
        {
            player = players[i].Split(new char[] { '/' });
            // Entries with fewer than seven fields (such as the empty one after a trailing ▼) are
            // skipped, as are the local nik and names already in the scene, so repeat calls add
            // only new players.
            if (player.Length < 7 || player[0] == _lp.nik || GameObject.Find("Player_" + player[0]) != null)
            {
                continue;
            }
            // float.Parse and int.Parse throw on a field that is not a number, which ends the call
            // and leaves later entries unspawned.
            GameObject Play = Instantiate(_lp._player, new Vector3(float.Parse(player[5]), float.Parse(player[6]), 0), Quaternion.identity);
            Play.name = "Player_" + player[0];
            Play.GetComponent<PlayerController>().IsMain = false;
            Play.GetComponent<PlayerController>()._nik = player[0];
            Play.GetComponent<PlayerController>().NIK.text = player[0];
            Play.GetComponent<PlayerController>().menofwumen = int.Parse(player[1]);
            Play.GetComponent<PlayerController>().hairstyle = int.Parse(player[2]);
            Play.GetComponent<PlayerController>().clothes = int.Parse(player[3]);
            Play.GetComponent<PlayerController>().weapon = int.Parse(player[4]);
        }
    }
}
