/*
 * Runs a heading game. The player follows the ball sideways, and each click heads the ball if it
 * lies in a circle above the player. Each header adds to the score, which drives a text label and
 * an energy bar. A miss, or the ball touching the player, clears the shared canHead flag, which
 * stops both following and heading. Ten headers trigger the achievement.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Control : MonoBehaviour
{
	public GameObject ball;
	public GameObject score;
	public EnergyBar bar;
	public bool canHead;
	public int scores;
	/// <summary>
	/// Set in Awake so other scripts, such as the ball, can clear canHead.
	/// </summary>
	public static Control instance;  

    void Start ()
	{
		scores = 0;
	}	

	void Awake(){

		instance = this;
		canHead = true;

		ball = GameObject.Find ("ball");
		score = GameObject.Find ("score");
		bar = GameObject.Find ("bar").GetComponent<EnergyBar> ();
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		// Draws the same head point and radius that Update tests on click.
		Gizmos.DrawSphere (new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z), 0.4f);
	}

	void Archievment(string text){

		canHead = false;

		PlayerAbilitiesManager.instance.IncreaseHeadPower ();
	
		Application.LoadLevel ("Map");

		Debug.Log ("Archievment Ganho");
	}
	
	void Update ()
	{
		float dist = Vector2.Distance (ball.transform.position, transform.position);

		if(dist < 0)
		{
			Debug.Log("game over");
		}

		// Snaps only horizontally, and only once the ball is more than 3 units away.
		if(dist > 3 && canHead)
		{
			transform.position = new Vector2(ball.transform.position.x, transform.position.y);
		}

		if(Input.GetMouseButtonDown(0) && scores <= 10)
		{
			Collider2D hitBall = Physics2D.OverlapCircle (new Vector3(transform.position.x, transform.position.y + 2.5f, transform.position.z), 0.4f);
			if(hitBall != null && hitBall.name == "ball" && canHead)
			{
				hitBall.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
				// Random.Range with ints excludes the max, so the sideways force runs from -25 to
				// 24.
				hitBall.gameObject.GetComponent<Rigidbody2D> ().AddForce(new Vector2 (UnityEngine.Random.Range (-25, 25), 400));
				scores++;
				score.gameObject.GetComponent<TextMesh>().text = "Score " + scores;
				bar.valueCurrent = scores;
				if(scores == 10){
					Archievment ("Sucess");
				}
				Debug.Log("Sucesso");
				return;
			}
			else
			{
				canHead = false;
			}

		}
	}
}
