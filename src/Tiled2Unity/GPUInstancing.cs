/*
 * Sets this object's MeshRenderer tint to white with alpha Opacity, using a per-renderer
 * MaterialPropertyBlock. It runs on Awake and again on every inspector change, and in edit mode
 * too.
 */
using UnityEngine;

namespace Tiled2Unity
{
    [ExecuteInEditMode]
    public class GPUInstancing : MonoBehaviour
    {
        [Range(0.0f, 1.0f)]
        public float Opacity = 1.0f;

        private void Awake()
        {
            SetPropertyBlock();
        }

        private void OnValidate()
        {
            SetPropertyBlock();            
        }

        private void SetPropertyBlock()
        {
            MeshRenderer renderer = gameObject.GetComponent<MeshRenderer>();
            if (renderer != null)
            {
                MaterialPropertyBlock props = new MaterialPropertyBlock();
                // The block overrides "_Color" for this renderer only, so the shared material
                // asset is left unchanged.
                props.SetColor("_Color", new Color(1, 1, 1, Opacity));
                renderer.SetPropertyBlock(props);
            }
        }
    }
}
