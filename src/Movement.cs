/*
 * Moves the player by axis input at walk or run speed, and applies Rigidbody forces for jump and
 * dash.
 */
using UnityEngine;

[System.Serializable]
public class Movement : MonoBehaviour
{
	public float walkSpeed;
	public float runSpeed;
	public float jumpSpeed;
	public float dashSpeed;
	public float rate;
	float nextTime=0;
	
	public virtual void  Update (){
		if (Input.GetKey (KeyCode.LeftShift))
		transform.Translate(Input.GetAxis ("Horizontal")* runSpeed * Time.deltaTime ,0, Input.GetAxis ("Vertical") * runSpeed * Time.deltaTime);
		else
		transform.Translate (Input.GetAxis("Horizontal") * walkSpeed * Time.deltaTime,0, Input.GetAxis("Vertical") * walkSpeed * Time.deltaTime);
		
		// Jump and dash share this cooldown: with rate 1, a jump at 5 s blocks both until after 6
		// s.
		if(nextTime<Time.time){
			if (Input.GetKeyDown (KeyCode.Space)){
				nextTime=Time.time+rate;
				gameObject.GetComponent<Rigidbody>().AddForce(transform.up*jumpSpeed*25);
			}
			// GetKeyDown fires once per press, so a held key neither jumps nor dashes again.
			if(Input.GetKeyDown (KeyCode.LeftControl)){
				nextTime=Time.time+rate;
				// With no axis input the dash force is zero.
				gameObject.GetComponent<Rigidbody>().AddForce((Input.GetAxis ("Vertical")*transform.forward+Input.GetAxis ("Horizontal")*transform.right)*dashSpeed*25);
			}
		}
	}
}
