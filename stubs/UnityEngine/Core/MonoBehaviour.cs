// Stands in for UnityEngine.MonoBehaviour: coroutines, Invoke timers, print.
// The lifecycle messages themselves are sent by PlayerLoop.
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>Runs the routine up to its first yield now; logs an error on an inactive object, as Unity does.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            return PlayerLoop.StartCoroutine(this, (IEnumerator)PlayerLoop.Invoke(this, methodName, value));
        }

        /// <summary>Calls the method (found by name, private ones too) after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.InvokeTimer { owner = this, methodName = methodName, due = Time.time + time });
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
