/*
 * Buttons are wired in Awake, each only if it is assigned. SetButtons then labels them and can
 * hide cancel, and the close result reaches OnClose listeners through the base class's OnClosing
 * hook.
 */
using GALLAVEL.GUIToolkit.Futures.Awaitable;
using UnityEngine;

// A dialog closed by confirming (true) or cancelling (false); OnClose tells which.
public class ConfirmationDialog : MessageDialog
{
	[SerializeField] private Transform _contentAnchor;
	[SerializeField] private ButtonView _confirmButton;
	[SerializeField] private ButtonView _cancelButton;

	private EventSlot<bool> _onClose = new EventSlot<bool>();
	private OverlapToleranceRandomClipFX _confirmSFX;

	public IEventRegister<bool> OnClose
	{
		get { return _onClose; }
	}

	protected override void Awake()
	{
		base.Awake();
		if (_confirmButton != null)
		{
			_confirmButton.OnClickEvent.Register(Confirm);
		}
		if (_cancelButton != null)
		{
			_cancelButton.OnClickEvent.Register(Cancel);
		}
	}

	public void SetButtons(string confirm, bool cancelable, string cancel, OverlapToleranceRandomClipFX confirmSFX)
	{
		_confirmButton.SetLocalizedText(confirm);
		// A dialog that can't be cancelled hides the cancel button and skips setting its label, so
		// it keeps its previous text.
		_cancelButton.gameObject.SetActive(cancelable);
		if (cancelable)
		{
			_cancelButton.SetLocalizedText(cancel);
		}
		// A null sound leaves Confirm silent.
		_confirmSFX = confirmSFX;
	}

	public void SetContent(GameObject content)
	{
		Utils.FullParent(content.transform, _contentAnchor);
	}

	public void Confirm()
	{
		if (_confirmSFX != null && !Future.IsWarned)
		{
			_confirmSFX.PlayUnrepeated(transform.position);
		}
		Close(true);
	}

	public void Cancel()
	{
		Close(false);
	}

	protected override void OnClosing(bool result)
	{
		_onClose.Trigger(result);
	}
}
