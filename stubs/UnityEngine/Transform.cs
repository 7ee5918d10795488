// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
// Rotation is about z alone, which is enough for this 2D game.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        internal float m_Angle;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Setting the parent keeps the world position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 world = position;
                float angle = WorldAngle;
                Attach(value);
                position = world;
                m_Angle = angle - (m_Parent is null ? 0f : m_Parent.WorldAngle);
            }
        }

        public Vector3 position
        {
            get { return m_Parent is null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent is null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return new Vector3(0f, 0f, m_Angle); }
            set { m_Angle = value.z; }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (m_Parent is null) return localScale;
                Vector3 p = m_Parent.lossyScale;
                return new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
            }
        }

        internal float WorldAngle
        {
            get { return m_Angle + (m_Parent is null ? 0f : m_Parent.WorldAngle); }
        }

        internal void Attach(Transform newParent)
        {
            if (!(m_Parent is null)) m_Parent.m_Children.Remove(this);
            m_Parent = newParent;
            if (!(m_Parent is null)) m_Parent.m_Children.Add(this);
        }

        internal Vector3 TransformPoint(Vector3 point)
        {
            Vector3 scaled = new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
            Vector3 local = RotateZ(scaled, m_Angle) + localPosition;
            return m_Parent is null ? local : m_Parent.TransformPoint(local);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = m_Parent is null ? point : m_Parent.InverseTransformPoint(point);
            p = RotateZ(p - localPosition, -m_Angle);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        /// <summary>
        /// Self space turns the step by this transform's world rotation; scale does not apply.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.World ? translation : RotateZ(translation, WorldAngle);
        }

        public void Rotate(Vector3 eulers)
        {
            m_Angle += eulers.z;
        }

        private static Vector3 RotateZ(Vector3 v, float degrees)
        {
            double r = degrees * Math.PI / 180.0;
            float c = (float)Math.Cos(r);
            float s = (float)Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }
}
