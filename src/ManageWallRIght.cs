/*
 * A Ball-tagged object that hits this wall is stopped, sent left with a random upward force of up
 * to 500, and has its first child hidden; a BallTornado-tagged object is destroyed.
 */
using UnityEngine;

public class ManageWallRIght : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Ball") {
			Debug.Log ("col with ball wall");
			float randomy = Random.Range (0f, 500f);
			coll.collider.gameObject.GetComponent <Rigidbody2D> ().velocity = Vector2.zero;
			coll.collider.gameObject.GetComponent <Rigidbody2D> ().AddForce (new Vector2 (-500, randomy));
			// The ball needs at least one child here, or GetChild(0) throws.
			coll.transform.GetChild (0).gameObject.SetActive (false);


		}
		if (coll.gameObject.tag == "BallTornado") {
			Destroy (coll.gameObject);
		}
	}
}
