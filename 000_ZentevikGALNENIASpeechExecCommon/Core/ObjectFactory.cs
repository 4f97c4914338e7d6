using System;
using System.Collections.Generic;

namespace Zentevik.GALNENIA.SpeechExec.Core
{
    /// <summary>
    /// The program's registry of shared instances, one per type. GetInstance hands out the
    /// registered instance of a type; where none is registered it creates one with the given
    /// constructor arguments and, when asked to, registers it for the next callers.
    /// </summary>
    public static class ObjectFactory
    {
        private static readonly object s_lock = new object();
        private static readonly Dictionary<Type, object> s_instances = new Dictionary<Type, object>();

        public static T GetInstance<T>(bool registerNewInstance = true, params object[] args)
        {
            return GetInstance<T, T>(registerNewInstance, args);
        }

        /// <summary>
        /// The instance registered for TInterface, or a new TImplementation.
        /// </summary>
        public static TInterface GetInstance<TInterface, TImplementation>(bool registerNewInstance, params object[] args) where TImplementation : TInterface
        {
            lock (s_lock)
            {
                if (s_instances.TryGetValue(typeof(TInterface), out object instance))
                    return (TInterface)instance;

                TInterface created = (TInterface)Activator.CreateInstance(typeof(TImplementation), args ?? new object[0]);
                if (registerNewInstance)
                    s_instances[typeof(TInterface)] = created;
                return created;
            }
        }

        public static bool ContainsInstance<T>()
        {
            lock (s_lock)
                return s_instances.ContainsKey(typeof(T));
        }

        public static void RegisterInstance<T>(T instance)
        {
            lock (s_lock)
                s_instances[typeof(T)] = instance;
        }

        /// <summary>
        /// Removes the registration of T, if it is the given instance.
        /// </summary>
        public static void UnregisterInstance<T>(T instance)
        {
            lock (s_lock)
            {
                if (s_instances.TryGetValue(typeof(T), out object registered) && ReferenceEquals(registered, instance))
                    s_instances.Remove(typeof(T));
            }
        }
    }
}
