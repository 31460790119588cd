/*
 * Touch handler for find-the-object scenes. btnType 0 claims a found item, 1 opens the scroller
 * and hides this object, and 2 shows the small glass and closes the scroller. Every hit decrements
 * TotalTap, which offsets the increment TouchCount adds for each touch begin, so hits on these
 * objects add nothing to the tap limit. A claimed item closes the isTouchActive lock, shows its
 * tick, drives its animator, and on the sixth find shows Congrates and stops Timer.
 */
using UnityEngine;

[System.Serializable]
public class ObjectsToFind : MonoBehaviour {
	
	/// <summary>
	/// Set on any touch begin, hit or not, so one press acts once until it ends or is canceled.
	/// </summary>
	private bool detected;
	public int btnType;
	public int LevelNum;
	private bool soundOn = true;
	
	private Animator anim;
	
	public GameObject scroller, tick, Timer, Congrates, text, SmallGlass;
	
	public void Update (){
	
	    if ( Input.touchCount==1 ){				
			Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			var worldPoint = new Vector2(touchPosition.x, touchPosition.y);

			if ( Input.GetTouch(0).phase == TouchPhase.Began && !detected ){
				if ( collider2D == Physics2D.OverlapPoint(worldPoint) ){
					if ( btnType == 0 ){
						// Decremented before the lock check, so a hit stays neutral for the tap
						// limit even when the item cannot be claimed.
						AppController.TotalTap--;
						// Clearing the flag blocks further claims until something sets it true
						// again, such as Anims.hideObject.
						if ( AppController.isTouchActive == true ){
							AppController.isTouchActive = false;
							AppController.itemsSelected++;
							tick.SetActive(true);
							// The animator is looked up on each claim, and setting VM to 1 drives
							// its transition.
							anim = (Animator)GetComponent(typeof(Animator));
							anim.SetFloat ("VM", 1.0f);
							
							if ( AppController.isMusic )
								this.audio.Play();
							
							Debug.Log("items selected "+AppController.itemsSelected);
							
							// All six checks use the same threshold, so any LevelNum from 1 to 6
							// ends on the sixth find; other values never show Congrates.
							if ( LevelNum == 1 && AppController.itemsSelected == 6 ){
								Congrates.SetActive(true);
								Timer.SetActive(false);
							}
							
							if ( LevelNum == 2 && AppController.itemsSelected == 6 ){
								Congrates.SetActive(true);
								Timer.SetActive(false);
							}
							
							if ( LevelNum == 3 && AppController.itemsSelected == 6 ){
								Congrates.SetActive(true);
								Timer.SetActive(false);
							}
							
							if ( LevelNum == 4 && AppController.itemsSelected == 6 ){
								Congrates.SetActive(true);
								Timer.SetActive(false);
							}
							
							if ( LevelNum == 5 && AppController.itemsSelected == 6 ){
								Congrates.SetActive(true);
								Timer.SetActive(false);
							}
							
							if ( LevelNum == 6 && AppController.itemsSelected == 6 ){
								Congrates.SetActive(true); 
								Timer.SetActive(false);
							}
						}
					}
							
					else if ( btnType == 1 ){
						AppController.TotalTap--;
						if ( AppController.isMusic )
							gameObject.audio.Play();
						
						scroller.SetActive(true);	
						text.SetActive(false);
						// Deactivating this object also stops its Update until it is reactivated.
						gameObject.SetActive(false);
					}
					
					else if ( btnType == 2 ){
						AppController.TotalTap--;
						if ( AppController.isMusic )
							gameObject.audio.Play();
						
						SmallGlass.SetActive(true);
						scroller.SetActive(false);	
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
