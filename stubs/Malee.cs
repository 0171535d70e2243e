// Replacement for Malee's ReorderableList plug-in (an Inspector list): the attribute, and an array-like list with Length and an indexer.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Malee
{
	[AttributeUsage(AttributeTargets.Field)]
	public class ReorderableAttribute : Attribute { }

	[Serializable]
	public class ReorderableArray<T> : IEnumerable<T>
	{
		public List<T> array = new List<T>();

		public int Length => array.Count;
		public T this[int index] { get => array[index]; set => array[index] = value; }
		public void Add(T item) => array.Add(item);
		public IEnumerator<T> GetEnumerator() => array.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => array.GetEnumerator();
	}
}
