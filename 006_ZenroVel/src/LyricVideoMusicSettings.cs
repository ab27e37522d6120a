/*
 * Overwrites each raw band strength in the inputs with its filtered value. Each filter keeps its
 * own smoothing state, so each sample should be applied once.
 */
using UnityEngine;

public class LyricVideoMusicSettings : MonoBehaviour
{
    public LyricVideoInputs.StrengthFilter strengthLowScale;
    public LyricVideoInputs.StrengthFilter strengthMidScale;
    public LyricVideoInputs.StrengthFilter strengthHighScale;

    public void ApplySettings(LyricVideoInputs inputs)
    {
        inputs.strengthLow = strengthLowScale.Apply(inputs.strengthLow);
        inputs.strengthMid = strengthMidScale.Apply(inputs.strengthMid);
        inputs.strengthHigh = strengthHighScale.Apply(inputs.strengthHigh);
    }
}
