using UnityEngine;

public class Ladder : MonoBehaviour
{
    /// <summary>
    /// Only this object toggles ladder mode and other colliders are ignored. It must carry a
    /// PlayerMovement.
    /// </summary>
    [SerializeField]
    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject == player)
        {
            player.GetComponent<PlayerMovement>().SetPlayerByLadder();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject == player)
        {
            player.GetComponent<PlayerMovement>().SetPlayerAwayFromLadder();
        }
    }

}
