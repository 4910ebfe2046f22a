using UnityEngine;

public class escotilha : MonoBehaviour
{
	public Vector3 posiInicial;
	public GameObject olha;

	public virtual void Start ()
	{
		// Start point is one local X scale to the left of the placed position.
		posiInicial = transform.position - new Vector3(transform.localScale.x, 0, 0);
	}
	
	public virtual void Update ()
	{
	}

	public virtual void Main ()
	{
	}
}
