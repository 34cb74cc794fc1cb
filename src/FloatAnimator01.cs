/*
 * Wraps FloatAnimator with 0 and 1 fixed as the first two base arguments; the constructors choose
 * the rest and an optional updater.
 */
using UnityEngine;



// Classes
public class FloatAnimator01 : FloatAnimator
{

	// CONSTRUCTOR
	public FloatAnimator01(float baseValue = 10f) : base(0f, 1f, baseValue, baseValue, baseValue) { }


	public FloatAnimator01(float acceleration, float deceleration, float maxSpeed) : base(0f, 1f, acceleration, deceleration, maxSpeed) { }


	/// <summary>
	/// baseValue fills all three remaining arguments, as in the first constructor.
	/// </summary>
	public FloatAnimator01(IUpdaterOnDemand updater, float baseValue = 10f) : base(updater, 0f, 1f, baseValue, baseValue, baseValue) { }
}
