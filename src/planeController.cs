using UnityEngine;

public class planeController : MonoBehaviour 
{
	public Rigidbody bomb;

	// Use this for initialization
	void Start () 
	{	
	// Drops a bomb every second while the plane moves left at 20 units per second.
	InvokeRepeating("shootBomb", 1, 1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate (Vector3.left * Time.deltaTime*20);
	}

	void shootBomb ()
	{
		Instantiate (bomb, transform.position, Quaternion.identity);
	}

	void OnBecameInvisible()
	{
		Destroy (gameObject);
	}
}
