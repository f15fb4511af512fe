/*
 * Quits the application when Escape is pressed, or whenever QuitByBtn is called.
 */
using UnityEngine;

public class CloseByBtn : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitByBtn();
        }
    }

    public void QuitByBtn()
    {
        Application.Quit();
    }

    
}
