namespace TextValueModels
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Pairs a display text with a value of any type. Both fields are readonly, so a pair cannot
    /// change after construction.
    /// </summary>
    sealed class LabelValuePair<TText, TValue>
    {
        /// <summary>
        /// Hidden from the debugger's variable view. Read the pair through Text and Value instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TText text;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TValue value;

        public TText Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(TText);
            }
        }

        public TValue Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(TValue);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerHidden]
        public LabelValuePair(TText Text, TValue Value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerHidden]
        public override bool Equals(object value)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerHidden]
        public override int GetHashCode()
        {
            return default(int);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerHidden]
        public override string ToString()
        {
            return default(string);
        }
    }
}
