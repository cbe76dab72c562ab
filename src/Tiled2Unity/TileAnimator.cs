/*
 * Blinks a tile mesh on and off by looping its own timer over TotalAnimationTime. The renderer is
 * shown only while the looped time falls in [StartTime, StartTime + Duration).
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TileAnimator : MonoBehaviour
    {
        // Use in Editor so that prefab can be fixed up in the inspector
        public float StartTime = -1.0f;
        public float Duration = -1.0f;
        public float TotalAnimationTime = -1.0f;

        // Need to manage our own timer since Time.time might return values outside of frame updates
        private float timer;
        private MeshRenderer meshRenderer;

        private void Awake()
        {
            this.meshRenderer = GetComponent<MeshRenderer>();
        }

        private void Start()
        {
            this.timer = 0.0f;
        }

        private void Update()
        {
            this.timer += Time.deltaTime;
            // The timer wraps by repeated subtraction. For example, with TotalAnimationTime 1.0,
            // StartTime 0.25 and Duration 0.25, a timer of 1.3 becomes 0.3 and the tile is
            // visible.
            while (this.TotalAnimationTime > 0 && this.timer > this.TotalAnimationTime)
            {
                this.timer -= this.TotalAnimationTime;
            }

            this.meshRenderer.enabled = ((this.timer >= this.StartTime) && (this.timer < (this.StartTime + this.Duration)));  
        }
    }
}
