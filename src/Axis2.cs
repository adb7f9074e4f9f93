/// <summary>
/// Two planar axes, numbered so X is 0 and Y is 1.
/// </summary>
public enum Axis2
{
    X = 0,
    Y = 1,
}
