namespace Tiled2Unity
{
    // This component has no additional functionality but serves to mark a prefab hierarchy as being a "Tile" layer
    public class TileLayer : Layer
    {
    }
}
