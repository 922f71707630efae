// Stand-in for the Malee ReorderableList package (not its code): ReorderableArray<T> and the [Reorderable] attribute.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Malee
{
    [Serializable]
    public class ReorderableArray<T>
    {
        [SerializeField]
        protected List<T> array = new List<T>();

        public T this[int index] { get { return array[index]; } set { array[index] = value; } }
        public int Length { get { return array.Count; } }
        public void Add(T item) { array.Add(item); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ReorderableAttribute : Attribute { }
}
