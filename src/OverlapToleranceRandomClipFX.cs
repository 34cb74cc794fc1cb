/*
 * Plays a group of delayed random clips while keeping kept play start times at least
 * _repeatTolerance apart. _lastSources holds recent plays sorted by StartTime. Each call prunes
 * expired entries and finds where the new start time belongs. It refuses the play if the earlier
 * neighbour is too close. Otherwise it inserts the new play and cancels the next entry if that one
 * now starts too soon. Every call then forwards to the referenced instances with their extra
 * delays, whether or not it played.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class OverlapToleranceRandomClipFX : MonoBehaviour
{
    [SerializeField] private List<DelayableRandomClipFX> _sounds;
    /// <summary>
    /// Instance i receives this call's delay plus _addedDelays[i], or plus 0 when that list is
    /// shorter.
    /// </summary>
    [SerializeField] private List<OverlapToleranceRandomClipFX> _references;
    [SerializeField] private List<float> _addedDelays;

    /// <summary>
    /// Smallest gap allowed between the start times of two kept plays.
    /// </summary>
    [Range(0, 1)]
    [SerializeField] private float _repeatTolerance = 0.1f;

    /// <summary>
    /// Stays in ascending StartTime order, and may hold plays that start in the future because of
    /// their delay.
    /// </summary>
    private List<AudioInstance> _lastSources = new List<AudioInstance>();

    public void PlayUnrepeated(Vector3 pos, AudioMixerGroup defaultGroup = null, float delay = 0)
    {
        // currentTime drives pruning, while nextTime is when this play would actually start.
        float currentTime = Time.time;
        float nextTime = Time.time + delay;
        for (int i = _lastSources.Count - 1; i >= 0; i--)
        {
            // An entry expires once its start plus the tolerance has passed: start 5.0 with
            // tolerance 0.1 is removed after time 5.1.
            if (_lastSources[i].StartTime + _repeatTolerance < currentTime)
                _lastSources.RemoveAt(i);
        }

        // Defaults to appending, else takes the first entry starting after nextTime; starts 1.0,
        // 1.5 and 2.0 with nextTime 1.7 give index 2.
        int insertIndex = _lastSources.Count;
        for (int i = 0; i < _lastSources.Count; i++)
        {
            if (_lastSources[i].StartTime > nextTime)
            {
                insertIndex = i;
                break;
            }
        }

        bool play = false;
        // At least one sound must be able to play, and the loop stops at the first that can.
        for (int i = 0; i < _sounds.Count && !play; i++)
        {
            play |= _sounds[i].CanPlay;
        }

        // Only the earlier neighbour can veto: with tolerance 0.1, a previous start at 1.65 blocks
        // nextTime 1.7.
        if (insertIndex - 1 >= 0)
        {
            if (nextTime < _lastSources[insertIndex - 1].StartTime + _repeatTolerance)
            {
                play = false;
            }
        }

        if (play)
        {
            // Grows the list by one by copying the last entry, or null when empty, so the shift
            // below has room.
            _lastSources.Add(_lastSources.Count > 0 ? _lastSources[_lastSources.Count - 1] : null);
            //+ shift
            for (int i = _lastSources.Count - 2; i >= insertIndex; i--)
            {
                // Moves entries from insertIndex up one place, freeing that slot while keeping the
                // order.
                _lastSources[i + 1] = _lastSources[i];
            }

            // One AudioSource per sound, each delayed by the caller's delay plus that sound's own
            // delay.
            List<AudioSource> sources = new List<AudioSource>();
            for (int i = 0; i < _sounds.Count; i++)
            {
                sources.Add(_sounds[i].PlayDelayed(pos, defaultGroup, delay));
            }

            _lastSources[insertIndex] = new AudioInstance(sources, nextTime);

            // A later play starting within the tolerance after this one is cancelled by destroying
            // its sources and dropping it; only the next entry is checked.
            if (insertIndex + 1 < _lastSources.Count && nextTime + _repeatTolerance > _lastSources[insertIndex + 1].StartTime)
            {
                sources = _lastSources[insertIndex + 1].Sources;
                for (int i = 0; i < sources.Count; i++)
                {
                    Destroy(sources[i]);
                }
                _lastSources.RemoveAt(insertIndex + 1);
            }
        }
        // Forwarding does not depend on play, so each referenced instance applies its own
        // tolerance.
        for (int i = 0; i < _references.Count; i++)
        {
            if (_references[i] != null)
            {
                _references[i].PlayUnrepeated(pos, defaultGroup, delay + (_addedDelays.Count > i ? _addedDelays[i] : 0));
            }
        }
    }

    /// <summary>
    /// Same steps as the position overload, but each clip plays under parent instead of at a fixed
    /// point.
    /// </summary>
    public void PlayUnrepeated(Transform parent, AudioMixerGroup defaultGroup = null, float delay = 0)
    {
        float currentTime = Time.time;
        float nextTime = Time.time + delay;
        for (int i = _lastSources.Count - 1; i >= 0; i--)
        {
            if (_lastSources[i].StartTime + _repeatTolerance < currentTime)
                _lastSources.RemoveAt(i);
        }

        int insertIndex = _lastSources.Count;
        for (int i = 0; i < _lastSources.Count; i++)
        {
            if (_lastSources[i].StartTime > nextTime)
            {
                insertIndex = i;
                break;
            }
        }

        bool play = false;
        for (int i = 0; i < _sounds.Count && !play; i++)
        {
            play |= _sounds[i].CanPlay;
        }

        if (insertIndex - 1 >= 0)
        {
            if (nextTime < _lastSources[insertIndex - 1].StartTime + _repeatTolerance)
            {
                play = false;
            }
        }

        if (play)
        {
            _lastSources.Add(_lastSources.Count > 0 ? _lastSources[_lastSources.Count - 1] : null);
            //+ shift
            for (int i = _lastSources.Count - 2; i >= insertIndex; i--)
            {
                _lastSources[i + 1] = _lastSources[i];
            }

            List<AudioSource> sources = new List<AudioSource>();
            for (int i = 0; i < _sounds.Count; i++)
            {
                sources.Add(_sounds[i].PlayDelayed(parent, defaultGroup, delay));
            }

            _lastSources[insertIndex] = new AudioInstance(sources, nextTime);

            if (insertIndex + 1 < _lastSources.Count && nextTime + _repeatTolerance > _lastSources[insertIndex + 1].StartTime)
            {
                sources = _lastSources[insertIndex + 1].Sources;
                for (int i = 0; i < sources.Count; i++)
                {
                    Destroy(sources[i]);
                }
                _lastSources.RemoveAt(insertIndex + 1);
            }
        }
        for (int i = 0; i < _references.Count; i++)
        {
            if (_references[i] != null)
            {
                // The parent overload is used, so chained clips also play under the same
                // transform.
                _references[i].PlayUnrepeated(parent, defaultGroup, delay + (_addedDelays.Count > i ? _addedDelays[i] : 0));
            }
        }
    }

    /// <summary>
    /// Records a play at the current time with no sources, so real plays starting within the
    /// tolerance after now are refused without any sound.
    /// </summary>
    public void Fake()
    {
        // Inserted before the first later play, so the list stays in StartTime order.
        int insertIndex = _lastSources.FindIndex(source => source.StartTime > Time.time);
        // FindIndex gives -1 when no entry starts later, which maps to appending.
        _lastSources.Insert(insertIndex < 0 ? _lastSources.Count : insertIndex, new AudioInstance(new List<AudioSource>(), Time.time));
    }

    /// <summary>
    /// One play: the sources it created and its start time, which drive ordering and the tolerance
    /// checks.
    /// </summary>
    private class AudioInstance
    {
        public AudioInstance(List<AudioSource> sources, float startTime)
        {
            Sources = sources;
            StartTime = startTime;
        }
        public List<AudioSource> Sources { get; set; }
        public float StartTime { get; set; }
    }
}
