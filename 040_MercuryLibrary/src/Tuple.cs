/*
 * Holds two values that can't be changed after construction, because the setters are private.
 * Equality compares both items with each type's default comparer. The class also implements
 * IEqualityComparer of its own type, and the instance Equals and GetHashCode route through those
 * comparer methods, so a tuple used directly agrees with one passed to the comparer.
 */
using System.Collections.Generic;

namespace Mercury.Library
{
    public class Tuple<T1, T2> : IEqualityComparer<Tuple<T1, T2>>
    {
        private T1 item1;
        private T2 item2;

        public T1 Item1
        {
            get { return this.item1; }
            private set { this.item1 = value; }
        }
        public T2 Item2
        {
            get { return this.item2; }
            private set { this.item2 = value; }
        }

        public Tuple(T1 first, T2 second)
        {
            this.Item1 = first;
            this.Item2 = second;
        }

        public bool Equals(Tuple<T1, T2> x, Tuple<T1, T2> y)
        {
            // The casts compare by reference rather than through the overloaded ==. Two nulls
            // count as equal, and a single null counts as unequal.
            if ((object)x == null && (object)y == null) return true;
            if ((object)x == null) return false;
            if ((object)y == null) return false;

            // Items are compared with the default equality comparer of their type, which allows null items.
            if (EqualityComparer<T1>.Default.Equals(x.Item1, y.Item1) == false)
                return false;
            if (EqualityComparer<T2>.Default.Equals(x.Item2, y.Item2) == false)
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            var cast = obj as Tuple<T1, T2>;
            if (cast == null) return false;

            return this.Equals(this, cast);
        }

        public override int GetHashCode()
        {
            // Uses the comparer method, so a dictionary key hashes the same way the comparer does.
            return this.GetHashCode(this);
        }

        public int GetHashCode(Tuple<T1, T2> obj)
        {
            if ((object)obj == null)
                return 0;

            // XOR lets equal item hashes cancel: for int items, (5,5) and (7,7) both hash to 0.
            // They are still unequal, so only the hash collides.
            return EqualityComparer<T1>.Default.GetHashCode(obj.Item1) ^ EqualityComparer<T2>.Default.GetHashCode(obj.Item2);
        }

        public static bool operator ==(Tuple<T1, T2> left, Tuple<T1, T2> right)
        {
            // Equal when both arguments are the same reference or both are null, false when one is
            // null, and otherwise decided by the virtual Equals(object).
            return object.Equals(left, right);
        }

        public static bool operator !=(Tuple<T1, T2> left, Tuple<T1, T2> right)
        {
            return !(left == right);
        }
    }
}
