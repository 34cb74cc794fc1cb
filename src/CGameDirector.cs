/*
 * In-level controller for Escape and the cheat keys. Escape opens a quit dialog. The
 * _calledBackToMenu flag stops a second dialog from opening while one is showing, and it is
 * cleared when the dialog's future completes or the answer arrives. Confirming reverts quest
 * progress and loads the menu. With cheats on, Space advances the stage, while Return and
 * Backspace queue hits of int.MaxValue on every non-viking or viking piece.
 */
using UnityEngine;

public class CGameDirector : MonoBehaviour
{
	private bool _calledBackToMenu;

	private CBoard Board {
		get {
			return Guaranteed<CBoard>.Instance;
		}
	}

	private void PassLevel ()
	{
		if (Board.IsInGame) {
				Board.CurrentMatch.NextStage ();
		}
	}

	private void QuitConfirm (bool confirm)
	{
		// Clearing the flag lets Escape open the dialog again.
		_calledBackToMenu = false;
		if (confirm) {
			QuestSystem.Revert();
			LoadingScreenManager.LoadScene("Menu");
		}
	}
	
	private void BackToMenu(){
			// Repeated Escape presses while the dialog is open are ignored.
			if (_calledBackToMenu)
					return;

			Debug.Log ("BackToMenu " + _calledBackToMenu);
			
			var messageBox = DialogService.QuitDialog ("Dialog/QuitLevelMessageBox", QuitConfirm);
			IDelayedFuture backPressedFuture = messageBox.Future;
			// The flag is also reset when the dialog closes without a confirm.
			backPressedFuture.OnCompletion = () => _calledBackToMenu = false;		
			_calledBackToMenu = true;
			TimeCounter.Sync ();
	}

	private void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			BackToMenu ();	
		}

		if (CheatClass.IsOn && Input.GetKeyDown (KeyCode.Space) && Board.IsInGame) {
				Board.CurrentMatch.NextStage ();	
		}

		if (CheatClass.IsOn && Input.GetKeyDown (KeyCode.Return)) {
				foreach(var piece in Board.CurrentMatch.Board)
				{
						if (!piece.IsViking) {
								// The hits are queued as commands on the game stack rather than
								// applied at once.
								Board.CurrentMatch.Board.GameStack.AddCommand (
						Board.CurrentMatch.Board.CommandFactory.CreateHitCommand (null, piece.Position, HitInfo.DefaultMonsterHit (int.MaxValue), -1));	
						}
				}
		}
		if (CheatClass.IsOn && Input.GetKeyDown (KeyCode.Backspace)) {
				foreach (var piece in Board.CurrentMatch.Board) {
						if (piece.IsViking) {
								Board.CurrentMatch.Board.GameStack.AddCommand (
						Board.CurrentMatch.Board.CommandFactory.CreateHitCommand (null, piece.Position, HitInfo.DefaultMonsterHit (int.MaxValue), -1));
						}
				}
		}
	}
}
