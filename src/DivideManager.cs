/*
 * Calls PlayerDivide.DivideOK on each object in GlobalVariables.myPlayers.
 */
using UnityEngine;

public class DivideManager : MonoBehaviour {
	
	public void divAllPlayers(){
		foreach(GameObject p in GlobalVariables.myPlayers){
			p.GetComponent<PlayerDivide> ().DivideOK ();
		}
	}
}
