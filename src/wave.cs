/*
 * Moves a wave forward along its heading with a side-to-side wobble, leaving short-lived effect
 * copies and bouncing off parede objects until its hit limit. Each frame it also pulls metalp and
 * chave objects toward it and pushes metaln objects away. Field strength comes from Bruno's range
 * and force.
 */
using UnityEngine;

public class wave : MonoBehaviour
{
	public double speed;
	public double start_angle;
	public Vector2 start_position;
	public double angle;
	public int oscila;
	public int cresce;
	public GameObject prefEffect;
	public int maxHits;
	public int hits;

	public wave ()
	{
		speed = 1;
	}
	
	public virtual void Start ()
	{
		oscila = 0;
		hits = 0;
	}
	
	public virtual void Update ()
	{
		// Unless set otherwise, cresce is 0, so oscila first counts down. It then swings between
		// -11 and 11, reversing once it passes ±10.
		if (cresce == 1)
		{
			oscila ++;
		}
		else
		{
			oscila --;
		}
		if (oscila > 10)
		{
			cresce = -1;
		}
		if (oscila < -10)
		{
			cresce = 1;
		}
		if (oscila != 0)
		{
			// The step is along local Y, across the heading, and is applied per frame rather than
			// per second, so the wobble's pace follows the frame rate.
			transform.Translate(0, 0.1f * oscila / 30, 0);
		}
		if (oscila % 2 == 0)
		{
			Object.Destroy(Object.Instantiate(prefEffect, transform.position, transform.rotation), 1);
		}
		transform.Translate((float)(speed * Time.deltaTime), 0, 0);
		atrai();
		repele();
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "parede")
		{
			// A contact farther off in X than in Y counts as a side hit, which flips the
			// horizontal part of the heading; otherwise the vertical part flips.
			if (Mathf.Abs(transform.position.x - coll.contacts[0].point.x) > Mathf.Abs(transform.position.y - coll.contacts[0].point.y))
			{
				reflect("left-right");
			}
			else
			{
				reflect("up-down");
			}
		}
	}
	
	public virtual void reflect (string direction)
	{
		if (direction == "up-down")
		{
			// This equals 360 minus the angle, so heading 30 becomes 330.
			transform.rotation = Quaternion.Euler(0, 0, 90 - (transform.rotation.eulerAngles.z - 270));
		}
		if (direction == "left-right")
		{
			// This equals 540 minus the angle, the same as 180 minus it, so heading 30 becomes
			// 150.
			transform.rotation = Quaternion.Euler(0, 0, 180 + (90 - (transform.rotation.eulerAngles.z - 270)));
		}
		hits ++;
		// With maxHits 2, the third bounce destroys the wave.
		if (hits > maxHits)
		{
			Object.Destroy(gameObject);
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
			if (Vector3.Distance(transform.position, metal.transform.position) < (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range * 10)
			{
				difSp = transform.position - metal.transform.position;
				// The step is 1 over the offset, clamped to ±1, so it is full only within 1 unit
				// on an axis. At 4 units away it gives 0.25 times force per second.
				difSp.x = 1 / difSp.x;
				difSp.y = 1 / difSp.y;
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
		var chaves = GameObject.FindGameObjectsWithTag("chave");
		GameObject ch;
		for (int i = 0, count = chaves.Length; i < count; i++)
		{
			ch = chaves[i];
			if (Vector3.Distance(transform.position, ch.transform.position) < (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range * 10)
			{
				difSp = transform.position - ch.transform.position;
				difSp.x = 1 / difSp.x;
				difSp.y = 1 / difSp.y;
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
				// chave objects are not scaled by force, so they move at most one unit per second
				// per axis.
				ch.transform.position = ch.transform.position + difSp * Time.deltaTime;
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
			if (Vector3.Distance(transform.position, metal.transform.position) < (GameObject.Find("Bruno").GetComponent("Bruno") as Bruno).range * 10)
			{
				difSn = transform.position - metal.transform.position;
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
