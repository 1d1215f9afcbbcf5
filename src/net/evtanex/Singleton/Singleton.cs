using UnityEngine;

namespace net.evtanex.Singleton
{
    /// <summary>
    /// The one T of the game: found among the objects or, where there is none, made on a new
    /// GameObject, and elected once when it is chosen.
    /// </summary>
    public static class Singleton<T> where T : SingletonBase
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (!instance)
                {
                    instance = Object.FindObjectOfType<T>();
                    if (!instance)
                    {
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                    instance.Elect();
                }
                return instance;
            }
        }
    }
}
