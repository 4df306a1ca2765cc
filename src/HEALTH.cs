/*
 * Runs the round clock. Space starts play and hides the wait and help text, and R reloads scene 0.
 * While playing, the timer counts up and both labels show the rounded seconds left. Once the timer
 * passes gameTime, GameOver shows the end text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HEALTH : MonoBehaviour
{
    public Text gameOver1;
    public Text gameOver2;
    public Text wait;
    public Text time2D;
    public Text time3D;
    public GameObject helpText;

    public float gameTime = 180f;

    public GameState gameState;

    public enum GameState : int {
        Setup, Playing, GameOver
    }

    /// <summary>
    /// Advances only in the Playing state and is never reset, so after it passes gameTime, GameOver
    /// is called again on every later frame.
    /// </summary>
    float gameTimer;
    public void ReadyUp() {
        gameState = GameState.Playing;
        wait.enabled = false;
        helpText.SetActive(false);
    }

    public void GameOver() {
        gameState = GameState.GameOver;
        gameOver1.enabled = true;
        gameOver2.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ReadyUp();
        }
        if (Input.GetKeyDown(KeyCode.R)) {
            SceneManager.LoadSceneAsync(0);
        }

        if (gameState == GameState.Playing) {
            gameTimer += Time.deltaTime;
            // Example: gameTime 180 and gameTimer 12.6 give Round(167.4), shown as 167.
            time2D.text = Mathf.Round(gameTime - gameTimer).ToString();
            time3D.text = Mathf.Round(gameTime - gameTimer).ToString();
        }
        if (gameTimer > gameTime) {
            GameOver();
        }
    }
}
