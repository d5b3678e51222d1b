/*
 * When the ball hits the object named player, heading is disabled and the ball is knocked left or
 * right with a small lift.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class ballControll : MonoBehaviour {
   
    void Awake() {
      
    }

	void Update () {
		
	}

    void OnCollisionEnter2D(Collision2D col) 
    {
		if(col.gameObject.name == "player")
		{
	        Debug.Log("not success");
	        Control.instance.canHead = false;
	        var x = UnityEngine.Random.Range(0.0f,1.0f);
	        // Roughly even odds: above 0.5 pushes right, otherwise left.
	        if(x > 0.5f)
	        {
				GetComponent<Rigidbody2D>().AddForce(new Vector2 (100, 20));
	        }
	        else
	        {
				GetComponent<Rigidbody2D>().AddForce(new Vector2 (-100, 20));
			}
		}
    }
	
}
