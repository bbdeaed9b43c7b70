/*
 * Two marker attributes, allowed on any target, that carry no data.
 */
using System;

namespace Utils
{
	[AttributeUsage(AttributeTargets.All)]
	public class ExcludeFromDocsAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public class IncludeToDocsAttribute : Attribute
	{
	}
}
