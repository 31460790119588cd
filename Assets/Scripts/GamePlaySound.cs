/*
 * Starts one looping gameplay track that survives scene loads, using the static AudioBegin flag so
 * that only one source is started.
 */
using UnityEngine; 

[System.Serializable]
  public class GamePlaySound : MonoBehaviour {

	[System.NonSerialized]
	 public static bool AudioBegin=false;
	 
	 public AudioClip SoundClip;
	 private AudioSource SoundSource;
		
		
	 public void Awake(){
		
		// Later copies skip this block, for example after a scene reload, until StopGamePlay or
		// btnNext clears AudioBegin.
		if ( AppController.isSound && !AudioBegin ){
			DontDestroyOnLoad(gameObject);
			SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
				SoundSource.loop = true;
				SoundSource.clip = SoundClip;
				SoundSource.volume=1.0f;
				SoundSource.Play();
			
			AudioBegin = true;
		}
	 }
	 
	 public void Start () {
	  
	 }
	 
	 public void Update () {
	 
    }
}
