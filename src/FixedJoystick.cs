/// <summary>
/// Uses the Joystick base behaviour as it stands, adding nothing of its own.
/// </summary>
public class FixedJoystick : Joystick
{
}
