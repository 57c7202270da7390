// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent / UnityEvent<T> with runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	// Runtime listeners are not serialized, as in Unity: Instantiate gives a clone's event none.
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] List<Delegate> calls;
		protected List<Delegate> Calls { get { return calls ?? (calls = new List<Delegate>()); } }
		protected void Add(Delegate d) { Calls.Add(d); }
		protected void InvokeAll(Action<Delegate> call) { foreach (var d in Calls.ToArray()) call(d); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void Invoke() { InvokeAll(d => ((UnityAction)d)()); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void Invoke(T0 arg0) { InvokeAll(d => ((UnityAction<T0>)d)(arg0)); }
	}
}
