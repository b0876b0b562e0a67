// Stand-in for the Unity engine: MonoBehaviour, a script whose messages (Awake, Start, Update...) the loop calls by name.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public void Invoke(string methodName, float time) { Player.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Player.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Player.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Player.IsInvoking(this, methodName); }

        /// <summary>
        /// Nothing checks for an inactive object here; Unity refuses to start a coroutine on an
        /// inactive GameObject and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Player.CallForResult(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Player.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { Player.StopCoroutines(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
