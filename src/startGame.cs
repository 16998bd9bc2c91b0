/*
 * Title screen that draws, over a full-screen background, either the main menu with Help, Start
 * and Exit or the help text with a Return button, switching between them with the help flag.
 */
using UnityEngine;

[System.Serializable]
public class startGame : MonoBehaviour
{
	Texture2D background;
	GUIStyle Font =new GUIStyle();
	bool help;
	
	public virtual void  Start (){
		background=(Texture2D)Resources.Load("Background/babel",typeof(Texture2D));
	}
	
	public virtual void OnGUI (){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
		// The second check reads help again, so pressing Help shows the help view in the same
		// OnGUI pass.
		if(!help){
		Font.fontSize=40;
		GUI.Label (new Rect (Screen.width / 3, Screen.height / 4,200, 20), "Holy Monument",Font);
		if (GUI.Button (new Rect (Screen.width/4,Screen.height*3/4, 120, 20),"Help"))
		help=true;
		// At 1920 pixels wide the three menu buttons sit at x = 480, 816 and 1152.
		if (GUI.Button (new Rect (Screen.width*17/40,Screen.height*3/4, 120, 20),"Start"))
		Application.LoadLevel("mainScene");
		if (GUI.Button (new Rect (Screen.width*3/5,Screen.height*3/4, 120, 20),"Exit"))
		{
			Application.Quit();
		}
		}
		if(help){
		Font.fontSize=16;
		GUI.Label (new Rect (Screen.width/4, Screen.height/4,200, 20), "You are attacked by another religious organisation.\nDefect enemys and collect resources to build your castle.\nGame clear when the ritual is completed.",Font);
		if (GUI.Button (new Rect (Screen.width*17/40,Screen.height*3/4, 120, 20),"Return"))
		help=false;
		}
	}
}
