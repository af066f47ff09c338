/*
 * The flag only limits the log line to the first call; the game-over screen is shown on every
 * call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    bool gameHasEnded = false;
    public GameOverScreen GameOverScreen;
   

   public void EndGame()
    {

        if (gameHasEnded == false)
        {
            gameHasEnded = true;
            Debug.Log("GAME OVER");
        }

        GameOverScreen.Setup();
    }

}
