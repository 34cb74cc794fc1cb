/*
 * Texts are set only on the text meshes that are assigned, and one title colour object is shown by
 * index. The close button passes false. Subclasses pass their own result through Close(bool) and
 * receive it in OnClosing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GALLAVEL.GUIToolkit.Futures.Awaitable
{
	// Base of the dialog views opened through DialogService. Closing warns the future, waits
	// _closeTime for the close animation, completes it and destroys the dialog.
	public class MessageDialog : MonoBehaviour
	{
		[SerializeField] private tk2dTextMesh _title;
		[SerializeField] private tk2dTextMesh _message;
		[SerializeField] private List<GameObject> _titleColors = new List<GameObject>();
		[SerializeField] private ButtonView _closeButton;
		[SerializeField] private float _closeTime = 0.3f;

		private TwoStageFuture<bool> _future = new TwoStageFuture<bool>();

		public TwoStageFuture<bool> Future
		{
			get { return _future; }
		}

		protected virtual void Awake()
		{
			if (_closeButton != null)
			{
				_closeButton.OnClickEvent.Register(Close);
			}
		}

		public void SetTexts(string message, string title, EPopupTitleColor color)
		{
			if (_message != null)
			{
				_message.SetLocalizedText(message ?? string.Empty);
			}
			if (_title != null)
			{
				_title.SetLocalizedText(title ?? string.Empty);
			}
			for (int i = 0; i < _titleColors.Count; i++)
			{
				// Only the object whose index equals the colour's value stays active: colour 1
				// shows the second object and hides the rest, and a value past the end of the list
				// hides them all.
				_titleColors[i].SetActive(i == (int)color);
			}
		}

		public void Close()
		{
			Close(false);
		}

		protected void Close(bool result)
		{
			// Only the first close counts; a second click during the close animation returns here.
			if (_future.IsWarned)
			{
				return;
			}
			var animator = GetComponent<Animator>();
			if (animator != null)
			{
				animator.SetBool("IsActive", false);
			}
			_future.CompleteWarning(result, _closeTime);
			OnClosing(result);
			StartCoroutine(Finish(result));
		}

		protected virtual void OnClosing(bool result)
		{
		}

		private IEnumerator Finish(bool result)
		{
			yield return new WaitForSeconds(_closeTime);
			_future.ForceComplete(result);
			// The root is destroyed, not just this object, so the whole dialog hierarchy goes with
			// it.
			Destroy(transform.root.gameObject);
		}
	}
}
