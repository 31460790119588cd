/*
 * Quits on a second Escape press made within one second of the first, and the object persists
 * across scenes.
 */
using UnityEngine; 

[System.Serializable]
public class MobileExit : MonoBehaviour {

	public float ButtonCooler;
	public int ButtonCount;
	
	public MobileExit(){
		ButtonCooler= 1;
	}
	
	public void Start (){
		DontDestroyOnLoad(gameObject);
	}

	public void Update (){
		if ( Input.GetKeyDown(KeyCode.Escape) )
		{
			if((ButtonCooler>0)&& ButtonCount ==1){
				Debug.Log("Exit");
				Application.Quit();
			}
			else{
			
				ButtonCooler=1.0f;
				ButtonCount+=1;
			}
		}
		// The cooldown drops by one per second and the count resets at zero: presses at 0s and
		// 0.6s quit, while 0s and 1.2s do not.
		if ( ButtonCooler > 0 )
			ButtonCooler  -=1* Time.deltaTime ;
		else
			ButtonCount =0;
	}
}
