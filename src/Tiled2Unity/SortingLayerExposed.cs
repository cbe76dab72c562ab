/*
 * A MonoBehaviour with no fields or methods.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class SortingLayerExposed : MonoBehaviour
    {
       
    }
}
