/// <summary>
/// A side of the grid: Left and Right are the y borders, Up and Down the x borders.
/// </summary>
public enum CMatrixDiretion
{
    None,
    Left,
    Right,
    Up,
    Down
}
