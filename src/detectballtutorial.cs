using UnityEngine;

/// <summary>
/// Level 1's kick tutorial. ManageZombie1 stops taps, sets showtut and moves it over the left
/// detector; it waits for the ball there, then pauses with control given back, so that the tap
/// which ends the pause is the player's kick, and moves away.
/// </summary>
public class detectballtutorial : MonoBehaviour {

	public static detectballtutorial instance;

	public bool showtut;

	bool waitingTap;
	float startX;

	void Awake () {
		instance = this;
	}

	void Start () {
		startX = transform.localPosition.x;
	}

	void Update () {
		if (!showtut)
			return;

		if (!waitingTap) {
			// PlayerManager stops moving the detector to the ball's height while taps are off,
			// so the ball is searched for where the detector will be once they are back on.
			Vector2 spot = new Vector2 (PlayerManager.instance.detectLeft.position.x, PlayerManager.instance.ball.transform.position.y);
			if (Physics2D.OverlapCircle (spot, 1f, 1 << 10) != null) {
				waitingTap = true;
				PlayerManager.instance.gameStartedAux = true;
				Time.timeScale = 0;
				InitScript.Instance.gamepaused = true;
			}
		} else if (Input.GetMouseButtonDown (0)) {
			waitingTap = false;
			Time.timeScale = 1;
			InitScript.Instance.gamepaused = false;
			showtut = false;
			LeanTween.moveLocalX (gameObject, startX, 0.001f);
		}
	}
}
