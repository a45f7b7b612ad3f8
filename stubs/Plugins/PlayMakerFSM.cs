// Stand-in for the PlayMaker visual state machine plug-in: PlayMakerFSM.SendEvent and Fsm.Event log the event sent (no state machine runs here).
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	HutongGames.PlayMaker.Fsm fsm;

	public HutongGames.PlayMaker.Fsm Fsm { get { return fsm ?? (fsm = new HutongGames.PlayMaker.Fsm(this)); } }

	public void SendEvent(string eventName) { Fsm.Event(eventName); }
}

namespace HutongGames.PlayMaker
{
	public class Fsm
	{
		readonly PlayMakerFSM owner;
		internal Fsm(PlayMakerFSM owner) { this.owner = owner; }

		public void Event(string eventName)
		{
			Debug.Log("PlayMakerFSM " + owner.name + ": event " + eventName);
		}
	}
}
