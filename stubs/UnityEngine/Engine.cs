// Stand-in for the Unity engine: the host's side. It steps frames and sends the scripts their
// messages, copies objects, loads scenes, and holds the scene builders and prefabs.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static string levelToLoad;
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        public static void Reset()
        {
            objects.Clear();
            prefabs.Clear();
            destroyQueue.Clear();
            touching.Clear();
            levelToLoad = Application.loadedLevelName = null;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Input.mousePosition = Vector3.zero;
            Input.mousePressed = false;
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Screen.width = 800;
            Screen.height = 600;
        }

        public static void AddPrefab(string path, GameObject prefab) => prefabs[path] = Unlist(prefab);

        // Takes an object and its children out of the frame.
        internal static GameObject Unlist(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform child in g.transform.children) Unlist(child.gameObject);
            return g;
        }

        // Every object not kept by DontDestroyOnLoad goes, and the builder of that name makes the scene.
        public static void Load(string name)
        {
            foreach (GameObject g in objects)
                if (!Root(g).kept) g.destroyed = true;
            objects = objects.FindAll(g => !g.destroyed);
            Application.loadedLevelName = name;
            scenes[name]();
        }

        static GameObject Root(GameObject g) => g.transform.parent is null ? g : Root(g.transform.parent.gameObject);

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        static void Frame()
        {
            List<Behaviour> waking;
            // Awake runs at the start of the next frame for objects made since the last one, so a
            // copy returned by Copy is not yet awake, unlike Unity's Instantiate, which calls
            // Awake on an active object before it returns; the loop repeats so that objects made
            // during Awake also wake in this frame.
            while ((waking = Behaviours(b => !b.awoken)).Count > 0)
                foreach (Behaviour b in waking) { b.awoken = true; Send(b, "Awake"); }
            foreach (Behaviour b in Behaviours(b => b.awoken && b.enabled && !b.started)) { b.started = true; Send(b, "Start"); }
            if (Time.timeScale > 0)
            {
                // FixedUpdate goes out exactly once per frame while time runs, whereas Unity sends
                // it as many times as its fixed timestep fits into the frame, which can be none or
                // several.
                SendAll("FixedUpdate");
                Triggers();
            }
            SendAll("Update");
            SendAll("LateUpdate");
            Input.keysDown.Clear();
            foreach (Object o in destroyQueue) Remove(o);
            destroyQueue.Clear();
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                Load(name);
            }
        }

        static void Remove(Object o)
        {
            if (o is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            else if (o is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                Kill(g);
            }
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }

        static List<Behaviour> Behaviours(System.Func<Behaviour, bool> filter)
        {
            List<Behaviour> found = new List<Behaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Behaviour b && filter(b)) found.Add(b);
            return found;
        }

        static void SendAll(string message)
        {
            foreach (Behaviour b in Behaviours(b => b.started)) Send(b, message);
        }

        // Unity's message methods are found by name, private ones too. An exception is printed and
        // the frame goes on, as in the engine.
        static void Send(Behaviour b, string message, Collider other = null)
        {
            if (!b.gameObject.activeInHierarchy || !b.enabled && message != "Awake") return;
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
                methods[(b.GetType(), message)] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new object[] { other });
            }
            catch (TargetInvocationException e)
            {
                System.Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        internal static List<BoxCollider> ActiveColliders()
        {
            List<BoxCollider> found = new List<BoxCollider>();
            foreach (GameObject g in objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is BoxCollider box) found.Add(box);
            return found;
        }

        // Overlapping boxes of two objects: OnTriggerEnter on the first step, OnTriggerStay on each step.
        static void Triggers()
        {
            // Any two overlapping boxes on different objects trigger, with no Rigidbody or trigger
            // flag needed, unlike Unity. A pair that parts just drops out of touching, because
            // OnTriggerExit is never sent.
            List<BoxCollider> boxes = ActiveColliders();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Tell(a, b, "OnTriggerEnter");
                        Tell(b, a, "OnTriggerEnter");
                    }
                    Tell(a, b, "OnTriggerStay");
                    Tell(b, a, "OnTriggerStay");
                }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
        }

        // Tells the behaviours of one collider's object about the other collider.
        static void Tell(BoxCollider to, BoxCollider other, string message)
        {
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is Behaviour behaviour && behaviour.started) Send(behaviour, message, other);
        }

        // Copies an object with its children and components; references to parts of the original
        // point to the matching parts of the copy.
        internal static Object Copy(Object original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = CopyTree(root, copies);
            foreach (Object o in copies.Values) Relink(o, copies);
            copy.transform.parent = null;
            copy.name = root.name + "(Clone)";
            copy.kept = false;
            return copies[original];
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = (GameObject)original.CloneFields();
            copies[original] = copy;
            copy.components = new List<Component>();
            foreach (Component c in original.components)
            {
                Component k = (Component)c.CloneFields();
                copies[c] = k;
                copy.components.Add(k);
                if (k is Behaviour b) b.awoken = b.started = false;
                if (k is Transform t) t.children = new List<Transform>();
            }
            objects.Add(copy);
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copies);
                ((Transform)copies[original.transform]).children.Add((Transform)copies[child]);
            }
            return copy;
        }

        static void Relink(Object o, Dictionary<Object, Object> copies)
        {
            for (System.Type type = o.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(o);
                    if (value is Object target && copies.TryGetValue(target, out Object copy))
                        field.SetValue(o, copy);
                    else if (value is System.Array array)
                    {
                        System.Array clone = (System.Array)array.Clone();
                        for (int i = 0; i < clone.Length; i++)
                            if (clone.GetValue(i) is Object item && copies.TryGetValue(item, out Object itemCopy)) clone.SetValue(itemCopy, i);
                        field.SetValue(o, clone);
                    }
                }
        }
    }
}
