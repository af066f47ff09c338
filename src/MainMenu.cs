/*
 * Menu button handlers that move between scenes by offsetting the active scene's build index, then
 * instantiate the Sound prefab after each action.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject Sound;
    
    public void PlayTheGame()
    {
        
        // SceneManagement, SceneManager, LoadScene, GetActiveScene,buildIndex

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        Instantiate(Sound);
    }
    public void QuitGame()
    {
        Debug.Log("exit");
        Application.Quit();
        Instantiate(Sound);
    }
    public void BackToMenu()
    {
        // Steps six build indexes back; from index 6 this loads index 0, so the offset depends on
        // the build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 6);
        Instantiate(Sound);
    }
}
