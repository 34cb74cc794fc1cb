// Stand-in for Introloop's IntroloopAudio asset: a blank placeholder named after its path headless.
public class IntroloopAudio : UnityEngine.Object
{
}
