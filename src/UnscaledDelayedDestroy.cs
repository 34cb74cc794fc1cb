/*
 * Destroys its GameObject after a lifetime counted in unscaled time, unaffected by timeScale;
 * Apply adds the component or reuses one.
 */
using UnityEngine;

public class UnscaledDelayedDestroy : MonoBehaviour
{
    [SerializeField]private float _life;

    private float _accTime;

    private void Update()
    {
        _accTime += Time.unscaledDeltaTime;
        if(_accTime > _life)
        {
            DD();
        }
    }

    private void DD()
    {
        Destroy(gameObject);
    }

    public static void Apply(GameObject go, float seconds)
    {
        UnscaledDelayedDestroy udd = go.GetComponent<UnscaledDelayedDestroy>();
        if (udd == null)
            udd = go.AddComponent<UnscaledDelayedDestroy>();

        // Adding the elapsed _accTime makes seconds count from now.
        udd._life = seconds + udd._accTime;
    }


}
