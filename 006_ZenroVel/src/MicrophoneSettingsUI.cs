/*
 * Builds the microphone picker UI and keeps the chosen device, sample rate and length in a static
 * MicSettings object. MicrophoneRecorder.StartRecording reads that object and overwrites its
 * sample rate and length from the selected beat. Start fills the dropdown from Microphone.devices,
 * takes the first device as the default, and limits the sample rate slider to that device's
 * reported range.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MicrophoneSettingsUI : MonoBehaviour
{
    public Dropdown microphoneSelect;
    public Slider sampleRateSelect;
    public Slider lengthSlider;

    public static MicSettings micSettings = new MicSettings();

    public class MicSettings
    {
        public string deviceName = string.Empty;
        public int sampleRate = 44100;
        public int length_sec = 60;
    }

    private string SetupMicDropdown()
    {
        microphoneSelect.ClearOptions();

        List<string> microphoneOptions = new List<string>();
        string[] recordingDevices = Microphone.devices;
        foreach (string device in recordingDevices)
        {
            microphoneOptions.Add(device);
        }
        microphoneSelect.AddOptions(microphoneOptions);

        // The first listed device becomes the default selection.
        return microphoneOptions[0];
    }

    private void SetupSampleRateSlider(string deviceName)
    {
        int minFreq;
        int maxFreq;

        // The slider's range follows the reported device capabilities, so it changes when another
        // microphone is picked.
        Microphone.GetDeviceCaps(deviceName, out minFreq, out maxFreq);

        sampleRateSelect.minValue = minFreq;
        sampleRateSelect.maxValue = maxFreq;
    }

    // Use this for initialization
    void Start ()
    {
        string defaultMicName = SetupMicDropdown();
        SetupSampleRateSlider(defaultMicName);

        // Defaults to the lowest supported rate.
        micSettings.sampleRate = (int)sampleRateSelect.minValue;
        micSettings.deviceName = defaultMicName;

        lengthSlider.minValue = 1f;
        lengthSlider.maxValue = 60f;
        // This sets only the slider. micSettings.length_sec stays at 60 until OnLengthSelect runs.
        lengthSlider.value = 5f;
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    public void OnMicSelection(int selectionIndex)
    {
        // Reads the device name back from the dropdown text, which matches Microphone.devices
        // order.
        string selectedMic = microphoneSelect.options[selectionIndex].text;
        SetupSampleRateSlider(selectedMic);
        micSettings.deviceName = selectedMic;
    }

    public void OnSampleRateSelect(float sampleRate)
    {
        micSettings.sampleRate = (int)sampleRate;
    }    

    public void OnLengthSelect(float length_sec)
    {
        micSettings.length_sec = (int)length_sec;
    }
}
