using UnityEngine;

[System.Serializable]
public class Mouse : MonoBehaviour
{
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		RaycastHit hit;
		// Layer mask 256 is bit 8, so only colliders on layer 8 are tested; the ray follows the
		// object's facing.
		if(Physics.Raycast(transform.position,transform.forward,out hit,100,256))
		if (hit.collider.gameObject.tag == "Enemy")
		{
			print("x");
		}
	}
}
