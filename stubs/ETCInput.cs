// A stand-in for the touch-joystick package's ETCInput: each axis answers the value the host's part
// last set for it, as a player's thumb on the joystick would.
using System.Collections.Generic;

public static class ETCInput
{
    internal static readonly Dictionary<string, float> axes = new();

    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

    public static void SetAxis(string axisName, float value) => axes[axisName] = value;
}
