namespace Tiled2Unity
{
    public class RectangleObject : TmxObject
    {
    }
}
