using UnityEngine;

public class storePlayerController : MonoBehaviour
{

    public static string player;
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// Keeps this object across scene loads; a copy made by loading the menu again removes itself.
	/// The player name is static anyway.
	/// </summary>
	void Awake () {
	    if (FindObjectsOfType (typeof(storePlayerController)).Length > 1)
	        Destroy (gameObject);
	    DontDestroyOnLoad (this);
		DontDestroyOnLoad (gameObject.GetComponent(typeof(storePlayerController)));
	}
}
