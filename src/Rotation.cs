/*
 * Mouse look: vertical mouse motion pitches the MainCamera within minimunX to maximunX, and
 * horizontal motion yaws this object, with both angles kept as running totals.
 */
using UnityEngine;

[System.Serializable]
public class Rotation : MonoBehaviour
{
	public float sensitivityX;
	public float sensitivityY;
	float x;
	float y;
	public float minimunX;
	public float maximunX;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		x=x+Input.GetAxis("Mouse Y")*sensitivityX;
		y=y+Input.GetAxis("Mouse X")*sensitivityY;
		x=Mathf.Clamp(x,minimunX,maximunX);
		
		Vector3 cameraAngles=GameObject.FindGameObjectWithTag("MainCamera").transform.eulerAngles;
		// Pitch is negated so moving the mouse up tilts the camera up.
		cameraAngles.x=-x;
		GameObject.FindGameObjectWithTag("MainCamera").transform.eulerAngles=cameraAngles;
		
		Vector3 angles=transform.eulerAngles;
		angles.y=y;
		transform.eulerAngles=angles;
	}
}
