/*
 * Base behaviour for objects the player holds a button on to use. StartUse checks that the player
 * carries requiredItem, or that none is needed, then a coroutine counts frames for timeToUse
 * seconds before calling Use; StopUse, sent on release, cancels the count if it has not finished.
 * The default Use plays the switch sound, flips switchState and tells the twin object, whose
 * GetSwitchedByTwin flips its own state without calling back. Subclasses override Use and
 * GetSwitchedByTwin to act on other objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Interact : MonoBehaviour
{
    public bool switchState = false;
    public float timeToUse = 0.5f;
    public AudioClip switchSound;
    public AudioClip failSound;
    /// <summary>
    /// Seconds counted so far by the running use timer; StopUse compares it with timeToUse to tell
    /// a finished use from one still in progress.
    /// </summary>
    private float currentTimer = 0.0f;
    public Item.ItemType requiredItem;

    public Sprite offSprite;
    public Sprite onSprite;

    public Interact twinObject;

    protected SpriteRenderer myRenderer;
    protected AudioSource myAudio;
    IEnumerator timerCoroutine;

    // Start is called before the first frame update
    void Start()
    {
        myAudio = GetComponent<AudioSource>();
        myRenderer = GetComponent<SpriteRenderer>();
        if (switchState) {
            myRenderer.sprite = onSprite;
        } else {
            myRenderer.sprite = offSprite;
        }
        SetTwin();
    }

    /// <summary>
    /// Makes the link mutual, so assigning the twin on one side is enough.
    /// </summary>
    public void SetTwin() {
        if(twinObject!=null){
            twinObject.twinObject = this;
        }
    }

    protected void PlaySound(){
        if (myAudio!=null && switchSound!=null){
            myAudio.PlayOneShot(switchSound);
        }
    }

    public void NotifyTwin(){
        if (twinObject != null)
            twinObject.GetSwitchedByTwin(name);
    }

    /// <summary>
    /// The base reaction only flips the flag, with no sound, sprite change or further notification,
    /// so two twins cannot keep calling each other.
    /// </summary>
    public virtual void GetSwitchedByTwin(string twinName){
        switchState = !switchState;
    }

    public virtual bool StartUse(List<Item.ItemType> inventory){
        Debug.Log("Start Use Started: "+gameObject.name);
        // An item type of None means no item is needed, so any inventory passes.
        if (inventory.Contains(requiredItem) || requiredItem==Item.ItemType.None) {
            Debug.Log("You got the touch: "+gameObject.name);
            timerCoroutine = RunUseTimer();
            StartCoroutine(timerCoroutine);
            return true;
        } else {
            if (myAudio!=null && failSound!=null){
                myAudio.PlayOneShot(failSound);
            }
            return false;
        }
    }

    public virtual void StopUse(){
        if (currentTimer < timeToUse && timerCoroutine!=null)
            StopCoroutine(timerCoroutine);
    }

    /// <summary>
    /// Counts frame time until timeToUse is reached; at 0.5 s and 60 frames per second that is
    /// about 30 frames before Use runs.
    /// </summary>
    public IEnumerator RunUseTimer() {
        currentTimer = 0.0f;
        
        while (currentTimer < timeToUse){
            Debug.Log("Timing: "+gameObject.name);
            currentTimer += Time.deltaTime;
            yield return null;
        }
        Use();
    }

    public virtual void Use () {
        PlaySound();
        switchState = !switchState;
        NotifyTwin();
    }

}
