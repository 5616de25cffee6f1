using UnityEngine;
using System.Collections;

/**********************************************************
 *  Class to hold the members and methods of the signalbroadcaster script
 **********************************************************/
[System.Serializable]
public class SignalSender{
	public bool onlyOnce=false;
	
	//List of objects that respond to the signal 
	public ReceiverItem[] receivers;
	
	//Whether the signal has been sent
	private bool signalSent=false;
	
	/******************************************************
	 * Send the signal to each receiver and call the InvokableActions coroutine 
	 * 
	 * @param monoB reference to a monobehaviour class (gives us access to various Unity functions) 
	 *          
	 *******************************************************/
	public void SendSignals(MonoBehaviour monoB){
		
		// With onlyOnce set, receivers get the signal on the first call only; otherwise every call
		// starts one delayed coroutine per receiver.
		if(!signalSent||!onlyOnce){
			for(int i=0;i<receivers.Length;i++){
				monoB.StartCoroutine(receivers[i].SendWithDelay(monoB));			
			}
		}		
		signalSent=true;
	}
			

}

/// <summary>One receiver of a signal: after its delay, the action is sent to the receiver object.</summary>
[System.Serializable]
public class ReceiverItem{
	public GameObject receiver;
	public string action="OnSignal";
	public float delay;

	public IEnumerator SendWithDelay(MonoBehaviour sender){
		yield return new WaitForSeconds(delay);
		if(receiver)
			receiver.SendMessage(action);
	}
}
