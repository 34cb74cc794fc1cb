/*
 * Queues rewards in a static list that outlives any one screen, and hands them to the child reward
 * displays when the screen starts. Notify appends a hat, item or ship upgrade; Start gives the
 * i-th display the i-th queued reward with a staggered delay, then clears the queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewardScreen : MonoBehaviour
{
    public static bool ToShow { get { return _rewardsToShow.Count > 0; } }
    
    private RewardResultInfo[] _rewards;
    [SerializeField]
    private float _initialDelay = 1;
    [SerializeField]
    private float _rewardsDelay = 1;

    // Static Methods
    public static void ResetData()
    {
        _rewardsToShow.Clear();
    }

    public static void Notify(Hat hat)
    {
        _rewardsToShow.Add(new RewardInfo(hat));
    }

    public static void Notify(IItem item)
    {
        _rewardsToShow.Add(new RewardInfo(item));
    }
    
    public static void Notify(IShipUpgrade upgrade)
    {
        _rewardsToShow.Add(new RewardInfo(upgrade));
    }

    static List<RewardInfo> _rewardsToShow = new List<RewardInfo>();


    // Unity methods
    void Start()
    {
        _rewards = GetComponentsInChildren<RewardResultInfo>(true);

        for (int i = 0; i < _rewards.Length; ++i)
        {
            if (_rewards[i] == null) continue;

            RewardInfo info = null;
            // Displays beyond the queue length get null, and rewards beyond the display count are
            // dropped by the ResetData call below.
            if (i < _rewardsToShow.Count) info = _rewardsToShow[i];

            // With an initial delay of 1 and a step of 1, displays 0, 1 and 2 get delays 1, 2 and
            // 3.
            _rewards[i].SetReward(info, i * _rewardsDelay + _initialDelay);
        }

        ResetData();
        GALLAVEL.Utils.Unity.Algorithm.UpdateChildrenOrganizers(gameObject);
    }
}
