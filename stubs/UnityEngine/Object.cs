// Stand-in for the Unity engine's UnityEngine.Object (the engine can't run here): a name, and a
// Destroy that takes effect when the next frame starts (Host.RunFrame).
namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            Host.QueueDestroy(obj);
        }
    }
}
