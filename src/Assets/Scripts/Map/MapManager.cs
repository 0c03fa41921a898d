/*
 * A per-scene singleton that drives the level map. It tracks the selected level button, moves the
 * arrow to it, gates level and salon loading, and starts scene loads. Selection changes are
 * broadcast as MapLevelButtonSelected. Step requests are posted as SimulateSelectLevel, with the
 * target index left in SimulatedLevelToSelect.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
    #region Singleton
    private static MapManager instance;
    public static MapManager Instance
    {
        get { return instance; }
    }
    public static bool Initialized
    {
        get { return instance != null; }
    }

    /// <summary>
    /// Only the first instance registers; a second one logs an error, and Instance keeps pointing
    /// at the first.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.LogError("There can NOT be more than one MapManager in the scene!");
        }
    }

    void OnDestroy()
    {
        instance = null;
    }
    #endregion

    public Collider salonBuildingCollider;
    public GameObject mapLevelArrow;
    private MapLevelButton nextMapLevelButton;
    private MapLevelButton selectedMapLevelButton;
    public MapLevelButton NextMapLevelButton
    {
        get
        {
            return nextMapLevelButton;
        }
        set
        {
            nextMapLevelButton = value;
        }
    }
    /// <summary>
    /// Stored in the collider's enabled flag rather than in a field, so anything that toggles that
    /// collider changes this value too.
    /// </summary>
    public bool SalonEnabled
    {
        set
        {
            salonBuildingCollider.enabled = value;
        }
        get
        {
            return salonBuildingCollider.enabled;
        }
    }
    public MapLevelButton SelectedMapLevelButton
    {
        get
        {
            return selectedMapLevelButton;
        }
        // The value must be non-null, because its transform is read immediately.
        set
        {
            selectedMapLevelButton = value;
            Vector3 target = selectedMapLevelButton.transform.position;
            PositionTweener.Begin(
                mapLevelArrow, mapLevelArrow.transform.position,
                target, 2f,
                Services.GuiTime);

            mapLevelArrow.transform.rotation = selectedMapLevelButton.transform.rotation;

            // Posted after the arrow has been retargeted; SelectedMapLevelShifter reacts by
            // re-evaluating its button.
            NotificationCenter.DefaultCenter.PostNotification(
                gameObject, "MapLevelButtonSelected");
        }
    }

    private int simulatedLevelToSelect;
    /// <summary>
    /// Publicly readable but set only by SimulateLevelSelected, so receivers of SimulateSelectLevel
    /// read the requested index here.
    /// </summary>
    public int SimulatedLevelToSelect
    {
        private set
        {
            simulatedLevelToSelect = value;
        }
        get { return simulatedLevelToSelect; }
    }


    void Start()
    {
        if (!AudioController.IsPlaying("MMMusic"))
        {
            AudioController.PlayMusic("MMMusic");
        }

        // Until the salon tutorial has been seen, the salon starts disabled; MapTutorialTrigger
        // can enable it later.
        SalonEnabled = Player.Instance.SalonTutorialSeen;
    }    

    private void MoveLeft()
    {
        if (CanPreviousLevelBeSelected())
        {
            SimulateLevelSelected(SelectedMapLevelButton.levelIndex - 1);
        }
    }

    private void MoveRight()
    {
        if (CanNextLevelBeSelected())
        {
            SimulateLevelSelected(SelectedMapLevelButton.levelIndex + 1);
        }
    }

    public void LoadMainMenu()
    {
        Services.Scene.StandardLoadScene("MM");
    }

    public void LoadShop()
    {
        if (SalonEnabled)
        {
            Services.Scene.StandardLoadScene("Salon");
            SalonEnabled = false;    // 5899 - disable the salon after time
        }
    }

    public void LoadNextLevel()
    {
        if (SelectedMapLevelButton != null)
        {
            SelectedMapLevelButton.LoadLevel();
        }
    }

    private bool levelLoadingEnabled = true;
    public bool IsLevelLoadingEnabled()
    {
        return levelLoadingEnabled;
    }
    public void EnableLevelLoading()
    {
        levelLoadingEnabled = true;
    }
    public void DisableLevelLoading()
    {
        levelLoadingEnabled = false;
    }

    /// <summary>
    /// Does nothing while loading is disabled or when the level is locked. Otherwise it stores the
    /// name and index in MapLoadingLevelInfo, loads LoadingLevel, and then disables loading, so
    /// further calls before the scene changes are ignored.
    /// </summary>
    public void LoadLevel(string levelName, int levelIndex)
    {
        if (!IsLevelLoadingEnabled())
        {
            return;
        }

        if (Player.Instance.IsLevelUnlocked(levelIndex))
        {
            NotificationCenter.DefaultCenter.PostNotification(
                gameObject, "MapLevelButtonFired");

            MapLoadingLevelInfo.Instance.LevelToLoad = levelName;
            MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex = levelIndex;

            Services.Scene.StandardLoadScene("LoadingLevel");
            DisableLevelLoading();
        }
    }

    /// <summary>
    /// The index is stored before posting, so it is already in place when observers are called
    /// during the post.
    /// </summary>
    private void SimulateLevelSelected(int index)
    {
        SimulatedLevelToSelect = index;
        NotificationCenter.DefaultCenter.PostNotification(
            NotificationCenter.Notification.Create(
                gameObject, "SimulateSelectLevel"));
    }

    public bool CanPreviousLevelBeSelected()
    {
        // Index 1 is the lowest level: from 2 the previous level can be selected, from 1 it
        // cannot.
        return SelectedMapLevelButton.levelIndex > 1;
    }
    public bool CanNextLevelBeSelected()
    {
        // Moving right is allowed only when the following level is unlocked; for example, from 4
        // only if level 5 is.
        return Player.Instance.IsLevelUnlocked(SelectedMapLevelButton.levelIndex + 1);
    }
}
