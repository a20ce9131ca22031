// Stand-in for Unity's Component: a part of one GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        /// <summary>
        /// Still answers after Destroy, where Unity throws.
        /// </summary>
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool TryGetComponent<T>(out T component)
        {
            return gameObject.TryGetComponent(out component);
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }
    }
}
