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
            return PlayerLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            return PlayerLoop.StartCoroutine(this, (IEnumerator)PlayerLoop.Invoke(this, methodName, value), methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            PlayerLoop.StopCoroutines(c => c.owner == this && c.routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            PlayerLoop.StopCoroutines(c => c == routine);
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.StopCoroutines(c => c.owner == this && c.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(c => c.owner == this);
        }

        /// <summary>Calls the method (found by name, private ones too) after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.InvokeTimer { owner = this, methodName = methodName, due = Time.time + time });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.InvokeTimer { owner = this, methodName = methodName, due = Time.time + time, repeatRate = repeatRate });
        }

        public void CancelInvoke()
        {
            PlayerLoop.invokes.RemoveAll(i => i.owner == this);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.methodName == methodName);
        }

        public bool IsInvoking()
        {
            return PlayerLoop.invokes.Any(i => i.owner == this);
        }

        public bool IsInvoking(string methodName)
        {
            return PlayerLoop.invokes.Any(i => i.owner == this && i.methodName == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
