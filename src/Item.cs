/*
 * Marks a world pickup with its item kind and plays its attached audio source when collected.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public enum ItemType{
        None,
        Wrench,
        RepairKit,
        DiveSuit
    }

    public ItemType item;

    public void playSound() {
        GetComponent<AudioSource>().Play();
    }
}
