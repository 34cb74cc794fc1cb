/*
 * Spawns floating text effects at a piece, either at once or paced from a first-in, first-out
 * backlog. Update must be called each frame: it stores the latest position, which every later
 * spawn uses. It also releases at most one queued entry, once more than half a second has passed
 * since the last queued release. Immediate plays neither consume the backlog nor reset that timer.
 * The effect prefab is loaded lazily and shared by all queues.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lightweight, per-piece message queue.
/// </summary>
public class PieceNotificationQueue
{
    // -----------------------------------------------------------------
    // internal helpers
    // -----------------------------------------------------------------
    private class MessageEntry
    {
        private readonly string            _textCode;
        private readonly string            _animationTrigger;

        public MessageEntry(string _textCode, string _animationTrigger = null)
        {
            this._textCode          = _textCode;
            this._animationTrigger  = _animationTrigger;
        }

        public void Set(GameObject go)
        {
            /* label */
            go.GetComponentInChildren<tk2dTextMesh>()
              .SetLocalizedText(_textCode);

            /* optional anim hook */
            if (_animationTrigger != null)
                go.GetComponentInChildren<Animator>().SetTrigger(_animationTrigger);
        }
    }

    // -----------------------------------------------------------------
    // public API
    // -----------------------------------------------------------------
    private static Object      _prefab;
    /// <summary>
    /// Stays at the default zero vector until the first Update, so a message played before then
    /// spawns at the origin.
    /// </summary>
    private Vector3            _pos;
    /// <summary>
    /// Starts at float.MinValue so the first queued message passes the cool-down check on its first
    /// Update.
    /// </summary>
    private float              m_lastMessage   = float.MinValue;

    private readonly List<MessageEntry> m_messages = new List<MessageEntry>();

    // -------------   enqueue / play --------------------

    /// <summary>Queue a message to play after the half-second cool-down.</summary>
    public void EnqueueTextMessage(string message, string animationTrigger = null)
    {
        m_messages.Add(new MessageEntry(message, animationTrigger));
    }

    /// <summary>Play immediately – ignores cool-down.</summary>
    public void PlayMessageNow(string message, string animationTrigger = null)
    {
        Play(new MessageEntry(message, animationTrigger));
    }

    // -------------------- per-frame update -------------------------

    public void Update(Vector3 pos)
    {
        _pos = pos;

        // Example: after a release at time 3.0, the next queued entry plays on the first frame
        // whose time is above 3.5.
        if (m_messages.Count > 0 && m_lastMessage + 0.5f < Time.time)
        {
            Play(m_messages[0]);
            m_messages.RemoveAt(0);
            m_lastMessage = Time.time;
        }
    }

    // -------------------- internals --------------------------------

    private void Play(MessageEntry msg)
    {
        if (_prefab == null)
            _prefab = Resources.Load("NewFX/TextFX");

        GameObject instance =
            (GameObject)Object.Instantiate(_prefab, _pos, Quaternion.identity);

        msg.Set(instance);
    }
}
