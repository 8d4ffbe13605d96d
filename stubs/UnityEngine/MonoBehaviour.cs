// Stand-in for the Unity engine (not Unity's code): scripts, invokes and coroutines, run by the
// frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Invocation> invokes = new List<Invocation>();
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal class Invocation { public string method; public double time; public float repeat; }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = methodName, time = Time.scaledTime + time, repeat = repeatRate });
        }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var method = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (method == null) { Debug.Log("Coroutine '" + methodName + "' couldn't be started"); return null; }
            object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            return result is IEnumerator routine ? StartCoroutine(routine) : null;
        }

        // The body runs at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            coroutines.Add(co);
            co.Step();
            return co;
        }

        /// <summary>
        /// This also stops coroutines started from an IEnumerator whose method has this name;
        /// Unity's StopCoroutine(string) stops only those started by name.
        /// </summary>
        public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.routine.GetType().Name.Contains("<" + methodName + ">")); }
        public void StopAllCoroutines() { coroutines.Clear(); }

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.started = false;
            copy.invokes = new List<Invocation>();
            copy.coroutines = new List<Coroutine>();
            return copy;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal AsyncOperation waitFor;

        internal void Step()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.Log(e.GetType().Name + " in coroutine of " + owner.GetType().Name + ": " + e.Message); more = false; }
            if (!more) { owner.coroutines.Remove(this); return; }
            object y = routine.Current;
            waitFor = y as AsyncOperation;
            // null and WaitForSeconds(0) resume on the next frame
            resumeAt = y is WaitForSeconds w ? Time.scaledTime + w.seconds : Time.scaledTime;
            resumeFrame = Engine.frameCount + 1;
        }
        internal int resumeFrame;

        internal bool Due
        {
            get
            {
                if (Engine.frameCount < resumeFrame) return false;
                if (waitFor != null) return waitFor.isDone;
                return Time.scaledTime >= resumeAt - 1e-6;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
