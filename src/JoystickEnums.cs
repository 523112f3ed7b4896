/// <summary>
/// Two enumerations with explicit integer values, one listing axis choices and one listing joystick
/// kinds.
/// </summary>
public enum AxisOptions
{
    Both = 0,
    Horizontal = 1,
    Vertical = 2,
}

public enum JoystickType
{
    Fixed = 0,
    Floating = 1,
    Dynamic = 2,
}
