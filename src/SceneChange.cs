/*
 * Button handlers that load scenes by build index 0 to 3, quit the application, or reload the
 * active scene by its own index to restart it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChange : MonoBehaviour
{
    public void GoIntro()
    {
        SceneManager.LoadScene(0);
    }
    public void GoSelect1()
    {
        SceneManager.LoadScene(1);
    }
    public void GoSelect2()
    {
        SceneManager.LoadScene(2);
    }
    public void GoBattle()
    {
        SceneManager.LoadScene(3);
    }
    public void ESC()
    {
        Application.Quit();
    }
    public void Replay()
    {
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.buildIndex);
    }
}
