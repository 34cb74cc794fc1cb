/*
 * Makes a button follow its component's enabled flag and fit its width to its content.
 * UpdateButtonState runs on Awake, OnEnable and OnDisable; it grays the background, fades texts,
 * icons and images to quarter alpha, switches child button components and reapplies the last text
 * code. SetLocalizedText and Relocalize both go through UpdateText, which localizes each text mesh
 * and then resizes the background and collider in UpdateSize. Clicks reach OnClickEvent
 * subscribers only while the component is enabled.
 */
using UnityEngine;
using GALLAVEL;
using System.Collections.Generic;
using GALLAVEL.Utils.Unity;
using System.Xml.Serialization;
using GALLAVEL.Localization;

[ExecuteInEditMode]
public class ButtonView : MonoBehaviour, ILocalizable
{		
	/// <summary>
	/// Renderers under these transforms are left out of the width measured in UpdateSize.
	/// </summary>
	[SerializeField]
	List<Transform> _ignoreSize;
	[SerializeField]
	tk2dSlicedSprite _bkg;
	/// <summary>
	/// Text code reapplied on each state change; while it is empty, UpdateText changes nothing and
	/// no resizing happens.
	/// </summary>
	[SerializeField]
	string _lastTextSetted;
	
	/// <summary>
	/// Ticking this in the inspector runs one text and size update on the next Update and then
	/// clears it, which also works in edit mode.
	/// </summary>
	[SerializeField]
	bool _testSize;
	
	[SerializeField]
	float _minButtonWidth = 0.6f;
	[SerializeField]
	float _margin = 0.1f;
	
	[SerializeField]
	List<tk2dTextMesh> _texts = new List<tk2dTextMesh>();
	[SerializeField]
	List<SpriteRenderer> _icons = new List<SpriteRenderer>();
	[SerializeField]
	List<tk2dTextMesh> _additionalText = new List<tk2dTextMesh>();
	[SerializeField]
	List<SpriteRenderer> _imgs = new List<SpriteRenderer>();

	private EventSlot _onClick = new EventSlot();
	public IEventRegister OnClickEvent
	{
		get { return _onClick; }
	}
	
	void Awake() 
	{
		UpdateButtonState();
		FindReferences();
	}

	void Start() 
	{
		FindReferences();
	}
	
	void OnClick()
	{
		if(enabled)
			_onClick.Trigger();
	}
	
	/// <summary>
	/// Only fills references left empty; images include inactive children, texts only active ones.
	/// </summary>
	void FindReferences()
	{
		if(_bkg == null)
			_bkg = GetComponentInChildren<tk2dSlicedSprite>();
		if(_imgs == null || _imgs.Count == 0)
			_imgs = new List<SpriteRenderer>( GetComponentsInChildren<SpriteRenderer>(true));
		if(_texts.Count == 0)
			_texts.AddRange(GetComponentsInChildren<tk2dTextMesh>());
	}
	
	void OnDisable()
	{
		UpdateButtonState();
	}
	
	void OnEnable() 
	{
		UpdateButtonState();
	}
	
	Color SeatAlpha(Color color, float alpha)
	{
		color.a = alpha;
		return color;
	}
	
