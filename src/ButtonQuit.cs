/*
 * Button handler that loads the scene named demo when pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonQuit : MonoBehaviour {
    void Start () {
    }
	
	void Update () {
	}
   
    public void ExitButton()
    {
        Application.LoadLevel("demo"); 
    }
}
