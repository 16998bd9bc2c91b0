/*
 * Steers a friendly unit each frame by priority: chase a nearby minion, else walk to the nearest
 * flag, else to a nearby item, else head back toward the castle, else idle. Every step goes
 * through PassForbidEntry, which keeps the unit outside the castle radius. Picked-up items reach
 * the main game controller through SendMessage, and each minion collision drops a random item,
 * removes the minion and costs one of three health points.
 */
using UnityEngine;

[System.Serializable]
public class friendly : MonoBehaviour
{
	GameObject minion;
	GameObject nearestItem;
	GameObject nearestFlag;
	Transform nearestFlagT;
	float distance;
	float realdistance;
	float discoveryenemy=10;
	int turningSpeed=60;
	int speed=4;
	Vector3 newposition;
	Vector3 endpoint;
	int health=3;
	public GameObject mainGameController;
	public Animator animator;
	public Vector3 homePoint;
	float homePointDistance=7f;
	public GameObject[] item;
	public ParticleSystem deathPart;
	public GameObject deathParticle;
	
	/// <summary>
	/// homePoint is taken from the object named castle, replacing any inspector value, and every
	/// later distance check measures against it.
	/// </summary>
	public virtual void  Start (){
		deathPart.Stop();
		endpoint=Vector3.zero;
		homePoint=GameObject.Find("castle").transform.position;
	}
	
	/// <summary>
	/// Allows a step that ends at least 7 units from home or does not bring the unit closer.
	/// Example: at 7.02 units, speed 4 and 60 fps, an inward step of about 0.067 ends near 6.95,
	/// which is closer and inside 7, so the unit holds still.
	/// </summary>
	public virtual bool PassForbidEntry (Vector3 direction,float speed){
		if(Vector3.Distance(transform.position+direction*speed*Time.deltaTime,homePoint)>=homePointDistance	//distance issue
		||Vector3.Distance(transform.position+direction*speed*Time.deltaTime,homePoint)>=Vector3.Distance(transform.position,homePoint))	//direction issue
		return true;
		else
		return false;
	}
	
