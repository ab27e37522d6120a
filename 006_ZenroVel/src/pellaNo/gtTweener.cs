using System.Collections.Generic;
using UnityEngine;
using pellaNo.Objects;

namespace pellaNo
{
    /// <summary>
    /// Static manager that runs and removes tween objects.
    /// </summary>
    public partial class gtTweener
    {
        public enum ESpaceType
        {
            Local,				//Local Space
            Global				//Global Space
        }

        public enum EProgressStyle
        {
            Linear,				//Use Value As Is
            Cubic,
            EaseIn,
            EaseOut,
            EaseInOut,
        }

        public enum EEffectType
        {
            Sine,
            HalfSine,
            Bounce,
            UpDown,
            None,
        }

        //Tween Types
        public enum ETweenType
        {
            X,
            Y,
            RectX,
            RectY,
            RotateZ,
            Alpha,
            Fade,
            ScaleX,
            ScaleY,
            Dims,
            Custom,
            Colour,
            Curved,

            Count, //This has to stay as last item
        };

        private static List<gtTweenObject> tweenObjectList;

        private static bool allowDuplicateTweens = true;
        public static bool AllowDuplicateTweens
        {
            get { return allowDuplicateTweens; }
            set { allowDuplicateTweens = value; }
        }

        /// <summary>
        /// Creates the tweener.
        /// </summary>
        public static void Create ()
        {
            tweenObjectList = new List<gtTweenObject>();
        }

        /// <summary>
        /// Adds a new tween.
        /// </summary>
        /// <returns>The tween.</returns>
        /// <param name="sceneObject">Scene object.</param>
        /// <param name="durationMS">Duration in milliseconds.</param>
        /// <param name="progressStyle">Progress style.</param>
        /// <param name="useFixedTime">If set to <c>true</c> use fixed time.</param>
        public static gtTweenObject AddTween (IGtTweenable sceneObject, double durationMS, EProgressStyle progressStyle = EProgressStyle.Linear, bool useFixedTime = false, bool rect = false)
        {
            // Create must run first; every method below assumes the list exists.
            if (tweenObjectList == null)
                throw new gtTweenException("gtTweener wasn't created.", BlErrorCode.kBadOperation);

            // With duplicates off, the first existing tween for the object is returned as it is,
            // and the duration, style and time source passed in are ignored.
            if (!allowDuplicateTweens)
            {
                //Search list, and if Tween for the current scene object exists in list already, return that tween object instead of creating a new one
                for (int a = 0; a < tweenObjectList.Count; a++)
                {
                    if (tweenObjectList[a].SceneObject == sceneObject)
                        return tweenObjectList[a];
                }
            }

            //Create tween object
            gtTweenObject newTween = new gtTweenObject(sceneObject, durationMS, useFixedTime, rect);
            tweenObjectList.Add(newTween);

            newTween.SetProgressStyle(progressStyle);

            //Add listener
            newTween.SceneObject.RemoveDestroyListener(null, OnDestroy);
            newTween.SceneObject.AddDestroyListener(null, OnDestroy);
            return newTween;
        }

        /// <summary>
        /// Gets the index of the first tween in tweenObjectList with the specified object.
        /// </summary>
        /// <returns>The tween index, or -1 if none.</returns>
        /// <param name="gameObject">Game object.</param>
        public static int GetTweenObjectIndex (IGtTweenable gameObject)
        {
            // Reference comparison only; returns the first match, so with duplicate tweens the
            // later ones are never reported.
            for (int a = 0; a < tweenObjectList.Count; a++)
            {
                if (tweenObjectList[a].SceneObject == gameObject)
                    return a;
            }

            return (-1);
        }

        public static int GetTweenObjectIndex (GameObject gameObject)
        {
            for (int a = 0; a < tweenObjectList.Count; a++)
            {
                if (tweenObjectList[a].GetGameObject() == gameObject)
                    return a;
            }

            return (-1);
        }

        /// <summary>
        /// Checks whether tweenObjectList holds a tween with the specified object.
        /// </summary>
        /// <returns>True if a tween exists.</returns>
        /// <param name="gameObject">Game object.</param>
        public static bool HasTween (IGtTweenable gameObject)
        {
            //Loop through tweenings
            for (int a = 0; a < tweenObjectList.Count; a++)
            {
                if (tweenObjectList[a].SceneObject == gameObject)
                    return true;
            }
            return false;
        }

