/*
 * Runs a dialog line as a level action. Start stops any earlier run, takes the actor's shared
 * instance and starts Speak on it. Speak clears isPlaying once the actor's Say finishes.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A dialog line spoken by an actor: typed at CharsPerSecond, pausing PeriodDelay at periods, and
/// shown ExhibitionTime seconds when timed.
/// </summary>
public class DialogAction : ILevelAction, IDialogLine
{
	private DialogActor _actor;
	private DialogActor _speaker;
	private Coroutine _speaking;
	private bool _playing;

	public DialogAction(DialogActor actor, string textCode, int charsPerSecond, float periodDelay, bool isTimed, float exhibitionTime)
	{
		_actor = actor;
		TextCode = textCode;
		CharsPerSecond = charsPerSecond;
		PeriodDelay = periodDelay;
		IsTimed = isTimed;
		ExhibitionTime = exhibitionTime;
	}

	public string TextCode { get; private set; }
	public int CharsPerSecond { get; private set; }
	public float PeriodDelay { get; private set; }
	public bool IsTimed { get; private set; }
	public float ExhibitionTime { get; private set; }

	public bool isPlaying { get { return _playing; } }

	public bool RepeatOnRetry { get { return true; } }

	public void Start()
	{
		// Restarting hides the balloon and halts the earlier coroutine before a new one begins.
		Stop();
		_speaker = _actor.Instance;
		_playing = true;
		_speaking = _speaker.StartCoroutine(Speak());
	}

	private IEnumerator Speak()
	{
		yield return _speaker.Say(this);
		_playing = false;
	}

	public void Stop()
	{
		// Before the first Start there is no speaker, so Stop only clears the flag.
		if (_speaker != null)
		{
			_speaker.StopCoroutine(_speaking);
			_speaker.Hide();
		}
		_playing = false;
	}

	public void Destroy()
	{
		Stop();
		// Destroys the shared actor instance itself, not just this line's coroutine.
		if (_speaker != null)
		{
			Object.Destroy(_speaker.gameObject);
		}
	}
}
