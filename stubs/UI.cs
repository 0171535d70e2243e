// Engine stand-in: UnityEngine.UI graphics, text, images, scroll rects and input fields (plain: keeps state, renders nothing)
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps UI state only; unlike Unity's UI, nothing here is drawn or laid out.
    /// </summary>
    public abstract class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
    }

    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
        public Graphic placeholder { get; set; }
    }
}