	void UpdateButtonState()
	{
		FindReferences();
		if(_bkg)
			_bkg.color = enabled ? Color.white : Color.gray;
		{for(int i = 0; i < _texts.Count; i++)
		{
			tk2dTextMesh text = _texts[i];
			text.color = SeatAlpha(text.color, enabled ? 1.0f : 0.25f);
		}}
		{for(int i = 0; i < _icons.Count; i++)
		{
			SpriteRenderer icon = _icons[i];
			Color color = icon.color;
			color.a = enabled ? 1.0f : 0.25f;
			icon.color = color;
		}}
		{for(int i = 0; i < _additionalText.Count; i++)
		{
			tk2dTextMesh text = _additionalText[i];
			text.color = SeatAlpha(text.color, enabled ? 1.0f : 0.25f);
		}}
		{for(int i = 0; i < _imgs.Count; i++)
		{
			SpriteRenderer img = _imgs[i];
			img.color = SeatAlpha(img.color, enabled ? 1.0f : 0.25f);
		}}
		
		// Child button components are enabled and disabled together with this one.
		foreach(UIButton button in GetComponentsInChildren<UIButton>()){
			button.enabled = enabled;
		}
		foreach(UIButtonScale button in GetComponentsInChildren<UIButtonScale>()){
			button.enabled = enabled;
		}
		foreach(UIButtonMessage button in GetComponentsInChildren<UIButtonMessage>()){
			button.enabled = enabled;
		}
		foreach(UIPlaySound button in GetComponentsInChildren<UIPlaySound>()){
			button.enabled = enabled;
		}
		foreach(K10Button button in GetComponentsInChildren<K10Button>()){
			button.enabled = enabled;
		}
		
		UpdateText();
	}
	
	void UpdateText()
	{
		if(!string.IsNullOrEmpty(_lastTextSetted))
		{
			{for(int i = 0; i < _texts.Count; i++)
			{
				tk2dTextMesh text = _texts[i];
				text.SetLocalizedText(_lastTextSetted);
			}}
			
			UpdateSize();
		}
	}
	
	public void Relocalize()
	{
		UpdateText();
	}
	
	void Update()
	{
		if(_testSize)
		{
			_testSize = false;
			UpdateText();
		}
	}
	
	void UpdateSize()
	{
		//first anchor bounds to our local space cause sometimes there something wrong with bounds from mesh renderer cause its rely on values like character spacing and line spacing which dont suits to place initial text in the middle  
		foreach(MeshAnchor anchor in GetComponentsInChildren<MeshAnchor>()){
			anchor.Update();
		}
		
		// If no renderer is measured, for example because _bkg is missing, max stays below min and
		// the resize branch is skipped.
		float minButtonBorder = float.MaxValue;
		float maxButtonBorder = float.MinValue;
		
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
		{
			bool useBounds = (_bkg != null && r.gameObject != _bkg.gameObject);
			// check if this renderer should be ignored
			for(int i = 0; i < _ignoreSize.Count && useBounds; i++)
			{
				Transform t = _ignoreSize[i];
				
				if(r.transform.IsChildOf(t))
				{ // in ignore list, skip this renderer bounds
					useBounds = false;
					break;
				}
			}
			
			// we should ignore this renderer, skip the bounds part
			if(!useBounds)
				continue;
			
			Vector3 min = r.bounds.min;
			Vector3 max = r.bounds.max;
			minButtonBorder = Mathf.Min(min.x, minButtonBorder);
			maxButtonBorder = Mathf.Max(max.x, maxButtonBorder);
		}
		
		// Example: content from x -0.1 to 0.2 with margin 0.1 gives 0.4, which is raised to the
		// 0.6 minimum at scale 1, so a background at scale 1 gets dimensions.x of 0.6 * 640 = 384.
		float buttonWidth = maxButtonBorder - minButtonBorder + _margin;
		
		if(maxButtonBorder > minButtonBorder)
		{
			buttonWidth = Mathf.Max(buttonWidth, _minButtonWidth * transform.lossyScale.x);
			
			// We Expect That Button Background will used its transform local scale.
			Vector2 dimension = _bkg.dimensions;
			dimension.x = buttonWidth * 640f / _bkg.transform.lossyScale.x;
			_bkg.dimensions = dimension;
			
			BoxCollider collider = GetComponent<BoxCollider>();
			if(collider != null)
			{
				Vector3 size = collider.size;
				// Collider size is in local units, so dividing by the lossy x scale makes its
				// world width match the button width.
				size.x = buttonWidth / collider.transform.lossyScale.x;
				collider.size = size;
			}
			
			Algorithm.UpdateParentOrganizers(gameObject);
		}
	}
	public void SetLocalizedText(string textCode)
	{
		_lastTextSetted = textCode;
		UpdateText();
	}
}
