// Stand-in for UnityEngine.Camera (Camera.main = the first active, enabled camera tagged "MainCamera") and Animator.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> s_Active = new List<Camera>();

        public static Camera main
        {
            get { return s_Active.Find(c => !c.IsNull() && c.gameObject.tag == "MainCamera"); }
        }

        internal void Register(bool on)
        {
            s_Active.Remove(this);
            if (on) s_Active.Add(this);
        }

        internal static void Reset() { s_Active.Clear(); }
    }

    public class Animator : Behaviour
    {
    }
}
