using UnityEngine;

public enum Swipe { None, Left, Right }

/// <summary>
/// swipeDirection is Left or Right on the frame a horizontal swipe ends, None on every other frame.
/// </summary>
public class SwipeManager : MonoBehaviour {

	public static Swipe swipeDirection;

	// Shorter drags, in pixels, are taps.
	const float MinSwipeLength = 50f;

	Vector3 pressPos;

	void Update () {
		swipeDirection = Swipe.None;
		if (Input.GetMouseButtonDown (0)) {
			pressPos = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) {
			Vector3 swipe = Input.mousePosition - pressPos;
			// Mostly horizontal: more across than up or down.
			if (swipe.magnitude > MinSwipeLength && Mathf.Abs (swipe.x) > Mathf.Abs (swipe.y)) {
				swipeDirection = swipe.x > 0 ? Swipe.Right : Swipe.Left;
			}
		}
	}
}
