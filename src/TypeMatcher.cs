/*
 * Checks whether two types match structurally and scores the match, recursing through by-ref,
 * pointer and array element types and generic arguments. Wrappers pass the element's score
 * through, identical types score 1, and a generic type scores one plus its matched arguments'
 * scores. A mismatched argument is tolerated when either side is a generic parameter, and it adds
 * nothing.
 */
using System;

internal static class TypeMatcher
{
	public static bool MatchTypes(Type left, Type right, out int score)
	{
		score = 0;
		// Two nulls also land here and match.
		if (left == right)
		{
			score = 1;
			return true;
		}
		if (left == null || right == null)
		{
			return false;
		}
		if (left.IsByRef)
		{
			if (!right.IsByRef)
			{
				return false;
			}
			return MatchTypes(left.GetElementType(), right.GetElementType(), out score);
		}
		if (right.IsByRef)
		{
			return false;
		}
		if (left.IsPointer)
		{
			if (!right.IsPointer)
			{
				return false;
			}
			return MatchTypes(left.GetElementType(), right.GetElementType(), out score);
		}
		if (right.IsPointer)
		{
			return false;
		}
		if (left.IsArray)
		{
			if (!right.IsArray)
			{
				return false;
			}
			if (left.GetArrayRank() != right.GetArrayRank())
			{
				return false;
			}
			return MatchTypes(left.GetElementType(), right.GetElementType(), out score);
		}
		if (right.IsArray)
		{
			return false;
		}
		if (left.IsGenericType != right.IsGenericType)
		{
			return false;
		}
		if (left.IsGenericType)
		{
			// Comparing definitions lets an open generic be matched against a closed one.
			Type type = (left.IsGenericTypeDefinition ? left : left.GetGenericTypeDefinition());
			Type type2 = (right.IsGenericTypeDefinition ? right : right.GetGenericTypeDefinition());
			if (type != type2)
			{
				return false;
			}
			Type[] genericArguments = left.GetGenericArguments();
			Type[] genericArguments2 = right.GetGenericArguments();
			if (genericArguments.Length != genericArguments2.Length)
			{
				return false;
			}
			for (int i = 0; i < genericArguments.Length; i++)
			{
				if (MatchTypes(genericArguments[i], genericArguments2[i], out var argumentScore))
				{
					score += argumentScore;
				}
				else if (!genericArguments[i].IsGenericParameter && !genericArguments2[i].IsGenericParameter)
				{
					score = 0;
					return false;
				}
			}
		}
		else if (left != right)
		{
			return false;
		}
		// E.g. Dictionary<int, string> against Dictionary<int, T> scores 1 for int, skips T, and
		// ends at 2.
		score++;
		return true;
	}
}
