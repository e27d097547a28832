using System;
using System.Collections.ObjectModel;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Kinds of change a GhsObservableCollection reports.
	/// </summary>
	public enum GhsCollectionChangedType
	{
		Add,
		Remove,
		Replace,
		Clear
	}

	/// <summary>
	/// Tells which change happened and at which index (-1 for Clear).
	/// </summary>
	public class GhsCollectionChangedEventArgs<T> : EventArgs
	{
		private GhsCollectionChangedType m_Type;
		private int m_Index;

		public GhsCollectionChangedEventArgs(GhsCollectionChangedType type, int index)
		{
			m_Type = type;
			m_Index = index;
		}

		public GhsCollectionChangedType GhsCollectionChangedType
		{
			get { return m_Type; }
		}

		public int Index
		{
			get { return m_Index; }
		}
	}

	/// <summary>
	/// A list that raises CollectionChanged after each add, remove, replace or clear. An item
	/// already held (by Equals) is not added twice, so re-adding a statement is harmless. It is a
	/// Collection&lt;T&gt;, so it also serves as a non-generic IList (e.g. a ComboBox DataSource).
	/// </summary>
	public class GhsObservableCollection<T> : Collection<T>
	{
		public delegate void GhsCollectionChangedEventHandler(object sender, GhsCollectionChangedEventArgs<T> e);

		public event GhsCollectionChangedEventHandler CollectionChanged;

		protected override void InsertItem(int index, T item)
		{
			if (Contains(item))
			{
				return;
			}
			base.InsertItem(index, item);
			OnCollectionChanged(new GhsCollectionChangedEventArgs<T>(GhsCollectionChangedType.Add, index));
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnCollectionChanged(new GhsCollectionChangedEventArgs<T>(GhsCollectionChangedType.Remove, index));
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			OnCollectionChanged(new GhsCollectionChangedEventArgs<T>(GhsCollectionChangedType.Replace, index));
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnCollectionChanged(new GhsCollectionChangedEventArgs<T>(GhsCollectionChangedType.Clear, -1));
		}

		protected virtual void OnCollectionChanged(GhsCollectionChangedEventArgs<T> e)
		{
			if (CollectionChanged != null)
			{
				CollectionChanged(this, e);
			}
		}
	}
}
