// Stand-in of the Unity engine, not the engine: the engine's own assets and components that the scripts use, each keeping its state and printing it in one line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>
        /// Gives the bare name, where Unity's Object.ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Only name and length (samples ÷ frequency, e.g. 22050 at 44100 Hz gives 0.5 s) are
            // kept; no sample data is stored, unlike Unity.
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }

        public override string ToString() { return name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>Every clip started on this source, in order (the stand-in's record).</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        double playingUntil;

        public bool isPlaying { get { return Time.now < playingUntil; } }

        public void Play()
        {
            played.Add(clip);
            playingUntil = loop ? double.MaxValue : Time.now + clip.length;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            played.Add(oneShot);
            if (Time.now + oneShot.length > playingUntil) playingUntil = Time.now + oneShot.length;
        }

        public override string ToString() { return "AudioSource clip=" + clip + " loop=" + loop + " playing=" + isPlaying + " played=" + string.Join(",", played); }
    }

    public enum AvatarIKGoal { LeftHand, RightHand }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        readonly HashSet<string> triggers = new HashSet<string>();
        readonly Dictionary<AvatarIKGoal, float> positionWeights = new Dictionary<AvatarIKGoal, float>();
        readonly Dictionary<AvatarIKGoal, float> rotationWeights = new Dictionary<AvatarIKGoal, float>();
        readonly Dictionary<AvatarIKGoal, Vector3> positions = new Dictionary<AvatarIKGoal, Vector3>();
        readonly Dictionary<AvatarIKGoal, Quaternion> rotations = new Dictionary<AvatarIKGoal, Quaternion>();
        float lookAtWeight;

        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
        public void SetInteger(string name, int value) { integers[name] = value; }
        public bool GetBool(string name) { return triggers.Contains(name); }
        /// <summary>
        /// A trigger here stays set for good, while Unity resets it once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { return positionWeights.TryGetValue(goal, out float v) ? v : 0; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { positionWeights[goal] = value; }
        public float GetIKRotationWeight(AvatarIKGoal goal) { return rotationWeights.TryGetValue(goal, out float v) ? v : 0; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { rotationWeights[goal] = value; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { return positions.TryGetValue(goal, out Vector3 v) ? v : default(Vector3); }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { positions[goal] = goalPosition; }
        public Quaternion GetIKRotation(AvatarIKGoal goal) { return rotations.TryGetValue(goal, out Quaternion v) ? v : Quaternion.identity; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { rotations[goal] = goalRotation; }

        public override string ToString()
        {
            return "Animator " + string.Join(" ", integers.Select(p => p.Key + "=" + p.Value)) + " triggers=" + string.Join(",", triggers)
                + " lookAt=" + lookAtWeight + string.Join("", positions.Select(p => " " + p.Key + "=" + p.Value + " weight " + GetIKPositionWeight(p.Key) + "/" + GetIKRotationWeight(p.Key)));
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public override string ToString() { return "Image sprite=" + sprite; }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public override string ToString() { return "Text \"" + text + "\" size=" + fontSize; }
    }
}
