/*
 * Two-slot item inventory with one button per slot. Pressing a slot's button drops its current
 * item as a new prefab instance at the player's position, then takes a pickup within
 * pickupDistance into that slot and destroys it, or empties the slot if none is in range; holding
 * an item next to a pickup therefore swaps them. Other components read the list through
 * GetInventory to check for required items or the dive suit.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerInventory : MonoBehaviour
{
    [SerializeField] GameObject DiveSuitPrefab;
    [SerializeField] GameObject RepairKitPrefab;
    [SerializeField] GameObject WrenchPrefab;
    AudioSource source;
    [SerializeField] List<Item.ItemType> inventory;
    [SerializeField] bool controller = true;
    [SerializeField] float pickupDistance = 1f;
    string inputDevice = "Controller";

    // Start is called before the first frame update
    void Start()
    {
        // The serialized list is replaced with exactly two None entries, which the fixed indices 0
        // and 1 below rely on.
        inventory = new List<Item.ItemType>(2);
        inventory.Add(Item.ItemType.None);
        inventory.Add(Item.ItemType.None);
        source = new AudioSource();
    }

    // Update is called once per frame
    void Update()
    {
        // Button names are built from a slot prefix and this device suffix, e.g. Slot1 with
        // controller off becomes Slot1Keyboard.
        if(controller)
        {
            inputDevice = "Controller";
        }
        else
        {
            inputDevice = "Keyboard";
        }
        if(Input.GetButtonDown("Slot1" + inputDevice))
        {
            if(inventory[0] != Item.ItemType.None) //drop item
            {
                // Each held type respawns its matching prefab; None has no case, so nothing is
                // dropped for it.
                switch(inventory[0])
                {
                    case Item.ItemType.DiveSuit:
                        GameObject tempInfo = Instantiate(DiveSuitPrefab);
                        tempInfo.transform.position = this.transform.position;
                        break;
                    case Item.ItemType.RepairKit:
                        GameObject tempInfo2 = Instantiate(RepairKitPrefab);
                        tempInfo2.transform.position = this.transform.position;
                        break;
                    case Item.ItemType.Wrench:
                        GameObject tempInfo3 = Instantiate(WrenchPrefab);
                        tempInfo3.transform.position = this.transform.position;
                        break;
                }
            }
            Collider2D pickup = Physics2D.OverlapCircle(transform.position, pickupDistance, LayerMask.GetMask("ItemPickup"));
            if(pickup != null) //pick up new
            {
                // From here the item exists only as its enum value in the slot until it is dropped
                // again.
                inventory[0] = pickup.GetComponent<Item>().item;
                pickup.GetComponent<Item>().playSound();
                Destroy(pickup.gameObject);
            }
            else
            {
                // No pickup in range: the slot is emptied, so the press was a plain drop.
                inventory[0] = Item.ItemType.None;
            }
        }
        if(Input.GetButtonDown("Slot2" + inputDevice))
        {
            if(inventory[1] != Item.ItemType.None) //drop item
            {
                // Same drop and pickup steps as slot 1, applied to index 1.
                switch(inventory[1])
                {
                    case Item.ItemType.DiveSuit:
                        GameObject tempInfo = Instantiate(DiveSuitPrefab);
                        tempInfo.transform.position = this.transform.position;
                        break;
                    case Item.ItemType.RepairKit:
                        GameObject tempInfo2 = Instantiate(RepairKitPrefab);
                        tempInfo2.transform.position = this.transform.position;
                        break;
                    case Item.ItemType.Wrench:
                        GameObject tempInfo3 = Instantiate(WrenchPrefab);
                        tempInfo3.transform.position = this.transform.position;
                        break;
                }
            }
            Collider2D pickup = Physics2D.OverlapCircle(transform.position, pickupDistance, LayerMask.GetMask("ItemPickup"));
            if(pickup != null) //pick up new
            {
                inventory[1] = pickup.GetComponent<Item>().item;
                pickup.GetComponent<Item>().playSound();
                Object.Destroy(pickup.gameObject);
            }
            else
            {
                inventory[1] = Item.ItemType.None;
            }
        }
    }
    /// <summary>
    /// Returns the list itself rather than a copy, so callers see later pickups and drops.
    /// </summary>
    public List<Item.ItemType> GetInventory(){
        return inventory;
    }
}
