/*
 * Serializable exception categories; Unknown is zero, so it is the default value.
 */
using System;

namespace Elvelix
{
    [Serializable]
    public enum ExceptionType {
        Unknown=0,
        ConfigException=1000,

    }
}
