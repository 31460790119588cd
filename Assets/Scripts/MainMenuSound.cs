/*
 * Turns both shared audio flags on, adds a looping AudioSource for the menu clip and plays it. The
 * source is exposed through a static field so other scripts can stop and restart it.
 */
using UnityEngine; 

[System.Serializable]
  public class MainMenuSound : MonoBehaviour {

	 public AudioClip SoundClip;
	 [System.NonSerialized]
	 public static AudioSource SoundSource;
		
	 public void Awake(){
		
		AppController.isMusic= true;
		AppController.isSound= true;
		SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
		if ( AppController.isMusic )
				SoundSource.Play();
	 }
	 
	 public void Start () {
	  
	 }
	 
	 public void Update () {
	 
	 }
	 
	 /// <summary>
	 /// Needs an Awake to have run first, since SoundSource is assigned only there.
	 /// </summary>
	 public static void StopSound(){
		SoundSource.Stop();

	 }
	 
	 public static void PlaySound(){
		SoundSource.Play();
	 }
}
