/*
 * Plays the attached AudioSource and survives scene loads, so the audio keeps playing across
 * levels.
 */
using UnityEngine;

[System.Serializable]
public class AudioController : MonoBehaviour
{
	public virtual void  Start (){
		AudioSource audiosource =   GetComponent<AudioSource>();
		audiosource.Play ();
	}
	
	public virtual void Awake (){
		DontDestroyOnLoad(gameObject);
	}
}
