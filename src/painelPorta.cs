/*
 * When an object tagged wave hits this object, it hides the closed child of porta and shows its
 * opened child.
 */
using UnityEngine;

public class painelPorta : MonoBehaviour {

	public GameObject porta;

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "wave")
		{
			porta.transform.Find("closed").gameObject.active = false;
			porta.transform.Find("opened").gameObject.active = true;
		}
	}

	public virtual void Main ()
	{
	}
}
