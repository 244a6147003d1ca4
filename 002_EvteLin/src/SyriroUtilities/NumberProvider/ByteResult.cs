namespace SyriroUtilities.NumberProvider
{
    /// <summary>
    /// The bytes a ByteProvider method produced.
    /// </summary>
    public readonly struct ByteResult
    {
        public byte[] Value { get; }

        public ByteResult(byte[] value)
        {
            Value = value;
        }
    }
}
