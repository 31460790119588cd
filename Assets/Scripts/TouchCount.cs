/*
 * Adds every touch begin to the shared TotalTap. At exactly 14 with Congrates hidden, it stops the
 * timer, locks touch, and shows game over with the limit text.
 */
using UnityEngine; 

[System.Serializable]
public class TouchCount : MonoBehaviour {

	public GameObject gameOver, LimitText, Timer,Congrates;

	public void Start (){}
 
 public void Update (){
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began){ 
			AppController.TotalTap+=1;
		}
			
		if ( AppController.TotalTap == 14 && !Congrates.activeInHierarchy ){
			Timer.SetActive(false);
			AppController.isTouchActive = false;
			gameOver.SetActive(true);
			LimitText.SetActive(true);
		}
		
		else if ( AppController.TotalTap < 14 ){
			LimitText.SetActive(false);
		}
 }
}
