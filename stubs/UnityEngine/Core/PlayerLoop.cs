// Stand-in only (not a Unity API): the player's scene registry and frame loop, which send the
// lifecycle messages (Awake, OnEnable, Start, Update, LateUpdate, OnGUI, OnDisable, OnDestroy) as Unity does,
// step 2D physics and run coroutines, Invoke timers and Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        internal class InvokeTimer
        {
            public MonoBehaviour owner;
            public string methodName;
            public float due;
        }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeTimer> invokes = new List<InvokeTimer>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        internal static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.destroyed && b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // Physics advances once per frame by the frame's deltaTime, and no FixedUpdate is
            // sent, while Unity steps physics in fixed steps of Time.fixedDeltaTime, zero or more
            // times a frame, with FixedUpdate before each step.
            Physics2DWorld.Step(deltaTime);
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "Update");
            }
            RunCoroutines(false);
            foreach (InvokeTimer timer in invokes.ToList())
            {
                if (!invokes.Contains(timer) || Time.time < timer.due) continue;
                invokes.Remove(timer);
                Invoke(timer.owner, timer.methodName, null);
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                // OnGUI is sent once per frame here, while Unity calls it once per GUI event, so
                // it usually runs several times a frame (layout, repaint and input events).
                if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "OnGUI");
            }
            RunCoroutines(true);
            foreach (KeyValuePair<Object, float> pending in pendingDestroy.ToList())
            {
                if (Time.time < pending.Value) continue;
                pendingDestroy.Remove(pending);
                DestroyNow(pending.Key);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject go in gameObjects.ToList())
            {
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            }
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
        }

        /// <summary>A method by name on the object's class or its bases, private ones too, taking at most one argument.</summary>
        private static MethodInfo FindMethod(Type type, string name)
        {
            Tuple<Type, string> key = Tuple.Create(type, name);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            }
            methods[key] = found;
            return found;
        }

        internal static bool HasMethod(MonoBehaviour target, string name)
        {
            return FindMethod(target.GetType(), name) != null;
        }

        /// <summary>Calls the method with the value when it takes one; exceptions are logged, as Unity does.</summary>
        internal static object Invoke(MonoBehaviour target, string name, object value)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        /// <summary>A lifecycle message; one that returns IEnumerator (IEnumerator Start) runs as a coroutine.</summary>
        private static void Call(MonoBehaviour target, string name)
        {
            if (Invoke(target, name, null) is IEnumerator routine) StartCoroutine(target, routine);
        }

        internal static bool SendMessage(GameObject target, string name, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (!HasMethod(b, name)) continue;
                received = true;
                Invoke(b, name, value);
            }
            return received;
        }

        internal static void ComponentAdded(Component component)
        {
            MonoBehaviour b = component as MonoBehaviour;
            if (b == null || component.gameObject.isAsset) return;
            behaviours.Add(b);
            if (!b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }

        /// <summary>Raises Awake/OnEnable or OnDisable below an object whose activeInHierarchy changed.</summary>
        internal static void ActivityChanged(GameObject go, bool wasActive)
        {
            bool active = go.activeInHierarchy;
            if (active == wasActive || go.isAsset) return;
            foreach (Transform t in go.transform.SelfAndDescendants().ToList())
            {
                // only objects whose own activity follows go's: every object between them is active itself
                bool follows = true;
                for (Transform p = t; p != go.transform; p = p.parent) follows &= p.gameObject.activeSelf;
                if (!follows) continue;
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (active)
                    {
                        if (!b.awoken)
                        {
                            b.awoken = true;
                            Call(b, "Awake");
                        }
                        if (b.enabled) Call(b, "OnEnable");
                    }
                    else
                    {
                        if (b.enabled && b.awoken) Call(b, "OnDisable");
                        StopCoroutines(c => c.owner == b);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            MonoBehaviour b = behaviour as MonoBehaviour;
            if (b == null || !b.awoken || !b.gameObject.activeInHierarchy) return;
            Call(b, b.enabled ? "OnEnable" : "OnDisable");
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                List<Transform> all = go.transform.SelfAndDescendants().ToList();
                if (go.activeInHierarchy && !go.isAsset)
                {
                    foreach (MonoBehaviour b in all.SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
                    {
                        if (b.enabled && b.awoken && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    }
                }
                foreach (Transform t in all)
                {
                    foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c, false);
                    t.gameObject.destroyed = true;
                    gameObjects.Remove(t.gameObject);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                DestroyComponent(c, true);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c, bool disable)
        {
            if (c is MonoBehaviour b)
            {
                if (disable && b.awoken && b.isActiveAndEnabled) Call(b, "OnDisable");
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
                invokes.RemoveAll(i => i.owner == b);
                StopCoroutines(r => r.owner == b);
            }
            c.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { owner = owner };
            coroutine.stack.Push(routine);
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.Where(c => match(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                bool ready;
                if (c.waitFor is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame || Time.frameCount <= c.waitFrame) ready = false;
                else if (c.waitFor is WaitForSeconds) ready = Time.time >= c.wakeTime;
                else if (c.waitFor is Coroutine awaited) ready = awaited.done;
                else ready = true;
                if (ready) Advance(c);
            }
        }

        /// <summary>Steps the top enumerator until it waits; a yielded IEnumerator runs nested at once.</summary>
        private static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitFor = current;
                c.waitFrame = Time.frameCount;
                if (current is WaitForSeconds wait) c.wakeTime = Time.time + wait.seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }
    }
}
