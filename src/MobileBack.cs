/*
 * On Escape, quits the app when Scene is -1 and otherwise loads the scene with build index Scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MobileBack : MonoBehaviour
{

    public int Scene;



   private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Scene == -1) {
                Application.Quit();
            }
            else SceneManager.LoadScene(Scene);


            return;
        }

    }
}
