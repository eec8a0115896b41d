/*
 * Builds and runs a level scene: Start picks wall count, cloud count and floor bounds by scene
 * index, scatters walls and clouds, schedules planes in levels 2 and 3 and places mines in level
 * 3, while OnGUI counts down from 180 seconds and shows lives and time.
 */
using UnityEngine;
using UnityScript.Lang;

public class levelController : MonoBehaviour 
{
	
	public Rigidbody wall;
	public Rigidbody cloud;
 	public Rigidbody plane;
	public Rigidbody mine;
	Array cloudx = new Array();
	public Rigidbody[] cloudObjects;
	public Rigidbody[] mineObjects;
	public Array wallx = new Array();
	public tankController tankC;
	public GUISkin skin;
   
	float startTime=180f;
  
	public float timeShown;
  
	public int noOfWalls;
  
	public int noOfCloudes;
  
	public float floorBegin;
  
	public float floorEnd;

    public GUIStyle style;

    public string player;

	
	// Use this for initialization
	void Start () 
	{

        print(storePlayerController.player);
        
    if(Application.loadedLevel != 0)
	{
	
	float x;
	
	// Scene 1 uses a 144-unit floor, scene 2 a 300-unit one and scene 3 a 600-unit one, with more
	// walls and clouds each time.
	if(Application.loadedLevel == 1)
	{
		noOfWalls = 5;
		noOfCloudes = 20;
		floorBegin = -72;
		floorEnd = 72;
	}
	else 
	if(Application.loadedLevel == 2)
	{
		noOfWalls = 10;
		noOfCloudes = 40;
		floorBegin = -150;
		floorEnd = 150;
	}
	else 
	if(Application.loadedLevel == 3)
	{
		noOfWalls = 15;
		noOfCloudes = 60;
		floorBegin = -300;
		floorEnd = 300;
		}
	
  	for(int i=0; i<noOfWalls;i++)
  	{
  		
  		// Walls never fall in the first 30 units of floor; their x values go into wallx for the
  		// mines.
  		x = Random.Range(floorBegin+30,floorEnd);
	    Instantiate (wall, new Vector3(x,-8.635718f,0.0f), Quaternion.identity);
	    
		wallx.Push(x);	
  	}
  	
	    int j=0;
	    
	     for(int i=0; i<noOfCloudes; i++)
	     {
	     
	     	x = Random.Range(floorBegin+5,floorEnd-5);
	     	bool duplicate = false;
	     	
	     	// A position equal to one already chosen is skipped, so cloudx may hold fewer than
	     	// noOfCloudes values.
	     	for(int k=0; k<cloudx.length; k++)
	     	{
	     	
	     		if((float)cloudx[k] == x)
	     		{
	     			duplicate = true;
	     		}
	     	}
	     	
	     	if(duplicate == false)
	     	{
	     		cloudx.Push(x);
	     	}
	     	
	     }
	     
	    
		foreach (var i in cloudx)
	    {
	    	cloudObjects[j] = Instantiate (cloud, transform.position ,Quaternion.identity) as Rigidbody;
	    	j++;
	    }
	    
	   for(int i=0; i<cloudx.length; i++)
	       cloudObjects[i].transform.position = new Vector3((float)cloudx[i], 7, 2);
	   
	if(Application.loadedLevel == 2)
		InvokeRepeating("GenerateAeroplane", 1, 4);
	else if(Application.loadedLevel == 3)
		InvokeRepeating("GenerateAeroplane", 1, 4);
		
if(Application.loadedLevel == 3)
{
	for(int i=0; i<5; i++)
	{
		mineObjects[i] = Instantiate (mine, transform.position, Quaternion.identity) as Rigidbody;
		
		// Each of the five mines sits 2 units right of one of the first five walls; level 3 makes
		// 15 walls, so wallx has enough entries.
		mineObjects[i].transform.position = new Vector3(2 + (float)wallx[i], -9.85f, 0);		
		
	}
}

	}
	}
		
	// Update is called once per frame
	void Update () 
	{
	 	
		if(Input.GetKeyDown("escape"))
		{
			Application.LoadLevel(0);
		}
	}
	
	void GenerateAeroplane()
	{
   		// Planes appear 6 units beyond floorEnd at height 6; planeController moves them left and
   		// drops bombs.
   		Instantiate (plane, new Vector3(floorEnd+6 , 6, 0), Quaternion.identity);
	} 
	
	void OnGUI()
	{
		if(Application.loadedLevel != 0)
		{
		// Example: 45 s after load, timeShown is 180 - 45 = 135; tankController reads this value
		// for the score.
		timeShown = startTime - Time.timeSinceLevelLoad;
		
		GUI.skin = skin;
		
		if(timeShown <= 0)
		{
			Application.LoadLevel(0);
		}
		
		tankC = (tankController)GameObject.FindGameObjectWithTag("Tank").GetComponent(typeof(tankController));
		
		GUI.Label (new Rect(10,40,300,100), storePlayerController.player + "'s lives : " +tankC.lifes);
		GUI.Label (new Rect(10,80,300,100), "Time Left: "+timeShown, style);
	    GUI.Label(new Rect(10, 120, 300, 100), "ESC = Quit to Menu");


		}
	}
}
