/*
 * An immutable hit: its intensity, whether the target may strike back and which pieces it can hit.
 * Unanswerable and Harder copy an existing hit and change one field.
 */
using System;

public class HitInfo : IHitInfo
{
	readonly Func<IPiece, bool> _canHit;

	HitInfo(int intensity, bool canReact, Func<IPiece, bool> canHit)
	{
		Intensity = intensity;
		CanReact = canReact;
		_canHit = canHit;
	}

	public int Intensity { get; private set; }
	public bool CanReact { get; private set; }

	public bool CanHit(IPiece piece)
	{
		return _canHit(piece);
	}

	public static IHitInfo DefaultVikingHit(int power)
	{
		return new HitInfo(power, true, p => !p.IsViking);
	}

	public static IHitInfo Unanswerable(IHitInfo hit)
	{
		// The filter is kept by delegating to the old hit's CanHit, so Harder(viking hit 2, 3) has
		// intensity 5 and still spares vikings.
		return new HitInfo(hit.Intensity, false, hit.CanHit);
	}

	public static IHitInfo Harder(IHitInfo hit, int power)
	{
		return new HitInfo(hit.Intensity + power, hit.CanReact, hit.CanHit);
	}

	public static IHitInfo DefaultMonsterHit(int power)
	{
		return new HitInfo(power, false, p => true);
	}
}
