/*
 * Level-end buttons. btnType 0 resets the shared counters and touch lock, then loads lvlNumber and
 * keeps the gameplay music playing. btnType 1 makes the same resets, destroys the persistent music
 * object and clears AudioBegin, then loads scene 1.
 */
using UnityEngine;

[System.Serializable]
public class btnNext : MonoBehaviour {
	
	/// <summary>
	/// Set on any touch begin, so one press fires once until the touch ends or is canceled.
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
						AppController.TotalTap=0;
						AppController.itemsSelected=0;
						// Re-enables finds: the last find's animation would, but it ends with this scene.
						AppController.isTouchActive = true;
						    if ( AppController.isMusic )
								gameObject.audio.Play();
						Application.LoadLevel(lvlNumber);
						
					}
			
					// This is a separate if rather than else-if, but btnType holds a single value,
					// so at most one branch runs.
					if ( btnType == 1 ){
						
						if ( AppController.isMusic )
							gameObject.audio.Play();
							
						AppController.isTouchActive = true;
						// GameObject.Find sees only active objects, and when none is found nothing
						// is destroyed and AudioBegin stays as it was.
						GameObject findGamePlay = GameObject.Find("GamePlayM");
						
							if ( findGamePlay ){
								GamePlaySound.AudioBegin = false;
								Destroy(findGamePlay);
							}
						
						AppController.TotalTap=0;
						AppController.itemsSelected=0;
						
						Application.LoadLevel(1);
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
