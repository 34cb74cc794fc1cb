/*
 * Deactivates its GameObject after the delay in seconds given to Set; each Set call starts its own
 * timer.
 */
using System.Collections;
using UnityEngine;

public class DelayedDeactivator : MonoBehaviour {

        public void Set(float seconds){
        StartCoroutine(DelayedDeactive(seconds));
    }

    IEnumerator DelayedDeactive(float delay){
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}
