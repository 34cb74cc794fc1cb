/*
 * Destroys its GameObject after _life seconds, raised to the longest duration among its particle
 * systems.
 */
using UnityEngine;

public class DelayedDestroy : MonoBehaviour {

    public float _life;

    void Start() {
        foreach (var s in GetComponentsInChildren<ParticleSystem>())
        {
            // With _life 1 and durations 2 and 3, the delay becomes 3.
            if (_life < s.duration) {
                _life = s.duration;
            }
        }

        Invoke("DD", _life);
    }

    void DD() {
        Destroy(this.gameObject);
    }
}
