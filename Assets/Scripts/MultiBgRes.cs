/*
 * Forces the main camera to a 16:9 aspect ratio when the scene starts.
 */
using UnityEngine; 

[System.Serializable]
public class MultiBgRes : MonoBehaviour {

	public void Start(){
		
		Camera.main.aspect= 16/9f;
	}
}
