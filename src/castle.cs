/*
 * Component whose Start and Update callbacks have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class castle :  MonoBehaviour{
	
	public virtual void Start() {
	
	}
	
	public virtual void Update() {
	
	}

}
