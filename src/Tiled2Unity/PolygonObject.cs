namespace Tiled2Unity
{
    public class PolygonObject : TmxObject
    {
    }
}
