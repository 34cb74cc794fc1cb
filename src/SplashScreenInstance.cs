/*
 * Fades a splash screen's sprites and tk2d text meshes together by setting their alpha, plays its
 * sound once on start, and destroys itself on Kill.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplashScreenInstance : MonoBehaviour 
{

	[SerializeField]
    private List<SpriteRenderer> m_renderersToFade;
	[SerializeField]
	private List<tk2dTextMesh> m_textsToFade;
	[SerializeField]
	private OverlapToleranceRandomClipFX _sfx;

	public void SetColor( float alpha )
	{
		foreach( SpriteRenderer r in m_renderersToFade )
		{
			var temp = r.color;
			temp.a = alpha;
			r.color = temp;
		}
		
		foreach( var r in m_textsToFade )
		{
			var temp = r.color;
			
			// Text meshes are committed only when alpha actually changes.
			if( temp.a != alpha )
			{
				temp.a = alpha;
				r.color = temp;
				r.Commit();
			}
		}
	}
	
	private void Start()
	{
		if (_sfx != null)
		{
			_sfx.PlayUnrepeated(transform.position,null,0f);
		}
	}
	
	public void Kill()
	{
		Destroy(gameObject);
	}
}
