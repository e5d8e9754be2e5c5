// Stand-in for the Unity engine's Input and Camera: a single pointer as mouse button 0, keys the
// host types, and an orthographic camera's screen and viewport maths.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        private static bool held, down, up;
        private static bool pendingPress, pendingRelease;
        private static Vector2 pointer, pendingPointer;
        private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition
        {
            get { return pointer; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetMouseButton(int button)
        {
            // Buttons other than 0 always read false here, while Unity also tracks the right and
            // middle buttons.
            return button == 0 && held;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        #region Host-facing (stand-in only): each takes effect at the next Engine.Step
        public static void Press(Vector2 position)
        {
            pendingPointer = position;
            pendingPress = true;
        }

        public static void Move(Vector2 position)
        {
            pendingPointer = position;
        }

        public static void Release()
        {
            pendingRelease = true;
        }

        public static void PressKey(KeyCode key)
        {
            pendingKeys.Add(key);
        }
        #endregion

        internal static void BeginFrame()
        {
            pointer = pendingPointer;
            down = pendingPress;
            up = pendingRelease;
            held = (held || pendingPress) && !pendingRelease;
            pendingPress = pendingRelease = false;
            keysUp.Clear();
            keysUp.UnionWith(pendingKeys);
            pendingKeys.Clear();
        }

        internal static void Reset()
        {
            held = down = up = pendingPress = pendingRelease = false;
            pointer = pendingPointer = Vector2.zero;
            keysUp.Clear();
            pendingKeys.Clear();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                return Engine.objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera")
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        // Orthographic: the view is 2 × orthographicSize high and as wide as the screen's aspect.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 c = transform.position;
            // The given z passes through as the world z, and the camera's rotation is ignored. In
            // Unity, z is a distance from the camera along its view direction.
            return new Vector3(c.x + (position.x * 2 - 1) * halfWidth, c.y + (position.y * 2 - 1) * halfHeight, position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }
    }
}
