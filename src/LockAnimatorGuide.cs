/*
 * Drives two animators: Deactivate clears IsActive on the main one, and SetShowPrice toggles
 * ShowPrice on the icon.
 */
using UnityEngine;

public class LockAnimatorGuide : MonoBehaviour 
{
	[SerializeField]
	private Animator m_main = null;
	[SerializeField]
	private Animator m_icon = null;

	public void Deactivate()
	{
		m_main.SetBool("IsActive", false);
	}

	public void SetShowPrice(bool show)
	{
		m_icon.SetBool("ShowPrice", show);
	}
}
