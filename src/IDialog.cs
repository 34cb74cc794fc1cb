/*
 * Declares a dialog that reports validity, merges new lines, shows, and skips.
 */
using UnityEngine;

public interface IDialog
{
	bool IsValid { get; }
	bool TryCombine(IDialogActor actor, IDialogLine newDialog);
	void Show();
	bool Skip();
}
