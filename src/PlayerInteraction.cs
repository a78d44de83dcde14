/*
 * Lets the player hold the interact button on a nearby object: on press it looks for a collider on
 * the Interactable layer within interactDistance and sends it StartUse with the inventory list; on
 * release it sends StopUse to that same collider and forgets it. The controller flag picks which
 * button names are read.
 */
using UnityEngine;

public class PlayerInteraction : MonoBehaviour
{
    [SerializeField] float interactDistance = 1f;
    [SerializeField] bool controller = true;
    Collider2D interactor;

    // Start is called before the first frame update
    void Start()
    {
        interactor = null;
    }

    // Update is called once per frame
    void Update()
    {
        if(controller)
        {
            if(Input.GetButtonDown("InteractController"))
            {
                // OverlapCircle returns a single collider, so with several objects in range only
                // one is used; SendMessage calls StartUse on each component of that object that
                // has it.
                interactor = Physics2D.OverlapCircle(transform.position, interactDistance, LayerMask.GetMask("Interactable"));
                Debug.Log("Casting cirlcle");
                if(interactor != null)
                    interactor.SendMessage("StartUse", GetComponent<PlayerInventory>().GetInventory());
            }
            else if(Input.GetButtonUp("InteractController"))
            {
                // The remembered collider gets StopUse even if the player has walked out of range;
                // a release with nothing pressed does nothing.
                if(interactor != null)
                {
                    interactor.SendMessage("StopUse");
                    interactor = null;
                }
            }
        }
        else
        {
            if(Input.GetButtonDown("InteractKeyboard"))
            {
                interactor = Physics2D.OverlapCircle(transform.position, interactDistance, LayerMask.GetMask("Interactable"));
                if(interactor != null)
                {
                    interactor.SendMessage("StartUse", GetComponent<PlayerInventory>().GetInventory());
                }
            }
            else if(Input.GetButtonUp("InteractKeyboard"))
            {
                if(interactor != null)
                {
                    interactor.SendMessage("StopUse");
                    interactor = null;
                }
            }
        }
    }

}
