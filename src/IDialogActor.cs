using UnityEngine;

/// <summary>
/// Declares a dialog speaker with a balloon delay, a randomize flag, instancing, appearing and
/// being killed, and talking notifications.
/// </summary>
public interface IDialogActor : ITransformPositionProvider
{
	float BallonDelay { get; }
	bool Randomize { get; }
	IDialogActor RequestInstance();
	void Apear();
	void Kill();
	void SetTalking(bool talking);
	void NotifyNewLine(bool hasVoice);
	void NotifyGlyph();
}
