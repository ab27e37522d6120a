/*
 * Ties together the fade images, loading indicator, canvas and error dialog used during a
 * transition. Awake hides every assigned image at zero alpha. Callers then fade through Alpha,
 * toggle the images with ImageActive and the indicator with TurnOnLoad and TurnOffLoad, and run
 * SetTips as a coroutine to rotate hint text while the indicator is active.
 */
using UnityEngine;
using System.Collections;
using pellaNo.UI;
using UnityEngine.UI;

namespace pellaNo.UI
{
	/// <summary>
	/// Used to attach a canvas, image, and loading object together for a proper transition
	/// </summary>
	public class gtTransitionObject : gtUIObject 
	{
        public gtImage[] images;
		public GameObject loadingObject;
		public gtCanvas canvas;
        public StarTransitionDialog DialogBox;
        private bool ErrorDialogUp = false;
        public Text hintText;
	    [HideInInspector]
        public string[] tipArray { get; set; }

		public override float Alpha
		{
			get
			{
                // The first image's alpha stands for all of them, since the setter gives every
                // image the same value.
                if (images.Length > 0 && images[0] != null)
				    return images[0].Alpha;
				
                return base.Alpha;
			}
			set
			{
                foreach (gtImage image in images)
                {
                    image.Alpha = value;
                }
			}
		}

        public bool ImageActive
        {
            get
            {
                // True as soon as any assigned image is active, so a mix of states reads as
                // active.
                foreach (gtImage image in images)
                {
                    if (image && image.gameObject.activeSelf)
                    {
                        return (true);
                    }
                }
                return (false);
            }
            set
            {
                foreach (gtImage image in images)
                {
                    if (image)
                    {
                        image.gameObject.SetActive(value);
                    }
                }
            }
        }

		public void Awake()
		{
            foreach (gtImage image in images)
            {
                if (image)
                {
                    // Start runs the image's Init first so its Image component is cached before
                    // Alpha is set; otherwise the alpha write would be skipped.
                    image.Start();
                    image.Alpha = 0.0f;
                    image.gameObject.SetActive(false);
                }
            }

		    if (canvas)
		    {
		        canvas.Start();
		    }
			// Tips are cleared on wake, so SetTips does nothing until tipArray is assigned again.
			tipArray = null;
		}

        public void ShowErrorDialog(string title, string main, string btnText, StarDialogManager.ButtonClicked btnCallback, object btnCallbackData)
        {
            DialogBox.Title.text = title;
            DialogBox.mainText.text = main;
            DialogBox.BtnText.text = btnText;
            DialogBox.BtnCallBack = btnCallback;

            DialogBox.BoxAnimator.SetTrigger("show");
            ErrorDialogUp = true;
        }

        public void HideErrorDialog()
        {
            ErrorDialogUp = false;
            DialogBox.BoxAnimator.SetTrigger("hide");
        }

        public bool IsErrorDialogUp()
        {
            return ErrorDialogUp;
        }

		public void TurnOffLoad()
		{
			if(loadingObject != null)
				loadingObject.SetActive(false);
		}

		public void TurnOnLoad()
		{
            if (loadingObject != null)
                loadingObject.SetActive(true);

		}

        public IEnumerator SetTips()
        {
            //no tip
            if (tipArray == null || tipArray.Length == 0)
                yield break;

            // show a random tip
            var index = UnityEngine.Random.Range(0, tipArray.Length);
            // Each pass shows the tip at index, then draws a different random index for the pass
            // five seconds later; with a single tip the same one repeats. For example, with three
            // tips and index 1, outIndex is redrawn until it is 0 or 2. The loop ends once
            // loadingObject is inactive at a check.
            while (loadingObject.activeSelf)
            {
                if (hintText != null)
                {
                    hintText.text = tipArray[index];
                }
                var outIndex = UnityEngine.Random.Range(0, tipArray.Length);
                while (index == outIndex && tipArray.Length != 1)
                {
                    outIndex = UnityEngine.Random.Range(0, tipArray.Length);
                }
                index = outIndex;
                yield return new WaitForSeconds(5.0f);
            }
        }
	}
}
