/*
 * Spawns wave and magnet objects from prefabs and holds the force and range values that other
 * scripts read by finding the object named Bruno. Each spawner places the prefab at the given
 * point, turns it about Z by angle degrees and copies the launch data into its script.
 */
using UnityEngine;

public class Bruno : MonoBehaviour 
{
	public GameObject wavePrefab;
	public GameObject magnetPrefab;
	
	public double force;
	public double range;

	public virtual void Start ()
	{
		// Both start at 1; GUI_bar's mouse wheel moves 0.1 between them, which keeps their sum
		// near 2.
		force = 1;
		range = 1;
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual GameObject create_wave (double angle, double posiX, double posiY, double timeToLive, int maxHits)
	{
		GameObject newWave = (GameObject) Object.Instantiate(wavePrefab, new Vector3((float) posiX, (float) posiY, 0), Quaternion.identity);
		newWave.transform.rotation = Quaternion.Euler(0, 0, (float) angle);
		(newWave.transform.GetComponent("wave") as wave).start_angle = angle;
		(newWave.transform.GetComponent("wave") as wave).maxHits = maxHits;
		(newWave.transform.GetComponent("wave") as wave).start_position = new Vector2 ((float)posiX, (float) posiY);
		// The wave is removed after timeToLive seconds even if it has not reached its bounce
		// limit.
		Object.Destroy(newWave, (float) timeToLive);
		return newWave;
	}
	
	public virtual GameObject create_magnet (double angle, double posiX, double posiY)
	{
		GameObject newMagnet = (GameObject) Object.Instantiate(magnetPrefab, new Vector3((float) posiX, (float) posiY, 0), Quaternion.identity);
		newMagnet.transform.rotation = Quaternion.Euler(0, 0, (float) angle);
		(newMagnet.transform.GetComponent("magnet") as magnet).start_angle = angle;
		(newMagnet.transform.GetComponent("magnet") as magnet).start_position = new Vector2 ((float)posiX, (float) posiY);
		return newMagnet;
	}

	public virtual void Main ()
	{
	}
}
