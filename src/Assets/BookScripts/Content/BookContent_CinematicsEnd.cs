/*
 * Activating this page marks the cinematics as seen for the current player, saves that player and
 * loads the LoadingMap scene.
 */
using UnityEngine;

public class BookContent_CinematicsEnd : BookContent
{
    protected override void OnEnableContent()
    {
        Player.Instance.CinematicsSeen = true;
        PlayerManager.Instance.SaveCurrentPlayer();
        Services.Scene.StandardLoadScene("LoadingMap");
    }

    protected override void OnDisableContent()
    {
        // just for completeness, not used anytime
    }
}
