/*
 * Serializable job state; Running is zero, so it is the default value.
 */
using System;

namespace ObsaLor.Task
{
    [Serializable]
    public enum JobState
    {
        Running,
        Stop
    }
}
