// Stand-in for the Unity engine's UI and events: only the members the scripts in src/ call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Toggle : Selectable { }

    public class CanvasRenderer
    {
        float alpha = 1;

        public void SetAlpha(float alpha) { this.alpha = alpha; }
        public float GetAlpha() { return alpha; }
    }

    public class Graphic : MonoBehaviour
    {
        public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();

        /// <summary>No frames are drawn here, so the renderer's alpha becomes the target at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { canvasRenderer.SetAlpha(alpha); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }
}
