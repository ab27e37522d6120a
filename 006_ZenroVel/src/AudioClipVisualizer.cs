/*
 * Draws an audio clip's waveform on the attached LineRenderer, sized to parentRect. Start must run
 * before Setup, which reads the clip, finds its sample range and places samplesShown vertices
 * evenly across the rect's width.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class AudioClipVisualizer : MonoBehaviour {

	public RectTransform parentRect;
	LineRenderer line;
	public int samplesShown = 1000;

	// Use this for initialization
	void Start () {
		line = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	float GetSampleY(float sampleVal, Pair<float,float> sampleRange)
	{
		// Maps sampleVal from the clip's [min, max] onto [-0.5, 0.5] of the rect height; with
		// range -1..1, a value of 0 gives 0 and a value of 1 gives half the height.
		return ((sampleVal - sampleRange.First)/(sampleRange.Second - sampleRange.First) - 0.5f)*parentRect.sizeDelta.y;
	}

	Vector3 GetSampleLocalPos(float i_fraction, float sampleVal, Pair<float,float> sampleRange)
	{
		return new Vector3((i_fraction-0.5f)*parentRect.sizeDelta.x, GetSampleY(sampleVal, sampleRange), 1);
	}

	public void Setup(AudioClip sound)
	{
		float[] samples = new float[sound.samples * sound.channels];
		sound.GetData(samples, 0);

		Pair<float, float> sampleRange = AudioTools.GetClipSampleRange(samples);

		line.SetVertexCount(samplesShown);
				
		float sampleStep = 1f/samplesShown;
		for(int sampleIndex = 0; sampleIndex < samplesShown; ++sampleIndex)
		{
			float fraction = sampleIndex*sampleStep;
			// Reads only the first channel of the frame at this fraction of the clip; for 1000
			// vertices over a 44100-frame stereo clip, vertex 10 reads frame 441, which is array
			// index 882.
			line.SetPosition(sampleIndex, GetSampleLocalPos(fraction, samples[(int)(fraction*sound.samples)*sound.channels], sampleRange));
		}
	}
}
