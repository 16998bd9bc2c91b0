/*
 * Draws a full-screen background with a lose message and two buttons: Restart reloads mainScene
 * and Exit quits the application.
 */
using UnityEngine;

[System.Serializable]
public class loseGame : MonoBehaviour
{
	Texture2D background;
	GUIStyle Font =new GUIStyle();
	
	public virtual void  Start (){
		background=(Texture2D)Resources.Load("Background/babel",typeof(Texture2D));
	}
	
	public virtual void OnGUI (){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
		Font.fontSize=28;
		GUI.Label (new Rect (Screen.width / 3, Screen.height / 4,200, 20), "You lose, try again?",Font);
		// Button positions scale with the screen: at 1920 pixels wide, Restart sits at x = 480 and
		// Exit at x = 1152.
		if (GUI.Button (new Rect (Screen.width/4,Screen.height*3/4, 120, 20),"Restart"))
		Application.LoadLevel("mainScene");
		if (GUI.Button (new Rect (Screen.width*3/5,Screen.height*3/4, 120, 20),"Exit"))
		{
			Application.Quit();
		}
	}
}
