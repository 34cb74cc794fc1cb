/*
 * Shows a rank-selection screen for Valhalla levels. OpenValhallaDialog instantiates the prefab,
 * puts it on top and stores the balance, then Start shows the saved rank and registers the close
 * handler. Each rank change is clamped, saved and used to build that level's modifiers and rewards
 * for display, and the arrows and pass markers are refreshed from the saved rank. Closing with
 * play set starts the chosen rank in the Main scene.
 */
using GALLAVEL.Model;
using GALLAVEL.Utils.Unity;
using System;
using UnityEngine;

public class ValhallaDialog : ConfirmationDialog
{
    private const string RANK_FILE = "vr.svd";

    [SerializeField]
    private tk2dTextMesh _rankText;
    [SerializeField]
    private ModifiersList _modifiers;
    [SerializeField]
    private RewardsLister _rewards;
    [SerializeField]
    private GameObject _leftButton;
    [SerializeField]
    private GameObject _rightButton;
    [SerializeField]
    private SpriteRenderer _details;
    [SerializeField]
    private SpriteRenderer _shield;
    [SerializeField]
    private Sprite _shieldPass;
    [SerializeField]
    private Sprite _shieldNotPassed;
    [SerializeField]
    private GameObject _gatewayDescription;
    [SerializeField]
    private GameObject _hackButton;

    private IValhallaBalance _balance;

    /// <summary>
    /// The selected rank is kept only in the save file. Reads floor it at 1, so a missing or zero
    /// value shows as rank 1.
    /// </summary>
    private int CurrentRank
    {
        set { PersistencyAdapter.Current.Save(RANK_FILE, value); }
        get { return Mathf.Max(PersistencyAdapter.Current.Load<int>(RANK_FILE), 1); }
    }

    private int CurrentMax
    {
        get 
        { 
            // Rounds the highest rank up to the end of the next block of four: MaxRank 5 gives 8,
            // MaxRank 8 gives 12 and MaxRank 0 gives 4.
            return ((ValhallaManager.MaxRank / 4)+1) * 4; 
        }
    }

    public static void OpenValhallaDialog()
    {
        OpenValhallaDialog(null);
    }

    public static void OpenValhallaDialog(IValhallaBalance balance)
    {
        UnityEngine.Object prefab = Resources.Load("Dialog/ValhallaScreen");
        GameObject instance = (GameObject)Instantiate(prefab);
        var dialog = instance.GetComponentInChildren<ValhallaDialog>(true);
        DialogService.SetTopOrder(instance, dialog.Future);
        // A null balance falls back to ValhallaBalance.Default.
        dialog.SetData(balance);
    }

    private void SetData(IValhallaBalance balance)
    {
        _balance = balance == null ? ValhallaBalance.Default : balance;
    }

    private void Start()
    {
        SetRank(CurrentRank);
        ValhallaManager.DebugState();
        _hackButton.SetActive(false);
        OnClose.Register(CloseLogic);
    }

    private void CloseLogic(bool play)
    {
        if (play)
        {
            var rank = CurrentRank;
            // Launches a level built for the saved rank with the same balance the dialog showed,
            // skipping cutscenes and stopping the intro loop before loading Main.
            LevelManager.Choose(new ValhallaManager.ValhallaLevelProvider(_balance, rank), rank);
            Cutscenes.SKIP = true;
            IntroLoopPlayManager.Stop();
            LoadingScreenManager.LoadScene("Main");
        }
    }

    public void HackAction()
    {
    }

    void Update()
    {
        // With cheats on, V toggles the cleared state of the shown rank and refreshes the arrows
        // and pass markers.
        if (!CheatClass.IsOn) return;

        if (Input.GetKeyDown(KeyCode.V))
        {
            int rank = CurrentRank;
            if (ValhallaManager.RankIsCleared(rank))
                ValhallaManager.RemoveRankClear(rank);
            else
                ValhallaManager.ClearRank(rank);

            ValhallaManager.DebugState();
            UpdateArrows();
            UpdatePassObjects();
        }
    }

    public void Left()
    {        
        SetRank(CurrentRank - 1);
    }

    public void Right()
    {
        SetRank(CurrentRank + 1);
    }

    public void UpdateArrows()
    {
        SetActivity(_rightButton, CurrentRank < CurrentMax);
        SetActivity(_leftButton, CurrentRank > 1);
    }

    public void UpdatePassObjects()
    {
        // A rank counts as passed when it does not exceed MaxRank. Unpassed ranks dim the details
        // to 30% alpha, and the gateway text shows on unpassed multiples of four, such as rank 8
        // when MaxRank is 5.
        var passed = CurrentRank <= ValhallaManager.MaxRank;
        _details.color = new Color(1, 1, 1, passed ? 1 : 0.3f);
        _shield.sprite = passed ? _shieldPass : _shieldNotPassed;
        _gatewayDescription.SetActive(CurrentRank % 4 == 0 && !passed);
    }

    private void SetActivity(GameObject arrow, bool state)
    {
        // The animator, button and collider are each toggled only when found, so an arrow that
        // lacks one still works.
        Animator animator = arrow.GetComponentInChildren<Animator>();
        if (animator != null)
            animator.SetBool("IsActive", state);
        var button = arrow.GetComponentInChildren<ButtonView>(true);
        if (button != null)
            button.enabled = state;
        var collider = arrow.GetComponentInChildren<Collider>(true);
        if (collider != null)
            collider.enabled = state;
    }

    void SetRank(int rank)
    {
        // The clamped value is saved first, because UpdateArrows and UpdatePassObjects read the
        // rank back from persistence.
        CurrentRank = rank = Mathf.Clamp(rank, 1, CurrentMax);
        _rankText.SetLocalizedText("<" + rank);

        var provider = new ValhallaManager.ValhallaLevelProvider(_balance, rank);
        var data = provider.BuildLevelData();
        _modifiers.SetLevel(data.Modifiers);

        var collection = new RewardsCollection();
        for (int i = 0; i < data.RewardsCount; i++)
        {
            collection.Add(data.GetReward(i));
        }
        _rewards.SetRewards(collection);
        UpdateArrows();
        UpdatePassObjects();
        GALLAVEL.Utils.Unity.Algorithm.UpdateChildrenOrganizers(this.gameObject);
    }

    public void Leaderboard()
    {
        DialogService.Message(Resources.Load<GameObject>("Dialog/Leaderboard"));
    }   

    public void OpenSocialAPILeaderboard()
    {
		// Shows the platform leaderboard only for an authenticated local user. Otherwise it asks
		// MobileAchievementsManager to authenticate again, and nothing is shown on this call.
		if(Social.localUser != null && Social.localUser.authenticated){            
            Social.ShowLeaderboardUI();
            Debug.Log("Tentou mostrar leaderboards ui");
        }
        else{
            Debug.Log("Tentou reiniciar autenticacao");
            MobileAchievementsManager.Instance.Authenticate(false);
        }
        
    }
}
