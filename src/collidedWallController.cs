using UnityEngine;

public class collidedWallController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
				
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Each touched wall gets this script too, so removal spreads along touching walls. Each parent
	/// goes after one second.
	/// </summary>
	void OnCollisionEnter (Collision collider)
	{
		if (collider.gameObject.tag == "Wall") {
			Destroy (gameObject.transform.parent.gameObject, 1f);
			collider.transform.gameObject.AddComponent("collidedWallController");
			Destroy (collider.transform.parent.gameObject, 1f);
		}
	}
}
