/*
 * Declares posting an executable to run after a float delay.
 */
using UnityEngine;

public interface IDelayedExecuteEngine {

    void Post(IExecutable executable, float delay);
}
