/*
 * Declares a serializable enum with three members: top, center and down.
 */
using System;

[Serializable]
public enum verticalModes
{
    top,
    center,
    down
}
