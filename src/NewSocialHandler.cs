/*
 * Tracks sign-in to a social service through two persisted flags and an injected authentication
 * function that takes a completion callback. Start raises OnStart and authenticates unless
 * rejection is stored or an attempt was already made. Authenticate counts a pending response.
 * ProcessAuthentication then updates the flags and the signed-in state, and fires the response
 * event. Reject stores rejection, clears registration and signs out.
 */
using UnityEngine;
using System;

public class NewSocialHandler
{
	private readonly IPersistentBoolean _rejection;
	private readonly IPersistentBoolean _registered;
	private readonly Action<Action<bool>> _autentication;

	private EventSlot _onStart = new EventSlot();
	private EventSlot _onSignOut = new EventSlot();
	private EventSlot _onAuthenticateCall = new EventSlot();
	private EventSlot<bool> _onAuthenticateResponse = new EventSlot<bool>();

	/// <summary>
	/// The count goes up before the call and down in the callback, so a callback that runs
	/// synchronously brings it back down before Authenticate returns.
	/// </summary>
	private int _waintingResponseCount = 0;

	private bool _tried = false;
	private bool _signend = false;

	public NewSocialHandler (IPersistentBoolean rejection, IPersistentBoolean registered, Action<Action<bool>> autentication)
	{
		_rejection = rejection;
		_registered = registered;
		_autentication = autentication;
	}

	public IEventRegister OnStart { get { return _onStart; } }
	public IEventRegister OnSignOut { get { return _onSignOut; } }
	public IEventRegister OnAuthenticationCall { get { return _onAuthenticateCall; } }
	public IEventRegister<bool> OnAuthenticationResponse { get { return _onAuthenticateResponse; } }
	public int ResponsesWaiting { get { return _waintingResponseCount; } }

	public bool Tried
	{
		get { return _tried; }
		set { _tried = value; }
	}

	public ESocialAction State
	{
		get { return _signend ? ESocialAction.SOCIAL_SIGN_IN : ESocialAction.SOCIAL_SIGN_OUT; }
	}

	public void Start()
	{
		_onStart.Trigger ();

		if (_rejection.Value || _tried)
			return;

		Authenticate ();
	}

	public void Authenticate()
	{
		_waintingResponseCount++;
        _autentication(ProcessAuthentication);
		// Set after the call returns. Clearing Tried lets a later Start try again.
		_tried = true;

		_onAuthenticateCall.Trigger ();
	}

	void ProcessAuthentication(bool success)
	{
        _waintingResponseCount--;
		// A failure stores rejection, so later Start calls skip authentication, while a success
		// clears it. Registration is set only on success and is cleared only by Reject.
		_rejection.Value = !success;
		
		if (success)
			_registered.Value = true;

        _onAuthenticateResponse.Trigger(success);

		// The state changes after the event fires, so handlers reading State during
		// OnAuthenticationResponse still see the previous value.
		_signend = success;
	}

	public void Reject()
	{
		_rejection.Value = true;
		_registered.Value = false;
		_signend = false;

		_onSignOut.Trigger ();
	}
}
