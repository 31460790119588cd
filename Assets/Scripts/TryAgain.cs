/*
 * Game-over buttons: btnType 0 plays a click if music is on and quits, and btnType 1 reloads
 * lvlNumber and resets the shared game state.
 */
using UnityEngine;

[System.Serializable]
public class TryAgain : MonoBehaviour {
	
	/// <summary>
	/// Set on any touch begin, hit or miss, so a held touch triggers one action until it ends or is
	/// canceled.
	/// </summary>
	private bool detected;
	public int lvlNumber, btnType;
	
	public void Update (){
	
	    if ( Input.touchCount==1 ){				
			Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			var worldPoint = new Vector2(touchPosition.x, touchPosition.y);

			if ( Input.GetTouch(0).phase == TouchPhase.Began && !detected ){
				if ( collider2D == Physics2D.OverlapPoint(worldPoint) ){
					if ( btnType == 0 ){
						
						if ( AppController.isMusic )
							gameObject.audio.Play();
						Application.Quit();
					}							
					
					else if ( btnType == 1 ){
						
						if ( AppController.isMusic )
							gameObject.audio.Play();
						
						// LoadLevel does not stop this method, so the resets below still run
						// before the reloaded scene starts.
						Application.LoadLevel(lvlNumber);
						
						// Clears the tap count, the found-item count and the touch lock, so the
						// retry starts fresh.
						AppController.TotalTap=0;
						AppController.itemsSelected=0;
						AppController.isTouchActive= true;
						
					}
				}
				detected = true;
			}
			
			if ( Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
				if ( detected )
				detected = false;
			}
		}
	}
}
