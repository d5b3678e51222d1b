/*
 * Feeds samples from a stored float array to a reader, copying them in order from a shared read
 * position that callers can reset.
 */
using UnityEngine;

[AddComponentMenu("__Lean/AudioStream")]
public class LeanAudioStream {

	public int position = 0;

	public AudioClip audioClip;
	public float[] audioArr;

	public LeanAudioStream(float[] audioArr) {
		this.audioArr = audioArr;
	}

	public void OnAudioRead(float[] data) {
		for (int i=0; i < data.Length; ++i) {
			data[i] = audioArr[position];
			position++;
		}
	}

	public void OnAudioSetPosition(int newPosition) {
		position = newPosition;  
	}
}
