/*
 * Forwards a string, int, float or PercentNumber value to the matching serialized event. The
 * overload is chosen by the argument's static type.
 */
using UnityEngine;

public class DelayInvoker : MonoBehaviour
{
	public float DelayTime;

    public HudCurrencyView.StringEvent stringEvents;
    public HudCurrencyView.IntEvent  intEvents;
    public HudCurrencyView.FloatEvent floatEvents;
    public HudCurrencyView.PercentNumberEvent percentNumberEvents;

    public void Invoke(string value)
    {
        stringEvents.Invoke(value);
    }

    /// <summary>
    /// An int argument binds here rather than to the float overload, so only intEvents fire.
    /// </summary>
    public void Invoke(int value)
    {
        intEvents.Invoke(value);
    }

    public void Invoke(float value)
    {
        floatEvents.Invoke(value);
    }

    public void Invoke(HudCurrencyView.PercentNumber value)
    {
        percentNumberEvents.Invoke(value);
    }
}
