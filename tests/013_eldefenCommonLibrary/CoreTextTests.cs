/*
 * Tests static text helpers from the common library: building and splitting token lists,
 * protecting strings, and parsing city, state and ZIP. It also tests how CancellableOperation
 * reports cancellation and how cAreaEstimator formats and computes areas. The operation tests use
 * a subclass that may call Cancel from inside PerformOperation and records the Cancel flag of each
 * Completed event. Expected values are exact strings, so they pin the formatting down character by
 * character.
 */
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class CoreTextTests
    {
        [Fact]
        public void TokenListsAreBuiltCountedAndTakenApart()
        {
            string list = "";
            // Tokens are joined with commas, and "Smith^*John" comes out as the two tokens Smith
            // and John, so the list holds four tokens, not three.
            Tokens.AppendNextToken(ref list, "1004");
            Tokens.AppendNextToken(ref list, "Smith^*John");
            Tokens.AppendNextToken(ref list, "Comps");
            Assert.Equal("1004,Smith,John,Comps", list);
            Assert.Equal(4, Tokens.HowManyTokens(ref list));

            // The array is sized for the four tokens; FillArrayWithTokens returns how many it
            // filled.
            var items = new string[4];
            Assert.Equal(4, Tokens.FillArrayWithTokens(ref items, list));
            Assert.Equal(new[] { "1004", "Smith", "John", "Comps" }, items);

            string text = "Oak Ave, Unit 2";
            // The protected form has no commas, and UnProtectString turns it back into the
            // original text.
            string guarded = Tokens.ProtectString(ref text);
            Assert.DoesNotContain(",", guarded);
            Assert.Equal(text, Tokens.UnProtectString(guarded));

            string rest = "a;b";
            string delim = ";";
            // Takes the text before the first ";" as the result and leaves the rest after the
            // delimiter in rest.
            Assert.Equal("a", Tokens.RemoveNextTokenDelim(ref rest, ref delim));
            Assert.Equal("b", rest);
        }

        [Fact]
        public void AddressesSplitIntoCityStateAndZip()
        {
            string city, state, zip;
            // A comma after the city is optional, and a ZIP+4 is kept whole.
            AddressParser.ParseCityStateZip("San Jose, CA 95112-1234", out city, out state, out zip);
            Assert.Equal(("San Jose", "CA", "95112-1234"), (city, state, zip));

            AddressParser.ParseCityStateZip("Fort Worth TX 76102", out city, out state, out zip);
            Assert.Equal(("Fort Worth", "TX", "76102"), (city, state, zip));

            // No known state: the last two single words are taken as state and city.
            AddressParser.ParseCityStateZip("North Springfield Nowhere 12345", out city, out state, out zip);
            Assert.Equal(("Springfield", "Nowhere", "12345"), (city, state, zip));

            // No ZIP at the end: zip stays empty and the state is still the last word.
            AddressParser.ParseCityStateZip("Boston, MA", out city, out state, out zip);
            Assert.Equal(("Boston", "MA", ""), (city, state, zip));
        }

        private class SelfCancellingOperation : CancellableOperation
        {
            /// <summary>
            /// Cancelled stays null until Completed fires, so a run that never completes fails both
            /// Assert.True and Assert.False.
            /// </summary>
            public bool CancelWhileRunning;
            public bool? Cancelled;

            /// <summary>
            /// Subscribed in the constructor, so every completion overwrites Cancelled with the
            /// latest run's flag.
            /// </summary>
            public SelfCancellingOperation() { Completed += (s, e) => Cancelled = e.Cancel; }

            protected override void PerformOperation(AlaCancellationToken cancellationToken)
            {
                if (CancelWhileRunning)
                    Cancel();
            }
        }

        [Fact]
        public void AnOperationCancelledWhileRunningCompletesAsCancelled()
        {
            var cancelled = new SelfCancellingOperation { CancelWhileRunning = true };
            // Both runs use WaitOption.Wait, and the assertions read Cancelled right after Start
            // returns.
            cancelled.Start(CancellableOperation.WaitOption.Wait);
            var finished = new SelfCancellingOperation();
            finished.Start(CancellableOperation.WaitOption.Wait);

            Assert.True(cancelled.Cancelled);
            Assert.False(finished.Cancelled);
        }

        [Fact]
        public void AnOperationStartedAgainAfterACancelledRunIsNotCancelled()
        {
            var operation = new SelfCancellingOperation { CancelWhileRunning = true };
            operation.Start(CancellableOperation.WaitOption.Wait);
            // The second run on the same instance must not carry the first run's cancellation.
            operation.CancelWhileRunning = false;
            operation.Start(CancellableOperation.WaitOption.Wait);

            Assert.False(operation.Cancelled);
        }

        [Fact]
        public void AreasAreComputedAndShownInTheChosenUnits()
        {
            var estimator = new cAreaEstimator();
            // 87120 sq ft / 43560 = 2 acres. The expected strings show three decimals, a thousands
            // separator, and no leading zero for 0.5 (".500").
            Assert.Equal("2.000 acres", estimator.GetFormattedAreaString(87120, cAreaEstimator.eEnteredUnits.Feet, cAreaEstimator.eDisplayedUnits.Acres));
            Assert.Equal("1,000.000 sq. meters", estimator.GetFormattedAreaString(1000, cAreaEstimator.eEnteredUnits.Meters, cAreaEstimator.eDisplayedUnits.SquareMeters));
            Assert.Equal(".500 sq. feet", estimator.GetFormattedAreaString(0.5, cAreaEstimator.eEnteredUnits.Feet, cAreaEstimator.eDisplayedUnits.SquareFeet));

            // A plain 20 x 10 rectangle: type 1, four sides (value 5), width then height.
            var sides = new double[36];
            sides[1] = 1;
            sides[2] = 5;
            sides[3] = 20;
            sides[4] = 10;
            // 20 * 10 = 200, compared to six decimal places.
            Assert.Equal(200.0, estimator.CalculateArea(sides), 6);
        }
    }
}
