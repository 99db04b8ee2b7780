// Stand-in for the Oculus device SDK (OVRInput, OVRTouchpad, OVRPlugin, OVRCameraRig) and GearVRInput.
// The HOST sets the controller, buttons and touchpad and delivers touches.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class OVRInput
{
    [Flags] public enum Button { None = 0, PrimaryIndexTrigger = 1, PrimaryTouchpad = 2 }
    [Flags] public enum RawButton { None = 0, LShoulder = 1, RShoulder = 2 }
    [Flags] public enum Axis2D { None = 0, PrimaryTouchpad = 1 }
    [Flags] public enum Controller { None = 0, LTrackedRemote = 1 << 24, RTrackedRemote = 1 << 25, Active = 1 << 30 }

    static readonly HashSet<Button> held = new HashSet<Button>();
    static readonly HashSet<RawButton> down = new HashSet<RawButton>();

    /// <summary>HOST: the controller found, and the touchpad's position.</summary>
    public static Controller activeController = Controller.None;
    public static Vector2 touchpad = Vector2.zero;
    /// <summary>HOST: holds or releases a button; presses a raw button for one Step.</summary>
    public static void SetButton(Button button, bool isHeld) { if (isHeld) held.Add(button); else held.Remove(button); }
    public static void Press(RawButton button) { down.Add(button); }

    public static bool Get(Button button, Controller controller = Controller.Active) { return held.Contains(button); }
    public static Vector2 Get(Axis2D axis, Controller controller = Controller.Active) { return touchpad; }
    public static bool GetDown(RawButton button, Controller controller = Controller.Active) { return down.Contains(button); }
    public static Controller GetActiveController() { return activeController; }

    internal static void EndStep() { down.Clear(); }
    internal static void Clear() { held.Clear(); down.Clear(); activeController = Controller.None; touchpad = Vector2.zero; }
}

public static class OVRTouchpad
{
    public enum TouchEvent { SingleTap, Left, Right, Down }

    public class TouchArgs : EventArgs
    {
        public TouchEvent TouchType;
    }

    public static event EventHandler TouchHandler;
    public static void Create() { }

    /// <summary>HOST: delivers a touch to every handler.</summary>
    public static void Touch(TouchEvent type) { TouchHandler?.Invoke(null, new TouchArgs { TouchType = type }); }
    internal static void Clear() { TouchHandler = null; }
}

public static class OVRPlugin
{
    public static int cpuLevel { get; set; }
    public static int gpuLevel { get; set; }
}

public class OVRCameraRig : MonoBehaviour { }

public static class GearVRInput
{
    /// <summary>HOST: the headset touchpad's x axis.</summary>
    public static float GetAxisX;
}
