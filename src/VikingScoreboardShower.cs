/// <summary>
/// Shows one viking on a scoreboard. SetViking spawns a dancing viking under this transform,
/// enables the component and starts CreateData on the caller's behaviour, not on this one.
/// CreateData does nothing for null data or for the null viking class. Otherwise it waits
/// m_delaySeconds and, only if all four anchor and prefab references are set, spawns the XP-delta
/// and XP-bar prefabs at their anchors. It then passes the data, the delta bar and Shout as a
/// callback to the bar, and parents both instances under their anchors with unit local scale. Shout
/// fires the "Jump" trigger on the viking's Animator. GrowSpeed reads 0 until the bar exists.
/// </summary>
public class VikingScoreboardShower : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField]
    private ESortLayers _vikingLayer;
    [UnityEngine.SerializeField]
    private int _orderOffset;
    [UnityEngine.SerializeField]
    private float m_delaySeconds;
    [UnityEngine.SerializeField]
    private UnityEngine.Transform m_barPosition;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject m_barGO;
    [UnityEngine.SerializeField]
    private UnityEngine.Transform m_xpDeltaPosition;
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject m_xpDeltaGO;

    private UnityEngine.GameObject _vikingInstance;
    private AnimatedScoreboardXpBar _xpBar;
    
    public float GrowSpeed => _xpBar != null ? _xpBar.GrowSpeed : 0f;

    public void SetViking(UnityEngine.MonoBehaviour behaviour, IVikingData data)
    {
        _vikingInstance = VikingInfoShower.CreateDancingViking(data, transform, _vikingLayer, _orderOffset);
        enabled = true;
        behaviour.StartCoroutine(CreateData(data));
    }

    public void Shout()
    {
        if (_vikingInstance != null)
        {
            _vikingInstance.GetComponentInChildren<UnityEngine.Animator>().SetTrigger("Jump");
        }
    }

    private System.Collections.IEnumerator CreateData(IVikingData data)
    {
        bool show = data != null && !CVikingParty.NullVikingClass.Equals(data.GetVikingClass());
        if (show)
        {
            yield return new UnityEngine.WaitForSeconds(m_delaySeconds);
            if (m_xpDeltaPosition != null && m_xpDeltaGO != null && m_barPosition != null && m_barGO != null)
            {
                var xpDeltaInstance = UnityEngine.Object.Instantiate(m_xpDeltaGO, m_xpDeltaPosition.position, m_xpDeltaPosition.rotation);
                var barInstance = UnityEngine.Object.Instantiate(m_barGO, m_barPosition.position, m_barPosition.rotation);

                var xpDelta = xpDeltaInstance.GetComponent<AnimatedXpDeltaBar>();
                _xpBar = barInstance.GetComponent<AnimatedScoreboardXpBar>();
                _xpBar.SetData(data, xpDelta, Shout);

                barInstance.transform.parent = m_barPosition.transform;
                xpDeltaInstance.transform.parent = m_xpDeltaPosition.transform;

                xpDeltaInstance.transform.localScale = UnityEngine.Vector3.one;
                barInstance.transform.localScale = UnityEngine.Vector3.one;
            }
        }
    }
}
