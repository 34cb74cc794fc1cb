/*
 * Declares an indexable, enumerable set of conditions with All and Any aggregates, typed lookups,
 * Init and Finish calls, and taking and reverting snapshots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public interface IConditionsCollection : IEnumerable<ICondition> {

    int Count { get; }
    ICondition this[int i] { get; }

    bool All { get; }
    bool Any { get; }

    /// <summary>
    /// Typed queries: HasActive checks for an active condition of type T, and Get returns one of
    /// type T.
    /// </summary>
    bool HasActive<T>() where T : ICondition;
    T Get<T>() where T : ICondition;

    void Init(IRun run);
    void Finish();

    void TakeSnapshot();
    void RevertToSnapshot();
}
