// Stand-in for Fungus's SayDialog and Character: the dialog shows the line in its story Text at once and completes it when clicked (or stopped), or right away when it does not wait for input.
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
				GameObject prefab = Resources.Load<GameObject>("SayDialog");
				if (prefab != null)
				{
					GameObject go = Instantiate(prefab);
					go.SetActive(false);
					activeSayDialog = go.GetComponent<SayDialog>();
				}
			}
			return activeSayDialog;
		}

		public void SetCharacter(Character character, Flowchart flowchart)
		{
			if (nameText != null)
				nameText.text = character != null ? character.nameText : "";
		}

		public void SetCharacterImage(Sprite image)
		{
			_characterImage = image;
		}

		public void Say(string text, bool clearPrevious, bool waitForInput, bool fadeWhenDone, AudioClip voiceOverClip, Action onComplete)
		{
			if (storyText != null)
				storyText.text = clearPrevious ? text : storyText.text + text;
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
