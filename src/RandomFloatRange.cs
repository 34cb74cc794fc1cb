/*
 * Keeps a serializable min and max and draws a fresh UnityEngine.Random.Range value on every read
 * of Random.
 */
using UnityEngine;



// CLASS
[System.Serializable] public class RandomFloatRange :  IRandomFloatRange
{
	// VARIABLES AND PROPERTIES
	[SerializeField] private float _min = 0.0f;
	[SerializeField] private float _max = 1.0f;
	/// <summary>
	/// The float overload can return either end, min or max.
	/// </summary>
	public float Random { get { return UnityEngine.Random.Range(_min, _max); } }



	// CONSTRUCTORS
	public RandomFloatRange(float min, float max) { _min = min; _max = max; }
	public RandomFloatRange() : this(0.0f, 1.0f) { }
}
