/*
 * Identifies a resource by key and type. Two entries are equal when their keys match ignoring case
 * and both hold the same non-null Type.
 */
using System;

namespace UnitTestBase.UnitTestModel
{
    class ResourceEntry : IEquatable<ResourceEntry>
    {
        public string Key { get; set; }

        public Type Type { get; set; }

        public ResourceEntry(string key, Type type)
        {
            this.Key = key;
            this.Type = type;
        }

        public bool Equals(ResourceEntry other)
        {
            if (other == null)
                return false;

            // A null or empty key, or a null Type, makes an entry unequal to everything, even to
            // an identical entry.
            if (!string.IsNullOrEmpty(Key) && Key.Equals(other.Key, StringComparison.OrdinalIgnoreCase))
            {
                if (Type != null && Type == other.Type)
                    return true;
            }

            return false;
        }
    }
}
