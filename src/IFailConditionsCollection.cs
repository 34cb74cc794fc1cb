/*
 * Declares an indexable, enumerable set of fail conditions with an AnyFail aggregate, typed
 * lookup, and Init and Finish calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface IFailConditionsCollection : IEnumerable<IFailCondition> {

    int Count { get; }
    IFailCondition this[int i] { get; }

    bool AnyFail { get; }

    T Get<T>() where T : IFailCondition;

    void Init(IRun run);
    void Finish();
}
