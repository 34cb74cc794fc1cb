/*
 * Declares creation of countable durations in ticks or moves, plus time machine controls.
 */
using UnityEngine;

public interface IDurationFactory {

	ICountableDuration GameTicks (int ticks);
	ICountableDuration PlayerMoves (int moves);

	void TimeMachineFoward ();
	void TimeMachineSlow (int times);
}
