/*
 * Marks BookInfo as entered from the map, then loads the Book scene.
 */
using UnityEngine;
using ScriptableActions;

public class SAS_LoadBookScene : Abstract_SAS_ScriptAction
{
    protected override void OnLaunch()
    {
        BookInfo.Instance.LoadFromMap = true;

        Services.Scene.StandardLoadScene("Book");
    }
}
