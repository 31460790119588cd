using UnityEngine; 

[System.Serializable]
public class Timer : MonoBehaviour {

	public GameObject d;
	public GameObject GameOver;
	public GUIText gText;
	public float timer;
	
	public Timer (){
		timer = 60;
	}
 
 public void Update () {		
		// Clamped at zero so the display never goes negative.
		timer -= Time.deltaTime;
		if ( timer < 0 ) timer = 0;
		
		// Only the seconds part is shown, so a start value over 59 would wrap, e.g. 75 shows as
		// 15.
		int second = (int)(timer % 60);
		gText.text = "00 : "+second;

		// Warning sound starts once fifteen seconds remain and is not restarted while it plays.
		if ( second == 15 ){
			if ( AppController.isMusic && !audio.isPlaying )
			audio.Play();
		}

		else if ( second == 0 ){
			audio.Stop();
			AppController.isTouchActive = false;
			GameOver.SetActive(true);
		}
 }
}
