/*
 * Holds the name patterns and tags a package search filters by, and compares two filters by value:
 * lists must agree on nullness and length, then match position by position, ignoring case under
 * the current culture.
 */
using System;
using System.Collections.Generic;

namespace melveLia.UI.KryptonWizard.Assortment
{
    /// <summary>
    /// Provides search parameters.
    /// </summary>
    public struct AssortmentFilter
    {
        #region ==+ Operators

        /// <exclude/>
        public static bool operator ==(AssortmentFilter a, AssortmentFilter b)
        {
            // Shortcut for two empty filters: every list is null on both sides, so there is
            // nothing to compare.
            if (a.IncludeTags == null && b.IncludeTags == null && a.IncludePatterns == null && b.IncludePatterns == null)
            {
                return true;
            }

            // A list that is null on one side only makes the filters unequal, even
            // if the other lists match.
            if ((a.IncludeTags == null) != (b.IncludeTags == null) || (a.IncludePatterns == null) != (b.IncludePatterns == null))
            {
                return false;
            }

            // Nullness already matches here, so b's list is non-null too and its Length is safe to
            // read.
            if(a.IncludePatterns != null && a.IncludePatterns.Length != b.IncludePatterns.Length)
            {
                return false;
            }

            if (a.IncludeTags != null && a.IncludeTags.Length != b.IncludeTags.Length)
            {
                return false;
            }

            // A null list starts at -1 and skips the loop; tags {"A","b"} against {"a","B"} match
            // at both indices.
            for (int i = a.IncludeTags == null ? -1 : a.IncludeTags.Length - 1; i >= 0; i--)
            {
                if (!string.Equals(a.IncludeTags[i], b.IncludeTags[i], StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }

            // Order matters: patterns {"x","y"} against {"y","x"} fail at index 1.
            for (int i = a.IncludePatterns == null ? -1 : a.IncludePatterns.Length - 1; i >= 0; i--)
            {
                if (!string.Equals(a.IncludePatterns[i], b.IncludePatterns[i], StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }

        /// <exclude/>
        public static bool operator !=(AssortmentFilter a, AssortmentFilter b)
        {
            return !(a == b);
        }

        #endregion

        /// <summary>
        /// List of package name patterns.
        /// </summary>
        public string[] IncludePatterns;

        /// <summary>
        /// List of package tags.
        /// </summary>
        public string[] IncludeTags;
    }
}
