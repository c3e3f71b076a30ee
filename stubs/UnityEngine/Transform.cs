// Stand-in for UnityEngine's Transform (Unity can't be had here): position and rotation relative to the
// parent (no scale), and the parent/child links of the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        internal Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform is null ? value : parentTransform.rotation.inverse * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform is null ? value : parentTransform.rotation.inverse * value; }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            bool was = gameObject.activeInHierarchy;
            Link(parent == null ? null : parent);
            if (worldPositionStays) { position = p; rotation = r; }
            Engine.ActiveChanged(gameObject, was);
        }

        internal void Link(Transform parent)
        {
            if (!(parentTransform is null)) parentTransform.children.Remove(this);
            parentTransform = parent;
            if (!(parent is null)) parent.children.Add(this);
        }

        public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

        // Turns the forward (z) axis towards the target, keeping the world's up as up.
        public void LookAt(Vector3 target)
        {
            Vector3 forward = target - position;
            if (forward.magnitude > 0f) rotation = Quaternion.LookRotation(forward);
        }

        public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

        /// <summary>
        /// Destroying the Transform destroys its whole GameObject in this stub, unlike Unity, which
        /// refuses to destroy a Transform and logs an error.
        /// </summary>
        internal override void Kill() { owner.Kill(); }
    }
}
