// Stand-in for the Unity engine, written for this build: the host's side, the frame loop, input and what the screen shows.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public class Item
        {
            public string Kind;
            public Rect Rect;
            public string Text;

            public override string ToString()
            {
                return Kind + " \"" + Text + "\" " + Rect;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> tapped = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly List<Touch> pendingTouches = new List<Touch>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static Vector2? pendingClick;
        internal static Vector2? click;

        public static readonly List<Item> Drawn = new List<Item>();

        public static void Hold(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        public static void Tap(KeyCode key)
        {
            tapped.Add(key);
        }

        public static void Touch(Vector2 position, TouchPhase phase, int fingerId)
        {
            pendingTouches.Add(new Touch { position = position, phase = phase, fingerId = fingerId });
        }

        public static void Click(float x, float y)
        {
            pendingClick = new Vector2(x, y);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            keys.Clear();
            keys.UnionWith(held);
            keys.UnionWith(tapped);
            keysDown.Clear();
            keysDown.UnionWith(pressed);
            keysDown.UnionWith(tapped);
            pressed.Clear();
            tapped.Clear();
            touches.Clear();
            touches.AddRange(pendingTouches);
            pendingTouches.Clear();
            click = pendingClick;
            pendingClick = null;
            Time.Advance();

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour)
                    {
                        scripts.Add((MonoBehaviour)c);
                    }
                }
            }
            foreach (MonoBehaviour b in scripts)
            {
                if (Runs(b) && b.awoken && !b.started)
                {
                    b.started = true;
                    // An IEnumerator Start is only called here, so its body never runs; Unity runs
                    // it as a coroutine.
                    Call(b, "Start");
                }
            }
            // Each frame runs only Update, LateUpdate and one OnGUI pass with a Repaint event.
            // Unity also calls FixedUpdate, and calls OnGUI several times per frame, for Layout
            // and input events as well.
            foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
            {
                if (message == "OnGUI")
                {
                    Drawn.Clear();
                    Event.current.type = EventType.Repaint;
                    GUI.depth = 0;
                    GUI.color = Color.white;
                }
                foreach (MonoBehaviour b in scripts)
                {
                    if (Runs(b) && b.started)
                    {
                        Call(b, message);
                    }
                }
            }
            foreach (Object o in pendingDestroy.ToArray())
            {
                DestroyNow(o);
            }
            pendingDestroy.Clear();
            SceneManager.FinishLoad();
        }

        static bool Runs(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                // Objects are only marked destroyed, without OnDisable or OnDestroy, whereas Unity
                // sends both to the objects it unloads with a scene.
                go.destroyed = true;
            }
            objects.Clear();
            pendingDestroy.Clear();
            held.Clear();
            pressed.Clear();
            tapped.Clear();
            keys.Clear();
            keysDown.Clear();
            pendingTouches.Clear();
            touches.Clear();
            pendingClick = null;
            click = null;
            Drawn.Clear();
            Time.Reset();
            Screen.SetResolution(1920, 1080, false);
            SceneManager.Reset();
            PlayerPrefs.Forget();
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                Call(b, "OnEnable");
            }
        }

        internal static void Call(Behaviour b, string message)
        {
            if (b is MonoBehaviour)
            {
                Messages.Invoke(b, Messages.Find(b.GetType(), message, null, false), null);
            }
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.destroyed)
                {
                    continue;
                }
                if (nowActive)
                {
                    Wake(b);
                }
                else if (b.awoken && b.enabled)
                {
                    Call(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.Children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    ActivationChanged(child.gameObject, nowActive);
                }
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = (Component)o;
                RemoveComponent(c);
                c.owner.components.Remove(c);
                return;
            }
            foreach (Transform child in go.transform.Children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component c in go.components.ToArray())
            {
                RemoveComponent(c);
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.Children.Remove(go.transform);
            }
            objects.Remove(go);
            go.destroyed = true;
        }

        static void RemoveComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "OnDisable");
                }
                Call(b, "OnDestroy");
            }
            c.destroyed = true;
        }
    }
}
