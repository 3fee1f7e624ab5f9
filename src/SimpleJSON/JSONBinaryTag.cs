using System;

namespace SimpleJSON
{
    /// <summary>
    /// Tags used for EncodeToBytes and DecodeFromBytes
    /// </summary>
    public enum JSONBinaryTag
    {
        /// <summary>
        /// Numbering starts at 1, so a zero byte is not a valid tag.
        /// </summary>
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,        
    }
}
