// Stand-in for Unity's UI, its events and TextMeshPro: buttons, images, sliders, canvas groups and
// texts with only the members the game calls. A text change on screen is printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (var listener in listeners.ToList())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable = true;
        public float alpha = 1f;
    }

    public class Selectable : Behaviour
    {
        public Graphic targetGraphic;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// A canvas group on the object or above it that is not interactable blocks the click.
        /// </summary>
        internal void Click()
        {
            // Any enabled non-interactable group up to the root blocks here; in Unity a group with
            // ignoreParentGroups set stops the search, a setting this stub lacks.
            for (var t = transform; t != null; t = t.parent)
            {
                if (t.gameObject.components.OfType<CanvasGroup>().Any(g => g.enabled && !g.interactable))
                {
                    return;
                }
            }
            if (gameObject.activeInHierarchy && enabled)
            {
                onClick.Invoke();
            }
        }
    }

    public class Slider : Selectable
    {
        public float maxValue = 1f;
        private float sliderValue;

        /// <summary>
        /// The lower bound is fixed at 0 and no event fires; Unity clamps to minValue and invokes
        /// onValueChanged on a change.
        /// </summary>
        public float value { get { return sliderValue; } set { sliderValue = System.Math.Max(0f, System.Math.Min(maxValue, value)); } }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        private string shownText = "";
        public float fontSize = 36f;

        public string text
        {
            get { return shownText; }
            set
            {
                if (value != shownText && gameObject.activeInHierarchy)
                {
                    UnityEngine.Engine.Print("text " + name + ": " + value);
                }
                shownText = value;
            }
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
