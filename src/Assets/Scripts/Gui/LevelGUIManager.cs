/*
 * Level GUI reference holder, reached through the static instance that Awake sets and OnDestroy
 * clears. While enabled it follows the pause service, disabling the menu button whenever the game
 * is paused. MenuTapped opens the escape menu.
 */
using UnityEngine;

public class LevelGUIManager : MonoBehaviour
{
    public static LevelGUIManager instance;

    public GameClockProgess gameClockProgress;
    public QuestBoardGUI questBoard;
    public Transform hintButton;
    public Transform gameSpeedButton;
    public EscapeMenu menu;
    public UIImageButton menuButton;


    public FocusSpot focusSpot;


    public ToggleButton speedModeToggle;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError("Just one LevelGUIManager can be in the scene");
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnEnable()
    {
        Services.Pause.Paused += PauseMenuButton;
    }


    void OnDisable()
    {
        Services.Pause.Paused -= PauseMenuButton;
    }


    void MenuTapped()
    {
        menu.Show();
    }

    public void PauseMenuButton(bool paused)
    {
        menuButton.isEnabled = !paused;
    }
}
