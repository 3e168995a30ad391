// Stands in for Unity's audio and the handheld's vibrator: nothing sounds headless, so each clip played and each vibration is named in the log.
namespace UnityEngine
{
    /// <summary>A clip: a scene's sound asset (a blank placeholder named after the field that holds it).</summary>
    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource: " + clip.name); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Handheld: Vibrate"); }
    }
}
