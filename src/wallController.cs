using UnityEngine;

public class wallController : MonoBehaviour 
{
	public static float Xpos;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Walls are removed as soon as they leave the camera's view.
	/// </summary>
	void OnBecameInvisible()
	{
		Destroy (gameObject);
	}
	
	void OnCollisionEnter(Collision otherObject)
	{
	}
}
