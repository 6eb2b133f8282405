// Stand-in for the Unity engine's own part, which these machines lack: the scene and the frame
// loop that calls the scripts. The host (example/) lays out the scene and runs the frames.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal record Pending(MonoBehaviour target, string methodName, double due);

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();

        // Empties the scene, the clock, the keys and the pending calls, as a fresh start does.
        public static void LoadEmptyScene()
        {
            scene.Clear();
            destroyed.Clear();
            invokes.Clear();
            Time.now = 0;
            Input.held.Clear();
            Application.hasQuit = false;
        }

        // An object kept out of the scene, for Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        // One frame: Start, Update, the Invoke calls come due, LateUpdate, then the destroyed
        // objects leave the scene.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            var behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.enabled && b.started).ToList())
                behaviour.Call("Update");
            Pending due;
            while ((due = invokes.Where(i => i.due <= Time.now).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                invokes.Remove(due);
                due.target.Call(due.methodName);
            }
            foreach (var behaviour in behaviours.Where(b => b.enabled && b.started).ToList())
                behaviour.Call("LateUpdate");
            foreach (var obj in destroyed.ToList())
                Remove(obj);
            destroyed.Clear();
        }

        static void Remove(GameObject obj)
        {
            scene.Remove(obj);
            invokes.RemoveAll(i => i.target.gameObject == obj);
            foreach (var child in scene.Where(o => o.transform.parent == obj.transform).ToList())
                Remove(child);
        }
    }
}
