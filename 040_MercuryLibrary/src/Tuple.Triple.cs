/*
 * Extends the two-item tuple with a third item. Equality first checks the first two items through
 * the base comparer, then compares Item3 with its type's default comparer. The instance hash comes
 * from the base and covers only Item1 and Item2, which still gives equal triples equal hashes.
 */
using System.Collections.Generic;

namespace Mercury.Library
{
    public class Tuple<T1, T2, T3> : Tuple<T1, T2>, IEqualityComparer<Tuple<T1, T2, T3>>
    {
        private T3 item3;
        public T3 Item3
        {
            get { return this.item3; }
            private set { this.item3 = value; }
        }

        public Tuple(T1 first, T2 second, T3 third)
            : base(first, second)
        {
            this.Item3 = third;
        }

        public bool Equals(Tuple<T1, T2, T3> x, Tuple<T1, T2, T3> y)
        {
            // The casts reuse the base null rules and item checks before Item3 is read.
            if (!this.Equals(x as Tuple<T1, T2>, y as Tuple<T1, T2>)) return false;
            if (!EqualityComparer<T3>.Default.Equals(x.Item3, y.Item3)) return false;
            return true;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            var cast = obj as Tuple<T1, T2, T3>;
            if (cast == null) return false;

            return this.Equals(this, cast);
        }

        public int GetHashCode(Tuple<T1, T2, T3> obj)
        {
            if (obj == null) return 0;
            // Combines the base pair hash with Item3's hash by XOR.
            return base.GetHashCode(obj) ^ EqualityComparer<T3>.Default.GetHashCode(obj.Item3);
        }


        public static bool operator ==(Tuple<T1, T2, T3> left, Tuple<T1, T2, T3> right)
        {
            // object.Equals compares by reference and nulls, then calls the Equals(object)
            // override above, so all three items are compared.
            return object.Equals(left, right);
        }

        public static bool operator !=(Tuple<T1, T2, T3> left, Tuple<T1, T2, T3> right)
        {
            return !(left == right);
        }
    }
}
