// Stand-in of the Unity engine (not the real engine): devices that play things (Animation, ParticleSystem, Handheld movies); they keep state and log requests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FullScreenMovieControlMode { Full = 0, Minimal = 1, CancelOnInput = 2, Hidden = 3 }
    public enum FullScreenMovieScalingMode { None = 0, AspectFit = 1, AspectFill = 2, Fill = 3 }
    public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

    public sealed class Animation : Behaviour
    {
        [SerializeField] string m_Clip = "";
        bool m_Playing;
        string m_Current;

        public bool isPlaying { get { return m_Playing; } }
        public bool Play() { return Play(m_Clip); }
        /// <summary>
        /// Returns true and sets isPlaying for any name, even with no clip, and isPlaying stays
        /// true until Stop; Unity returns false when there is no clip and stops when a non-looping
        /// clip ends.
        /// </summary>
        public bool Play(string animation)
        {
            Debug.Log("Animation.Play " + name + (string.IsNullOrEmpty(animation) ? "" : " \"" + animation + "\""));
            m_Playing = true; m_Current = animation;
            return true;
        }
        public void Stop()
        {
            if (m_Playing) Debug.Log("Animation.Stop " + name + (string.IsNullOrEmpty(m_Current) ? "" : " \"" + m_Current + "\""));
            m_Playing = false;
        }
    }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 5f;
        bool m_Playing;

        public float duration { get { return m_Duration; } }
        public bool isPlaying { get { return m_Playing; } }
        public void Play() { Debug.Log("ParticleSystem.Play " + name); m_Playing = true; }
        public void Stop() { if (m_Playing) Debug.Log("ParticleSystem.Stop " + name); m_Playing = false; }
    }

    public static class Handheld
    {
        // Movies requested since the last Player.Reset(), as "path|controlMode|scalingMode".
        internal static readonly List<string> s_movies = new List<string>();
        static Handheld() { Player.ResetAll += () => s_movies.Clear(); }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            s_movies.Add(path + "|" + controlMode + "|" + scalingMode);
            Debug.Log("Handheld.PlayFullScreenMovie " + path + " (" + controlMode + ", " + scalingMode + ")");
            return true;
        }
    }
}
