// Stand-in for the PlayMaker visual state machine plug-in: PlayMakerFSM.SendEvent and Fsm.Event log the event sent (no state machine runs here);
// a machine whose scene gave it a SendMessage action (sendOnEvent, sendTo, sendMessage: its own data) sends that message on that event.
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
		public string sendOnEvent, sendMessage;
		public GameObject sendTo;
		internal Fsm(PlayMakerFSM owner) { this.owner = owner; }

		public void Event(string eventName)
		{
			Debug.Log("PlayMakerFSM " + owner.name + ": event " + eventName);
			if (eventName == sendOnEvent && sendTo != null) sendTo.SendMessage(sendMessage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
