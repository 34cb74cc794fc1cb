/*
 * Draws a road between two world nodes as a curve sampled into a LineRenderer. The view enumerates
 * its own control points (origin, two control points, destination), and the Bezier built from it
 * turns them into a curve. Each call to LateUpdateLogic, which something else must drive, takes
 * the style from the parent world's PathSkin, blends towards it when it changes, and redraws the
 * line. While blending it holds the shared IS_ANIMATING semaphore, and when the progression state
 * of the route changes it sends a particle effect along the curve. Nothing is updated or redrawn
 * while BlockAnimation is not Free.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Representação de uma estrada para visualização.
/// </summary>
[ExecuteInEditMode]
public class WorldPathView : MonoBehaviour, IEnumerable<Vector3>
{
	#region Animation Control
	/// <summary>
	/// Shared by every path view: a view holds it while its style blend runs and releases it when
	/// the blend ends or the view is disabled.
	/// </summary>
	private static Semaphore IS_ANIMATING = new Semaphore();
	/// <summary>
	/// While this is not Free, LateUpdateLogic skips everything, including the line redraw.
	/// </summary>
	private static Semaphore BLOCK_ANIMATION = new Semaphore();
	/// <summary>
	/// Retorna os semáforos que bloqueiam a animação do caminhos.
	/// </summary>
	public static ISemaphore BlockAnimation { get { return BLOCK_ANIMATION; } }

	/// <summary>
	/// Retorna se os WorldPathView do jogo estão animados.
	/// </summary>
	public static bool IsAnimating { get { return !IS_ANIMATING.Free; } }
	#endregion
	// Backup para nâo destruir os componentes Unity.
	[SerializeField]
	private WorldInstance _world;

	[SerializeField]
	private WorldPath _data;

	[SerializeField]
	private LineRenderer _line;

	private WorldInstance World
	{
		get
		{
			if (_world == null)
			{
				_world = GetComponentInParent<WorldInstance>();
			}
			return _world;
		}
	}

	/// <summary>
	/// Finds or adds a LineRenderer, and loads the grey path material from Resources whenever it
	/// has none.
	/// </summary>
	private LineRenderer Line
	{
		get
		{
			if (_line == null)
			{
				_line = GetComponent<LineRenderer>();
			}
			if (_line == null)
			{
				_line = gameObject.AddComponent<LineRenderer>();
				_line.sharedMaterial = Resources.Load<Material>("Materials/MapPathGrey");
			}

			if (_line.sharedMaterial == null)
			{
				_line.sharedMaterial = Resources.Load<Material>("Materials/MapPathGrey");
			}
			return _line;
		}
	}

	[Range(-180, 180)]
	[SerializeField]
	private float _originControlAngle = 40.0f;

	[Range(0, 2)]
	[SerializeField]
	private float _originControlDist = (1.0f / 3.0f);

	// Angulação válida no sentido contrário de visualização para as orientações de vetores.
	[Range(-180, 180)]
	[SerializeField]
	private float _destinationControlAngle = 40.0f;

	[Range(0, 2)]
	[SerializeField]
	private float _destinationControlDist = (1.0f / 3.0f);

	[Range(1, 40)]
	[SerializeField]
	private int _precision = 15;

	[Range(0.01f, 2)]
	[SerializeField]
	private float _originScale = 0.025f;

	[Range(0.01f, 2)]
	[SerializeField]
	private float _destinationScale = 0.025f;

	private void Start()
	{
		WorldInstance world = World;
		if (world != null)
		{
			// The blend is only created if missing, so an existing blend is kept and Start does
			// not restart it.
			ILineRendererStyle style = world.PathSkin.GetInitialStyle(_data.Origin, _data.Destination, _data.PathType);
			
			if (_blend == null)
			{
				_blend = new LineRendererStyleBlend(style);
			}

			_style = style;
			// Stores the route's progression state, so particles fire only when a later state
			// differs from this one.
			_styleID = PartyManager.Party.Progression.LastState(_data.Origin, _data.Destination);
		}
	}
	private ParticleSystem _particles;

	public WorldPath DataSource { set { _data = value; } }

	private Bezier _pathBezier;

	public Bezier Curve { get { if (_pathBezier == null) { _pathBezier = new Bezier(this); } return _pathBezier; } }

	private ILineRendererStyle _style;
	private LineRendererStyleBlend _blend;
	private int? _styleID;

	private TransformBezier _tb;
	private float _particlesAnim;
	private const float PARTICLES_ANIM_TIME = 0.75f;

	private void OnDrawGizmos()
	{
		Curve.OnDrawGizmos(true, 10);
	}

	#region IEnumerable<Vector3>
	/// <summary>
	/// Yields only the origin when there is no destination, otherwise four points. For origin
	/// (0,0), destination (3,0), angle 0 and distance 1/3, the control points are (1,0) and (2,0),
	/// which gives a straight road. Angles rotate the direction about Z.
	/// </summary>
	IEnumerator<Vector3> IEnumerable<Vector3>.GetEnumerator()
	{
		// Ponto inicial.
		Vector3 origin = transform.position;
		if (_data != null && _data.Origin != null)
		{
			origin = _data.Origin.transform.position;
		}
		yield return origin;

		if (_data != null && _data.Destination != null)
		{
			// Ponto de término.
			Vector3 destination = _data.Destination.transform.position;
			Vector3 dir = destination - origin;

			// Matrizes de rotação utilizados para verificação de vetores.
			Quaternion rotO = Quaternion.Euler(0, 0, _originControlAngle);
			Quaternion rotD = Quaternion.Euler(0, 0, _destinationControlAngle);

			yield return origin + rotO * dir * _originControlDist;
			yield return destination - rotD * dir * _destinationControlDist;
			yield return destination;
		}
	}

	/// <summary>
	/// A disabled view no longer releases the semaphore in LateUpdateLogic, so it lets go of it
	/// here.
	/// </summary>
	void OnDisable()
	{
		IS_ANIMATING.Release(this);
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return ((IEnumerable<Vector3>)this).GetEnumerator();
	}
	#endregion
	public void LateUpdateLogic()
	{
		LineRenderer line = Line;
		Bezier curveIn = Curve;

		if (_styleID == null)
		{
			_styleID = PartyManager.Party.Progression.LastState(_data.Origin, _data.Destination);
		}

		if (line != null && curveIn != null && BLOCK_ANIMATION.Free)
		{
			line.SetVertexCount(_precision);

			WorldInstance world = World;
			if (world != null)
			{
				ILineRendererStyle style = world.PathSkin.GetStyleNotNull(_data.Origin, _data.Destination, _data.PathType);

				if (_blend == null)
				{
					_blend = new LineRendererStyleBlend(style);
				}

				// The new blend starts from the current blend, so a style change during a
				// transition continues from the look in progress.
				if (_style != style)
				{
					_blend = new LineRendererStyleBlend(_blend, style);
				}
				_style = style;

				_blend.Update(Time.deltaTime);

				// Widths follow the world scale: uniform scale 1 gives a magnitude of about 1.732,
				// so 0.025 becomes about 0.043.
				float scaleFactor = transform.lossyScale.magnitude;
				_blend.Apply(line, scaleFactor * _originScale, scaleFactor * _destinationScale);

				if (_blend.IsBlending)
				{
					IS_ANIMATING.BlockButDoNotIncrease(this);
					int state = PartyManager.Party.Progression.LastState(_data.Origin, _data.Destination);
					// Particles spawn only on a state change and only when no effect is already
					// travelling.
					if (_styleID != state || _styleID == null)
					{
						_styleID = state;
						if (_particles == null)
						{
							GameObject fx = Resources.Load<GameObject>("NewFX/WorldMapPathFX");
							if (fx != null)
							{
								GameObject go = Instantiate(fx);
								_particles = go.GetComponentInChildren<ParticleSystem>();
								DelayedDestroy dd = go.AddComponent<DelayedDestroy>();
								// The object lives for the travel time plus the particle lifetime,
								// so particles emitted last can fade out before it is destroyed.
								dd._life = PARTICLES_ANIM_TIME + _particles.startLifetime;
							}
							_particlesAnim = 0.0f;
						}
					}
				}
				else
				{
					IS_ANIMATING.Release(this);
				}
			}

			if (_particles != null)
			{
				_particlesAnim += Time.deltaTime;
				// The effect moves along the curve parameter: at 0.375 s it sits at t = 0.5, and
				// it clamps at the end.
				_particles.transform.position = curveIn.GetPoint(Mathf.Clamp01(_particlesAnim / PARTICLES_ANIM_TIME));

				if (_particlesAnim >= PARTICLES_ANIM_TIME)
				{
					// Emission stops and the reference is dropped, and DelayedDestroy removes the
					// object later.
					_particles.Stop();
					_particles = null;
				}
			}

			// Samples are evenly spaced from t=0 to t=1 inclusive; with 15 points the step is
			// 1/14. A precision of 1 gives the start point alone.
			for (int i = 0; i < _precision; i++) {
				line.SetPosition(i, curveIn.GetPoint((float)i / (float)Mathf.Max(_precision - 1, 1)) );
			}
		}
	}
}
