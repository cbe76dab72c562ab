namespace Tiled2Unity
{
    // Empty component used only to denote a "Group" layer in the imported prefab
    public class GroupLayer : Layer
    {
    }
}
