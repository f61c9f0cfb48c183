using System;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Builds Equals from field pairs: equal when the two objects are the same, or when every
    /// appended pair is equal.
    /// </summary>
    public class EqualsBuilder
    {
        private bool m_bEquals;
        private readonly bool m_bSame;

        public EqualsBuilder(object a_Left, object a_Right)
        {
            m_bSame = ReferenceEquals(a_Left, a_Right);
            m_bEquals = a_Left != null && a_Right != null && a_Left.GetType() == a_Right.GetType();
        }

        public EqualsBuilder Append(object a_Left, object a_Right)
        {
            m_bEquals = m_bEquals && Equals(a_Left, a_Right);
            return this;
        }

        public bool EqualsResult
        {
            get { return m_bSame || m_bEquals; }
        }
    }
}
