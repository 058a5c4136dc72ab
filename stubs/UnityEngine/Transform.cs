// Stand-in for the Unity engine, not the engine itself: Transform and RectTransform. A child's
// position is its parent's position plus its local position; a parent's rotation and scale are
// not carried to its children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [Serialized] Vector3 m_LocalPosition;
        [Serialized] Quaternion m_Rotation = Quaternion.identity;
        [Serialized] Vector3 m_LocalScale = new Vector3(1, 1, 1);
        Transform m_Parent;
        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Quaternion rotation
        {
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Transform parent
        {
            get { return m_Parent; }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        /// <summary>
        /// Keeps the local position; scripts woken or put to sleep as the new parent decides.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (newParent != null && !(newParent.gameObject.InScene && newParent.gameObject.activeInHierarchy)) gameObject.Deactivate();
            Link(newParent);
            gameObject.Activate();
        }

        internal void Link(Transform newParent)
        {
            m_Parent?.Children.Remove(this);
            m_Parent = newParent;
            newParent?.Children.Add(this);
        }

        /// <summary>
        /// Hands this transform's place in the tree to a replacement (a RectTransform added later).
        /// </summary>
        internal void MoveTo(Transform other)
        {
            other.m_LocalPosition = m_LocalPosition;
            other.m_Rotation = m_Rotation;
            other.m_LocalScale = m_LocalScale;
            other.Link(m_Parent);
            Link(null);
            foreach (Transform child in Children.ToArray())
            {
                child.Link(other);
            }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        public Transform Find(string n)
        {
            return Children.Find(c => c.name == n);
        }

        public void Translate(Vector3 translation)
        {
            position += m_Rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 eulers)
        {
            m_Rotation = m_Rotation * Quaternion.Euler(eulers);
        }
    }

    public class RectTransform : Transform
    {
        [Serialized] Vector2 m_AnchoredPosition;
        [Serialized] Vector2 m_SizeDelta;

        public Vector2 anchoredPosition
        {
            get { return m_AnchoredPosition; }
            set { m_AnchoredPosition = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }
    }
}
