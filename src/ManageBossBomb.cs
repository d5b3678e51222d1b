using UnityEngine;

/// <summary>
/// The boss's bomb (Resources "Boss1Bomb"). It flies at the player with the boss's bombforce. A
/// thrown bomb flies left, so one that moves right has been sent back by the player: when it
/// reaches the boss it costs one HP, and the boss throws again or, at 0 HP, loses. A bomb that
/// reaches the player ends the level.
/// </summary>
public class ManageBossBomb : MonoBehaviour {

	bool returned;
	float lastX;

	void Start () {
		Vector2 dir = (PlayerManager.instance.transform.position - transform.position).normalized;
		GetComponent<Rigidbody2D> ().AddForce (dir * ManageZombie4.instance.bombforce);
		lastX = transform.position.x;
	}

	void Update () {
		if (transform.position.x > lastX)
			returned = true;
		lastX = transform.position.x;

		ManageZombie4 boss = ManageZombie4.instance;
		// PlayerManager sends it to one unit below the boss.
		if (returned && Vector2.Distance (transform.position, boss.transform.position) < 1.5f) {
			boss.HP--;
			if (boss.HP <= 0)
				boss.wonlevel ();
			else
				boss.SendBomb ();
			Destroy (gameObject);
		} else if (!returned && transform.position.x <= PlayerManager.instance.transform.position.x) {
			boss.gameoveraux ();
			Destroy (gameObject);
		}
	}
}
