/*
 * Shows a gauge texture from bars for about half a second after each change. The mouse wheel
 * trades 0.1 between Bruno's force and range and steps index with it; E and Q step index alone.
 */
using UnityEngine;

public class GUI_bar : MonoBehaviour
{
	/// <summary>
	/// Needs at least 19 textures, since index runs 0..18.
	/// </summary>
	public Texture[] bars;
	public int index;
	public double tempo;

	public virtual void Start ()
	{
		// Index 9 sits mid-range, in line with Bruno's starting 1 and 1. From there, nine
		// wheel-ups bring range to about 0.1 and index to 0.
		index = 9;
		tempo = 0;
	}
	
	public virtual void Update ()
	{
		if (Input.GetKeyDown("e") && index > 0)
		{
			index --;
			tempo = 0.5f;
		}
		if (Input.GetKeyDown("q") && index < 18)
		{
			index ++;
			tempo = 0.5f;
		}
		// Wheel up moves 0.1 from range to force; blocked once range is at or below 0.1. Each step
		// moves the gauge index by one, within 0..18.
		if (Input.GetAxis("Mouse ScrollWheel") > 0 && (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range > 0.1f)
		{
			(GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).force = (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).force + 0.1f;
			(GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range = (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range - 0.1f;
			if (index > 0)
				index --;
			tempo = 0.5f;
		}
		if (Input.GetAxis("Mouse ScrollWheel") < 0 && (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).force > 0.1f)
		{
			(GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).force = (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).force - 0.1f;
			(GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range = (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range + 0.1f;
			if (index < 18)
				index ++;
			tempo = 0.5f;
		}
		tempo -= Time.deltaTime;
	}
	
	public virtual void OnGUI ()
	{
		if (tempo > 0)
			GUI.Label(new Rect(4, 0, Screen.width * 0.2f, Screen.width * 0.2f), bars[index]);
	}

	public virtual void Main ()
	{
	}
}
