/*
 * A layer component that adds only a Color field to the Layer base, with no behavior of its own.
 */
using System;
using UnityEngine;

namespace Tiled2Unity
{
    // Object layers serve two purposes: 
    // 1) Object layers can be used to draw vector graphics. These should be rendered as opaque graphics
    // 2) Object layers can contain colliders used for physics
    public class ObjectLayer : Layer
    {
        public Color Color;
    }
}
