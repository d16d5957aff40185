/*
 * Serves as a composite key pairing a Dir with a loop qualifier, so two keys built from equal
 * values compare equal and hash alike in hashed lookups.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    public class DirEntCollectionCacheKey
    {
        public Dir Dir { get; set; }
        public string LoopQualifier { get; set; }

        public DirEntCollectionCacheKey(Dir dir, string loopQualifier)
        {
            Dir = dir;
            // A null qualifier is stored as empty, so Equals can call LoopQualifier.Equals without
            // a null check, and null and "" produce equal keys.
            LoopQualifier = loopQualifier ?? string.Empty;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;

            DirEntCollectionCacheKey cacheKey = obj as DirEntCollectionCacheKey;

            return Dir.Equals(cacheKey.Dir) && LoopQualifier.Equals(cacheKey.LoopQualifier);
        }

        public override int GetHashCode()
        {
            // The anonymous type's hash combines the hashes of both properties, matching the two
            // fields Equals compares.
            return new
            {
                Dir, LoopQualifier
            }
            .GetHashCode();
        }
    }
}
