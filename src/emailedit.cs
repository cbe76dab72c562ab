/*
 * Validates the e-mail input fields and sends set or change requests through Clients. An empty
 * field shows an error panel instead of sending anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class emailedit : MonoBehaviour
{
	public Clients _Clients;
	public GameObject Errors;
	public Text error;
	
	public InputField setEmail;
	
	public InputField loadail;
	public InputField newail;
	
  	
  	void Start()
	{
	
	}
	void Update()
	{
		
	}
	public void _setEmail()
	{
		if(setEmail.text == string.Empty)
		{
		Errors.gameObject.SetActive(true);
		error.text = "Заполните все поле!";
		}
		else
		{
		// The message is "setEmail|" followed by the raw field text, with nothing escaped, so a
		// '|' in the input would add an extra field.
		_Clients.Send("setEmail|"+setEmail.text);
		}
	}
	public void _editEmail()
	{
		if(loadail.text == string.Empty || newail.text == string.Empty)
		{
		Errors.gameObject.SetActive(true);
		error.text = "Заполните все поля!";
		}
		else
		{
		// The old address comes first, then the new one, as two '|'-separated fields.
		_Clients.Send("editEmail|" + loadail.text +"|"+ newail.text);
		}
	}
}
