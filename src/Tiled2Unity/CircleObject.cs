namespace Tiled2Unity
{
    // Container for Tiled circle objects
    public class CircleObject : TmxObject
    {
    }
}
