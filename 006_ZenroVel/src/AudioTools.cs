/*
 * Static helpers that work on raw clip samples. CombineAudioClips reads the merge mode and vocal
 * weight from gtVariableTable, peak-normalizes the vocal data, mixes it into the background's
 * layout through one of the mergeTechniques, and builds a new clip. The other helpers clone clips,
 * find sample ranges and normalize volume.
 */
using UnityEngine;

public class AudioTools {
	delegate float mergeTechnique(float a, float b);

	/// <summary>
	/// Indexed by (int)AudioMergeType, so the order here must match the enum values, and Weighted
	/// must be the last index.
	/// </summary>
	static mergeTechnique[] mergeTechniques = new mergeTechnique[]
	{
		mergeSamplesAvg,
		mergeSamples,
		mergeSamplesClamp,
		mergeSamplesJustA,
		mergeSamplesJustB,
		weightedAvg
	};

	/// <summary>
	/// Shared static weights for weightedAvg, overwritten on each CombineAudioClips call.
	/// </summary>
	static float bgTrackWeight = 0.5f;
	static float vocalTrackWeight = 0.5f;

	public static AudioClip CloneAudioClip(AudioClip source)
	{
		float[] samples = new float[source.samples * source.channels];
		source.GetData(samples, 0);

		AudioClip final = AudioClip.Create(source.name + "copy", source.samples, source.channels, source.frequency, false);
		final.SetData(samples, 0);

		return final;
	}

	public static AudioClip CombineAudioClips(AudioClip bgTrack, AudioClip vocalTrack, AudioMergeType mergeType, int vocalTrackOffset = 0, int length_samples = -1)
	{
		// Returns null when the two sample rates differ, so callers must handle a missing clip.
		if(bgTrack.frequency != vocalTrack.frequency)
			return null;

		// The mergeType argument is replaced by the table's "mergetype" value, capped at Weighted
		// so the array index stays in range.
		mergeType = (AudioMergeType)Mathf.Min(pellaNo.gtVariableTable.GetValue("mergetype"), (int)AudioMergeType.Weighted);
		int userVocalWeighting = pellaNo.gtVariableTable.GetValue("vocalweight");

		// A "vocalweight" of 70 gives vocal 0.7 and background 0.3.
		vocalTrackWeight = (float)userVocalWeighting / 100f;
		bgTrackWeight = 1f - vocalTrackWeight;

		int finalSamples = bgTrack.samples;
		if(length_samples > 0)
		{
			finalSamples = length_samples;
		}

		int bgDataArrayLength = finalSamples*bgTrack.channels;
		int vocDataArrayLength =  finalSamples*vocalTrack.channels;

		float[] bgdata = new float[bgDataArrayLength];
        bgTrack.GetData(bgdata, 0);
		float[] vocdata = new float[vocDataArrayLength];
        // vocalTrackOffset is the sample position where reading in the vocal clip starts.
        vocalTrack.GetData(vocdata, vocalTrackOffset);

		PumpUpTheVolume(vocdata);
		
        float[] merged = new float[bgDataArrayLength];

        for (int sample = 0; sample < bgDataArrayLength; sample++)
        {
            // Each vocal value is shared by two consecutive output values, because index sample/2
            // is used; output keeps the background's channel count.
            merged[sample] = mergeTechniques[(int)mergeType](bgdata[sample],vocdata[sample/2]);
        }
		
        AudioClip combined = AudioClip.Create("mixtrack",finalSamples,bgTrack.channels,bgTrack.frequency,false);
		
        combined.SetData(merged, 0);

        return combined;
	}

	#region TECHNIQUES
	static float mergeSamples(float sampleA, float sampleB)
	{
		if (sampleA < 0 && sampleB < 0)
		{
			// Adds same-sign samples softly: 0.5 and 0.5 give 0.75, and -0.5 and -0.5 give -0.75,
			// so the sum stays inside ±1 when both inputs do.
			return  ((sampleA + sampleB) - ((sampleA * sampleB) / -1));
		}
		else if (sampleA > 0 && sampleB > 0)
		{
			return  ((sampleA + sampleB) - (sampleA * sampleB));
		}

		return sampleA + sampleB;
	}

	static float weightedAvg(float sampleA, float sampleB)
	{
		return sampleA*bgTrackWeight + sampleB*vocalTrackWeight;
	}

	static float mergeSamplesAvg(float sampleA, float sampleB)
	{
		return  (sampleA + sampleB)/2f;
	}
	
	static float mergeSamplesClamp(float sampleA, float sampleB)
	{
		float total = sampleA + sampleB;
		if( total > 1f)
		{
			return 1f;
		}
		else if(total < -1f)
		{
			return -1f;
		}
		return total;
	}

	static float mergeSamplesJustA(float sampleA, float sampleB)
	{
		return sampleA + 0;
	}
	
	static float mergeSamplesJustB(float sampleA, float sampleB)
	{
		return 0 + sampleB;
	}
	#endregion
	
	/// <summary>
	/// Returns (float.MaxValue, float.MinValue) for an empty array, because the loop never runs.
	/// </summary>
	public static Pair<float,float> GetClipSampleRange(float[] samples)
	{
		float min = float.MaxValue;
		float max = float.MinValue;
		
		for(int i = 0; i < samples.Length; ++i)
		{
			if(samples[i] < min)
			{
				min = samples[i];
			}

			if(samples[i] > max)
			{
				max = samples[i];
			}
		}

		return new Pair<float,float>(min,max);
	}

	/// <summary>
	/// Scales in place so the largest absolute sample becomes 1; a peak of 0.25 gives gain 4.
	/// Silent data returns unchanged.
	/// </summary>
	public static void PumpUpTheVolume(float[] samples)
	{
		float max = 0;
		float temp;
		for(int i = 0; i < samples.Length; ++i)
		{
			temp = Mathf.Abs(samples[i]);
			if(temp > max)
			{
				max = temp;
			}
		}

		if(max <= 0)
		{
			return;
		}

		float gainFactor = 1/max;

		for(int i = 0; i < samples.Length; ++i)
		{
			samples[i] *= gainFactor;
		}
	}
}
