/*
 * Re-enables the shared touch flag, then deactivates this object.
 */
using UnityEngine; 

[System.Serializable]
public class Anims : MonoBehaviour {

 public void hideObject(){
	AppController.isTouchActive= true;
	gameObject.SetActive(false);
 } 
}
