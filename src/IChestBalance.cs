using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Declares a chest balance that produces a list of random drops.
/// </summary>
public interface IChestBalance {
	List<IDrop> RandomDrop ();

}
