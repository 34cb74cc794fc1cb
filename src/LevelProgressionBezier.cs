/*
 * Keeps a pool of stage holo instances under m_onlyHolos sized to m_interations, and draws
 * matching sample points along a Bezier in the editor. Start and the m_renew inspector flag clear
 * the parent and rebuild; Update then reconciles the list every frame, dropping destroyed entries,
 * trimming from the end and instantiating missing ones.
 */
using UnityEngine;

public class LevelProgressionBezier : MonoBehaviour
{
    [SerializeField]
    TransformBezier m_bezier;
    [SerializeField]
    GameObject m_stageHolo;
    [SerializeField]
    Transform m_onlyHolos;
    [SerializeField]
    int m_interations;
    const int K_STAGES_PER_SHORTCUTS = 6;
    [SerializeField]
    int m_worldId;
    [SerializeField]
    int m_shortcut;

    System.Collections.Generic.List<StageHoloController> m_gameObjects = new System.Collections.Generic.List<StageHoloController>();
    [SerializeField]
    bool m_renew;

    void Start()
    {
        Renew();
    }

    void Renew()
    {
        // Destroys from the last child down so removal does not shift indices still to visit. The
        // list is not cleared, so entries just destroyed compare equal to null and Update drops
        // and replaces them.
        for (int i = m_onlyHolos.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(m_onlyHolos.GetChild(i).gameObject);
        }
        while (m_gameObjects.Count < m_interations)
        {
            var obj = Instantiate(m_stageHolo);
            obj.transform.parent = m_onlyHolos;
            obj.transform.localScale = Vector3.one;
            StageHoloController holo = obj.GetComponent<StageHoloController>();
            m_gameObjects.Add(holo);
        }
    }

    void Update()
    {
        if (m_stageHolo == null ||
            m_onlyHolos == null)
            return;

        if (m_renew)
        {
            m_renew = false;
            Renew();
        }

        for (int i = m_gameObjects.Count - 1; i >= 0; --i)
        {
            if (m_gameObjects[i] == null)
                m_gameObjects.RemoveAt(i);
        }

        while (m_gameObjects.Count > m_interations)
        {
            DestroyImmediate(m_gameObjects[m_gameObjects.Count - 1].gameObject);
            m_gameObjects.RemoveAt(m_gameObjects.Count - 1);
        }

        while (m_gameObjects.Count < m_interations)
        {
            var stage = Instantiate(m_stageHolo);
            stage.transform.parent = m_onlyHolos;
            m_gameObjects.Add(stage.GetComponent<StageHoloController>());
        }
    }

    void OnDrawGizmos()
    {
        if (m_interations <= 0)
            return;
        
        // Draws m_interations + 1 points including both ends: with 4, t runs 0, 0.25, 0.5, 0.75,
        // 1.
        float stepSize = 1f / m_interations;
        for (int i = 0; i <= m_interations; i++)
        {
            float t = i * stepSize;
            Gizmos.DrawWireSphere(m_bezier.GetPoint(t), 0.025f);
        }
    }
}
