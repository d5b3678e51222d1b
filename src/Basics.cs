/*
 * Starts DOTween and makes two cubes bounce endlessly up-left by (-2, 2, 0) from where they start
 * and back.
 */
using UnityEngine;
using DG.Tweening;

	public class Basics : MonoBehaviour {

		public Transform cubeA, cubeB;

		void Start () {
			DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

			cubeA.DOMove(new Vector3(-2, 2, 0), 1)
				.SetRelative()
				.SetLoops(-1, LoopType.Yoyo);

			// Same motion as cubeA, built from a position getter and setter instead of the
			// shortcut.
			DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
				.SetRelative()
				.SetLoops(-1, LoopType.Yoyo);
    }
}
