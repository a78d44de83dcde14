/*
 * Shows the game-over screen when a WaterComplete event arrives, freezes play three seconds later,
 * and offers restart and quit. The message names the player whose water reached the top, and that
 * player is told they lose. Time.timeScale is set back to 1 before a restart or quit because the
 * frozen scale stays in effect across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public enum Player{
        Player1,
        Player2
    }

    public Canvas gameOverCanvas;
    public Text player1Text;
    public Text player2Text;

    public AudioSource audioSource;
    public AudioClip endGameSound;

    // Start is called before the first frame update
    void Start()
    {
        gameOverCanvas.enabled = false;
    }

    private void OnEnable() {
        EventManager.StartListening (EventManager.EventType.WaterComplete, WaterComplete);
    }
    
    private void OnDisable() {
        EventManager.StopListening (EventManager.EventType.WaterComplete, WaterComplete);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            
            Time.timeScale = 1.0F;
            QuitGame();
        }
    }

    void WaterComplete (GameMessage message) {
        audioSource.PlayOneShot(endGameSound);
        if (message.player == Player.Player1) {
            player1Text.text = "You Lose";
            player2Text.text = "You Win";
        } else {
            player1Text.text = "You Win";
            player2Text.text = "You Lose";
        }
        gameOverCanvas.enabled = true;
        // Invoke counts scaled time, which is still running at this point, so the freeze happens
        // after the end sound starts and the canvas appears.
        Invoke("PauseGame", 3.0f);
        Debug.Log("Game Over.");
    }

    void PauseGame() {
        Time.timeScale = 0.0F;
    }

    public void PlayAgain()
    {
        Time.timeScale = 1.0F;
        SceneManager.LoadScene("MainLevel");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
