/*
 * Handles taps on one menu button sprite: each frame it maps the first touch to world space and
 * checks whether the point lands on this object's 2D collider. btnType chooses the action: 5 loads
 * a level, 1 toggles sound, 3 toggles music, and 2 and 4 swap the settings and menu panels. The
 * toggles switch the sprite between changeSprite and the sprite captured in Start, and write the
 * shared AppController flags.
 */
using UnityEngine; 

[System.Serializable]
public class MainMenu : MonoBehaviour {

	public int btnType;
	public int lvlNumber;
	/// <summary>
	/// Set on any touch begin, hit or miss, so one press fires at most one action until it ends or
	/// is canceled.
	/// </summary>
	private bool detected;

	public Sprite changeSprite;
	private SpriteRenderer spriteChange;
	private Sprite defaultSprite;

	/// <summary>
	/// These start true for every instance, so they match AppController only while its flags also
	/// start true.
	/// </summary>
	private bool soundOn = true;
	private bool musicOn = true;
	public GameObject setting;
	public GameObject Menu;

	public void Awake () {
		spriteChange = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}
	
	public void Start () {
		// Runs after Awake has fetched spriteChange, so the original sprite is saved before any
		// toggle replaces it.
		defaultSprite = spriteChange.sprite;
	}
	
	public void Update (){
	    if ( Input.touchCount==1 ){
			
			Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			var worldPoint = new Vector2(touchPosition.x, touchPosition.y);
			
			if ( Input.GetTouch(0).phase == TouchPhase.Began && !detected ){
								
				// OverlapPoint returns a collider at the point, and the action runs only when it
				// is this object's collider.
				if ( collider2D == Physics2D.OverlapPoint(worldPoint) ){
					if ( btnType == 5 ){
						if ( AppController.isSound )
						gameObject.audio.Play();
						
						AppController.chartBoostMainMenu=true;
						
						MainMenuSound.StopSound();
						Application.LoadLevel(lvlNumber);
					}								
					
					else if ( btnType == 1 ){
						
						// Only lvlNumber 0 toggles; any other value makes btnType 1 and 3 do
						// nothing.
						if ( lvlNumber == 0 ){
							
							if ( soundOn ){
								spriteChange.sprite= changeSprite;
								soundOn = false;
								AppController.isSound = false;
								MainMenuSound.StopSound();
							}
							else{
								spriteChange.sprite= defaultSprite;
								soundOn = true;
								AppController.isSound = true;
								
							// isSound was set true just above, so the menu track always resumes
							// here.
							if ( AppController.isSound )
								MainMenuSound.PlaySound();
								
							}
						}
					}
					
					else if ( btnType == 2 ){
						setting.SetActive(true);
						Menu.SetActive(false);
					}
					
					else if ( btnType == 4 ){
						setting.SetActive(false);
						Menu.SetActive(true);
					}
					
					else if ( btnType == 3 ){
						if ( lvlNumber == 0 ){
							
							// The click plays when turning music off, because isMusic is still
							// true; when turning it on, isMusic is still false, so it stays
							// silent.
							if ( musicOn ){
								if ( AppController.isMusic )
								gameObject.audio.Play();
								spriteChange.sprite= changeSprite;
								musicOn = false;
								AppController.isMusic = false;
							}
							else{
								
								if ( AppController.isMusic )
								gameObject.audio.Play();
								
								spriteChange.sprite= defaultSprite;
								musicOn = true;
								AppController.isMusic = true;
							}
						}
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
