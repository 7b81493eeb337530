/*
 * Tints the button yellow while it is pressed, then restores white and hides the more-games panel
 * on release.
 */
using UnityEngine;

public class MoreGamesBackButton : MonoBehaviour
{
    public GameObject moreGamesPanel;

    void OnMouseDown()
    {
        GetComponent<Renderer>().material.color = Color.yellow;
    }

    void OnMouseUp()
    {
        GetComponent<Renderer>().material.color = Color.white;
        moreGamesPanel.SetActive(false);
    }

}
