// Stand-in for Fungus's SayDialog and Character: the dialog (the scene's, else one made from Resources/SayDialog) shows the speaker and the line at once, plays its voice-over, and completes the line when clicked (or stopped), or right away when it does not wait for input.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Fungus
{
	public class Character : MonoBehaviour
	{
		public string nameText;
	}

	public class SayDialog : MonoBehaviour
	{
		public static SayDialog activeSayDialog;

		public Text nameText;
		public Text storyText;
		private Sprite _characterImage;
		private Action _onComplete;

		public static SayDialog GetSayDialog()
		{
			if (activeSayDialog == null)
				activeSayDialog = FindObjectOfType<SayDialog>();
			if (activeSayDialog == null)
			{
				GameObject go = Instantiate(Resources.Load<GameObject>("SayDialog"));
				go.SetActive(false);
				activeSayDialog = go.GetComponent<SayDialog>();
			}
			return activeSayDialog;
		}

		public void SetCharacter(Character character, Flowchart flowchart)
		{
			nameText.text = character != null ? flowchart.SubstituteVariables(character.nameText) : "";
		}

		public void SetCharacterImage(Sprite image)
		{
			_characterImage = image;
		}

		public void Say(string text, bool clearPrevious, bool waitForInput, bool fadeWhenDone, AudioClip voiceOverClip, Action onComplete)
		{
			storyText.text = clearPrevious ? text : storyText.text + text;
			var voice = GetComponent<AudioSource>();
			voice.clip = voiceOverClip;
			voice.Play();
			_onComplete = onComplete;
			if (!waitForInput)
				Stop();
		}

		public void Stop()
		{
			Action onComplete = _onComplete;
			_onComplete = null;
			if (onComplete != null)
				onComplete();
		}

		void OnClick()
		{
			Stop();
		}
	}
}
