// Stand-in for Unity's Transform: the parent, the children and the local position and scale.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform mParent;

        private List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition;

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return mParent; }
        }

        public int childCount
        {
            get { return mChildren.Count; }
        }

        public Transform GetChild(int index)
        {
            return mChildren[index];
        }

        // The stand-in keeps no world space, so the local values stay as they are, whatever worldPositionStays says.
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (mParent != null)
            {
                mParent.mChildren.Remove(this);
            }
            mParent = parent;
            if (parent != null)
            {
                parent.mChildren.Add(this);
            }
        }

        internal override Component CopyTo(GameObject owner)
        {
            Transform copy = (Transform)base.CopyTo(owner);
            copy.mParent = null;
            copy.mChildren = new List<Transform>();
            return copy;
        }
    }
}
