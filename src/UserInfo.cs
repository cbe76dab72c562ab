/*
 * Holds one player's account and character data as plain public fields: login, name, email,
 * password and registration strings, appearance choices, world position, level and experience,
 * health and mana, currencies and combat stats. Numbers start at zero and strings at null until
 * something assigns them.
 */
using UnityEngine;

/// <summary>
/// Lets Unity's serializer, such as the inspector or JsonUtility, store these public fields.
/// </summary>
[System.Serializable]
public class UserInfo {

	public int UserID = 0;
	public string UserNikName = null;
	public string UserName = null;
	public string UserLastName = null;
	public string UserEmail = null;
	public int UserMenOrWomen = 0;
	public int Hairstyle = 0;
	public int Clothing = 0;
	public int Weapon = 0;
	public string UserPassword = null;
	/// <summary>
	/// A new Vector3 is (0, 0, 0), so the position starts at the origin.
	/// </summary>
	public Vector3 UserPosition = new Vector3();
	public string RegistrationTime = null;
	public string RegistrationDate = null;
	public int CurLevel = 0;
	public int MaxLevel = 0;
	public int CurExp = 0;
	public int MaxExp = 0;
	public int Damage = 0; // повреждения
	public int CurHp = 0; // очки здоровья, текущие
	public int MaxHp = 0; // очки здоровья, максимальные
	public int money = 0;
	public int Copper = 0; // медь
	public int Silver = 0; // серебро
	public string ClaneName = null; // имя клана
	public int Gold = 0;// золото
	public int Real = 0;
	public int Zsp = 0; // запасные опыт
	public int CurMp = 0;
	public int MaxMp = 0;
	public int Forse = 0; // сила
	public int Magic = 0; // интелект
	public int Buff = 0; // заклинания
	public int Lov = 0; // вовкость
	public int Pdef = 0; // физическая защита
	public int Mdef = 0; //магическая защита
	public int StatusGrup = 0;
	public string Login = null;
}
