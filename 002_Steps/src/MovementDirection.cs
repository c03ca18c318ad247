/*
 * Names the two turning directions a movement can take, or none.
 */
namespace Steps.Controls
{
    public enum MovementDirection
    {
        Clockwise,
        AntiClockwise,
        None
    }
}
