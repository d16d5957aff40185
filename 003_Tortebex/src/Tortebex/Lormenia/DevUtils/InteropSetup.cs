/*
 * Exposes FindBranchRoot, which throws NotSupportedException on every call and returns no value.
 */
using System;

namespace Tortebex.Lormenia.DevUtils
{
	public class InteropSetup
	{
		public string FindBranchRoot()
		{
			throw new NotSupportedException();
		}
	}
}
