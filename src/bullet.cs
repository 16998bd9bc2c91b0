/*
 * Looks up one object tagged minion at start and keeps it in a field.
 */
using UnityEngine;

[System.Serializable]
public class bullet : MonoBehaviour
{
	GameObject damage;
	public virtual void  Start (){
		damage=GameObject.FindGameObjectWithTag("minion");
	}
	
	public virtual void  Update (){
	}
}
