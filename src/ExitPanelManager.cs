/*
 * Handles clicks on the yes and no buttons of the exit panels. Inspector flags are checked in
 * order, so the first true flag wins.
 */
using UnityEngine;

public class ExitPanelManager : MonoBehaviour
{
    public bool exitGamePanelYesButtonPressed;
    public bool exitMainMenuPanelYesButtonPressed;
    public bool noButtonPressed;

    void OnMouseUp()
    {

        if (exitGamePanelYesButtonPressed)
        {
            Debug.Log("Quit");
            Application.Quit();
        }
        else if (exitMainMenuPanelYesButtonPressed)
        {
            // The pause menu froze time, so the scale is restored before loading menu.
            Time.timeScale = 1f;
            BackButton.instance.ExitToMainMenu();
            BackButton.instance.HideExitToMainMenuPanel();
        }
        else if (noButtonPressed)
        {
            BackButton.instance.HideGameExitPanel();
            BackButton.instance.HideExitToMainMenuPanel();
        }
    }
}
