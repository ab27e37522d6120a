// Stands in for the Unity engine's UI Text (namespace UnityEngine.UI): holds its string and font
// settings; its preferred size is worked out from the string, as no font is rasterised here.
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// Setters dirty the graphic only on a real change, and each vertex refresh repopulates the
    /// cached generator at the rect's size.
    /// </summary>
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private float m_LineSpacing = 1.0f;

        private TextGenerator m_TextCache;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (m_Text == value)
                    return;
                m_Text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public Font font
        {
            get { return m_Font; }
            set
            {
                if (m_Font == value)
                    return;
                m_Font = value;
                SetAllDirty();
            }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set
            {
                if (m_FontSize == value)
                    return;
                m_FontSize = value;
                SetAllDirty();
            }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set
            {
                if (m_FontStyle == value)
                    return;
                m_FontStyle = value;
                SetAllDirty();
            }
        }

        public TextAnchor alignment
        {
            get { return m_Alignment; }
            set
            {
                if (m_Alignment == value)
                    return;
                m_Alignment = value;
                SetAllDirty();
            }
        }

        public bool supportRichText
        {
            get { return m_RichText; }
            set
            {
                if (m_RichText == value)
                    return;
                m_RichText = value;
                SetAllDirty();
            }
        }

        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (m_TextCache == null)
                    m_TextCache = new TextGenerator();
                return m_TextCache;
            }
        }

        // The layout the text is drawn with is made again whenever the text or its look changes.
        public override void SetVerticesDirty()
        {
            base.SetVerticesDirty();
            RectTransform rt = rectTransform;
            cachedTextGenerator.Populate(m_Text, GetGenerationSettings(rt != null ? rt.rect.size : Vector2.zero));
        }

        public void FontTextureChanged()
        {
            SetAllDirty();
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            // Sets only these fields; Unity's Text also fills pivot, scale factor, overflow and
            // best-fit settings, which stay at their defaults here.
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.font = m_Font;
            settings.fontSize = m_FontSize;
            settings.fontStyle = m_FontStyle;
            settings.textAnchor = m_Alignment;
            settings.richText = m_RichText;
            settings.lineSpacing = m_LineSpacing;
            settings.color = color;
            return settings;
        }

        // The widest line at half an em a character; markup tags take no room when rich text is on.
        public virtual float preferredWidth
        {
            get
            {
                float widest = 0;
                foreach (string line in VisibleText().Split('\n'))
                    widest = Math.Max(widest, line.Length * m_FontSize * 0.5f);
                return widest;
            }
        }

        // One line height per line, lines wrapping at the width of the text's own rect.
        public virtual float preferredHeight
        {
            get
            {
                float width = rectTransform != null ? rectTransform.rect.width : 0;
                int lines = 0;
                foreach (string line in VisibleText().Split('\n'))
                {
                    float w = line.Length * m_FontSize * 0.5f;
                    // Example: at size 20, a 30-character line is 300 wide, so a 100-wide rect
                    // counts it as 3 lines and the height is 3 × 20 × spacing. Unity measures with
                    // the font's line height instead.
                    lines += width > 0 && w > width ? (int)Math.Ceiling(w / width) : 1;
                }
                return lines * m_FontSize * m_LineSpacing;
            }
        }

        private string VisibleText()
        {
            if (!m_RichText || m_Text.IndexOf('<') < 0)
                return m_Text;
            return System.Text.RegularExpressions.Regex.Replace(m_Text, "</?(b|i|size|color|material|quad)(=[^>]*)?>", string.Empty);
        }
    }
}
