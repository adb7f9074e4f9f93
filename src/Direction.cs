/// <summary>
/// Two vertical directions, numbered so up is 0 and down is 1.
/// </summary>
public enum Direction
{
    up = 0,
    down = 1,
}
