// Stand-in for Unity's Transform (UnityEngine): a parent chain of local poses giving world poses.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal Transform Root { get { return parentT == null ? this : parentT.Root; } }

        internal Vector3 lossyScale
        {
            get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                if (parentT == null) return localPosition;
                // The local offset is scaled axis by axis by the parent's lossyScale and then
                // rotated, which matches Unity's matrix only when no rotated parent sits under a
                // non-uniformly scaled one.
                return parentT.position + parentT.rotation.Rotate(Vector3.Scale(parentT.lossyScale, localPosition));
            }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 local = parentT.rotation.Inverse().Rotate(value + parentT.position * -1f);
                Vector3 s = parentT.lossyScale;
                localPosition = new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
            }
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value.Normalized() : parentT.rotation.Inverse() * value.Normalized(); }
        }

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                EngineLoop.Refresh(gameObject);
            }
        }

        public Vector3 forward { get { return rotation.Rotate(new Vector3(0, 0, 1)); } }
        public Vector3 right { get { return rotation.Rotate(new Vector3(1, 0, 0)); } }
        public Vector3 up { get { return rotation.Rotate(new Vector3(0, 1, 0)); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void Translate(Vector3 translation) { position = position + rotation.Rotate(translation); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition + position * -1f;
            if (d.magnitude < 1e-6f) return;
            d = d * (1f / d.magnitude);
            float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg;
            float pitch = -Mathf.Asin(d.y) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    }
}
