/*
 * Maps the number-row keys to Animator triggers so each animation can be fired by hand. On every
 * frame, each key pressed down that frame sets its named trigger on the assigned Animator.
 */
using UnityEngine;

public class AnimationTest : MonoBehaviour {

    /// <summary>
    /// Must be assigned in the Inspector before any of the ten keys is pressed.
    /// </summary>
    public Animator animation;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The checks are separate ifs, not else-if, so two keys pressed in the same frame set both
        // triggers.
        if (Input.GetKeyDown(KeyCode.Alpha1)){
            animation.SetTrigger("Idle");
        }
        if (Input.GetKeyDown(KeyCode.Alpha2)){
            animation.SetTrigger("Attack");
        }
        if (Input.GetKeyDown(KeyCode.Alpha3)){
            animation.SetTrigger("Casting");
        }
        if (Input.GetKeyDown(KeyCode.Alpha4)){
            animation.SetTrigger("Headbang");
        }
        if (Input.GetKeyDown(KeyCode.Alpha5)){
            animation.SetTrigger("HitTaken");
        }
        if (Input.GetKeyDown(KeyCode.Alpha6)){
            animation.SetTrigger("Pop");
        }
        if (Input.GetKeyDown(KeyCode.Alpha7)){
            animation.SetTrigger("Shout");
        }
        if (Input.GetKeyDown(KeyCode.Alpha8)){
            animation.SetTrigger("Skill");
        }
        if (Input.GetKeyDown(KeyCode.Alpha9)){
            animation.SetTrigger("Skill2");
        }
        // The 0 key sits after 9 on the row, so it fires Walk as the tenth trigger.
        if (Input.GetKeyDown(KeyCode.Alpha0)){
            animation.SetTrigger("Walk");
        }
	}
}
