/*
 * Waits six seconds after the scene starts, then loads scene index 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading : MonoBehaviour {
	
  public IEnumerator Start(){
	yield return new WaitForSeconds(6);
	Application.LoadLevel(1);
  } 
}
