/*
 * Base for a state in a coroutine-driven state machine. Subclasses supply start, clear and
 * coroutine update. The owning CoFSM reads nextState and coUpdater, which ClearData resets, and
 * the constructor names the state after its runtime type.
 */
using System.Collections;

namespace Framework.CFSM
{
	public abstract class CoState
	{
		public string stateName = "null";
		public CoFSM myFsm { get; internal set; }
		public CoState nextState { get; private set; }
		internal IEnumerator coUpdater { get; set; }

		public CoState()
		{
			stateName = this.GetType().Name;
		}

		public void SetNextState(CoState cs)
		{
			nextState = cs;
		}
		public void SetCoUpdater(IEnumerator cup)
		{
			coUpdater = cup;
		}

		internal void ClearData()
		{
			nextState = null;
			coUpdater = null;
		}

		public abstract void OnStart();
		public abstract void OnClear();
		public abstract IEnumerator OnUpdate();

		public virtual void OnChangeMainstate() { }
	}
}
