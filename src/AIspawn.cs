/*
 * Spawns enemy waves at random spawn points at start and every 10 seconds after, handing each
 * enemy the shared castle target.
 */
using UnityEngine;

[System.Serializable]
public class AIspawn : MonoBehaviour
{
	public GameObject enemy;
	float spawntime=10;
	public Transform castle;
	public Transform[] spawnPoints;
	
	public virtual void  Start (){
		spawn();
		InvokeRepeating("spawn",spawntime,spawntime);
	}
	
	public virtual void  Update (){
	}
	
	public virtual void spawn(){
		// Integer Range excludes its maximum, so a wave holds 2 to 7 enemies.
		int number=Random.Range(2,8);
		for (int i=0; i<number; i++){
			GameObject newEnemy=Instantiate(enemy);
			newEnemy.transform.position=spawnPoints[Random.Range(0,spawnPoints.Length)].position;
			((AI)newEnemy.GetComponent("AI")).castle=castle;
		}
	}
}
