/*
 * Keeps a text mesh showing the party's fuel. Start writes the first value, and Update compares
 * the current fuel with the last written value each frame. On a change it rewrites the text and,
 * if a delta prefab is set, spawns it with the signed difference.
 */
using UnityEngine;

public class FuelTextSetter : AttachedComponent<tk2dTextMesh>
{
    [SerializeField]
    private GameObject m_fuelDelta;

    private ulong m_lastSetted;

    void Start()
    {
        ulong val = PartyManager.Party.Economy.Fuel;
        SetText(val);
    }

    private void SetText(ulong val)
    {
        Attached.text = val.ToString();
        Attached.Commit();
        m_lastSetted = val;
    }

    void Update()
    {
        ulong val = PartyManager.Party.Economy.Fuel;

        if (val != m_lastSetted)
        {
            // The unsigned subtraction wraps and the cast restores the signed difference: fuel
            // dropping from 8 to 5 gives -3.
            long delta = (long)(val - m_lastSetted);
            SetText(val);

            if (m_fuelDelta)
            {
                var sample = GameObject.Instantiate(m_fuelDelta, transform.position, Quaternion.identity);
                var textMesh = sample.GetComponentInChildren<tk2dTextMesh>();
                // The prefix is chosen by sign, then the absolute amount follows, so -3 is written
                // as the minus prefix followed by 3.
                textMesh.SetLocalizedText((delta < 0 ? "GR<->NC<" : "GY<+>NC<") + Mathf.Abs(delta));
            }
        }
    }
}
