using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common.Managers
{
    /// <summary>
    /// Base of every manager: each registers itself by its type when it wakes, and the start calls
    /// Init on all of them once all are awake.
    /// </summary>
    public class Manager : MonoBehaviour
    {
        private static Dictionary<Type, Manager> managers = new Dictionary<Type, Manager>();

        /// <summary>
        /// The registered manager of type T, or null when none has woken.
        /// </summary>
        public static T Get<T>() where T : Manager
        {
            Manager manager;
            managers.TryGetValue(typeof(T), out manager);
            return manager as T;
        }

        protected virtual void Awake()
        {
            managers[GetType()] = this;
        }

        public virtual void Init()
        {
        }
    }
}
