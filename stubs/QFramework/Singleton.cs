// Stand-in for QFramework's singletons (not the toolkit itself): one instance a type, made through
// its non-public constructor, with OnSingletonInit run once.
using System;

namespace QFramework
{
    public interface ISingleton
    {
        void OnSingletonInit();
    }

    public abstract class Singleton<T> : ISingleton where T : Singleton<T>
    {
        static T mInstance;

        public static T Instance => mInstance ?? (mInstance = SingletonProperty<T>.Create());

        public virtual void OnSingletonInit()
        {
        }
    }

    public static class SingletonProperty<T> where T : class, ISingleton
    {
        static T mInstance;

        public static T Instance => mInstance ?? (mInstance = Create());

        internal static T Create()
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            instance.OnSingletonInit();
            return instance;
        }
    }
}
