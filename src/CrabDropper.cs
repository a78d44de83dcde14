/*
 * Keeps spawning copies of the crab prefab at this object's position and rotation: Start schedules
 * the first Drop after a random delay, and each Drop spawns one crab, draws a new delay and
 * schedules itself again, so the chain never ends on its own.
 */
using UnityEngine;

public class CrabDropper : MonoBehaviour
{
    public Transform crab;
    public float dropTimeMax = 5f;
    public float dropTimeMin = 15f;

    private float waitTime = 0f;

    // Start is called before the first frame update
    void Start()
    {
        PickTime();
        Invoke("Drop", waitTime);
    }

    void PickTime()
    {
        waitTime = Random.Range(dropTimeMin, dropTimeMax);
    }

    void Drop()
    {
        SpawnCrab();
        PickTime();
        Invoke("Drop", waitTime);
    }

    void SpawnCrab()
    {
        Instantiate(crab, transform.position, transform.rotation);
    }

   
}
