/*
 * Holds a short string form of a Guid, converting to and from Guid through
 * GuidToShortGuidConverter, and its implicit operators let it pass as a string or a Guid. The
 * string is stored unchecked and is only parsed when ToGuid runs.
 */
using Telrador.Common.Data.Helpers;
using System;

namespace Telrador.Common.Services.Models
{
    public class ShortGuid
    {
        private string _value;

        public ShortGuid(string shortGuid)
        {
            _value = shortGuid;
        }

        public ShortGuid(Guid guid)
        {
            _value = GuidToShortGuidConverter.ToShortGuid(guid);
        }

        public ShortGuid()
        {

        }

        public static implicit operator Guid(ShortGuid shortGuid)
        {
            return shortGuid.ToGuid();
        }

        public static implicit operator ShortGuid(string shortGuid)
        {
            return new ShortGuid(shortGuid);
        }

        /// <summary>
        /// The converter's string result becomes a ShortGuid through the implicit string
        /// conversion.
        /// </summary>
        public static implicit operator ShortGuid(Guid guid)
        {
            return GuidToShortGuidConverter.ToShortGuid(guid);
        }

        public static implicit operator string(ShortGuid guid)
        {
            return guid.ToString();
        }

        public Guid ToGuid()
        {
            // A null or empty value, as left by the parameterless constructor, yields a fresh
            // random Guid on each call.
            if (string.IsNullOrEmpty(_value))
            {
                return Guid.NewGuid();
            }
            return GuidToShortGuidConverter.ToGuid(_value);
        }

        public override string ToString()
        {
            return _value;
        }
    }
}
