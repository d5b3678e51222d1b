/*
 * Chains tweens on target: it rises and turns together, then flattens. Meanwhile a relative 4-unit
 * X move spans the whole 2-second sequence, which yoyos four times.
 */
using UnityEngine;
using DG.Tweening;

	public class Sequences : MonoBehaviour {

		public Transform target;

		void Start () {
		
			Sequence sequence = DOTween.Sequence();
			sequence.Append( target.DOMoveY(2, 1) );
			sequence.Join( target.DORotate(new Vector3(0, 135, 0), 1, RotateMode.Fast) );
			sequence.Append( target.DOScaleY(0.2f, 1) );
			sequence.Insert(0, target.DOMoveX(4, sequence.Duration()).SetRelative());

			sequence.SetLoops(4, LoopType.Yoyo);
		}
    }
