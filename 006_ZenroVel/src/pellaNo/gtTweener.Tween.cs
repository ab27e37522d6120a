using pellaNo.Objects;


namespace pellaNo
{
    /// <summary>
    /// A gtTweener value holds the tween that AddTween returned (it converts from gtTweenObject),
    /// so a caller may keep it as a gtTweener and set it up through these.
    /// </summary>
    public partial class gtTweener
    {
        private gtTweenObject tweenObject;

        private gtTweener(gtTweenObject tweenObject)
        {
            this.tweenObject = tweenObject;
        }

        public static implicit operator gtTweener(gtTweenObject tweenObject)
        {
            return new gtTweener(tweenObject);
        }

        public gtTweenObject TweenY(float y)
        {
            return tweenObject.TweenY(y);
        }

        public gtTweenObject TweenYRect(float y)
        {
            return tweenObject.TweenYRect(y);
        }

        public gtTweenObject WithCallback(gtTweenObject.TweenCallbackFunction callback, object userData = null)
        {
            return tweenObject.WithCallback(callback, userData);
        }
    }
}
