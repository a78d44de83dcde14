/*
 * Raises one player's water body while that player's outlets are open and ends the game when it
 * passes the target height. It listens for WaterFlow events, ignores those for the other player,
 * and counts open outlets in flowMultiplier so that one coroutine starts on the first opening and
 * stops when the last one closes. Each frame the coroutine moves the rigidbody up, and once above
 * targetHeight.y it fires WaterComplete and ends. Its trigger tells any entering or leaving
 * PlayerMovement that it is in or out of water.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterLevel : MonoBehaviour
{
    public GameManager.Player waterLevelForPlayer;
    public float flowPerSecond = 1.5f;
    public Vector3 targetHeight = new Vector3(0.0f, 100.0f, 0.0f);
    private float maxFlow = 100.0f;
    private float currentFlow = 0.0f;
    /// <summary>
    /// Count of open outlets for this player: going to 1 starts the flow, going to 0 stops it.
    /// </summary>
    private int flowMultiplier = 0;

    IEnumerator timerCoroutine;
    private Rigidbody2D myRigidbody;

     void Start() {
        myRigidbody = GetComponent<Rigidbody2D>();
    }

  
     void OnEnable() {
        EventManager.StartListening (EventManager.EventType.WaterFlow, ChangeWaterFlow);
    }
    
     void OnDisable() {
        EventManager.StopListening (EventManager.EventType.WaterFlow, ChangeWaterFlow);
    }

    void ChangeWaterFlow (GameMessage newState) {
        if (newState.player != waterLevelForPlayer) {
            Debug.Log("Player didn't match: "+name);
            return;
        }
        Debug.Log("fLOW cHANGE"+newState.boolChange);
        if (newState.boolChange) {
            StartFlow();
        } else {
            StopFlow();
        }
    }

    void StartFlow() {
        Debug.Log("Flow Started.");
        flowMultiplier++;
        // A further outlet opening only raises the count; the running coroutine keeps going.
        if (flowMultiplier == 1) {
            timerCoroutine = Flow();
            StartCoroutine(timerCoroutine);
        }
    }

    void StopFlow() {
        Debug.Log("Flow stopped.");
        flowMultiplier--;
        if (timerCoroutine != null && flowMultiplier == 0) {
            StopCoroutine(timerCoroutine);
        }
    }

    IEnumerator Flow() {
        Debug.Log(name + " is flowing.");
        bool running = true;
        while (running) {
            currentFlow += flowPerSecond * flowMultiplier * Time.deltaTime;
            // The rise uses flowPerSecond alone, so one or two open outlets move the water at the
            // same rate, e.g. 1.5 units per second.
            myRigidbody.MovePosition(new Vector2(transform.position.x, transform.position.y + flowPerSecond*Time.deltaTime));

            // A ratio above 1 means the surface passed the target, e.g. y of 101 against 100 gives
            // 1.01; the event fires once and the loop ends.
            if ((transform.position.y/targetHeight.y)>1.0f) {
                GameMessage message = default(GameMessage);
                message.player = waterLevelForPlayer;
                EventManager.TriggerEvent (EventManager.EventType.WaterComplete, message);
                running=false;
            }
            yield return null;
        }
    }
    void OnTriggerEnter2D(Collider2D other) {
        PlayerMovement player = other.GetComponent<PlayerMovement>();
        if (player!=null){
            player.SetPlayerInWater();
        }
    }
    void OnTriggerExit2D(Collider2D other) {
        PlayerMovement player = other.GetComponent<PlayerMovement>();
        if (player!=null){
            player.SetPlayerOutOfWater();
        }
    }
}
