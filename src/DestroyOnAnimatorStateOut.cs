/*
 * Each frame, destroys its game object once the animator's layer 0 current state hash equals that
 * of the base layer's Out state; without an animator it waits.
 */
using UnityEngine;

public class DestroyOnAnimatorStateOut : MonoBehaviour
{
	protected const string K_BASE_LAYER = "Base Layer";

	[SerializeField]
	private Animator m_animator;

	static private int s_outHash = Animator.StringToHash(K_BASE_LAYER + ".Out");

	public void SetAnimator( Animator animator )
	{
		m_animator = animator;
	}

	private void Update()
	{
		if(m_animator == null)
			return;

		int hashValue = m_animator.GetCurrentAnimatorStateInfo(0).nameHash;

		// make the destruction
		if(hashValue == s_outHash )
		{
			Destroy( gameObject );
		}
	}
}
