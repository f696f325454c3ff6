/*
 * Keeps an ordered list of start and end position pairs. Add appends a pair, Get(i) returns pairs
 * by insertion index, and Clear empties the list before a new set is built.
 */
using System.Collections;

namespace CompareWord
{
	class HighLightPositions
	{
		ArrayList arrayHighlights = new ArrayList();

		public void Clear()
		{
			arrayHighlights.Clear();
		}

		public int Count()
		{
			return arrayHighlights.Count;
		}

		public void Add(int startpos, int endpos)
		{
			HighLight h = new HighLight();
			h.StartPos = startpos;
			h.EndPos = endpos;
			arrayHighlights.Add(h);
		}

		public HighLight Get(int i)
		{
			// An index outside 0 to Count() - 1 throws from the ArrayList indexer.
			return (HighLight)(arrayHighlights[i]);
		}

	}

	class HighLight
	{
		public int startpos = 0;
		public int endpos = 0;

		public int StartPos
		{
			get
			{
				return this.startpos;
			}
			set
			{
				this.startpos = value;
			}
		}

		public int EndPos
		{
			get
			{
				return this.endpos;
			}
			set
			{
				this.endpos = value;
			}
		}

	}
}
