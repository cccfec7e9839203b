/// <summary>
/// Horizontal touch direction backed by int: none is 0, left is 1 and right is 2.
/// </summary>
public enum TouchDirection:int
{
    none,
    left,
    right
}
