/*
 * Any collision with the floor empties the energy bar, looking it up by name each time.
 */
using UnityEngine;

public class floorController : MonoBehaviour{
	public EnergyBar bar;

	void Start ()	{
	
	}

	void OnCollisionEnter2D(Collision2D col) 
	{
		Debug.Log ("Game Over");
		bar = GameObject.Find ("bar").GetComponent<EnergyBar> ();
		bar.valueCurrent = 0;
	}

	void Update () {
		
	}
}
