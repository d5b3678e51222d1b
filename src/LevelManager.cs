/*
 * Button handlers that load the first level, the head training scene or the map, by scene name.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	public void ChangeToGame(){
		Application.LoadLevel ("1");
	}
	public void ChangeToTreino(){
		Application.LoadLevel ("HeadTraining");
	}
	public void ChangeToMap(){
		Application.LoadLevel ("Map");
	}
}
