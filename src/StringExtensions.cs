/*
 * Adds Split overloads that take whole-string separators and pass them to the built-in
 * string-array Split.
 */
using System;

public static class StringExtensions
{
	/// <summary>
	/// Keeps empty entries, so "a&lt;&gt;&lt;&gt;b" split on "&lt;&gt;" gives "a", "", "b".
	/// </summary>
	public static string[] Split(this string self, string separator)
	{
		return self.Split(new string[] { separator }, StringSplitOptions.None);
	}

	public static string[] Split(this string self, string separator, StringSplitOptions options)
	{
		return self.Split(new string[] { separator }, options);
	}

	public static string[] Split(this string self, params string[] separator)
	{
		return self.Split(separator, StringSplitOptions.None);
	}
}
