// Stand-in for UnityEngine.Events: UnityEvent, UnityEvent<T0> and the UnityAction delegates.
// Persistent calls are what the inspector wires (target object and method name); they are
// serialized, so Instantiate copies them pointing at the clone's own parts. Runtime listeners are
// not. As in Unity, a call whose target is a destroyed UnityEngine.Object is skipped.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class PersistentCall
    {
        [SerializeField] internal Object m_Target;
        [SerializeField] internal string m_MethodName;
        [SerializeField] internal object m_Argument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] internal List<Delegate> m_Calls = new List<Delegate>();

        /// The inspector's wiring: calls target's method (public or not) by name, with the given
        /// argument, or else the event's argument when the method takes one.
        public void AddPersistentListener(Object target, string methodName, object argument = null)
        {
            m_PersistentCalls.Add(new PersistentCall { m_Target = target, m_MethodName = methodName, m_Argument = argument });
        }

        public void RemoveAllListeners() { m_Calls.Clear(); }

        protected void AddCall(Delegate d) { m_Calls.Add(d); }

        protected void InvokeAll(object[] args)
        {
            foreach (var call in m_PersistentCalls.ToArray())
            {
                if (call.m_Target == null) continue;
                object[] callArgs = call.m_Argument != null ? new[] { call.m_Argument } : args;
                MethodInfo m = Engine.FindMethod(call.m_Target.GetType(), call.m_MethodName, callArgs.Length)
                    ?? Engine.FindMethod(call.m_Target.GetType(), call.m_MethodName, 0);
                if (m == null) { Debug.LogError("Method " + call.m_MethodName + " not found on " + call.m_Target.name); continue; }
                Engine.Call(call.m_Target, m, m.GetParameters().Length == 0 ? null : callArgs);
            }
            foreach (var d in m_Calls.ToArray())
            {
                if (d.Target is Object o && o == null) continue;
                Engine.Call(d, args);
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void Invoke() { InvokeAll(new object[0]); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { m_Calls.Remove(call); }
        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }); }
    }
}
