using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Declares a gold balance listing its drops and an unsigned XP value.
/// </summary>
public interface IGoldBalance
{
	List<IDrop> Drops { get; }
    uint XP { get; }
}
