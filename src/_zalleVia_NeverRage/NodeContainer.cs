namespace _zalleVia_NeverRage
{
    using UnityEngine;

    public class NodeContainer : MonoBehaviour
    {
        public static NodeContainer _Script;

        public GameObject[] Nodes;

        void OnEnable()
        {
            // The first enabled container becomes the shared reference for node lookups, and a
            // later one is destroyed.
            if (_Script == null || _Script == this)
            {
                _Script = this;
                return;
            }

            Destroy(this);
        }
    }
}
