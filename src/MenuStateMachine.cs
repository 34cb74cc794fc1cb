/*
 * Runs the menu scene by keeping one instantiated screen prefab at a time and swapping it on
 * request. _lastState is static and survives scene loads, so Awake reopens whichever screen was
 * showing last; this lets ShowDemoScreen reload the Menu scene straight into the demo screen.
 * ChangeScreen destroys the current screen and any cache, instantiates the new prefab and points
 * every untargeted UIButtonMessage at this object. Delayed transitions use Invoke by method name,
 * guarded by _invokingTransition.
 */
using System.Collections;
using UnityEngine;

public class MenuStateMachine : MonoBehaviour
{
    private static bool _demo = false;

    public enum EMenuScreen
    {
        MainMenu = 0,
        WorldMap = 1,
        Ship = 2,
        Demo = 3,
    }

    bool _invokingTransition = false;

    [SerializeField]
    private GameObject _menu;

    [SerializeField]
    private GameObject _worldMap;
    
    [SerializeField]
    private GameObject _ship;

    [SerializeField]
    private GameObject _demoScreen;

    [SerializeField]
    private GameObject _fakeCache;

    private static EMenuScreen _lastState;
    private EMenuScreen? _currentState = null;
    private GameObject m_currentScreen;
    private GameObject _cachedScreen;
    private GameObject _cachedScreen2;

    private IWorldProgression Progression
    {
        get
        {
            return PartyManager.Party.Progression;
        }
    }

    private void Awake()
    {
        InterfaceComponent.Clear();

        HatTutorial.ResetShowedPopup();

        NotificationSystemCanvas.Request();
        QuestUpdater.Request();
        SnapshotController.Request(SnapshotController.ESnapshot.Menu);

        SetScreen(_lastState);
    }

    public static void ShowDemoScreen()
    {
        _lastState = EMenuScreen.Demo;
        LoadingScreenManager.LoadScene("Menu");
    }

    public void ShowDemoScreenAndQuit()
    {
        DemoScreenController._quitAfter = true;
        SetScreen(EMenuScreen.Demo);
    }

    void Start()
    {
        DataGathering.Init();
        GALLAVEL.Model.MobileAchievementsManager.Instance.Authenticate(true);
        QuestSystem.SaveState();
        GameScenarioManager.StartMusic(EMusicTheme.MainTheme);
    }

    public void SetScreen(EMenuScreen screen)
    {
        // _currentState starts as null, so the first call always proceeds; asking again for the
        // shown screen is ignored.
        if (_currentState == screen) { return; }
        // Writing _lastState as well lets the next load of this scene reopen the same screen.
        _currentState = _lastState = screen;
        switch (screen)
        {
            case EMenuScreen.MainMenu:
                ChangeScreen(_menu);
                break;
            case EMenuScreen.Ship:
                ChangeScreen(_ship);
                break;
            case EMenuScreen.WorldMap:
                ChangeScreen(_worldMap);
                // ChangeScreen unregisters from QuestUpdater first, so the world map's request
                // lasts only while that screen is shown.
                QuestUpdater.Request(this);
                break;
            case EMenuScreen.Demo:
                ChangeScreen(_demoScreen);
                break;
        }
    }

    public void CacheMainMenu()
    {
        // Builds the cache only once. The menu is instantiated under the inactive _cachedScreen2
        // and becomes m_currentScreen, and _currentState is set to MainMenu so a later
        // SetScreen(MainMenu) is skipped.
        if (_cachedScreen != null) { return; }
        _currentState = EMenuScreen.MainMenu;
        _cachedScreen = new GameObject("CachedScreen");
        _cachedScreen2 = new GameObject("CachedScreen2");
        _cachedScreen2.transform.parent = _cachedScreen.transform;
        _cachedScreen2.SetActive(false);
        InstantiateScreen(_menu, _cachedScreen2.transform);
        GameObject.Instantiate(_fakeCache, transform.position, Quaternion.identity, _cachedScreen.transform);
    }

    public void TryUseCache()
    {
        if (_cachedScreen != null)
        {
            _cachedScreen.SetActive(true);
        }

        if (_cachedScreen2 != null)
        {
            _cachedScreen2.SetActive(true);
        }
    }

    /// <summary>
    /// Waits the given seconds, then runs the action once.
    /// </summary>
    private IEnumerator Delayed(float delaySeconds, System.Action act)
    {
        yield return new WaitForSeconds(delaySeconds);
        act();
    }

    private void DestroyScreen(GameObject go)
    {
        if (go != null)
        {
            Destroy(go);
        }

        // Destroying _cachedScreen also removes its children, so any change of screen discards the
        // whole cache.
        if (_cachedScreen != null)
        {
            Destroy(_cachedScreen);
        }
    }

    private void InstantiateScreen(GameObject go, Transform parent = null)
    {
        m_currentScreen = GameObject.Instantiate(go, transform.position, Quaternion.identity, parent) as GameObject;

        // Buttons that already have a target keep it; the rest send their messages to this object.
        foreach (var button in m_currentScreen.GetComponentsInChildren<UIButtonMessage>(true))
        {
            if (button.target == null)
            {
                button.target = gameObject;
            }
        }
    }

    private void ChangeScreen(GameObject go)
    {
        QuestUpdater.Unrequest(this);
        // Clears the guard so new delayed transitions can start; an Invoke already scheduled still
        // fires.
        _invokingTransition = false;
        DestroyScreen(m_currentScreen);
        InstantiateScreen(go);
    }

    public void GoToMainMenu()
    {
        HatTutorial.ResetShowedPopup();

        ChangeScreen(_menu);
    }

    public void GoToShip()
    {
        ChangeScreen(_ship);
    }

    private void TryToGoToPlayOptions()
    {
        RealyGoToPlayOptions();
    }

    public void DelayedGoToPlayOptions()
    {
        if (!_invokingTransition)
        {
            _invokingTransition = true;
            // The string must match the method name, and the one-second delay runs only once while
            // the guard is set.
            Invoke("RealyGoToPlayOptions", 1f);
        }
    }

    public void RealyGoToPlayOptions()
    {
        ChangeScreen(_worldMap);
        QuestUpdater.Request(this);
    }

    private void DelayedGoToTheGame()
    {
        if (!_invokingTransition)
        {
            _invokingTransition = true;
            Invoke("GoToGame", 1f);
        }
    }

    public void GoToGame()
    {
        _invokingTransition = false;
        var level = LevelManager.RequestChosen();
        IntroLoopPlayManager.Stop();

        // A level with a start cutscene presents it toward the "Main" scene; otherwise that scene
        // loads directly.
        if (level.Level.StartCutscene != null)
        {
            level.Level.StartCutscene.Present("Main");
            Debug.Log("Showing StartCutscene " + level.Level.StartCutscene.name);
        }
        else
        {
            LoadingScreenManager.LoadScene("Main");
        }
    }

    void OnDestroy()
    {
        QuestUpdater.Unrequest(this);
    }
}
