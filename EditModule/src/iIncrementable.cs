/*
 * Contract for stepping through a string item list by index, with minimum and maximum bounds,
 * first and last jumps, and optional auto-increment.
 */
namespace EditModule
{
	using System;

	public interface iIncrementable
	{
		void Clear();
		bool IncrementIndex();
		bool DecrementIndex();
		void GoToFirstIndex();
		void GoToLastIndex();
		void AddItems(String[] items);
		string[] ItemArray { get; set; }
		int MinimumIndex { get; }
		int MaximumIndex { get; }
		int Index { get; set; }
		bool AutoIncrement { get; set; }
	}
}
