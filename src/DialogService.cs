/*
 * Builds message and confirmation dialogs from Resources prefabs and fills in their texts. Each
 * new dialog's root gets a sorting order above the others, and the call returns the dialog's
 * future, or for QuitDialog the dialog itself. The list of open dialogs is pruned lazily whenever
 * HasValidDialog is read.
 */
using System;
using System.Collections.Generic;
using GALLAVEL.GUIToolkit.Futures.Awaitable;
using GALLAVEL.Utils.Unity;
using UnityEngine;

// Opens dialogs on the Popup layer, each one above those still open.
public static class DialogService
{
	private const string MESSAGE_PATH = "Dialog/MessageBox";
	private const string CONFIRMATION_PATH = "Dialog/ConfirmationBox";
	private const string OK = "DIALOG_OK";
	private const string CANCEL = "DIALOG_CANCEL";
	private const int ORDER_STEP = 100;

	/// <summary>
	/// Pairs each shown dialog root with its future; an entry counts as open until its object is
	/// destroyed or its future completes.
	/// </summary>
	private static List<KeyValuePair<GameObject, IFutureBase>> _dialogs = new List<KeyValuePair<GameObject, IFutureBase>>();

	public static bool HasValidDialog
	{
		get
		{
			_dialogs.RemoveAll(d => d.Key == null || d.Value.IsComplete);
			return _dialogs.Count > 0;
		}
	}

	public static void SetTopOrder(GameObject instance, IFutureBase future)
	{
		// Depth is the count left after pruning plus one, times 100. With two dialogs open the
		// next gets +300; with none it gets +100.
		var depth = HasValidDialog ? _dialogs.Count + 1 : 1;
		instance.ChangeSortLayers(ESortLayers.Popup);
		instance.AddSortingOrder(depth * ORDER_STEP);
		_dialogs.Add(new KeyValuePair<GameObject, IFutureBase>(instance, future));
	}

	private static T Create<T>(GameObject prefab) where T : MessageDialog
	{
		var instance = UnityEngine.Object.Instantiate(prefab);
		// Searches inactive children too, so the dialog component need not sit on the prefab root.
		return instance.GetComponentInChildren<T>(true);
	}

	private static T Show<T>(T dialog) where T : MessageDialog
	{
		var root = dialog.transform.root.gameObject;
		Algorithm.UpdateChildrenOrganizers(root);
		SetTopOrder(root, dialog.Future);
		return dialog;
	}

	public static IDelayedFuture Message(GameObject prefab)
	{
		return Show(Create<MessageDialog>(prefab)).Future;
	}

	public static IDelayedFuture Message(string message)
	{
		return Message(message, null, EPopupTitleColor.LightBlue);
	}

	public static IDelayedFuture Message(string message, string title, EPopupTitleColor color)
	{
		var dialog = Create<MessageDialog>(Resources.Load<GameObject>(MESSAGE_PATH));
		dialog.SetTexts(message, title, color);
		return Show(dialog).Future;
	}

	public static TwoStageFuture<bool> Confirmation(string message)
	{
		return Confirmation(message, null, null, OK, true, CANCEL, null, null);
	}

	public static TwoStageFuture<bool> Confirmation(GameObject content, string title, EPopupTitleColor color, string confirm, string cancel)
	{
		// The cancel button is shown only when a cancel label is given.
		return Confirmation(null, title, color, confirm, cancel != null, cancel, content, null);
	}

	public static TwoStageFuture<bool> Confirmation(string message, string title, EPopupTitleColor? color, string confirm, bool cancelable, string cancel, GameObject content, OverlapToleranceRandomClipFX confirmSFX)
	{
		var dialog = Create<ConfirmationDialog>(Resources.Load<GameObject>(CONFIRMATION_PATH));
		// A null color falls back to light blue, the same default the string-only Message overload
		// uses.
		dialog.SetTexts(message, title, color ?? EPopupTitleColor.LightBlue);
		dialog.SetButtons(confirm, cancelable, cancel, confirmSFX);
		if (content != null)
		{
			dialog.SetContent(content);
		}
		return Show(dialog).Future;
	}

	public static ConfirmationDialog QuitDialog(string path, Action<bool> onClose)
	{
		var dialog = Show(Create<ConfirmationDialog>(Resources.Load<GameObject>(path)));
		dialog.OnClose.Register(onClose);
		return dialog;
	}
}
