// Stand-in for the engine's renderers (headless): enabled flag, materials and sorting order are kept as state,
// a line renderer keeps its points; nothing is drawn. Reading `material` gives this renderer its own copy of
// the shared material, as the engine does.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component, ITextConfigured
    {
        private bool on = true;
        private Material shared;
        private Material instance;
        private int instanceOwner;

        public bool enabled { get { return on; } set { on = value; } }
        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; instance = null; }
        }

        public Material material
        {
            get
            {
                if (instance == null || instanceOwner != GetInstanceID())
                {
                    instance = shared != null ? new Material(shared) : new Material(Shader.Find("Diffuse"));
                    instance.name = (shared != null ? shared.name : "Default-Material") + " (Instance)";
                    instanceOwner = GetInstanceID();
                    shared = instance;
                }
                return instance;
            }
            set
            {
                shared = value;
                instance = value;
                instanceOwner = GetInstanceID();
            }
        }

        // Prefab text: shader=<name> gives the renderer a material of that shader.
        bool ITextConfigured.Configure(string key, string value)
        {
            if (key != "shader")
            {
                return false;
            }
            sharedMaterial = new Material(Shader.Find(value));
            return true;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        private List<Vector3> points = new List<Vector3>();
        private int pointsOwner;

        private List<Vector3> Points
        {
            get
            {
                if (pointsOwner != GetInstanceID())
                {
                    points = new List<Vector3>(points);
                    pointsOwner = GetInstanceID();
                }
                return points;
            }
        }

        public void SetVertexCount(int count)
        {
            List<Vector3> p = Points;
            while (p.Count < count)
            {
                p.Add(Vector3.zero);
            }
            if (p.Count > count)
            {
                p.RemoveRange(count, p.Count - count);
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            Points[index] = position;
        }
    }
}
