/*
 * Holds settings for generated audio: sample rate, vibrato points, an optional stream and a
 * set-data flag, with setters returning the same object for chaining.
 */
using UnityEngine;

public class LeanAudioOptions
{

    public int frequencyRate = 44100; // 2 * 22050
    public Vector3[] vibrato;
    public LeanAudioStream stream;
    public bool useSetData = true;

    public LeanAudioOptions()
    {

    }
	
    public LeanAudioOptions setFrequency(int frequencyRate)
    {
        this.frequencyRate = frequencyRate;
        return this;
    }

    public LeanAudioOptions setVibrato(Vector3[] vibrato)
    {
        this.vibrato = vibrato;
        return this;
    }
}