        public static bool HasTween (GameObject gameObject)
        {
            //Loop through tweenings
            for (int a = 0; a < tweenObjectList.Count; a++)
            {
                if (tweenObjectList[a].GetGameObject() == gameObject)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes any tweens in tweenObjectList with the specified gameobject.
        /// </summary>
        /// <param name="sceneObject">Scene object.</param>
        public static void RemoveTween (IGtTweenable sceneObject)
        {
            if (sceneObject == null)
                return;

            //Keep Looping Through List Until All Tweens Of object Removed
            bool cont = true;
            // The list changes on every removal, so the scan restarts from index 0 after each
            // removal until a full pass finds nothing.
            while (cont)
            {
                cont = false;

                //Loop through tweenings
                for (int a = 0; a < tweenObjectList.Count; a++)
                {
                    // Null entries are removed too, so one call also clears any dead slots it
                    // passes.
                    if ((tweenObjectList[a] == null) || (tweenObjectList[a].SceneObject == sceneObject))
                    {
                        cont = true;
                        RemoveTween(tweenObjectList[a]);
                        break;
                    }
                }
            }
        }

        public static void RemoveTween (GameObject sceneObject)
        {
            if (sceneObject == null)
                return;

            //Keep Looping Through List Until All Tweens Of object Removed
            bool cont = true;
            while (cont)
            {
                cont = false;

                //Loop through tweenings
                for (int a = 0; a < tweenObjectList.Count; a++)
                {
                    //Tween is dead/null
                    if ((tweenObjectList[a] == null) || (tweenObjectList[a].GetGameObject() == null))
                    {
                        cont = true;
                        RemoveTween(tweenObjectList[a]);
                        break;
                    }

                    //Tween found
                    if (tweenObjectList[a].GetGameObject() == sceneObject)
                    {
                        cont = true;
                        RemoveTween(tweenObjectList[a]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        public static void Update ()
        {
            // Overwritten for each tween below; this first read only matters when the list is
            // empty.
            double currTime = gtTimer.CurrentGameTime;

            //Loop through tweenings
            gtTweenObject tweenObj = null;
            for (int a = 0; a < tweenObjectList.Count; a++)
            {
                tweenObj = tweenObjectList[a];
                // Each tween reads its own clock, either game time or fixed game time, chosen per
                // tween.
                currTime = gtTimer.CurrentGameTime;

                if (tweenObj.UseFixedUpdateTime)
                    currTime = gtTimer.CurrentFixedGameTime;

                // A true result means the tween's object was destroyed. Returning right after the
                // removal skips the other tweens and the completion pass until the next Update.
                if (tweenObj.HandleTween(currTime))
                {
                    //Was destroyed, remove from list now
                    RemoveTween(tweenObj);
                    return;
                }
            }

            //Complete/Remove tween in separate loop so script progress info isn't deleted.
            bool removedTween = true;
            while (removedTween)
            {
                removedTween = false;

                for (int a = 0; a < tweenObjectList.Count; a++)
                {
                    tweenObj = tweenObjectList[a];
                    currTime = gtTimer.CurrentGameTime;

                    if (tweenObj.UseFixedUpdateTime)
                        currTime = gtTimer.CurrentFixedGameTime;

                    //Tween not finished so quit completion loop
                    if (currTime < tweenObj.EndTime && !tweenObj.IsDeadTween())
                        continue;

                    //Tween finished so remove/finish tween
                    RemoveTween(tweenObj);
                    tweenObj.Finish();
                    removedTween = true;
                    break; //Loop again and look for other completed tweens.
                }
            }
        }

        //Remove tween object from list and clean up
        static void RemoveTween (gtTweenObject tweenObject)
        {
            tweenObjectList.Remove(tweenObject);
        }

        //On Destroy Removes tween objects based on IGtTweenable object
        //that has a tween.
        static void OnDestroy (gtEvent pEvent)
        {
            RemoveTween(pEvent.Target);
        }
    }  // end gtTweener class
} // end pellaNo namespace
