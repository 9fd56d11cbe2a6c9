/*
 * Declares a serializable enum with three members: left, center and right.
 */
using System;

[Serializable]
public enum horizontalModes
{
    left,
    center,
    right
}
