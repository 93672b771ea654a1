/*
 * Button handlers that load scenes by name or quit the application. Each name must match a scene
 * added to the build, and gameplay runs in SampleScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayScript : MonoBehaviour
{
    public void PlayGame()
    {   //gamescene
        SceneManager.LoadScene("SampleScene");
    }

    public void Shop()
    {
        SceneManager.LoadScene("Shop");
    }

    public void quitGame()
    {
        Application.Quit();
    }

    public void mainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void BurdPack()
    {
        SceneManager.LoadScene("BurdPack");
    }
}
