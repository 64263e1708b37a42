// Stand-in for the Unity engine, not the engine itself: the built-in components and assets the scripts use,
// with blank art. What a player would hear or feel is printed as a line.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute) Console.WriteLine("[sound] " + clip.name);
        }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }

    public class Material : Object
    {
        public Color color;
    }

    public class TrailRenderer : Component
    {
        public Color startColor;
    }

    public static class RenderSettings
    {
        public static Color fogColor;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Collider : Behaviour
    {
    }

    /// <summary>A unit box at its object's position, scaled by the object's localScale.</summary>
    public class BoxCollider : Collider
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class DisallowMultipleComponent : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize;
    }

    public class Image : Graphic
    {
        float fill = 1;

        /// <summary>Held in 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Only here so that the scripts' "using UnityEngine.Rendering;" lines resolve.</summary>
    public enum ShadowCastingMode { Off, On }
}
