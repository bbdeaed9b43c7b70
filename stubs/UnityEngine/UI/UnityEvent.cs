// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with its runtime listeners and
// the persistent calls a prefab wires (target object, method name, optional fixed argument), invoked
// for real.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    /// <summary>
    /// A call wired in a prefab: the method of that name on the target, with the fixed argument when
    /// one is given, else with the event's own arguments when it takes them, else with none.
    /// </summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public bool hasArgument;
        public object argument;

        internal void Invoke(object[] eventArgs)
        {
            if (target == null || string.IsNullOrEmpty(methodName))
            {
                return;
            }
            MethodInfo[] candidates = target.GetType()
                .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == methodName).ToArray();
            object[] args = null;
            MethodInfo method = null;
            if (hasArgument)
            {
                // Takes the first one-parameter overload of that name and converts the fixed
                // argument to its type; Unity picks the overload by the stored argument type.
                method = candidates.FirstOrDefault(m => m.GetParameters().Length == 1);
                if (method != null)
                {
                    args = new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
                }
            }
            else
            {
                method = candidates.FirstOrDefault(m => m.GetParameters().Length == eventArgs.Length && eventArgs.Length > 0
                    && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(eventArgs.Select(a => a?.GetType() ?? typeof(object)), new AssignableComparer()));
                if (method != null)
                {
                    args = eventArgs;
                }
                else
                {
                    method = candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
                }
            }
            if (method == null)
            {
                Debug.LogError("Invalid method " + methodName + " on " + target.GetType().FullName + " for a UnityEvent call");
                return;
            }
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, System.Convert.ToInt32(value));
            }
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private class AssignableComparer : IEqualityComparer<Type>
        {
            public bool Equals(Type parameter, Type argument)
            {
                return parameter.IsAssignableFrom(argument) || (argument == typeof(object) && !parameter.IsValueType);
            }

            public int GetHashCode(Type type)
            {
                return 0;
            }
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField]
        internal List<PersistentCall> persistentCalls = new List<PersistentCall>();
        private readonly List<Delegate> listeners = new List<Delegate>();

        /// <summary>Stand-in only: adds a call as a prefab wires it (see PersistentCall).</summary>
        internal void AddPersistentCall(Object target, string methodName, bool hasArgument, object argument)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, hasArgument = hasArgument, argument = argument });
        }

        protected void AddDelegate(Delegate listener)
        {
            if (listener != null)
            {
                listeners.Add(listener);
            }
        }

        /// <summary>Persistent calls first, then the runtime listeners, as Unity does.</summary>
        protected void InvokeAll(params object[] args)
        {
            foreach (PersistentCall call in persistentCalls.ToList())
            {
                call.Invoke(args);
            }
            foreach (Delegate listener in listeners.ToList())
            {
                try
                {
                    listener.DynamicInvoke(args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        /// <summary>
        /// Listeners can only be added: there is no RemoveListener or RemoveAllListeners as in
        /// Unity.
        /// </summary>
        public void AddListener(UnityAction call)
        {
            AddDelegate(call);
        }

        public void Invoke()
        {
            InvokeAll();
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        /// <summary>
        /// No AddListener here, unlike Unity's UnityEvent&lt;T0&gt;, so from outside only
        /// persistent calls can reach a handler.
        /// </summary>
        public void Invoke(T0 arg0)
        {
            InvokeAll(arg0);
        }
    }

    /// <summary>
    /// No Invoke or AddListener, unlike Unity's two- and three-argument events.
    /// </summary>
    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
    {
    }
}
