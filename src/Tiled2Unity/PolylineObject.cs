namespace Tiled2Unity
{
    public class PolylineObject : TmxObject
    {
    }
}
