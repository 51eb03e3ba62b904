// Stand-in for Unity's built-in assets and components that the scripts use (Sprite, SpriteRenderer,
// Camera, Animator, Animation, SkinnedMeshRenderer, AudioClip, AudioSource): they keep their state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public float aspect = 1f;

        /// <summary>
        /// The scene's camera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.Objects)
                    if (go.activeInHierarchy && go.GetComponent<Camera>() is Camera camera)
                        return camera;
                return null;
            }
        }

        /// <summary>
        /// Set only while rendering, which never happens outside the engine's render loop.
        /// </summary>
        public static Camera current
        {
            get { return null; }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out var value) ? value : 0;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out var value) && value;
        }
    }

    public class Animation : Behaviour
    {
    }

    public class SkinnedMeshRenderer : Component
    {
        private readonly float[] weights = new float[8];

        public void SetBlendShapeWeight(int index, float value)
        {
            weights[index] = value;
        }

        public float GetBlendShapeWeight(int index)
        {
            return weights[index];
        }
    }

    /// <summary>
    /// The speakers: a clip played is printed by name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + (clip == null ? "(none)" : clip.name));
        }
    }
}
