// Stand-in for the Unity engine's events (UnityEngine.Events): listeners added at run time.
namespace UnityEngine.Events
{
	/// <summary>
	/// Only adding listeners is offered here; Unity's UnityEvent can also remove them.
	/// </summary>
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase
	{
	}

	public class UnityEvent : UnityEventBase
	{
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { calls?.Invoke(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call) { calls += call; }
		public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
	}
}
