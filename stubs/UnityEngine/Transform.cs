// Stand-in for the Unity engine (UnityEngine.Transform): not Unity's code, only what the game calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a parent link, a child list, a local position and a local rotation, and builds world
    /// position and rotation up the parent chain from them. There is no scale here, so
    /// TransformPoint, InverseTransformPoint and position only rotate and offset; Unity's Transform
    /// also applies the lossy scale.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentValue;
        internal List<Transform> children = new List<Transform>();
        private Vector3 localPositionValue;
        private Quaternion localRotationValue = Quaternion.identity;

        internal void CopyFrom(Transform other)
        {
            parentValue = other.parentValue;
            children = other.children;
            localPositionValue = other.localPositionValue;
            localRotationValue = other.localRotationValue;
            if (parentValue != null) parentValue.children[parentValue.children.IndexOf(other)] = this;
            foreach (Transform child in children) child.parentValue = this;
        }

        public Transform parent { get { return parentValue; } set { SetParent(value); } }

        public Transform root { get { return parentValue == null ? this : parentValue.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            parentValue?.children.Remove(this);
            parentValue = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
            }
        }

        /// <summary>Finds a descendant by a path of child names such as "A/B", inactive ones included.</summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.name == part && !c.gameObject.destroyed);
                if (current == null) return null;
            }
            return current;
        }

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }

        public Quaternion localRotation { get { return localRotationValue; } set { localRotationValue = value; } }

        public Vector3 position
        {
            get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue; }
            set { localRotationValue = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 localEulerAngles { get { return localRotationValue.eulerAngles; } set { localRotationValue = Quaternion.Euler(value); } }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            return position + rotation * p;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            return Quaternion.Inverse(rotation) * (p - position);
        }

        public void Rotate(Vector3 axis, float angle) { localRotationValue = localRotationValue * Quaternion.AngleAxis(angle, axis); }

        public void Rotate(Vector3 eulers) { localRotationValue = localRotationValue * Quaternion.Euler(eulers); }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

        /// <summary>The Inspector's rotation order; read by reflection (MyToolsScript), as in Unity.</summary>
        internal RotationOrder rotationOrder { get { return RotationOrder.OrderZXY; } }

        /// <summary>The rotation as the Inspector shows it, each angle in (-180, 180]; read by reflection.</summary>
        internal Vector3 GetLocalEulerAngles(RotationOrder order)
        {
            Vector3 e = localRotationValue.eulerAngles;
            return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            if (angle > 180f) angle -= 360f;
            if (angle <= -180f) angle += 360f;
            return angle;
        }

        internal enum RotationOrder { OrderXYZ, OrderXZY, OrderYZX, OrderYXZ, OrderZXY, OrderZYX }
    }
}
