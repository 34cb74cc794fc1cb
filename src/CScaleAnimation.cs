using UnityEngine;

public class CScaleAnimation : MonoBehaviour
{
    public AnimationCurve m_anim = AnimationCurve.EaseInOut(0, 1, 1, 0.85f);
    /// <summary>
    /// A random start time of 0 or 1 offsets instances from each other.
    /// </summary>
    private float m_accTime;

    void Awake()
    {
        // Drawn in Awake: the engine allows no random call while a component is constructed.
        m_accTime = UnityEngine.Random.Range(0, 2);
    }

    void Update()
    {
        m_accTime += Time.deltaTime;
        // The curve runs from scale 1 at time 0 to 0.85 at time 1; outside that range its wrap
        // mode decides the value.
        var value = m_anim.Evaluate(m_accTime);
        transform.localScale = new Vector3(value, value, value);
    }
}
