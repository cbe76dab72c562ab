using UnityEngine;

namespace Tiled2Unity
{
    // This is an abstract class. Component's exported are derived from this class have a "Layer" tag
    public abstract class Layer : MonoBehaviour
    {
        // Offset applied to layer from the Tiled2Unity import tool
        public Vector2 Offset;
    }
}
