// Stands in for the Unity engine's UI InputField (namespace UnityEngine.UI): holds its text and edit
// state and raises onValueChange when the text changes and onEndEdit when editing ends. There is no
// keyboard here: a host or the code sets the text; selecting the field starts editing, deselecting
// it ends editing.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IPointerClickHandler
    {
        public enum CharacterValidation
        {
            None,
            Alphanumeric,
            Name,
            CustomValidator
        }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] private SubmitEvent m_EndEdit = new SubmitEvent();
        [SerializeField] private OnChangeEvent m_OnValueChange = new OnChangeEvent();
        /// <summary>
        /// The validation mode and this callback are only stored: with no typing here, no character
        /// ever passes through them, while Unity applies them to each typed character.
        /// </summary>
        private OnValidateInput m_OnValidateInput;

        private bool m_AllowInput;
        private int m_AnchorPos;
        private int m_FocusPos;

        // A new text is cut to characterLimit (when above 0), shown on textComponent and raises
        // onValueChange.
        public string text
        {
            get { return m_Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit)
                    value = value.Substring(0, m_CharacterLimit);
                if (m_Text == value)
                    return;
                m_Text = value;
                m_AnchorPos = Math.Min(m_AnchorPos, m_Text.Length);
                m_FocusPos = Math.Min(m_FocusPos, m_Text.Length);
                m_OnValueChange.Invoke(m_Text);
                UpdateLabel();
            }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set
            {
                m_TextComponent = value;
                UpdateLabel();
            }
        }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = Math.Max(0, value); }
        }

        public CharacterValidation characterValidation
        {
            get { return m_CharacterValidation; }
            set { m_CharacterValidation = value; }
        }

        public SubmitEvent onEndEdit
        {
            get { return m_EndEdit; }
            set { m_EndEdit = value; }
        }

        public OnChangeEvent onValueChange
        {
            get { return m_OnValueChange; }
            set { m_OnValueChange = value; }
        }

        public OnValidateInput onValidateInput
        {
            get { return m_OnValidateInput; }
            set { m_OnValidateInput = value; }
        }

        public bool isFocused
        {
            get { return m_AllowInput; }
        }

        public int selectionAnchorPosition
        {
            get { return m_AnchorPos; }
            set { m_AnchorPos = Math.Max(0, Math.Min(value, m_Text.Length)); }
        }

        public int selectionFocusPosition
        {
            get { return m_FocusPos; }
            set { m_FocusPos = Math.Max(0, Math.Min(value, m_Text.Length)); }
        }

        // Starts editing with the caret at the end, unless the field is inactive or not
        // interactable.
        public void ActivateInputField()
        {
            // Unity also requires a textComponent with a font and starts editing only in the next
            // LateUpdate; here editing starts at once.
            if (!IsActive() || !IsInteractable())
                return;
            m_AllowInput = true;
            // Unity selects the whole text on focus; here the caret goes to the end with nothing
            // selected.
            m_AnchorPos = m_FocusPos = m_Text.Length;
        }

        public void DeactivateInputField()
        {
            if (!m_AllowInput)
                return;
            m_AllowInput = false;
            m_EndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            ActivateInputField();
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = m_Text;
        }
    }
}
