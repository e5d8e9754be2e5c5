// Stand-in for Unity's UI, event system, UnityEvent, SceneManager and TextMeshPro: graphics that
// hold what they show, raycasts over screen-pixel rects, and button clicks from the pointer.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    /// <summary>
    /// Imitates Unity's UI. Graphics only hold what they would show and nothing is drawn. A pointer
    /// press and release are matched to a Button by raycasting through the GraphicRaycaster
    /// canvases in the order Engine created them, with later hierarchy siblings on top, and not by
    /// Unity's sort order. LoadScene runs a builder that the host registered.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }

        internal UnityEvent Copy()
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType(), true);
            copy.listeners.AddRange(listeners);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class GraphicRaycaster : MonoBehaviour
    {
        // The active graphics under this canvas that are raycast targets, not under a CanvasGroup
        // that lets rays through, whose rect holds the point; the topmost first.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            List<RaycastResult> hits = new List<RaycastResult>();
            Collect(transform, eventData.position, hits);
            hits.Reverse();
            resultAppendList.AddRange(hits);
        }

        private static void Collect(Transform t, Vector2 point, List<RaycastResult> hits)
        {
            GameObject go = t.gameObject;
            if (!go.activeInHierarchy)
            {
                return;
            }
            CanvasGroup group = go.GetComponent<CanvasGroup>();
            if (group != null && !group.blocksRaycasts)
            {
                return;
            }
            Graphic g = go.GetComponent<Graphic>();
            if (g != null && g.enabled && g.raycastTarget && t is RectTransform rt)
            {
                // The hit rect is centred on the transform's position and sized by sizeDelta
                // alone, ignoring pivot, anchors and scale, which Unity's rect test takes into
                // account.
                Vector2 half = rt.sizeDelta / 2;
                Vector2 p = rt.position;
                if (Math.Abs(point.x - p.x) <= half.x && Math.Abs(point.y - p.y) <= half.y)
                {
                    hits.Add(new RaycastResult { gameObject = go });
                }
            }
            foreach (Transform child in t.children.ToArray())
            {
                Collect(child, point, hits);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        private UI.Button pressed;

        private void Awake()
        {
            current = this;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                UI.GraphicRaycaster raycaster = go.GetComponent<UI.GraphicRaycaster>();
                if (raycaster != null && go.activeInHierarchy)
                {
                    raycaster.Raycast(eventData, raycastResults);
                }
            }
        }

        // A press and a release on the same interactable button invoke its onClick.
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                pressed = ButtonUnderPointer();
            }
            if (Input.GetMouseButtonUp(0))
            {
                UI.Button released = ButtonUnderPointer();
                if (released != null && released == pressed && released.interactable)
                {
                    released.onClick.Invoke();
                }
                pressed = null;
            }
        }

        private UI.Button ButtonUnderPointer()
        {
            List<RaycastResult> results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            if (results.Count == 0)
            {
                return null;
            }
            for (Transform t = results[0].gameObject.transform; t != null; t = t.parent)
            {
                UI.Button button = t.GetComponent<UI.Button>();
                if (button != null)
                {
                    return button;
                }
            }
            return null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pending;

        // Destroys every object not kept by DontDestroyOnLoad and runs the scene's builder; called
        // during a frame, it happens when that frame ends.
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!Engine.stepping)
            {
                LoadPending();
            }
        }

        /// <summary>
        /// Host-facing (stand-in only): registers the code that builds a scene.
        /// </summary>
        public static void Add(string sceneName, Action builder)
        {
            builders[sceneName] = builder;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            string name = pending;
            pending = null;
            Engine.UnloadScene();
            // A scene name with no registered builder throws KeyNotFoundException here, unlike
            // Unity, which logs an error and loads nothing.
            builders[name]();
        }

        internal static void Reset()
        {
            builders.Clear();
            pending = null;
        }
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshPro : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }
}
