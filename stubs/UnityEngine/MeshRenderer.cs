// Stand-in for Unity's UnityEngine.MeshRenderer: material gives the renderer its own copy of the
// shared material the first time it is read.
using System;

namespace UnityEngine
{
    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
        [NonSerialized] bool ownsMaterial;

        public Material material
        {
            get
            {
                if (!ownsMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    ownsMaterial = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownsMaterial = false;
            }
        }
    }
}
