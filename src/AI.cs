/*
 * Moves an enemy toward the castle Transform that AIspawn assigns, and only while it is set.
 * Destroy, called by name through SendMessage from friendly, leaves a death effect and removes the
 * object.
 */
using UnityEngine;

[System.Serializable]
public class AI : MonoBehaviour
{
	public Transform castle;
	public Rigidbody ammo;
	float distance;
	public float realdistance;
	float lookatdistance=40;
	float turning=60;
	float speed=1;
	float nextTime=0;
	float damagerate=0.5f;
	float attackrange=20;
	bool attack;
	bool stay=true;
	float nextfire=0;
	float firerate=0.5f;
	public int ammospeed=100;
	float stoprange=10;
	public ParticleSystem deathPart;
	public GameObject deathParticle;

	public virtual void  Start (){
		deathPart.Stop();
	}
	
	public virtual void  Update (){
		if(castle!=null){
			Vector3 targetDir=castle.position-transform.position;
			targetDir.y=0;
			Quaternion targetRotation=Quaternion.LookRotation(targetDir);
			// The Slerp factor is deltaTime times 60, so at 60 frames per second it reaches 1 and
			// the turn completes in one frame.
			transform.rotation=Quaternion.Slerp(transform.rotation,targetRotation,Time.deltaTime*turning);
			
			transform.position=transform.position+transform.forward*Time.deltaTime*speed;
		}
		
	}
	
	public virtual void Destroy(){
		Instantiate(deathParticle,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
}
