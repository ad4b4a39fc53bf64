// Stand-in for the game engine (the engine is not here): sound. Nothing is played: a sound prints its
// clip's name and its volume after the listener's.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
            Console.WriteLine($"sound {clip?.name} volume {volume * AudioListener.volume:0.##}");
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }
}
