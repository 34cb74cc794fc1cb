/*
 * Fungus flowchart commands that show localized dialog with voice-over, start and stop music,
 * sound effects and audio loops, drive and wait on Animator states, and blend audio mixer
 * snapshots. Each command does its work in OnEnter and hands control back to the block with
 * Continue, either at once or later from a dialog callback, a coroutine or Invoke. The commands
 * that wait keep the block paused until then. K10PlayAudioLoop and K10StopAudioLoop share one
 * static dictionary keyed by AudioClip, so a stop finds the handle the latest start stored for the
 * same clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Fungus;
using GALLAVEL.Localization;
using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// Shows the text looked up from _textCode in the active say dialog, plays the matching
    /// voice-over clip if one exists, and continues only when the dialog reports it is done.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Narrative",
                 "K10Say",
                 "Writes text in a dialog box.")]
    public class K10Say : Command
    {
        [Tooltip("Character that is speaking")]
        public Character character;

        [Tooltip("Portrait that represents speaking character")]
        public Sprite portrait;

        /// <summary>
        /// Localization key: passed to RosettaStone.Interpret for the text and to
        /// VoiceOver.GetDialog for the clip, and shown raw in the editor summary.
        /// </summary>
        public string _textCode = string.Empty;

        /// <summary>
        /// When true, AutoStop stops the active say dialog after _exibitionTime seconds, unless
        /// this command has already finished by then.
        /// </summary>
        public bool _limitedTime = false;

        /// <summary>
        /// Seconds, read only when _limitedTime is set; WaitForSeconds measures scaled game time.
        /// </summary>
        public float _exibitionTime = 1f;

        [Tooltip("Always show this Say text when the command is executed multiple times")]
        public bool showAlways = true;

        [Tooltip("Number of times to show this Say text when the command is executed multiple times")]
        public int showCount = 1;

        [Tooltip("Fade out the dialog box when writing has finished and not waiting for input.")]
        public bool fadeWhenDone = true;

        [Tooltip("Wait for player to click before continuing.")]
        public bool waitForClick = true;

        [Tooltip("Type this text in the previous dialog box.")]
        public bool extendPrevious = false;

        [Tooltip("Sets the active Say dialog with a reference to a Say Dialog object in the scene. All story text will now display using this Say Dialog.")]
        public SayDialog setSayDialog;
        /// <summary>
        /// Counts shows since the last OnReset. With showAlways off and showCount 1, the second
        /// execution goes straight to Continue.
        /// </summary>
        protected int executionCount = 0;


        public override void OnEnter()
        {
            if (!showAlways && executionCount >= showCount) {
                Continue();
                return;
            }

            // Counted before the dialog lookup, so an execution that finds no say dialog still
            // uses up one of the showCount shows.
            executionCount++;

            if (setSayDialog != null) {
                // The assignment is static, so it outlasts this command and applies to later Say
                // commands as well.
                SayDialog.activeSayDialog = setSayDialog;
            }

            SayDialog sayDialog = SayDialog.GetSayDialog();
            // Without a say dialog the command continues with nothing shown, so the block does not
            // stall.
            if (sayDialog == null) {
                Continue();
                return;
            }

            Flowchart flowchart = GetFlowchart();
            // Activated first so the dialog object is visible before the character, portrait and
            // text are applied to it.
            sayDialog.gameObject.SetActive(true);

            sayDialog.SetCharacter(character, flowchart);
            sayDialog.SetCharacterImage(portrait);

            string localized = RosettaStone.Interpret(_textCode);

            // Evaluate any tags in the story text


            foreach (var tag in CustomTag.activeCustomTags) {
                // Tags are rewritten on the localized text before variable substitution, so values
                // inserted from flowchart variables are not tag-processed.
                localized = localized.Replace(tag.tagStartSymbol, tag.replaceTagStartWith);

                // The end pass runs only when both the end symbol and its replacement are
                // non-empty; otherwise the end symbol stays in the text unchanged.
                if (tag.tagEndSymbol != string.Empty && tag.replaceTagEndWith != string.Empty) {
                    localized = localized.Replace(tag.tagEndSymbol, tag.replaceTagEndWith);
                }
            }

            string text = flowchart.SubstituteVariables(localized);

            // Voice-over is looked up by the same code as the text; when none is found, dialog is
            // null and Say receives a null clip.
            var dialog = VoiceOver.GetDialog(_textCode);

            // The second argument is !extendPrevious, so old text is cleared unless extending.
            // Continue runs from the completion callback, not here.
            sayDialog.Say(text, !extendPrevious, waitForClick, fadeWhenDone, dialog?.Clip, () => { Continue(); });
            // The timer runs alongside writing and the click wait, forcing the dialog to stop
            // after the delay.
            if (_limitedTime)
                StartCoroutine(AutoStop(_exibitionTime));
        }

        IEnumerator AutoStop(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            // Rechecked after the delay so a command that already finished does not stop a dialog
            // now in use by a later command.
            if(isExecuting)
                SayDialog.activeSayDialog.Stop();

        }

        /// <summary>
        /// Editor summary: the character name prefix, replaced by EXTEND: when extending, then the
        /// raw text code in quotes, not the localized text.
        /// </summary>
        public override string GetSummary()
        {
            string namePrefix = "";
            if (character != null) {
                namePrefix = character.nameText + ": ";
            }
            if (extendPrevious)
            {
                namePrefix = "EXTEND: ";
            }

            return namePrefix + "\"" + _textCode + "\"";
        }

        public override Color GetButtonColor()
        {
            return new Color32(240, 200, 100, 255);
        }

        public override void OnReset()
        {
            // Clears the show counter so the showCount limit applies afresh after a reset.
            executionCount = 0;
        }
    }

    /// <summary>
    /// Starts an IntroloopAudio asset through the static IntroLoopPlayManager and continues at once
    /// without waiting for playback.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Audio",
                 "GALLAVEL Play Music",
                 "Plays looping game music. If any game music is already playing, it is stopped. Game music will continue playing across scene loads.")]
    public class K10PlayMusic : Command
    {
        [Tooltip("Music sound clip to play")]
        public IntroloopAudio music;
        
        public override void OnEnter()
        {
            IntroLoopPlayManager.Play(music);
            Continue();
        }

        public override string GetSummary()
        {
            if (music == null) {
                return "Error: No music clip selected";
            }

            return music.name;
        }

        public override Color GetButtonColor()
        {
            return new Color32(242, 209, 176, 255);
        }
    }
    
    /// <summary>
    /// Plays a clip through PlayUnrepeated on an OverlapToleranceRandomClipFX, anchored to _anchor
    /// or, when that is unset, to this command's own transform.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Audio",
                 "GALLAVEL Play Sound",
                 "Plays a once-off sound effect. Multiple sound effects can be played at the same time.")]
    public class K10PlaySound : Command
    {
        [Tooltip("Sound effect clip to play")]
        public OverlapToleranceRandomClipFX sfx;
        [Tooltip("Transform to anchor sound")]
        public Transform _anchor;
        public override void OnEnter()
        {
            if (sfx != null)
                sfx.PlayUnrepeated(_anchor ?? transform, null, 0f);
            else
                Debug.LogError("Null sfx on K10PlaySound command");

            // Continues whether or not a sound played; a missing sfx only logs an error.
            Continue();
        }

        public override string GetSummary()
        {
            if (sfx == null) {
                return "Error: No music clip selected";
            }

            return "{" + sfx.name + " }";
        }

        public override Color GetButtonColor()
        {
            return new Color32(242, 209, 176, 255);
        }
    }

    /// <summary>
    /// Stops whatever IntroLoopPlayManager is playing and continues immediately.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Audio",
                 "GALLAVEL Stop Music",
                 "Stops the currently playing game music.")]
    public class K10StopMusic : Command
    {
        public override void OnEnter()
        {
            IntroLoopPlayManager.Stop();
            Continue();
        }

        public override Color GetButtonColor()
        {
            return new Color32(242, 209, 176, 255);
        }
    }

    /// <summary>
    /// Acquires a loop instance from an AudioLoop asset at _anchor and records it by clip, so a
    /// later K10StopAudioLoop with the same clip can finish it.
    /// </summary>
    [CommandInfo("GALLAVEL/Audio",
             "GALLAVEL Play Audio Loop",
             "Plays audio loop.")]
    [AddComponentMenu("")]
    public class K10PlayAudioLoop : Command
    {
        /// <summary>
        /// Static, so shared by every instance of both loop commands. There is one entry per clip,
        /// so starting the same clip again replaces the stored handle.
        /// </summary>
        public static Dictionary<AudioClip, ILoopSFX> _loops = new Dictionary<AudioClip, ILoopSFX>();

        [Tooltip("Music sound clip to play")]
        public AudioLoop _loop;

        [Tooltip("Transform to anchor sound")]
        public Transform _anchor;

        public override void OnEnter()
        {
            // Indexer assignment overwrites an existing entry for the clip, where Add would throw
            // on a duplicate key.
            _loops[_loop.Clip] = _loop.Acquire(_anchor);
            Continue();
        }

        public override string GetSummary()
        {
            return $"[{(_loop != null ? _loop.ToString() : "Null")} anchored to {(_anchor != null ? _anchor.name : "Null")}]";
        }

        public override Color GetButtonColor()
        {
            return new Color32(242, 209, 176, 255);
        }
    }

    /// <summary>
    /// Finishes the loop handle stored for the clip of _loop, if K10PlayAudioLoop stored one.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Audio",
             "GALLAVEL Stop Audio Loop",
             "Stop looping audio.")]
    public class K10StopAudioLoop : Command
    {
        [Tooltip("Audio Loop")]
        public AudioLoop _loop;
        /// <summary>
        /// Value handed to the stored loop's Finish call.
        /// </summary>
        [Tooltip("Is loop.")]
        public float _fade = 0.5f;

        public override void OnEnter()
        {
            // With no loop, no clip or no stored handle, the command just continues, e.g. when
            // stopping a clip that no start command has played.
            if (_loop != null && _loop.Clip != null)
            {
                var dict = K10PlayAudioLoop._loops;
                if (dict.TryGetValue(_loop.Clip, out var loop))
                {
                    // The entry stays in the dictionary after Finish, so stopping the same clip
                    // twice calls Finish on the same handle again.
                    loop.Finish(_fade);
                }
            }
            Continue();
        }

        public override string GetSummary()
        {
            if (_loop == null) {
                return "Error: No music clip selected";
            }
            return _loop.ToString();
        }

        public override Color GetButtonColor()
        {
            // Red flags an unset loop in the editor; the cast lets both branches share the Color
            // type.
            return _loop == null ? Color.red : (Color)new Color32(242, 209, 176, 255);
        }
    }

    /// <summary>
    /// Pauses the block until the Animator's current state on _layer has the name _name, checking
    /// once per frame.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Animation",
             "Wait Animator State",
             "Wait animator enter state.")]
    public class K10WaitAnimation : Command
    {
        [Tooltip("Animator to check state")]
        public Animator _animator;

        [Tooltip("State Name")]
        public string _name;

        [Tooltip("Animator Layer")]
        public int _layer;

        public override void OnEnter()
        {
            StartCoroutine(WaitAnimation(_name, _animator));
        }

        private IEnumerator WaitAnimation(string name, Animator animator)
        {
            // A null animator ends the wait at once. IsName checks the current state, so during a
            // transition into _name the loop keeps waiting.
            while (animator != null && !animator.GetCurrentAnimatorStateInfo(_layer).IsName(_name))
            {
                yield return null;
            }
            Continue();
        }

        public override string GetSummary()
        {
            return $"[{_name} on {(_animator != null ? _animator.name : "Null")}]";
        }

        public override Color GetButtonColor()
        {
            return new Color32(242, 209, 176, 255);
        }
    }

    /// <summary>
    /// Sets one trigger on every Animator on _gameObject and its children; the argument-free
    /// GetComponentsInChildren skips inactive objects.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Animation",
             "Trigger All Child Animator",
             "Trigger All Child Animator.")]
    public class K10TriggerAllChildAnimator : Command
    {
        [Tooltip("GameObject parent of Animators")]
        public GameObject _gameObject;

        [Tooltip("Trigger Name")]
        public string _triggerName;

        public override void OnEnter()
        {
            if (_gameObject != null)
            {
                foreach (Animator animator in _gameObject.GetComponentsInChildren<Animator>())
                {
                    animator.SetTrigger(_triggerName);
                }
            }

            Continue();
        }

        public override string GetSummary()
        {
            return $"[{_triggerName} on {(_gameObject != null ? _gameObject.name : "Null")}]";
        }

        public override Color GetButtonColor()
        {
            return new Color32(242, 209, 176, 255);
        }
    }

    /// <summary>
    /// Sets one bool parameter either on every Animator under _gameObject or only on the first one
    /// found.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Animation",
             "Set Bool Child Animator(s)",
             "Set Bool Child Animator(s).")]
    public class K10SetBoolChildAnimator : Command
    {
        [Tooltip("GameObject parent of Animators")]
        public GameObject _gameObject;

        [Tooltip("All child Animators?")]
        public bool _allChilds;

        [Tooltip("Bool Name")]
        public string _boolName;

        [Tooltip("Bool value")]
        public bool _boolValue;

        [Tooltip("Active Childs")]
        public bool _onlyActiveChild;

        public override void OnEnter()
        {
            if (_gameObject != null)
            {
                if (_allChilds)
                {
                    // includeInactive is the flag's opposite, so true skips Animators on inactive
                    // objects.
                    foreach (Animator animator in _gameObject.GetComponentsInChildren<Animator>(!_onlyActiveChild))
                    {
                        animator.SetBool(_boolName, _boolValue);
                    }
                }
                else
                {
                    // GetComponentInChildren checks _gameObject itself before its children, so an
                    // Animator on the parent wins.
                    var animator = _gameObject.GetComponentInChildren<Animator>(!_onlyActiveChild);
                    if (animator != null)
                        animator.SetBool(_boolName, _boolValue);
                }
            }
            Continue();
        }

        public override string GetSummary()
        {
            return $"[set {_boolName} {_boolValue} on {(_gameObject != null ? _gameObject.name : "Null")} {(_allChilds ? "all child animators" : "first child animator")}]";
        }

        public override Color GetButtonColor()
        {
            return new Color32(100, 180, 100, 255);
        }
    }

    /// <summary>
    /// Waits until the chosen Animators all report state _name on _layer, rechecking every frame.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Animation",
            "Wait Child Animator(s)",
            "Wait Child Animator(s).")]
    public class K10WaitChildAnimators : Command
    {
        [Tooltip("GameObject parent of Animators")]
        public GameObject _gameObject;
        [Tooltip("All child Animators?")]
        public bool _allChilds;
        [Tooltip("State Name")]
        public string _name;
        [Tooltip("Animator Layer")]
        public int _layer;
        [Tooltip("Active Childs")]
        public bool _onlyActiveChild;

        public override void OnEnter()
        {
            StartCoroutine(WaitAnimation());
        }

        private IEnumerator WaitAnimation()
        {
            // The loop ends at once if _gameObject is null or has been destroyed, since Unity's !=
            // treats a destroyed object as null.
            while (_gameObject != null)
            {
                // quit starts true and is ANDed per animator, so when no Animator is found the
                // wait ends on the first check.
                bool quit = true;
                if (_allChilds) {
                    // Animators are fetched again each frame, so ones added or activated during
                    // the wait are included.
                    foreach (Animator animator in _gameObject.GetComponentsInChildren<Animator>(!_onlyActiveChild)) {
                        // Example: with three animators where two are in the state, true & true &
                        // false leaves quit false, so another frame passes.
                        quit &= animator.GetCurrentAnimatorStateInfo(_layer).IsName(_name);
                    }
                }
                else
                {
                    var animator = _gameObject.GetComponentInChildren<Animator>(!_onlyActiveChild);
                    if (animator != null)
                        quit &= animator.GetCurrentAnimatorStateInfo(_layer).IsName(_name);
                }
                if (quit)
                    break;
                yield return null;
            }
            Continue();
        }

        public override string GetSummary()
        {
            return $"[wait {_name}({_layer}) on {(_gameObject != null ? _gameObject.name : "Null")} {(_allChilds?"all child animators":"first child animator")}]";
        }

        public override Color GetButtonColor()
        {
            return new Color32(100, 180, 100, 255);
        }
    }

    /// <summary>
    /// Starts an AudioMixer snapshot blend and either continues at once or after the blend time.
    /// </summary>
    [AddComponentMenu("")]
    [CommandInfo("GALLAVEL/Audio",
                 "Snapshot Transition",
                 "Make snapshot transition.")]
    public class SnapshotTransition : Command
    {
        [Tooltip("Wait until the sound has finished playing before continuing execution.")]
        public bool waitUntilFinished = false;

        [Tooltip("Snapshot to transit")]
        public UnityEngine.Audio.AudioMixerSnapshot _snapshot;

        [Tooltip("Transition time")]
        public float _transitionSeconds = .3f;

        public override void OnEnter()
        {
            _snapshot.TransitionTo(_transitionSeconds);

            if (waitUntilFinished)
            {
                // Invoke by name calls DoWait after _transitionSeconds of scaled time; the string
                // must match the method name.
                Invoke("DoWait", _transitionSeconds);
            }
            else
            {
                Continue();
            }
        }

        /// <summary>
        /// Virtual so subclasses can change what happens once the wait ends.
        /// </summary>
        protected virtual void DoWait()
        {
            Continue();
        }

        public override string GetSummary()
        {
            if (_snapshot == null)
            {
                return "Error: No snapshot selected";
            }
            return _snapshot.name;
        }

        public override Color GetButtonColor()
        {
            return new Color32(242, 209, 176, 255);
        }
    }
}

public static class FungusUtils
{
    /// <summary>
    /// Checks only the flowchart's selectedBlock, so a different block executing while it is
    /// selected reads as not playing.
    /// </summary>
    public static bool IsPlaying(Flowchart flowchart)
        {
            return flowchart != null 
                && flowchart.selectedBlock != null 
                && flowchart.selectedBlock.IsExecuting();
        }    
}
