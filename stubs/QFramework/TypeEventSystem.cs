// Stand-in for QFramework's TypeEventSystem (not the toolkit itself): handlers registered by event
// type, called in order on Send.
using System;
using System.Collections.Generic;

namespace QFramework
{
    public static class TypeEventSystem
    {
        static readonly Dictionary<Type, Delegate> handlers = new Dictionary<Type, Delegate>();

        public static void Register<T>(Action<T> onReceive) =>
            handlers[typeof(T)] = Delegate.Combine(handlers.GetValueOrDefault(typeof(T)), onReceive);

        public static void UnRegister<T>(Action<T> onReceive) =>
            handlers[typeof(T)] = Delegate.Remove(handlers.GetValueOrDefault(typeof(T)), onReceive);

        public static void Send<T>() where T : new() => Send(new T());

        public static void Send<T>(T e) => (handlers.GetValueOrDefault(typeof(T)) as Action<T>)?.Invoke(e);
    }
}
