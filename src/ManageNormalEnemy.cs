/*
 * When an object named Ball hits this enemy, both bodies are stopped and pushed apart: the ball
 * left with a random upward force of up to 500, and the enemy right and up.
 */
using UnityEngine;

public class ManageNormalEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// IgnoreLayerCollision is global, so layers 8 and 9 stop colliding everywhere, not just
		// for this object.
		Physics2D.IgnoreLayerCollision(8, 9, true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.name == "Ball"){
			Debug.Log("col with ball wall");
			float randomy = Random.Range(0f,500f);
			coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-500,randomy));
			
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GetComponent<Rigidbody2D>().AddForce(new Vector2(500,200));
		}
	}
}
