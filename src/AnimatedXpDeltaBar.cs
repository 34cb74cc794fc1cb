/*
 * Controls an animated bar through its animator's IsActive bool and Pop trigger, and shows a
 * number by localizing a text code built from a fixed prefix plus that number.
 */
using UnityEngine;
using GALLAVEL;

public class AnimatedXpDeltaBar : MonoBehaviour
{
	[SerializeField]
	private Animator m_animator;
	[SerializeField]
	private tk2dTextMesh m_text;

	public void FinishAnimation()
	{
		m_animator.SetBool("IsActive", false);
	}

	public void StartAnimation()
	{
		m_animator.SetBool("IsActive", true);
	}

	public void TriggerPop()
	{
		m_animator.SetTrigger("Pop");
	}

	public void SetXp(int xp)
	{
		m_text.SetLocalizedText( "DeltaXpValue&<" + xp);
	}
}
