// Stand-in of the Unity components and device services that the game's scripts use, for running
// them off the engine: no renderer, no physics, no sound device, no Android activity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float aspect;
        public Color backgroundColor;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;

        // Alive until the duration has passed since its object was made.
        public bool IsAlive() => Engine.time - gameObject.born < duration;
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> _Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => _Bools[name] = value;
    }

    public class AudioClip : Object
    {
    }

    // Prints what it plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("Play " + clip);
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip sound) => Debug.Log("PlayOneShot " + sound);
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public class SpriteRenderer : Component
    {
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Vibrate");
    }

    public class AndroidJavaObject
    {
        protected string _Name;
        public AndroidJavaObject(string name) { _Name = name; }

        // The activity's stand-in prints the call.
        public void Call(string methodName) => Debug.Log(_Name + "." + methodName + "()");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject => (T)new AndroidJavaObject(_Name + "." + fieldName);
    }
}
