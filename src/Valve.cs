/*
 * Interactable with all behaviour inherited unchanged from Interact.
 */
using UnityEngine;

public class Valve : Interact
{

}
