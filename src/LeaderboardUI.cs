/*
 * Shows a paged Facebook leaderboard with ten rows per page. On start a coroutine initialises the
 * Facebook SDK if needed, then waits for the player to log in through ConnectWithFacebook and to
 * grant the publish permission through ConnectWithLeaderboard, switching which connect button is
 * enabled at each step. It then queries app scores, merges them with a fixed list of fake scores
 * into _leaderboard, and redraws the rows and page arrows. Left and Right move _page within the
 * range the list allows, and each page change refreshes arrows and rows together. Update animates
 * the loading label's dots while it is visible.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook.MiniJSON;
using Facebook.Unity;

public class LeaderboardUI : MonoBehaviour
{
	/// <summary>
	/// Read-only leaderboard row; Position is 1-based and comes from the order in which rows are
	/// added to _leaderboard.
	/// </summary>
	public class Entry
	{
		public Entry(int position, int score, string name, int rank, bool isMe = false)
		{
			Position = position;
			Score = score;
			Name = name;
			IsMe = isMe;
			Rank = rank;
		}

		/// <summary>
		/// Copies another entry under a new position, which is how fake scores are placed into the
		/// merged list.
		/// </summary>
		public Entry(int position, Entry entry)
		{
			Position = position;
			Score = entry.Score;
			Name = entry.Name;
			IsMe = entry.IsMe;
			Rank = entry.Rank;
		}

		public int Position { get; private set; }
		public int Score { get; private set; }
		public string Name { get; private set; }
		public bool IsMe { get; private set; }
		public int Rank { get; private set; }

		public override string ToString ()
		{
			return string.Format ("[Entry: Position={0}, Name={2}, IsMe={3}, Rank={4}, Score={1}]", Position, Score, Name, IsMe, Rank);
		}
	}

	public const int ELEMENTS_PER_PAGE = 10;

	public static string _facebookUserId = null;

	[SerializeField]
	private Transform _linesParent;

	[SerializeField]
	private GameObject _leftButton;

	[SerializeField]
	private GameObject _rightButton;

	[SerializeField]
	private GameObject _loading;

	[SerializeField]
	private GameObject _content;

	[SerializeField]
	private GameObject _mobileFacebookConnect;

	[SerializeField]
	private ButtonView _connectToFacebookButton;

	[SerializeField]
	private ButtonView _connectToLeaderboardButton;
	
	private List<Entry> _leaderboard;
	private int _page;
	/// <summary>
	/// Index of the last page, not a page count: 25 entries give (25 - 1) / 10 = 2, so pages 0 to
	/// 2, and an empty list gives 0.
	/// </summary>
	private int TotalPages { get { return HasData ? (_leaderboard.Count - 1) / ELEMENTS_PER_PAGE : 0; } }
	private bool HasData { get { return _leaderboard != null; } }
	
	private float _start;

	[SerializeField]
	private int _fakeScore = 11;
	[SerializeField]
	private int _fakeRank = 1;

	private int _i = 5;
	private int points;

	private void Start ()
	{
		// Origin time for the dot animation in Update.
		_start = Time.time;
		StartCoroutine (WaitFacebookConnection ());
	}

	private void LogInResultHandle(IResult result)
	{
	}

	public void ConnectWithFacebook()
	{
		FB.LogInWithReadPermissions (new List<string> { "public_profile", "email", "user_friends" }, LogInResultHandle);
	}
	public void ConnectWithLeaderboard()
	{
		FB.LogInWithPublishPermissions(new List<string> { "publish_actions" }, LogInResultHandle);
	}



    IEnumerator WaitFacebookConnection ()
	{
		// With no data yet this hides every row and also the loading object, leaving a blank list
		// before the connection steps start.
		UpdateElements ();
		var loadingStart = Time.time;
		_content.SetActive (false);
		_mobileFacebookConnect.SetActive (false);
		SetActivity(_rightButton, false);
		SetActivity(_leftButton, false);

		Debug.Log ("WaitFacebookConnection - 1 - " + FB.IsInitialized);
		if (!FB.IsInitialized)
		{
			_loading.SetActive (true);
			FB.Init ();
			while (!FB.IsInitialized) yield return null;
		}
		_loading.SetActive (false);
		// Makes the loading phase last at least 0.4 s: if init took 0.1 s the coroutine waits
		// another 0.3 s, and if it already took longer there is no wait.
		var wait = 0.4f - (Time.time - loadingStart);
		if (wait > 0)
			yield return new WaitForSeconds (wait);




		Debug.Log ("WaitFacebookConnection - 2 - " + FB.IsLoggedIn);
		bool connectToFacebook = FB.IsLoggedIn;
		if (!connectToFacebook)
		{
			_mobileFacebookConnect.SetActive (true);
			_connectToFacebookButton.enabled = true;
			_connectToLeaderboardButton.enabled = false;
			// Polls each frame until the login started from ConnectWithFacebook shows up in
			// FB.IsLoggedIn.
			while (!FB.IsLoggedIn)
				yield return null;
			Debug.Log("WaitFacebookConnection - 2.5 - Logged to facebook");
		}

		// The token and its permission list are both checked for null before looking for the
		// publish permission.
		bool connectedToLeaderboard = AccessToken.CurrentAccessToken != null
					&& AccessToken.CurrentAccessToken.Permissions != null
					&& AccessToken.CurrentAccessToken.Permissions.Contains ("publish_actions");
		Debug.Log ("WaitFacebookConnection - 3 - " + connectedToLeaderboard);
		if (!connectedToLeaderboard)
		{
			_mobileFacebookConnect.SetActive (true);
			_connectToFacebookButton.enabled = false;
			_connectToLeaderboardButton.enabled = true;
			// Same test as above, repeated each frame until the login from ConnectWithLeaderboard
			// adds the publish permission.
			while (AccessToken.CurrentAccessToken == null
				|| AccessToken.CurrentAccessToken.Permissions == null
				|| !AccessToken.CurrentAccessToken.Permissions.Contains ("publish_actions"))
				yield return null;
			Debug.Log("WaitFacebookConnection - 3.5 - Aquired publish_actions");
		}
		_mobileFacebookConnect.SetActive (false);
		_content.SetActive (true);
		StartCoroutine (WaitFacebookLeaderboardQuery ());
	}

	IEnumerator WaitFacebookLeaderboardQuery ()
	{
		_loading.SetActive (true);

		// Set by the callback on success and on failure alike, so the wait below always ends once
		// a response arrives; on failure _leaderboard keeps its previous value.
		var answered = false;
		FB.API ("app/scores?fields=score", HttpMethod.GET, result => {
			answered = true;
			if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
			{
				_leaderboard = new List<Entry>();
				// Expects a JSON object whose data array holds rows with a score and a user object
				// with name and id.
				var row = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
				var dataRow = row["data"] as List<object>;
				// tempI walks the fake scores once across all friends, so each fake entry is added
				// exactly once.
				int tempI = 0;
				var currentUserId = Facebook.Unity.AccessToken.CurrentAccessToken.UserId;
				for (int i = 0; i < dataRow.Count; i++)
				{
					string scoreStr;
					// A row without a score key makes the lookup throw and counts as score 0; a
					// value that does not parse as an int also stays 0.
					try
					{
						scoreStr = Convert.ToString(((Dictionary<string, object>)dataRow[i])["score"]);
					}
					catch (Exception)
					{
						scoreStr = "0";
					}
					int score = 0;
					int.TryParse(scoreStr, out score);
					var userRow = ((Dictionary<string, object>)dataRow[i])["user"] as Dictionary<string, object>;
					string nameString = Convert.ToString(userRow["name"]);
					string userId = Convert.ToString(userRow["id"]);
					// Inserts each not yet placed fake score strictly above this friend's score
					// before the friend, so on a tie the friend comes first. Example: fakes 500,
					// 100 and friends 300, 50 give 500, 300, 100, 50 at positions 1 to 4.
					for (; tempI < Constants.FakeScores.Length; ++tempI)
					{
						if (Constants.FakeScores[tempI].Score > score)
						{
							_leaderboard.Add(new Entry(_leaderboard.Count + 1, Constants.FakeScores[tempI]));
						}
						else
						{
							break;
						}
					}
					_leaderboard.Add(new Entry(_leaderboard.Count + 1, score, nameString, LeaderboardManager.GetRankFromScore(score), userId == currentUserId));
				}
				// Fake scores not placed yet go at the end, after the last friend.
				for (; tempI < Constants.FakeScores.Length; ++tempI)
					_leaderboard.Add(new Entry(_leaderboard.Count + 1, Constants.FakeScores[tempI]));
				// Every fake entry is in the list by now, so this passes the number of response
				// rows minus one.
				Achievements.NotifyFriendsCount(_leaderboard.Count - (1 + Constants.FakeScores.Length));
			}
		});

		while (!answered)
			yield return null;
		
		_loading.SetActive(false);
		UpdateElements ();
		UpdateArrows ();
	}

	private void SetPonits (int pts)
	{
		// Rebuilds the label only while loading is visible and only when the dot count changed.
		if (!_loading.activeSelf || points == pts)
			return;
		points = pts;
		
		var label = _loading.GetComponentInChildren<tk2dTextMesh> (true);
		if (label != null)
		{
			// Builds pts dots, the ^c0000 segment, then 3 - pts more dots, so the text always
			// holds three dots; for pts 2 that is two dots, the segment and one dot.
			var dots = "LEADERBOARD_LOADING<";
			for (int i = 0; i < pts; ++i)
				dots += ".";
			dots += "^c0000";
			for (int i = pts; i < 3; ++i)
				dots += ".";

			label.SetLocalizedText (dots);
		}
	}

	private void Update ()
	{
		var time = (Time.time - _start);
		// Dot count cycles 0 to 3, each value held 0.5 s: 1.3 s after Start gives (int)2.6 = 2.
		int pts = ((int)(time / 0.5f)) % 4;

		SetPonits (pts);



		// With cheats on, G submits the serialized fake score and rank through LeaderboardManager
		// with the remaining arguments set to zero.
		if (CheatClass.IsOn)
		{
			if (Input.GetKeyDown (KeyCode.G))
				LeaderboardManager.UpdateScore (_fakeScore, _fakeRank, 0, 0, 0, 0, 0);
		}
	}
	
	public void UpdateArrows()
	{
		// Right is enabled while a later page exists, using the same bound as TotalPages.
		SetActivity(_rightButton, HasData && _page < (_leaderboard.Count - 1) / ELEMENTS_PER_PAGE);
		SetActivity(_leftButton, HasData && _page > 0);
	}
	
	public void UpdateElements()
	{
		for(int i = 0; i < _linesParent.childCount; i++)
		{
			var line = _linesParent.GetChild(i);
			// Each child line maps to one entry of the current page: on page 1 the fourth child (i
			// = 3) shows entry 13 with position text 14; lines with no entry are hidden.
			int id = i + _page * ELEMENTS_PER_PAGE;
			bool active = HasData && id < _leaderboard.Count;

			line.gameObject.SetActive(active);
			if(active)
			{
				// Expects at least four text meshes in child order: position, name, rank, score;
				// N0 formats the score with group separators and no decimals.
				var texts = line.GetComponentsInChildren<tk2dTextMesh>(true);
				texts[0].text = (id + 1).ToString();
				texts[1].text = _leaderboard[id].Name;
				texts[2].text = _leaderboard[id].Rank.ToString ();
				texts[3].text = _leaderboard[id].Score.ToString("N0");
				for (int j = 0; j < texts.Length; ++j)
					texts[j].Commit();

				// The line's sprite is shown only on the current user's row.
				line.GetComponentInChildren<SpriteRenderer>(true).enabled = _leaderboard[id].IsMe;
			}
		}
		// Also hides the loading object, so each call ends any loading display.
		_loading.SetActive(false);
	}

	private void SetActivity(GameObject arrow, bool state)
	{
		// The Animator lookup skips inactive children while the button and collider lookups
		// include them; each component is optional.
		var animator = arrow.GetComponentInChildren<Animator>();
		if(animator != null)
			animator.SetBool("IsActive", state);

		var button = arrow.GetComponentInChildren<ButtonView>(true);
		if(button != null)
			button.enabled = state;

		var colider = arrow.GetComponentInChildren<Collider>(true);
		if(colider != null)
			colider.enabled = state;
	}
	
	public void Left()
	{
		// Clamped to page 0, then arrows are updated before rows.
		_page = Mathf.Max(_page - 1, 0);
		UpdateArrows();
		UpdateElements();
	}
	
	public void Right()
	{
		// Clamped to the last page index from TotalPages.
		_page = Mathf.Min(_page + 1, TotalPages);
		UpdateArrows();
		UpdateElements();
	}

	public void Help()
	{
		DescriptionPopUps.OpenLeaderboardHelp();
	}
}
