// Stand-in for the game engine (UnityEngine): the transform hierarchy (parent, children, local and world pose).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // Re-parenting keeps the local pose.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Unity's parent setter keeps the world pose instead; here the world pose follows
                // the new parent.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(LossyScale(), point);

        public Vector3 InverseTransformPoint(Vector3 point) =>
            Vector3.Scale(Quaternion.Inverse(rotation) * (point - position), Vector3.Inverse(LossyScale()));

        Vector3 LossyScale() => parent == null ? localScale : Vector3.Scale(parent.LossyScale(), localScale);
    }
}
