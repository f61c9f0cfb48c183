/*
 * Checks that Mercury.Library.Tuple has value equality. Equal pairs collapse to one HashSet entry,
 * and a null item still compares and hashes consistently.
 */
using System.Collections.Generic;
using Xunit;
using Host = Mercury.Library.Tuple<string, int>;
using Validation = Mercury.Library.Tuple<bool, string>;

namespace eldefen.Tests
{
    public class TupleTests
    {
        [Fact]
        public void EqualPairsAreOneKey()
        {
            var hosts = new HashSet<Host> { new Host("smtp.example", 25), new Host("smtp.example", 25) };
            Assert.Single(hosts);
            Assert.Contains(new Host("smtp.example", 25), hosts);
        }

        [Fact]
        public void PairsWithANullItemCompare()
        {
            var noMessage = new Validation(true, null);
            // == is expected to compare contents, not references.
            Assert.True(noMessage == new Validation(true, null));
            Assert.False(noMessage.Equals(new Validation(true, "Fee not found")));
            Assert.Equal(noMessage.GetHashCode(), new Validation(true, null).GetHashCode());
        }
    }
}
