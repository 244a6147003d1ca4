/*
 * Defines two small option types, an antenna setting and an orientation, that compare by field
 * values rather than by reference. Their constructors are internal, so only this assembly creates
 * instances. Equality, the == and != operators and GetHashCode agree, so equal options match in
 * hash-based collections.
 */
using System;
using System.Collections.Generic;

namespace EvteLin
{
    public class Antenna
    {
        public bool Value { get; }
        public int BitValue { get; }
        public string Text { get; }

        internal Antenna(bool value, Int32 bitValue, string text)
        {
            Value = value;
            BitValue = bitValue;
            Text = text;
        }

        public static bool operator ==(Antenna left, Antenna right)
        {
            // The default comparer settles null on either side before calling Equals, so null ==
            // null is true and nothing throws.
            return EqualityComparer<Antenna>.Default.Equals(left, right);
        }

        public static bool operator !=(Antenna left, Antenna right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // BitValue is left out, so two antennas differing only in BitValue compare equal;
            // GetHashCode hashes the same two fields.
            return obj is Antenna antenna && Value == antenna.Value && Text == antenna.Text;
        }

        public override int GetHashCode()
        {
            var hashCode = -895659688;
            hashCode = hashCode * -1521134295 + Value.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Text);
            return hashCode;
        }
    }

    public class Orientation : IEquatable<Orientation>
    {
        public int Id { get; }
        public string Text { get; }

        internal Orientation(int id, string text)
        {
            Id = id;
            Text = text;
        }

        public static bool operator ==(Orientation left, Orientation right)
        {
            return EqualityComparer<Orientation>.Default.Equals(left, right);
        }

        public static bool operator !=(Orientation left, Orientation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Orientation);
        }

        public bool Equals(Orientation other)
        {
            // other != null goes through operator !=, whose default comparer settles the null case
            // itself, so this does not recurse.
            return other != null &&
                   Id == other.Id &&
                   Text == other.Text;
        }

        public override int GetHashCode()
        {
            var hashCode = -1144598946;
            hashCode = hashCode * -1521134295 + Id.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Text);
            return hashCode;
        }
    }
}
