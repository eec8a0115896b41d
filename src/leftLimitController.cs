using UnityEngine;

/// <summary>
/// The collision handler is empty, so this script has no effect.
/// </summary>
public class leftLimitController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnCollisionEnter (Collision collider)
	{
	}
}
