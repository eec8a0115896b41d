using UnityEngine;

public class cameraController : MonoBehaviour
{
	
	public tankController tempScript;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Retries the lookup every frame until a Tank-tagged object exists. Until then no label is
		// drawn.
		if (tempScript == null && GameObject.FindGameObjectWithTag("Tank") != null)
			tempScript = (tankController)GameObject.FindGameObjectWithTag("Tank").GetComponent(typeof(tankController));

	}

	void OnGUI()
	{

		if(tempScript != null)
			GUI.Label (new Rect(10,50,100,50), "lifes : "+tempScript.lifes);
	}
}
