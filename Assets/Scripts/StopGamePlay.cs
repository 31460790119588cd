/*
 * Destroys the persistent gameplay-music object if found, and clears AudioBegin so GamePlaySound
 * can start again.
 */
using UnityEngine; 

[System.Serializable]
public class StopGamePlay : MonoBehaviour {

	public void Awake (){
		GameObject findGamePlay = GameObject.Find("GamePlayM");
			if ( findGamePlay ){
				GamePlaySound.AudioBegin = false;
				Destroy(findGamePlay);
			}
	}
	
	public void Start (){
	
	}
	
	public void Update (){
	
	}
}
