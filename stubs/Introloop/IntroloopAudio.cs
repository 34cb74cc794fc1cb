// Stand-in for Introloop's IntroloopAudio asset: a blank placeholder named after its path headless, its clip named after it.
public class IntroloopAudio : UnityEngine.Object
{
	UnityEngine.AudioClip _clip;

	internal UnityEngine.AudioClip Clip
	{
		get { return _clip ?? (_clip = new UnityEngine.AudioClip { name = name }); }
	}
}
