// Stand-in for the game engine (UnityEngine): renderers, audio and the animator.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // No sound is made.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float minDistance = 1f;
        public void Play() { }
        public void PlayOneShot(AudioClip oneShot) { }
    }

    // The controller asset is not written: the host sets the current state and reads back what was set.
    public class Animator : Behaviour
    {
        public string state = "";
        public bool inTransition;
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        public readonly List<string> triggers = new List<string>();

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(state);
        public bool IsInTransition(int layer) => inTransition;
        public void SetLayerWeight(int layer, float weight) => layerWeights[layer] = weight;
        public void SetFloat(string name, float value) => floats[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        public AnimatorStateInfo(string name) { this.name = name; }
        public bool IsName(string name) => this.name == name;
    }
}
