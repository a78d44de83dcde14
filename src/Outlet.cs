/*
 * Interactable that opens or closes a water stream: each Use flips switchState, shows or hides
 * waterFlow and broadcasts a WaterFlow event for playerOutlet. A twin switching it runs the full
 * Use, so a linked object can toggle it remotely.
 */
using UnityEngine;

public class Outlet : Interact
{
    public GameObject waterFlow;
    public GameManager.Player playerOutlet;

    public override void GetSwitchedByTwin(string valveName){ 
        Debug.Log("We got turned on: "+valveName);
        Use();
    }

    public override void Use () {
        switchState = !switchState;
        GameMessage message;
        message.player = playerOutlet;
        message.boolChange = switchState;
        EventManager.TriggerEvent (EventManager.EventType.WaterFlow, message);
        myAudio.PlayOneShot(switchSound);
        if (switchState){
            waterFlow.SetActive(true);
        } else {
            waterFlow.SetActive(false);
        }
    }

}
