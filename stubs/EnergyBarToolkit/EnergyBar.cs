// Replacement for Energy Bar Toolkit (Unity asset store): the bar's plain values, and a bar that follows an
// object. Nothing is drawn here.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	// Not clamped: the game counts valueCurrent down below valueMin.
	public int valueCurrent, valueMin, valueMax;
}

namespace EnergyBarToolkit
{
	public class EnergyBarFollowObject : MonoBehaviour
	{
		public GameObject followObject;

		void Update()
		{
			if (followObject != null)
				transform.position = followObject.transform.position + new Vector3(0, 1.5f, 0);
		}
	}
}
