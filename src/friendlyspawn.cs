/*
 * Every 8 seconds, starting 8 seconds in, adds one friendly unit at a random spawn point while
 * fewer than 8 are tagged friendly, and hands it the main game controller so its pickups reach
 * AddInventory.
 */
using UnityEngine;

[System.Serializable]
public class friendlyspawn : MonoBehaviour
{
	public GameObject friendly;
	float spawntime=8;
	public Transform[] spawnPoints;
	public GameObject friendlyInputSwitch;
	public GameObject mainGameController;
	
	public virtual void  Start (){
			InvokeRepeating("spawn",spawntime,spawntime);
	}
	
	public virtual void  Update (){
	}
	
	public virtual void spawn(){
		GameObject[] friendlyArray=GameObject.FindGameObjectsWithTag("friendly");
		if(friendlyArray.Length<8){ // only allow 8 or less friendly
			GameObject newFriendly=Instantiate(friendly);
			newFriendly.transform.position=spawnPoints[Random.Range(0,spawnPoints.Length)].position;
			
			((global::friendly)newFriendly.GetComponent("friendly")).mainGameController=mainGameController;
		}
	}
}
