/*
 * Wraps a pair of an audio path and a string so that two wrappers count as equal when both parts
 * match, which makes them work as list options and dictionary keys.
 */
using System;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;

namespace RENNONOR.Presentation.Desktop.ViewModel.Utilities
{
    public class TupleOption
    {
        public Tuple<Core.Products.Halo.IOMessages.DIAG.Constants.AUDIO_PATH, string> Tuple { get; private set; }

        public TupleOption(Tuple<Core.Products.Halo.IOMessages.DIAG.Constants.AUDIO_PATH, string> tuple)
        {
            Tuple = tuple;
        }

        public override bool Equals(object another)
        {
            TupleOption other = another as TupleOption;
            if(other is null)
            {
                return false;
            }

            // Items are compared by value, so two separately built tuples with the same audio path
            // and text are equal.
            return Tuple.Item1 == other.Tuple.Item1 && Tuple.Item2 == other.Tuple.Item2;
        }

        /// <summary>
        /// A null on the left equals only another null; otherwise it defers to Equals, which
        /// returns false for a null argument.
        /// </summary>
        public static bool operator ==(TupleOption lhs, TupleOption rhs) => lhs is null ? rhs is null : lhs.Equals(rhs);

        public static bool operator !=(TupleOption lhs, TupleOption rhs) => !(lhs == rhs);

        public override int GetHashCode()
        {
            // Uses the same two items as Equals, so equal options always produce equal hash codes.
            return Tuple.Item2.GetHashCode() + Tuple.Item1.GetHashCode();
        }
    }
}
