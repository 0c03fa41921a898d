/*
 * A script action that loads the MM scene when launched.
 */
using UnityEngine;
using ScriptableActions;

public class SAS_LoadMMScene : Abstract_SAS_ScriptAction
{
    protected override void OnLaunch()
    {
        Services.Scene.StandardLoadScene("MM");
    }
}
