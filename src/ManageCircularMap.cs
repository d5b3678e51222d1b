using UnityEngine;

/// <summary>
/// Turns the map by 50 degrees on each swipe, over 0.5 seconds.
/// </summary>
public class ManageCircularMap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (SwipeManager.swipeDirection == Swipe.Right) {
			// A right swipe turns it clockwise, a left swipe counterclockwise.
			LeanTween.rotateZ(gameObject, this.transform.eulerAngles.z- 50, 0.5f);
		}
		if (SwipeManager.swipeDirection == Swipe.Left) {
			LeanTween.rotateZ(gameObject, this.transform.eulerAngles.z+ 50, 0.5f);
		}
	}
}
