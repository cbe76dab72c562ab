/*
 * A marker component that records the map XML path and exporter version for an imported prefab. It
 * complains loudly if it is ever left in a running scene.
 */
using UnityEngine;

namespace Tiled2Unity
{
    // This behavior is attached to imported Tiled2Unity prefabs
    // It's used to trigger an import in editor after changes have been done
    // It can be manually added to scene objects if needed
    public class ImportBehaviour : MonoBehaviour
    {
        // This file will dictate the size and tile-components of the generated prefab
        public string Tiled2UnityXmlPath = string.Empty;        // Relative to Project's Asset folder, i.e. "Maps/MyTiled2Unity.xml"

        // This is the version of the Tiled2Unity plugin that originally exported the tmx file.
        public string ExporterTiled2UnityVersion = "tiled2unity.version.not.set";

        /// <summary>
        /// This logs an error on every frame the component is active, so one leftover instance
        /// floods the console until it is removed.
        /// </summary>
        private void Update()
        {
            // This component should have been destroyed during the import process
            Debug.LogError(string.Format("ImportBehaviour based on '{0}' left in scene after importing. Check if import was successful and remove this object from scene {1}",
                this.Tiled2UnityXmlPath, this.gameObject.name));
        }
    }
}
