/*
 * Moves a spinning magnet forward until it touches an object tagged parede or escotilha, then pins
 * it there. Each frame it pulls metalp objects toward it, pushes metaln objects away and turns
 * nearby escotilha objects to face it. Reach and strength come from Bruno's range and force,
 * looked up by name on every call, so that object must exist.
 */
using UnityEngine;

public class magnet : MonoBehaviour
{
	public double speed;
	public double start_angle;
	public Vector2 start_position;
	public double angle;
	public bool ancorado;
	public Vector3 posiFix;

	public virtual void Start ()
	{
		speed = 6;
	}
	
	public virtual void Update ()
	{
		foreach (Transform child in transform.Find("particle"))
		{
			child.localScale = Vector3.one * (float)(GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range;
		}
		if (!ancorado)
		{
			transform.Find("image").Rotate(0, 0, 720 * Time.deltaTime);
			// Translate moves along local +X, so the spawn rotation sets the direction; speed is
			// in units per second.
			transform.Translate((float)(speed * Time.deltaTime), 0, 0);
		}
		else
		{
			// Resetting the position each frame holds the magnet at the point where it first
			// anchored.
			transform.position = posiFix;
		}
		atrai();
		repele();
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "parede" || coll.gameObject.tag == "escotilha")
		{
			ancorado = true;
			posiFix = transform.position;
		}
	}
	
	public virtual void atrai ()
	{
		var metalsp = GameObject.FindGameObjectsWithTag("metalp");
		GameObject metal;
		Vector3 difSp;
		for (int i = 0, count = metalsp.Length; i < count; i++)
		{
			metal = metalsp[i];
			// The radius is range times 5, so 5 units at the starting range of 1.
			if (Vector3.Distance(transform.position, metal.transform.position) < (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range * 5)
			{
				difSp = transform.position - metal.transform.position;
				// Per axis the step is 10 over the offset, clamped to ±1; a zero offset gives
				// infinity, which clamps the same way. A metal 4 units to the right gives 10/-4 =
				// -2.5, clamped to -1, so it moves left at force units per second.
				difSp.x = 10 / difSp.x;
				difSp.y = 10 / difSp.y;
				if (difSp.x > 1)
				{
					difSp.x = 1;
				}
				if (difSp.x < -1)
				{
					difSp.x = -1;
				}
				if (difSp.y > 1)
				{
					difSp.y = 1;
				}
				if (difSp.y < -1)
				{
					difSp.y = -1;
				}
				difSp *= (float)(GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).force;
				metal.transform.position = metal.transform.position + difSp * Time.deltaTime;
			}
		}
		var escotilhas = GameObject.FindGameObjectsWithTag("escotilha");
		GameObject esc;
		for (int i = 0, count = escotilhas.Length; i < count; i++)
		{
			esc = escotilhas[i];
			// escotilha objects react within a fixed 5 units, not scaled by range.
			if (Vector3.Distance(transform.position, esc.transform.position) < 5)
			{
				// Turns the hatch's +X toward the magnet about Z only; the lines below strip any X and Y tilt.
				esc.transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(transform.position.y - esc.transform.position.y, transform.position.x - esc.transform.position.x) * Mathf.Rad2Deg);
				esc.transform.Rotate(-esc.transform.rotation.eulerAngles.x, -esc.transform.rotation.eulerAngles.y, 0);
				Quaternion rot = esc.transform.rotation;
				Vector3 euler = rot.eulerAngles;
				euler.x = 0;
				rot.eulerAngles = euler;
				esc.transform.rotation = rot;
				rot = esc.transform.rotation;
				euler = rot.eulerAngles;
				euler.y = 0;
				rot.eulerAngles = euler;
				esc.transform.rotation = rot;
			}
		}
	}
	
	public virtual void repele ()
	{
		var metalsn = GameObject.FindGameObjectsWithTag("metaln");
		GameObject metal;
		Vector3 difSn;
		for (int i = 0, count = metalsn.Length; i < count; i++)
		{
			metal = metalsn[i];
			if (Vector3.Distance(transform.position, metal.transform.position) < (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range * 5)
			{
				difSn = transform.position - metal.transform.position;
				// Here the step is 1 over the offset, so the push fades with distance. A metal 2
				// units to the right gives 1/-2 = -0.5, and subtracting that moves it right, away
				// from the magnet, at 0.5 times force per second.
				difSn.x = 1 / difSn.x;
				difSn.y = 1 / difSn.y;
				if (difSn.x > 1)
				{
					difSn.x = 1;
				}
				if (difSn.x < -1)
				{
					difSn.x = -1;
				}
				if (difSn.y > 1)
				{
					difSn.y = 1;
				}
				if (difSn.y < -1)
				{
					difSn.y = -1;
				}
				difSn *= (float)(GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).force;
				metal.transform.position = metal.transform.position - difSn * Time.deltaTime;
			}
		}
	}

	public virtual void Main ()
	{
	}
}
