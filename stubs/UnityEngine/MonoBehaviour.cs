// Stand-in for the engine's MonoBehaviour: the script base with lifecycle messages, invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized]
        internal bool awoken;
        [NonSerialized]
        internal bool started;
        [NonSerialized]
        internal bool enableCalled;
        [NonSerialized]
        internal List<Coroutine> coroutines = new List<Coroutine>();
        [NonSerialized]
        internal List<Engine.Invocation> invokes = new List<Engine.Invocation>();

        internal void Activate()
        {
            if (destroyed)
            {
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Engine.Message(this, "Awake");
            }
            if (enabled && !enableCalled && gameObject.activeCached && !destroyed)
            {
                enableCalled = true;
                Engine.Message(this, "OnEnable");
            }
        }

        internal void Deactivate()
        {
            coroutines.Clear();
            if (enableCalled)
            {
                enableCalled = false;
                Engine.Message(this, "OnDisable");
            }
        }

        internal override void OnEnabledChanged()
        {
            if (!gameObject.activeCached)
            {
                return;
            }
            if (enabled)
            {
                Activate();
            }
            else if (enableCalled)
            {
                enableCalled = false;
                Engine.Message(this, "OnDisable");
            }
        }

        /// <summary>
        /// Here and in InvokeRepeating, a method name that does not resolve is stored as null and
        /// skipped without a message when due; Unity logs an error that the method couldn't be
        /// called.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            invokes.Add(new Engine.Invocation(Engine.FindMethod(GetType(), methodName, 0), Engine.clock + time, -1));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Engine.Invocation(Engine.FindMethod(GetType(), methodName, 0), Engine.clock + time, repeatRate));
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method != null && i.method.Name == methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(routine);
            coroutines.Add(co);
            co.Step(this);
            return co;
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }
    }
}
