// Stand-in of the Unity engine (not the real engine): UnityAction<T0> and UnityEvent<T0>; runtime listeners live in a list that, as in Unity, is not serialized (a copy made by Instantiate starts without them).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent<T0>
    {
        [NonSerialized] List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            if (call == null) throw new ArgumentNullException(nameof(call));
            Calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call) { Calls.RemoveAll(c => c == call); }

        public void RemoveAllListeners() { Calls.Clear(); }

        public void Invoke(T0 arg0)
        {
            // Listeners added or removed while invoking take effect on the next Invoke.
            foreach (UnityAction<T0> c in Calls.ToArray()) c(arg0);
        }

        List<UnityAction<T0>> Calls { get { return m_Calls ?? (m_Calls = new List<UnityAction<T0>>()); } }
    }
}
