/*
 * Shows a tutorial text on screen while a Player-tagged collider is inside this object's trigger.
 */
using UnityEngine;

public class GUI_Tutorial : MonoBehaviour
{
	public Texture imagem;
	public string text;
	public bool playerIn;

	public virtual void Start ()
	{
		playerIn = false;
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnTriggerStay2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "Player")
			playerIn = true;
	}
	
	public virtual void OnTriggerExit2D (Collider2D coll)
	{
		// Any collider leaving clears the flag, but the player's next stay callback sets it again.
		playerIn = false;
	}
	
	public virtual void OnGUI ()
	{
		GUIStyle textStyle = new GUIStyle(GUI.skin.label);
		textStyle.fontSize = 20;
		textStyle.alignment = TextAnchor.UpperCenter;
		if (playerIn)
			GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.5f), text, textStyle);
	}

	public virtual void Main ()
	{
	}
}
