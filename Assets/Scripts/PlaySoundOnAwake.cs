/*
 * Plays this object's AudioSource once on load while music is enabled.
 */
using UnityEngine; 


[System.Serializable]
public class PlaySoundOnAwake : MonoBehaviour {
	
	public void Awake(){
		if ( AppController.isMusic ) gameObject.audio.Play();
	}
	
	public void Update () {
	
	}
}