	public virtual void  Update (){
		
		Vector3 targetPoint=Vector3.zero;
		
		//get minion distance
		float shortest=9999999;
		// minion is not cleared first, so with no tagged minion it keeps last frame's choice, and
		// once that object is destroyed it compares equal to null below; the item and flag
		// searches behave the same way.
		GameObject[] minions=GameObject.FindGameObjectsWithTag("minion");
		for(int i=0;i<minions.Length;i++){
			if(Vector3.Distance(transform.position,minions[i].transform.position)<shortest){
				shortest=Vector3.Distance(transform.position,minions[i].transform.position);
				minion=minions[i];
			}
		}
		
		//get item distance
		shortest=9999999;
		GameObject[] items=GameObject.FindGameObjectsWithTag("item");
		for(int i=0;i<items.Length;i++){
			if(Vector3.Distance(transform.position,items[i].transform.position)<shortest){
				shortest=Vector3.Distance(transform.position,items[i].transform.position);
				nearestItem=items[i];
			}
		}
		
		//get flag distance
		shortest=9999999;
		GameObject[] flags=GameObject.FindGameObjectsWithTag("flag");
		for(int i=0;i<flags.Length;i++){
			if(Vector3.Distance(transform.position,flags[i].transform.position)<shortest){
				Debug.Log(i + ", "+ flags[i] + ", "+ flags[i].transform.position);
				shortest=Vector3.Distance(transform.position,flags[i].transform.position);
				nearestFlagT=flags[i].transform;
			}
		}
		
		// Checks run in priority order: a minion within 10 units wins, then any existing flag at
		// any range, then an item within 10 units, then the trip home.
		if(minion!=null && Vector3.Distance(minion.transform.position,transform.position)<discoveryenemy){
			//crash
			crash(minion.transform.position,true);
		}
		else if(nearestFlagT!=null ){
			//go to flag
			if(animator.GetInteger("state")!=1)
				animator.SetInteger("state",1);											//animation
			// Flattening and normalizing give a horizontal unit direction, so each step is speed
			// times deltaTime, about 0.067 at 60 fps, whatever the distance.
			targetPoint=nearestFlagT.position-transform.position;
			targetPoint.y=0;
			targetPoint=targetPoint.normalized;
			if(PassForbidEntry(targetPoint,speed))
			transform.position=transform.position+targetPoint*speed*Time.deltaTime;
			transform.LookAt(new Vector3(nearestFlagT.position.x,transform.position.y,nearestFlagT.position.z));
			// Within one unit the flag counts as reached and is destroyed, and on the next frame
			// the next flag or a lower priority takes over.
			if(Vector3.Distance(gameObject.transform.position,nearestFlagT.position)<1){
				Destroy(nearestFlagT.gameObject);
			}
		}
		else if(nearestItem!=null && Vector3.Distance(nearestItem.transform.position,transform.position)<discoveryenemy){
			//go to item
			if(animator.GetInteger("state")!=1)
				animator.SetInteger("state",1);											//animation
			targetPoint=nearestItem.transform.position-transform.position;
			targetPoint.y=0;
			targetPoint=targetPoint.normalized;
			if(PassForbidEntry(targetPoint,speed))
			transform.position=transform.position+targetPoint*speed*Time.deltaTime;
			transform.LookAt(new Vector3(nearestItem.transform.position.x,transform.position.y,nearestItem.transform.position.z));
			if(Vector3.Distance(gameObject.transform.position,nearestItem.transform.position)<1){
				// SendMessage runs AddInventory on the controller right away, while the item still
				// exists and before it is destroyed.
				mainGameController.SendMessage("AddInventory",nearestItem);
				Destroy(nearestItem);
			}
		}
		else if(Vector3.Distance(gameObject.transform.position,homePoint)>=homePointDistance+1){							//castle is the center, set the radius
			//go back to castle
			if(animator.GetInteger("state")!=1)
				animator.SetInteger("state",1);											//animation
			// Home is sought only beyond homePointDistance+1 = 8 units, so a unit that has arrived
			// idles in the band from 7 to 8 units instead of moving again.
			targetPoint=homePoint-transform.position;
			targetPoint.y=0;
			targetPoint=targetPoint.normalized;
			if(PassForbidEntry(targetPoint,speed))
			transform.position=transform.position+targetPoint*speed*Time.deltaTime;
			transform.LookAt(new Vector3(homePoint.x,transform.position.y,homePoint.z));
		}
		else{
			//stick around
			if(animator.GetInteger("state")!=0)
				animator.SetInteger("state",0);											//animation
		}
		
	}
	
	/// <summary>
	/// Turns toward the target with a Slerp factor of deltaTime times 60, then steps along the new
	/// facing, so the path follows the turned heading.
	/// </summary>
	public virtual void crash (Vector3 targetPoint,bool isEnemy){
		
		if(animator.GetInteger("state")!=2)
			animator.SetInteger("state",2);											//animation
		
		Vector3 targetDir=targetPoint-transform.position;
		targetDir.y=0;
		Quaternion targetRotation=Quaternion.LookRotation(targetDir);
		transform.rotation=Quaternion.Slerp(transform.rotation,targetRotation,Time.deltaTime*turningSpeed); // turning direction
		//part2 for position
		if(PassForbidEntry(transform.forward,speed))
		transform.position=transform.position+transform.forward*Time.deltaTime*speed;
	}
	
	public virtual void  OnCollisionEnter ( Collision col  ){
		if(col.gameObject.tag=="minion"){
			//drop here
			int dropNumber=Random.Range(0,item.Length);
			Instantiate(item[dropNumber],transform.position,transform.rotation);
			
			// Calls the minion's Destroy method by name so that the minion's own component handles
			// its removal.
			col.transform.gameObject.SendMessage("Destroy");
			// Health starts at 3, so the third minion hit destroys this unit with a death effect.
			health--;
			if(health<=0){
				Instantiate(deathParticle,transform.position,Quaternion.identity);
				Destroy(gameObject);
			}
		}
	}
	
	public virtual void  OnDrawGizmos (){
	if(nearestFlagT!=null){
		Gizmos.color=Color.blue;
		Gizmos.DrawWireSphere(nearestFlagT.position,1f);
	}
	if(minion!=null){
		Gizmos.color=Color.blue;
		Gizmos.DrawWireSphere(minion.transform.position,1f);
	}
	if(nearestItem!=null){
		Gizmos.color=Color.blue;
		Gizmos.DrawWireSphere(nearestItem.transform.position,1f);
	}
	}
}
