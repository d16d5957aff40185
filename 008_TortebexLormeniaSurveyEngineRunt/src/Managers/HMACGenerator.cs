/*
 * Computes hex HMAC-SHA1 signatures of text with a key chosen by id. The constructor parses a
 * semicolon-separated list of id=value pairs once, and ComputeHMAC looks up the key on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

public class HMACGenerator
{
    private readonly Dictionary<string, string> _secretKeys;

    public HMACGenerator(string keysAsString)
    {
        _secretKeys = ParseKeys(keysAsString);
    }

    /// <summary>
    /// Example: "a=x; b = y;c==z" yields a→x and b→y, while c is skipped for holding two '=' signs;
    /// duplicate ids make ToDictionary throw.
    /// </summary>
    private static Dictionary<string, string> ParseKeys(string keysAsString)
    {
        return keysAsString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(pairString => new { pairString, pair = pairString.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries) })
                            .Where(a => a.pair.Length == 2 && a.pairString.Count(c => c == '=') == 1)
                            .Select(a => a.pair)
                            .ToDictionary(x => x[0].Trim(), x => x[1].Trim());
    }

    public string ComputeHMAC(string secretId, string data)
    {
        if (string.IsNullOrEmpty(secretId))
        {
            throw new ArgumentException("Value cannot be null or empty.", nameof(secretId));
        }

        if (string.IsNullOrEmpty(data))
        {
            throw new ArgumentException("Value cannot be null or empty.", nameof(data));
        }

        var encoding = Encoding.UTF8;

        // Ids must match exactly, including case.
        if (!_secretKeys.ContainsKey(secretId))
        {
            throw new KeyNotFoundException("Specified HMAC key is invalid");
        }

        var key = _secretKeys[secretId];

        using (var algorithm = new HMACSHA1(encoding.GetBytes(key)))
        {
            algorithm.Key = encoding.GetBytes(key);

            // Returns 40 lowercase hex characters, the 20 SHA-1 bytes without dashes.
            return BitConverter.ToString(algorithm.ComputeHash(encoding.GetBytes(data))).Replace("-", "").ToLowerInvariant();
        }
    }
}
