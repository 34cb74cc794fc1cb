/*
 * Sends an object along a four-point Bezier path to a target and then removes it. GoToAndDie
 * replaces its UITweener components with a bezier position tween and starts a coroutine that turns
 * the animator's IsActive off at 0.9 seconds and destroys the object once no child audio source
 * remains.
 */
using UnityEngine;
using System.Collections;

public class DropCollectAnimation : MonoBehaviour 
{
	public void GoToAndDie(Transform t, Vector3 dirA, Vector3 dirB)
	{
		// first destroy all the animations 
		UITweener[] tws = gameObject.GetComponents<UITweener>();
		
		foreach(UITweener tw in tws)
		{
			Destroy(tw);
		}
		
		// create tween
		float animationTime = 1f;
		
		TweenBezierPosition tweener = gameObject.AddComponent<TweenBezierPosition>();
		tweener._bezier = new Bezier(new System.Collections.Generic.List<Vector3>() 
		{
			transform.position,
			transform.position + dirA * 0.5f,
			t.position + dirB * 1f,
			t.position
		});
		
		tweener.animationCurve = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);
		tweener.Play(true);
		
		StartCoroutine( DieAnimation(animationTime) );
	}

	private IEnumerator DieAnimation(float time)
	{
		// change animator state
		yield return new WaitForSeconds(time - 0.1f);
		
		GetComponent<Animator>().SetBool("IsActive", false);
		
		// die when others start dying
		yield return new WaitForSeconds(0.1f);
		
		// Polls every half second, and only AudioSources on active children keep the object alive.
		while( GetComponentInChildren<AudioSource>() != null )
		{
			yield return new WaitForSeconds(0.5f);
		}
		
		Destroy(gameObject);
	}
}
