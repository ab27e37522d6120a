using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controller and adapter for the PivotOffsetView.prefab.
/// </summary>
public class PivotOffsetView : MonoBehaviour
{
    /// <summary>
    /// An offset direction type from the buttons in the editor
    /// </summary>
    public enum PivotButtonDirection
    {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3
    }

    /// <summary>
    /// A generic event for when the offset button is clicked/tapped
    /// </summary>
    public event Action<PivotButtonDirection,  float> OffsetBtnClicked;

    //// General ////

    /// <summary>
    /// The display name for the character (male,female,etc)
    /// </summary>
    public string ElementName
    {
        get { return ElementNameTxt.text; }
        set { ElementNameTxt.text = value; }
    }

    /// <summary>
    /// The integer index of the character to modify
    /// </summary>
    public int ElementIndex { get; set; }

    //// Buttons ////

    public Button UpBtn;
    public Button DownBtn;
    public Button LeftBtn;
    public Button RightBtn;
    

    public Button CloseBtn;

    /// <summary>
    /// Event fired when the opens up the shortcut view
    /// </summary>
    public Action ShortcutPivotsClicked;

    /// <summary>
    /// Adapeter button
    /// </summary>
    public Button ShortcutPivotsBtn;

    /// <summary>
    /// Event fired when the user wants to poen up the shortcut view
    /// </summary>
    public Action ShortcutAnimationClicked;

    /// <summary>
    /// Adapter member for the shortcut
    /// </summary>
    public Button ShortcutAnimsBtn;

    /// <summary>
    /// The button for clothes opacity toggle
    /// </summary>
    public Button ClothesOpacityBtn;

    /// <summary>
    /// The play animation button
    /// </summary>
    public Button PlayAnimButton;

    /// <summary>
    /// A button used to trigger the changes in the skin opacity
    /// </summary>
    public Button SkinOpacityBtn;
    
    //// Inputs ////

    public InputField OffsetAmount;
    public InputField PlayAnim;
    public Text ElementNameTxt;

    /// <summary>
    /// A generic event for when a user invokes a play animation event
    /// </summary>
    public Action<string> PlayAnimClicked;

    //// Unity Specifics ////

    private void Awake()
    {
        // Each direction button forwards a fixed direction; the amount is read from OffsetAmount
        // at click time.
        UpBtn.onClick.AddListener(() =>
        {

            FireOffsetBtnClicked(PivotButtonDirection.Up);

        });

        DownBtn.onClick.AddListener(() =>
        {

            FireOffsetBtnClicked(PivotButtonDirection.Down);

        });

        LeftBtn.onClick.AddListener(() =>
        {

            FireOffsetBtnClicked(PivotButtonDirection.Left);

        });

        RightBtn.onClick.AddListener(() =>
        {

            FireOffsetBtnClicked(PivotButtonDirection.Right);

        });
        
        // The opacity buttons are only wired when a TestOpacityController exists in the scene;
        // otherwise they do nothing.
        var optController = FindObjectOfType<TestOpacityController>();
        if (optController != null)
        {
            ClothesOpacityBtn.onClick.AddListener(optController.ToggleClothesOpacity);
            SkinOpacityBtn.onClick.AddListener(optController.ToggleSkinOpacity);
        }

        if (ShortcutPivotsBtn != null)
        {
            ShortcutPivotsBtn.onClick.AddListener(ShortcutPivotBtnClicked);
        }

        if (ShortcutAnimsBtn != null)
        {
            ShortcutAnimsBtn.onClick.AddListener(ShortcutAnimationBtnClicked);
        }

        // This seeds the step size so the first arrow press moves by one unit without typing.
        OffsetAmount.text = "1";

        PlayAnimButton.onClick.AddListener(() =>
        {

            Safe.FireAction(PlayAnimClicked, PlayAnim.text);

        });
    }

    /// <summary>
    /// The arrow keys reuse the buttons' onClick, so keyboard and taps share the same listeners and
    /// modifiers.
    /// </summary>
    private void Update()
    {
        // Arrow key manipulation
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {

            UpBtn.onClick.Invoke();

        }

        if (Input.GetKeyDown(KeyCode.DownArrow))
        {

            DownBtn.onClick.Invoke();

        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {

            LeftBtn.onClick.Invoke();

        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {

            RightBtn.onClick.Invoke();

        }
    }

    //// Event Logic //// 

    private void FireOffsetBtnClicked(PivotButtonDirection direction)
    {
        // Nothing is raised when there are no subscribers or OffsetAmount doesn't parse as a
        // float, including when it is empty.
        if (OffsetBtnClicked != null)
        {
            float amount;
            if (float.TryParse(OffsetAmount.text, out amount))
            {
                // Left Shift takes priority over Left Alt. For example, an amount of 1 becomes 5
                // with Shift held, or 0.2 with Alt held.
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    amount *= 5f;
                }
                else if (Input.GetKey(KeyCode.LeftAlt))
                {
                    amount /= 5f;
                }

                OffsetBtnClicked(direction, amount);
            }
        }
    }

    private void ShortcutPivotBtnClicked()
    {
        if (ShortcutPivotsClicked != null)
        {
            ShortcutPivotsClicked();
        }
    }

    private void ShortcutAnimationBtnClicked()
    {
        if (ShortcutAnimationClicked != null)
        {
            ShortcutAnimationClicked();
        }
    }
}
