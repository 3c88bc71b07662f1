/*
 * Serializable enum for a body rotation: NONE, RIGHT or LEFT, numbered 0 to 2.
 */
using System;

namespace FenvoLin
{
    [Serializable]
    public enum ProductBodyRotation
    {
        NONE,
        RIGHT,
        LEFT
    }
}
