// Stand-in for Oculus' OVRInput (the Touch controllers are a device, not on this machine): the
// host presses and releases buttons; GetDown and GetUp are true only in the frame that follows.
using System.Collections.Generic;
using UnityEngine;

public static class OVRInput
{
    public enum Controller
    {
        LTouch,
        RTouch
    }

    public enum Button
    {
        PrimaryHandTrigger,
        PrimaryIndexTrigger
    }

    static readonly Dictionary<(Button, Controller, bool), int> changedFrame = new Dictionary<(Button, Controller, bool), int>();

    public static void Press(Button button, Controller controller)
    {
        changedFrame[(button, controller, true)] = Time.frameCount;
    }

    public static void Release(Button button, Controller controller)
    {
        changedFrame[(button, controller, false)] = Time.frameCount;
    }

    public static bool GetDown(Button button, Controller controller)
    {
        return changedFrame.TryGetValue((button, controller, true), out int frame) && frame == Time.frameCount;
    }

    public static bool GetUp(Button button, Controller controller)
    {
        return changedFrame.TryGetValue((button, controller, false), out int frame) && frame == Time.frameCount;
    }
}
