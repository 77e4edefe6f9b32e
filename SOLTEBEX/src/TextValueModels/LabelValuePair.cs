/*
 * Immutable generic pair of a label and a value. Equality and hashing use both parts, while
 * ToString returns only the label.
 */
namespace TextValueModels
{
    using System.Diagnostics;

    sealed class LabelValuePair<TText, TValue>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TText text;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TValue value;

        public TText Text
        {
            get
            {
                return text;
            }
        }

        public TValue Value
        {
            get
            {
                return value;
            }
        }

        [DebuggerHidden]
        public LabelValuePair(TText Text, TValue Value)
        {
            text = Text;
            value = Value;
        }

        [DebuggerHidden]
        public override bool Equals(object value)
        {
            LabelValuePair<TText, TValue> other = value as LabelValuePair<TText, TValue>;
            // Equal only to a pair with exactly the same type arguments whose label and value both
            // match by object.Equals, which also counts two nulls as equal.
            return other != null && Equals(text, other.text) && Equals(this.value, other.value);
        }

        [DebuggerHidden]
        public override int GetHashCode()
        {
            // XOR of both hashes with null counted as 0, so equal pairs always hash alike.
            return (text == null ? 0 : text.GetHashCode()) ^ (value == null ? 0 : value.GetHashCode());
        }

        [DebuggerHidden]
        public override string ToString()
        {
            // A null label gives an empty string instead of throwing.
            return text == null ? "" : text.ToString();
        }
    }
}
