/*
 * Shows the current player's five stored scores and a button back to the menu scene that passes
 * the name on.
 */
using UnityEngine;

public class highscoreController : MonoBehaviour {

    public string player;
    public GUIStyle style;
    public GUISkin skin;
    public string highscores;
    
    // Use this for initialization
    void Start() 
    {
        player = storePlayerController.player;

        for (int i = 0; i < 5; i++)
        {
            // Keys are the name plus the index, so a name P reads P0 to P4; keys never written
            // give 0.
            highscores += "Score " + i + " : " + PlayerPrefs.GetFloat(player+i).ToString() + "\n \n";
        }
    }

    // Update is called once per frame
    void Update() 
    {
	
	}

    void OnGUI()
    {
        GUI.skin = skin;
        GUI.Label(new Rect(200, 200, 800, 100), player + "'s Highscores : ");
        GUI.Label(new Rect(400, 300, 200, 400), highscores, style);

        if (GUI.Button(new Rect(100, 100, 200, 30), "Go to Menu"))
        {
            storePlayerController.player = player;
            Application.LoadLevel(0);
        }
    }
}
