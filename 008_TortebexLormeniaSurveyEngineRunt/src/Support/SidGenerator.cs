/*
 * Builds an 8-letter session id from A to Z using cryptographic random bytes. Each byte is scaled
 * to 0-25 and rounded; for example, 128 gives 12.55, which rounds to 13, giving 'N'.
 */
using System;
using System.Security.Cryptography;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public static class SidGenerator
	{
		private const int SidLength = 8;
		public static string GenerateNewSid()
		{
			var sid = new char[SidLength];
			var randomBytes = new byte[SidLength];
			using (var rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(randomBytes);
			}
			for (var i = 0; i < SidLength; i++)
			{
				sid[i] = (char)('A' + (int)Math.Round(randomBytes[i] / 255.0 * 25));
			}
			return new string(sid);
		}
	}
}
