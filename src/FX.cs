/*
 * Spawns a prefab after a configured delay and schedules its destruction for when its longest
 * particle system finishes. Every PlayFx overload starts its coroutine on the board instance, so
 * the wait and the spawn run there. StackFX adds scheduling through the board's view stack. It can
 * queue a play at once, or RegisterOnTrigger can register a callback that queues one each time the
 * event fires. A play moment of PRE_TICK goes to the pre-tick list; any other value goes to the
 * post-tick list.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FX
{
    /// <summary>
    /// When this is empty, nothing is spawned: InstantiateFX returns null and the popup variant
    /// skips its sorting changes.
    /// </summary>
    [SerializeField]
    GameObject m_prefab;
    [Range(0f, 2f)]
    [SerializeField]
    float _delay;

    public void PlayFx(Vector3 pos)
    {
        PlayFx(pos, Vector3.one);
    }

    public void PlayFx(Vector3 pos, Vector3 scale)
    {
        Delayer.StartCoroutine(DelayedPlay(pos, scale));
    }

    /// <summary>
    /// FX is a plain serializable class and cannot run coroutines itself, so the board instance
    /// hosts them.
    /// </summary>
    MonoBehaviour Delayer
    {
        get{
            return Guaranteed<CBoard>.Instance;
        }
    }

    IEnumerator DelayedPlay(Vector3 pos, Vector3 scale)
    {
        yield return new WaitForSeconds(_delay);

        InstantiateFX(pos, scale);
    }

    GameObject InstantiateFX(Vector3 pos, Vector3 scale)
    {
        if (m_prefab == null)
            return null;

        GameObject go = GameObject.Instantiate(m_prefab, pos, Quaternion.identity);

        go.transform.localScale = scale;

        // The lifetime is the longest duration among the child particle systems; for example,
        // durations of 1.2 and 0.8 give 1.2. With no particle systems, the lifetime stays 0.
        float delay = 0;
        foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>())
        {
            delay = Mathf.Max(delay, ps.duration);
        }
        var ddestroy = go.AddComponent<DelayedDestroy>();
        ddestroy._life = delay;

        return go;
    }

    public void PlayFx(Vector3 pos, Vector3 scale, int popupBaseDelta)
    {
        Delayer.StartCoroutine(DelayedPlay(pos, scale, popupBaseDelta));
    }

    IEnumerator DelayedPlay(Vector3 pos, Vector3 scale, int popupBaseDelta)
    {
        yield return new WaitForSeconds(_delay);
        var go = InstantiateFX(pos, scale);

        if (go != null)
        {
            foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>())
            {
                // Each renderer's order is shifted by the delta and the renderer moves to the
                // Popup layer; for example, an order of 3 with a delta of 100 becomes 103.
                renderer.sortingOrder += popupBaseDelta;
                renderer.sortingLayerID = SortingLayer.NameToID("Popup");
            }
        }
    }

    public override string ToString()
    {
        return string.Format("[StackFX:{0},{1}]", m_prefab != null ? m_prefab.name : "NULL", _delay);
    }
}
[System.Serializable]
public class StackFX : FX
{
    [SerializeField]
    ELinkPlayMoment m_playMoment;
    [Range(-2f, 2f)]
    [SerializeField]
    float _impactTime;

    public void StackEvent(Transform transform)
    {
        // The position is cached now, so the effect can still play where the object was if the
        // transform is destroyed before the stack runs the delegate.
        Vector3 backupPos = transform.position;

        var fxDelegate = new StackEvent(_impactTime, delegate
        {
            if (transform == null)
                Debug.LogError(string.Format("Transform was null and we use old backuped position on \"{0}\" effect", this));

            PlayFx(transform != null ? transform.position : backupPos);
        });
        var stack = Guaranteed<CBoard>.Instance.ViewStack;

        if (m_playMoment == ELinkPlayMoment.PRE_TICK)
            stack.AddToPreTick(fxDelegate);
        else
            stack.AddToPosTick(fxDelegate);
    }

    public void StackEvent(PiecePosition position)
    {
        var fxDelegate = new StackEvent(_impactTime, delegate
        {
            PlayFx(Guaranteed<CBoard>.Instance.GetCellPosition(position));
        });
        var stack = Guaranteed<CBoard>.Instance.ViewStack;

        if (m_playMoment == ELinkPlayMoment.PRE_TICK)
            stack.AddToPreTick(fxDelegate);
        else
            stack.AddToPosTick(fxDelegate);
    }

    private System.Action CreatePlayFXDelegate(Transform transform)
    {
        return () => { StackEvent(transform); };
    }
    private System.Action CreatePlayFXDelegate(PiecePosition position)
    {
        return () => { StackEvent(position); };
    }

    public void RegisterOnTrigger(IEventRegister reg, Transform transform)
    {
        reg.Register(CreatePlayFXDelegate(transform));
    }
    public void RegisterOnTrigger(IEventRegister reg, PiecePosition position)
    {
        reg.Register(CreatePlayFXDelegate(position));
    }
    
}
