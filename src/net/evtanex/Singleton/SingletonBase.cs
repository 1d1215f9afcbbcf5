/*
 * Abstract MonoBehaviour base, and each subclass must provide Elect.
 */
using UnityEngine;

namespace net.evtanex.Singleton
{
    public abstract class SingletonBase : MonoBehaviour
    {
        public abstract void Elect();
    }
}
