// Stand-in for the engine's Coroutine: a running IEnumerator resumed by the engine's frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        double resumeTime;
        int resumeFrame;
        Coroutine waitFor;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        internal bool Ready
        {
            get { return !done && Time.frameCount >= resumeFrame && Engine.clock + 1e-6 >= resumeTime && (waitFor == null || waitFor.done); }
        }

        internal void Step(MonoBehaviour owner)
        {
            waitFor = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                    stack.Clear();
                    break;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                IEnumerator nested = current as IEnumerator;
                if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                // Any other yielded value, null included, resumes on the next frame; unlike Unity,
                // yield instructions other than WaitForSeconds and Coroutine get no wait of their
                // own.
                resumeFrame = Time.frameCount + 1;
                WaitForSeconds wait = current as WaitForSeconds;
                resumeTime = wait != null ? Engine.clock + wait.seconds : 0;
                waitFor = current as Coroutine;
                return;
            }
            done = true;
            owner.coroutines.Remove(this);
        }
    }
}
