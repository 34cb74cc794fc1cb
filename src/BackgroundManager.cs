/*
 * Colors and scales a layered background. A static per-id request counter picks which
 * BackgroundSkin color set should show. BackgroundManager eases from the current colors to that
 * skin through BackgroundSkinBlend, and on frames where the blend advances it pushes the blended
 * colors onto fog and gradient sprites, the star particles' material, constellation stars and
 * trails. It also scales itself and the listed particle systems up when the camera is wider than
 * 16:9. ConstelationTrail separately keeps a named object whose two-point LineRenderer runs
 * between an origin and a destination object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// _instance and _id are serialized but hidden, so the generated object and its id are saved with
/// the owner without appearing in the inspector.
/// </summary>
[System.Serializable]
public class ConstelationTrail
{
	[SerializeField]
	private GameObject _origin;

	[SerializeField]
	private GameObject _destination;

	[SerializeField]
	[HideInInspector]
	private GameObject _instance;

	[SerializeField]
	[HideInInspector]
	private int _id;

	/// <summary>
	/// Not serialized, so after a reload this is null and is fetched again with GetComponent on the
	/// next update.
	/// </summary>
	private LineRenderer _line;

	[SerializeField]
	private float _scale = 1;

	[SerializeField]
	private float _alpha = 1;

	public GameObject GO
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// When the given set already holds this trail's object, the reference is dropped and a new
	/// object is created, so this trail gets an object of its own; the old object is not destroyed
	/// here, and the new one is not added to the set.
	/// </summary>
	public void DeleteIfAlreadyHas(HashSet<GameObject> hash)
	{
		if( hash.Contains(_instance) )
		{
			_instance = null;
			_line = null;
		}

		if( _instance == null )
		{
			_instance = new GameObject("Constelation");
		}
	}

	/// <summary>
	/// Creates the object and LineRenderer on demand, then applies the material, a color with its
	/// alpha scaled by _alpha, and a width of _scale times scl; for example, _scale 2 and scl 0.5
	/// give a width of 1.
	/// </summary>
	public void UpdateStyleColors(Material material,
	                      Transform parent,
	                      int id,
	                      Color desiredColor,
	                      float scl)
	{
		if( _instance == null )
		{
			_instance = new GameObject("Constelation");
		}

		if( _instance.transform.parent != parent )
		{
			_instance.transform.parent = parent;
		}

		if( id != _id )
		{
			_instance.name = "Constelation" + id;
			_id = id;
		}

		if( _line == null )
		{
			_line = _instance.GetComponent<LineRenderer>();
			if( _line == null )
			{
				_line = _instance.AddComponent<LineRenderer>();
			}
		}
		_line.material = material;
		Color col = desiredColor;
		// Alpha multiplies, so a desired alpha of 0.8 with _alpha 0.5 gives 0.4.
		col.a *= _alpha;
		_line.SetColors(col, col);

		_line.SetWidth(_scale*scl, _scale*scl);

	}

	/// <summary>
	/// Does the same setup as UpdateStyleColors, then writes the two endpoints.
	/// </summary>
	public void UpdatePositionData(Material material,
	                      Transform parent,
	                      int id)
	{
		if( _instance == null )
		{
			_instance = new GameObject("Constelation");
		}

		if( _instance.transform.parent != parent )
		{
			_instance.transform.parent = parent;
		}

		if( id != _id )
		{
			_instance.name = "Constelation" + id;
			_id = id;
		}

		if( _line == null )
		{
			_line = _instance.GetComponent<LineRenderer>();
			if( _line == null )
			{
				_line = _instance.AddComponent<LineRenderer>();
			}
		}

		_line.SetVertexCount(2);

		// Points are stored in the line's local space, converted from the endpoints' world
		// positions with worldToLocalMatrix, so the line moves with its parent.
		_line.useWorldSpace = false;

		Matrix4x4 parentMatrix = _line.transform.worldToLocalMatrix;

		// A missing endpoint object leaves that vertex unchanged.
		if( _origin != null )
		{
			_line.SetPosition(0, parentMatrix.MultiplyPoint3x4(_origin.transform.position));
		}
		if( _destination != null )
		{
			_line.SetPosition(1, parentMatrix.MultiplyPoint3x4(_destination.transform.position));
		}
	}
}

/// <summary>
/// One color set: gradient, back and front fog, stars and trails; it is serializable, so the
/// manager's list can be edited in the inspector.
/// </summary>
[System.Serializable]
public class BackgroundSkin
{
	[SerializeField]
	private Color _gradient;

	[SerializeField]
	private Color _backFog;

	[SerializeField]
	private Color _frontFog;

	[SerializeField]
	private Color _stars;

	[SerializeField]
	private Color _trails;

	public Color Gradient
	{
		get
		{
			return _gradient;
		}
		set
		{
			_gradient = value;
		}
	}

	public Color BackFog
	{
		get
		{
			return _backFog;
		}
		set
		{
			_backFog = value;
		}
	}
	public Color FrontFog
	{
		get
		{
			return _frontFog;
		}
		set
		{
			_frontFog = value;
		}
	}

	public Color Stars
	{
		get
		{
			return _stars;
		}
		set
		{
			_stars = value;
		}
	}

	public Color Trails
	{
		get
		{
			return _trails;
		}
		set
		{
			_trails = value;
		}
	}
}

/// <summary>
/// Eases between two color snapshots over _animTime seconds. It copies colors into its own three
/// skins instead of keeping the passed objects, so changing a source skin does not disturb a
/// running animation. Starting with _accTime equal to _animTime marks it finished, so Update
/// returns false until Blend is called.
/// </summary>
public class BackgroundSkinBlend 
{
	private float _accTime;
	private BackgroundSkin _current = new BackgroundSkin();
	private BackgroundSkin _start  = new BackgroundSkin();
	private BackgroundSkin _desired = new BackgroundSkin();
	private float _animTime = 0.5f;

	public BackgroundSkinBlend(BackgroundSkin skin)
	{
		Set(skin, _current);
		Set(skin, _start);
		Set(skin, _desired);
		_accTime = _animTime;
	}

	public BackgroundSkin Current
	{
		get
		{
			return _current;
		}
		set
		{
			_current = value;
		}
	}

	/// <summary>
	/// Rescales elapsed time so the fraction done is kept: with 0.25 of 0.5 seconds elapsed,
	/// setting 1.0 makes it 0.5 of 1.0.
	/// </summary>
	public float AnimTime
	{
		set
		{
			_accTime = _accTime * value / _animTime;
			_animTime = value;
		}
	}

	private void Set(BackgroundSkin value, BackgroundSkin setted)
	{
		setted.Gradient = value.Gradient;
		setted.BackFog = value.BackFog;
		setted.FrontFog = value.FrontFog;
		setted.Stars = value.Stars;
		setted.Trails = value.Trails;
	}

	/// <summary>
	/// Starts from the colors showing now, even mid-animation, so switching skins again does not
	/// jump; _accTime restarts the ease from zero.
	/// </summary>
	public void Blend(BackgroundSkin skin)
	{
		Set(_current, _start);
		Set(skin, _desired);
		_accTime = 0.0f;
	}

	/// <summary>
	/// Returns true only on calls that changed _current, so callers reapply colors only then; time
	/// is clamped so the last step evaluates the ease at fraction 1.
	/// </summary>
	public bool Update(float delta)
	{
		if(_accTime >= _animTime)
		{
			return false;
		}

		_accTime += delta;

		if(_accTime > _animTime)
		{
			_accTime = _animTime;
		}

		float t = FloatAnimator.EasyInEasyOut(_accTime/_animTime, 0.75f);
		_current.Gradient = Color.LerpUnclamped(_start.Gradient, _desired.Gradient, t);
		_current.BackFog = Color.LerpUnclamped(_start.BackFog, _desired.BackFog, t);
		_current.FrontFog = Color.LerpUnclamped(_start.FrontFog, _desired.FrontFog, t);
		_current.Stars = Color.LerpUnclamped(_start.Stars, _desired.Stars, t);
		_current.Trails = Color.LerpUnclamped(_start.Trails, _desired.Trails, t);

		return true;
	}
}

/// <summary>
/// ExecuteInEditMode makes these callbacks run in the editor too, so skin changes and scaling show
/// outside play mode.
/// </summary>
[ExecuteInEditMode]
public class BackgroundManager : MonoBehaviour 
{
	[SerializeField]
	private Camera _cam;

	[SerializeField]
	private List<BackgroundSkin> _backgrounds;

	[SerializeField]
	private GameObject _constelationStarsParent;

	[SerializeField]
	private BackgroundConstelations _trails;

	[SerializeField]
	private ParticleSystem _stars;

	[SerializeField]
	private SpriteRenderer _backFog;

	[SerializeField]
	private SpriteRenderer _frontFog;

	[SerializeField]
	private SpriteRenderer _gradient;

	[SerializeField]
	private List<ParticleSystem> _particles;

	List<ConstelationStar> _constelationStars;

	private BackgroundSkinBlend _blend = new BackgroundSkinBlend(new BackgroundSkin());

	[SerializeField]
	private int _forceId = -1;

	private int _id = -1;

	/// <summary>
	/// Static request counts per background id, shared by every manager; entry i is the number of
	/// Request(i) calls minus RemoveRequest(i) calls.
	/// </summary>
	static List<int> _semaphore = new List<int>();

	public BackgroundManager()
	{
	}

	/// <summary>
	/// Pads the list with zeros up to id, so any non-negative id is accepted; a negative id throws
	/// from the indexer.
	/// </summary>
	public static void Request(int id)
	{
		while(_semaphore.Count <= id )
		{
			_semaphore.Add(0);
		}
		_semaphore[id] +=1;
	}

	/// <summary>
	/// A count can go below zero; DesiredId treats zero or less as not requested.
	/// </summary>
	public static void RemoveRequest(int id)
	{
		while(_semaphore.Count <= id )
		{
			_semaphore.Add(0);
		}
		_semaphore[id] -=1;
	}

	/// <summary>
	/// Builds the blend already settled on the desired skin and applies it at once, so no animation
	/// plays at startup; storing _id keeps Update from blending to the same skin. The camera falls
	/// back to Camera.main, then to Singleton&lt;Camera&gt;.Instance.
	/// </summary>
	void Awake()
	{
		_blend = new BackgroundSkinBlend(Desired);
		_id = DesiredId;
		SetSkin(_blend.Current);
		if( _cam == null )
		{
			_cam = Camera.main;
		}
		if( _cam == null )
		{
			_cam = Singleton<Camera>.Instance;
		}
		UpdateSize();
	}

	/// <summary>
	/// Only scales up: an aspect of 2.0 gives 2.0/1.7777778 = 1.125, while 4:3 stays at 1.
	/// </summary>
	private void UpdateSize()
	{
		if( _cam == null )
		{
			return;
		}
		float scale = 1.0f;
		if( _cam.aspect > 1.7777778f )
		{
			scale = _cam.aspect/1.7777778f;
		}
		Vector3 desiredSize = Vector3.one * scale;
		for(int index = 0; index < _particles.Count; index++)
		{
			ParticleSystem ps = _particles[index];
			if( ps != null )
			{
				ps.transform.localScale = desiredSize;
			}
		}
		transform.localScale = desiredSize;
	}

	void Start () 
	{
		_constelationStars = new List<ConstelationStar>();
		_constelationStars.AddRange(_constelationStarsParent.GetComponentsInChildren<ConstelationStar>());
		UpdateSize();
	}

	private void SetSkin(BackgroundSkin skin)
	{
		SetData(skin.Gradient, skin.BackFog, skin.FrontFog, skin.Stars, skin.Trails);
	}

	/// <summary>
	/// Collects the ConstelationStar children again on every call, so stars added after Start are
	/// still recolored.
	/// </summary>
	private void SetData(Color gradient, Color backFog, Color frontFog, Color stars, Color trails)
	{
		_constelationStars = new List<ConstelationStar>();
		_constelationStars.AddRange(_constelationStarsParent.GetComponentsInChildren<ConstelationStar>());
		for(int index = 0; index < _constelationStars.Count; index++)
		{
			_constelationStars[index].SetColor(stars);
		}

		if( _stars != null )
		{
			ParticleSystemRenderer psr = _stars.GetComponent<ParticleSystemRenderer>();
			// The tint goes on the shared material, so every renderer using that material changes
			// with it.
			psr.sharedMaterial.SetColor("_TintColor", stars);
			_stars.startColor = Color.white;
		}

		if( _backFog != null )
		{
			_backFog.color = backFog;
		}

		if( _frontFog != null )
		{
			_frontFog.color = frontFog;
		}

		if( _gradient != null )
		{
			_gradient.color = gradient;
		}

		if( _trails != null )
		{
			_trails.SetColor(trails);
		}
	}

	/// <summary>
	/// The highest requested index wins: counts [1,0,2] with three backgrounds give 2, and no
	/// requests give 0. A _forceId within range overrides requests, and -1 leaves it off.
	/// </summary>
	private int DesiredId
	{
		get
		{
			int id = 0;
			
			for(int index = 0; index < _semaphore.Count && index < _backgrounds.Count; index++ )
			{
				if( _semaphore[index] > 0 )
				{
					id = index;
				}
			}

			if( _forceId >= 0 && _forceId < _backgrounds.Count )
			{
				id = _forceId;
			}
			return id;
		}
	}

	/// <summary>
	/// Requires at least one entry in _backgrounds, because DesiredId returns 0 even when the list
	/// is empty.
	/// </summary>
	private BackgroundSkin Desired
	{
		get
		{
			return _backgrounds[DesiredId];
		}
	}

	/// <summary>
	/// Starts a new blend only when the desired id changes, then advances it and reapplies colors
	/// only on frames where it moved.
	/// </summary>
	void Update () 
	{
		int id = DesiredId;
		if( _id != id && _blend != null )
		{
			_blend.Blend(Desired);
		}
		_id = id;
		if( _blend != null && _blend.Update(Time.deltaTime) )
		{
			SetSkin(_blend.Current);
		}
		
	}

	/// <summary>
	/// Recomputed every frame so aspect changes, such as window resizes, take effect.
	/// </summary>
	void LateUpdate () 
	{
		UpdateSize();
	}
}
