/*
 * On start, turns off collisions between layer 13 and layers 8 to 12, throws this object up and
 * sideways away from its parent zombie, unparents it and fades it out. A ManageZombie2 parent
 * gives a push of 400 up and a one-second fade; a ManageZombie3 parent gives 500 up and two
 * seconds. The sideways direction depends on the parent's flipx.
 */
using UnityEngine;

public class ManageEnemy2Capacete : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Physics2D.IgnoreLayerCollision(13, 9, true);
		Physics2D.IgnoreLayerCollision(13, 8, true);
		Physics2D.IgnoreLayerCollision(13, 10, true);
		Physics2D.IgnoreLayerCollision(13, 11, true);
		Physics2D.IgnoreLayerCollision(13, 12, true);
		// transform.parent must be set when Start runs. ManageZombie2 is checked first, so it
		// decides the push if both scripts are present.
		if(transform.parent.gameObject.GetComponent<ManageZombie2>() != null){
			if(transform.parent.gameObject.GetComponent<ManageZombie2>().flipx){
				GetComponent<Rigidbody2D>().AddForce(new Vector2(100f,400f));
			}else{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(-100f,400f));
			}
			transform.parent = null;
			LeanTween.alpha(gameObject, 0, 1);

		} else if(transform.parent.gameObject.GetComponent<ManageZombie3>() != null){
			if(transform.parent.gameObject.GetComponent<ManageZombie3>().flipx){
				GetComponent<Rigidbody2D>().AddForce(new Vector2(100f,500f));
			}else{
				GetComponent<Rigidbody2D>().AddForce(new Vector2(-100f,500f));
			}
			transform.parent = null;
			LeanTween.alpha(gameObject, 0, 2);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
