// Stand-in for UnityEngine.Camera (Camera.main = the first active, enabled camera tagged "MainCamera").
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> s_Active = new List<Camera>();

        public float depth;
        public bool orthographic = true;
        public float orthographicSize = 1f;
        public float fieldOfView = 60f;
        public int cullingMask = -1;

        public static Camera main
        {
            get
            {
                foreach (Camera c in s_Active)
                {
                    if (!c.IsNull() && c.gameObject.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public static Camera[] allCameras { get { return s_Active.ToArray(); } }

        public static int allCamerasCount { get { return s_Active.Count; } }

        internal void Register(bool on)
        {
            s_Active.Remove(this);
            if (on) s_Active.Add(this);
        }

        internal static void Reset() { s_Active.Clear(); }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
    }
}
