// Stands in for the Unity engine's UI graphics (namespace UnityEngine.UI): Graphic, MaskableGraphic,
// Image and RawImage hold what they would draw (color, sprite, texture, fill); nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] protected Material m_Material;

        [System.NonSerialized] private UnityAction m_OnDirtyLayoutCallback;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value)
                    return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        static Material s_DefaultUI;

        // The material a graphic draws with when none is assigned, shared by every graphic.
        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultUI == null)
                    s_DefaultUI = new Material(Shader.Find("UI/Default"));
                return s_DefaultUI;
            }
        }

        public virtual Material defaultMaterial
        {
            get { return defaultGraphicMaterial; }
        }

        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material == value)
                    return;
                // Unity also marks the material dirty at this point; this stub only stores it.
                m_Material = value;
            }
        }

        // With nothing assigned a graphic draws with no texture.
        public virtual Texture mainTexture
        {
            // Unity's Graphic gives its white texture here; this stub gives null.
            get { return null; }
        }

        public void RegisterDirtyLayoutCallback(UnityAction action)
        {
            m_OnDirtyLayoutCallback += action;
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
        }

        public virtual void SetLayoutDirty()
        {
            if (m_OnDirtyLayoutCallback != null)
                m_OnDirtyLayoutCallback();
        }

        // Nothing is drawn, so there is no mesh to rebuild.
        public virtual void SetVerticesDirty()
        {
        }

        // The vertices a graphic would draw; nothing asks for them here, as nothing is drawn.
        protected virtual void OnFillVBO(List<UIVertex> vbo)
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public enum OriginVertical
        {
            Bottom,
            Top
        }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1.0f;
        [SerializeField] private int m_FillOrigin;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite == value)
                    return;
                m_Sprite = value;
                SetAllDirty();
            }
        }

        // Kept between 0 and 1.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                float v = Math.Max(0f, Math.Min(value, 1f));
                if (m_FillAmount == v)
                    return;
                m_FillAmount = v;
                SetVerticesDirty();
            }
        }

        public int fillOrigin
        {
            get { return m_FillOrigin; }
            set
            {
                if (m_FillOrigin == value)
                    return;
                m_FillOrigin = value;
                SetVerticesDirty();
            }
        }

        public override Texture mainTexture
        {
            // With no sprite this gives null, where Unity gives the material's main texture when
            // it has one, else the white texture.
            get { return m_Sprite == null ? base.mainTexture : m_Sprite.texture; }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture == value)
                    return;
                m_Texture = value;
                SetVerticesDirty();
            }
        }

        public override Texture mainTexture
        {
            // With no texture this gives null; Unity falls back to the material's main texture,
            // then to the white texture.
            get { return m_Texture; }
        }
    }
}
