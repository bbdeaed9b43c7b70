/*
 * Compares Color32 values channel by channel. The hash folds r, g, b and a in that order using
 * multiply-by-397 then XOR, so equal colors always hash alike.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Renranix.Statistics
{
	internal class Color32EqualityComparer : IEqualityComparer<Color32>
	{
		public bool Equals(Color32 x, Color32 y)
		{
			return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		}

		public int GetHashCode(Color32 color)
		{
			int hashCode = color.r;
			hashCode = (hashCode * 397) ^ color.g;
			hashCode = (hashCode * 397) ^ color.b;
			hashCode = (hashCode * 397) ^ color.a;

			return hashCode;
		}
	}
}
