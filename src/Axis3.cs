/// <summary>
/// Three spatial axes, numbered so X is 0, Y 1 and Z 2.
/// </summary>
public enum Axis3
{
    X = 0,
    Y = 1,
    Z = 2,
}
