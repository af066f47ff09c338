/*
 * Button handlers that reload the level, step back through build indexes or only play a sound,
 * each instantiating its own sound prefab.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Replay : MonoBehaviour
{
    public GameObject sonidoR;
    public GameObject sonidoGH;
    public GameObject sonidoNext;
    public GameObject sonidoPhone;

    public void ReplayLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Instantiate(sonidoR);
    }
    public void GoHome()
    {
        // Loads the previous build index; from index 2 this gives index 1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
        Instantiate(sonidoGH);
    }

    public void Next()
    {
        Instantiate(sonidoNext);
    }

    public void Phone()
    {
        Instantiate(sonidoPhone);
    }

    public void GoHome2()
    {
        // Like GoHome but five indexes back, so index 5 loads index 0.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 5);
        Instantiate(sonidoGH);
    }
}
