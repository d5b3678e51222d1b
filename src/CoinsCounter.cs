/*
 * Publishes itself as instance in Start, and each frame shows the AWSManager coin balance in its
 * Text, not the coins field.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsCounter : MonoBehaviour {

	public static CoinsCounter instance;

	public int coins;

	public Text txt;

	void Start () {
		instance = this;
		txt = this.GetComponent<Text> ();
	}

	void Update () {
		txt.text = AWSManager.Instance.UserInfo.Coins.ToString ();
	}
}
