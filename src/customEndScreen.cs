/*
 * Button handlers for the end screen. Restart reloads the current scene and clears the endless
 * opponent counter. MainMenu leaves endless mode and loads scene 0, or otherwise loads scene 1.
 */
using UnityEngine;

public class customEndScreen : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
        if(EndlessSystem.isEndless)
            EndlessSystem.rakip = 0;
    }

    public void MainMenu()
    {
        if (EndlessSystem.isEndless)
        {
            EndlessSystem.isEndless = false;
            EndlessSystem.rakip = 0;
            Application.LoadLevel(0);
        }
        else
            Application.LoadLevel(1);
    }
}
