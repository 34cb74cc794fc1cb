/*
 * Plays a list of splash screens once per run, using a per-frame state machine in Update. After an
 * initial delay, it takes the head of m_screens and moves it through spawn, fade in, hold and fade
 * out, then removes it, until the list is empty. The _bkg sprite colour is lerped in step with the
 * spawned instance's alpha. A static flag makes any later Start skip straight to Finish, which
 * activates the menu, destroys this object and fires OnEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplashScreenController : MonoBehaviour {

	[SerializeField]
	private API _api;
	[SerializeField]
	private MenuStateMachine _menu;
	[SerializeField]
	private SpriteRenderer _bkg;

	public GameObject _toActivateOnFinish;

    /// <summary>
    /// This is static, so it outlives this object and scene reloads; once cleared, every later
    /// Start finishes at once.
    /// </summary>
    private static bool _show = true;

	public enum EState
	{
		DELAY, START_NEW, FADE_IN, ON_SCREEN, FADE_OUT, CHANGE, END
	}

	public float m_delayBeforeSplash;
	
	public KeyCode[] m_interruptKeys;
	
	public bool m_interruptOnMouseClick;

	public List<ScreenInfo> m_screens;

	private EState m_state;
	public EState State {
		get {
			return m_state;
		}
	}
	
	private float m_timeCounter;
	
	private SplashScreenInstance m_current;
	
	private EventSlot _onEnd = new EventSlot();
	public IEventRegister OnEnd {
		get {
			return _onEnd;
		}
	}
	
	private void Awake() 
	{
		APIs.Init(_api);
	}

	void Start()
	{
		if( !_show )
		{
			Finish();
			
			// always fade the bkg otherwise it can end up sitting over the main menu and blocking it all
			var bkg = Utils.InstantiateFromResources<GameObject>("GUI/Fade", transform.position, Quaternion.identity).GetComponent<SpriteColorAlphaControl>();
			bkg.StartValue(1f);
			bkg.Set(0);

			return;
		}

		// It is cleared here, before any screen plays, so an interrupted run still counts as
		// shown.
		_show = false;
		
		m_timeCounter = 0;
		if (m_screens.Count > 0)
		{
            m_state = EState.DELAY;
        }
        else
        {
            Debug.LogWarning("There were no screens on the Screens field. Setup a screen before running.");
            m_state = EState.END;
        }
	}
	
	private void Finish()
	{
		_show = false;
		
		if (_menu != null)
		{
			_menu.TryUseCache();
			_menu.gameObject.SetActive(true);
		}
		
		if (_toActivateOnFinish != null)
		{
			_toActivateOnFinish.SetActive(true);
		}
		
		// Unity defers Destroy until after the current frame's updates, so the Trigger below still
		// runs.
		Destroy( gameObject );
		
		_onEnd.Trigger();
	}
	
	private void Update() 
	{
		// The check runs before the switch in every state, so a hit during DELAY removes the first
		// screen from the list without spawning it.
		if( KeyHit( m_interruptKeys ) )
		{
			m_state = EState.CHANGE;
			return;
		}
		
		switch (m_state)
		{
		case EState.DELAY:
			m_timeCounter += Time.deltaTime;
			
			if (m_screens.Count > 0)
			{
				// This holds the background at the first screen's in-colour while the delay runs.
				_bkg.color = m_screens[0]._inColor;
			}
			
			if ( m_timeCounter >= m_delayBeforeSplash )
			{
				m_timeCounter = 0;
				m_state = EState.START_NEW;
			}
			break;
		case EState.START_NEW:
			m_current = Instantiate(m_screens[0].m_prefab).GetComponent<SplashScreenInstance>();
			
			m_current.SetColor(0);

			BackgroundManager.Request(m_screens[0]._backgroundId);
			
			m_timeCounter = 0;
			m_state = EState.FADE_IN;
			break;
		case EState.FADE_IN:
			{
				m_timeCounter += Time.deltaTime;
				// For example, with m_fadeInTime 0.5 and a counter of 0.25, ratio is 0.5, so the
				// background sits halfway between _inColor and _backgroundColor.
				var ratio = Mathf.Clamp01( m_timeCounter / m_screens[0].m_fadeInTime );
				
				_bkg.color = Color.Lerp( m_screens[0]._inColor, m_screens[0]._backgroundColor, ratio );
				m_current.SetColor( ratio );
				
				if (m_timeCounter >= m_screens[0].m_fadeInTime)
				{
					m_timeCounter = 0;
					m_state = EState.ON_SCREEN;
				}
				break;
			}
		case EState.ON_SCREEN:
			m_timeCounter += Time.deltaTime;
			
			// This is called on every frame of the hold while the screen allows preloading.
			if (m_screens[0]._canPreload && _menu != null)
			{
				_menu.CacheMainMenu();
			}
			
			if (m_timeCounter >= m_screens[0].m_OnScreenTime)
			{
				m_timeCounter = 0;
				m_state = EState.FADE_OUT;
			}
			break;
		case EState.FADE_OUT:
		{
			m_timeCounter += Time.deltaTime;
			// The ratio falls from 1 to 0; with m_fadeOutTime 2 and a counter of 0.5 it is 0.75.
			var ratio = Mathf.Clamp01(1f - m_timeCounter / m_screens[0].m_fadeOutTime);
			
			_bkg.color = Color.Lerp( m_screens[0]._outColor, m_screens[0]._backgroundColor, ratio );
			m_current.SetColor( ratio  );
			
			if (m_timeCounter >= m_screens[0].m_fadeOutTime)
			{
				m_timeCounter = 0;
				m_state = EState.CHANGE;
			}
			break;
		}
		case EState.CHANGE:
			if (m_screens.Count > 0)
			{
				BackgroundManager.RemoveRequest(m_screens[0]._backgroundId);
				// Screens are consumed from the front, so index 0 is always the one playing.
				m_screens.RemoveAt(0);
			}
			
			// Unity's overloaded null check is false for a destroyed instance, so an already
			// killed screen is skipped.
			if (m_current != null)
			{
				m_current.Kill();
			}
			if (m_screens.Count == 0)
			{
				m_state = EState.END;
			}
			else 
			{
				m_state = EState.START_NEW;
			}
			
			break;
		case EState.END:
			GUI.color = Color.white;
			Finish();
			break;
		}
	}
	
	private bool KeyHit(KeyCode[] keys)
	{
		for( int c = 0; c < keys.Length; c++)
			if( Input.GetKeyDown( keys[c] ) )
				return true;

		if( m_interruptOnMouseClick ){
			// Mouse buttons 0 to 2 are left, right and middle.
			for (int i = 0; i < 3; ++i)
			{
				if (Input.GetMouseButtonDown(i))
				{
					return true;
				}
			}
		}
		
		return false;
	}
}
