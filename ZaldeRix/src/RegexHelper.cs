using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace ZaldeRix
{
	public class RegexHelper
	{
		/// <summary>
		/// Succeeds only when the match count equals getvalNum exactly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CheckRegexVal(string regex, string sourceVal, int getvalNum, ref string message)
		{
			List<string> valList = new List<string>();
			// The message is set only when matching fails. A count mismatch returns false with the
			// message unchanged.
			if (!CheckRegexVal(regex, sourceVal, ref valList, ref message))
				return false;
			if (valList.Count != getvalNum)
				return false;
			return true;
		}

		/// <summary>
		/// 正则验证
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CheckRegexVal(string regex, string sourceVal, ref List<string> valList, ref string message)
		{
			try
			{
				Regex regex1 = new Regex(regex);
				if (!regex1.IsMatch(sourceVal))
				{
					message = "匹配验证失败";
					return false;
				}

				MatchCollection matches = regex1.Matches(sourceVal);
				if (matches != null && matches.Count > 0)
				{
					foreach (Match Match in matches)
						valList.Add(Match.Value);
					return true;
				}
				else
				{
					message = "匹配验证失败";
					return false;
				}
			
			}
			catch (Exception ex)
			{
				// Rethrowing this way resets the stack trace to this method.
				throw ex;
			}
		}
	}
}
