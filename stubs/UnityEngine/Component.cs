// Stand-ins for the Unity engine's Component, Behaviour and MonoBehaviour: parts of a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        internal void Attach(GameObject gameObject)
        {
            owner = gameObject;
            // A copy made once, at attach; in Unity a component's name is always its GameObject's
            // name.
            name = gameObject.name;
        }

        public T GetComponent<T>() where T : class
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
