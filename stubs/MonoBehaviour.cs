// Stand-in for Unity's MonoBehaviour (not Unity's code): coroutines, Invoke, print; the loop in StandInLoop.cs sends its messages.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableSent;

        public Coroutine StartCoroutine(IEnumerator routine) { return StandInLoop.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        // Only a method that returns IEnumerator can be started by name, as in Unity.
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = StandInLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)StandInLoop.Call(this, m, value);
            return routine == null ? null : StandInLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in StandInLoop.coroutines)
                if (c.owner == this && c.name == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in StandInLoop.coroutines)
                if (c.owner == this) c.done = true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StandInLoop.invokes.Add(new Invocation { owner = this, name = methodName, due = Time.now + time, rate = repeatRate, frame = StandInLoop.frame });
        }

        public void CancelInvoke()
        {
            foreach (Invocation i in StandInLoop.invokes) if (i.owner == this) i.cancelled = true;
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Invocation i in StandInLoop.invokes) if (i.owner == this && i.name == methodName) i.cancelled = true;
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine: a stack of IEnumerators (nested ones run inside), and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal Behaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal int frame;
        internal double until;
        internal Coroutine waitFor;
        internal bool done;
    }

    internal sealed class Invocation
    {
        internal MonoBehaviour owner;
        internal string name;
        internal double due;
        internal float rate;
        internal int frame;
        internal bool cancelled;
    }
}
