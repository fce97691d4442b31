// Stand-in for RhinoCommon and Grasshopper: only what the code calls
using System.Collections.Generic;

namespace Rhino.Geometry
{
    public struct Point3d { public double X, Y, Z; public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; } }
    public struct BoundingBox { public Point3d Min, Max; }
    public struct Box { public BoundingBox BoundingBox; }
    /// <summary>
    /// This stub stores vertices as doubles, while RhinoCommon's vertex list keeps them in single
    /// precision by default.
    /// </summary>
    public class Mesh { public List<Point3d> Vertices = new List<Point3d>(); public MeshFaceList Faces = new MeshFaceList(); }
    /// <summary>
    /// AddFace returns nothing here, while RhinoCommon's version returns the new face index.
    /// </summary>
    public class MeshFaceList : List<int[]> { public void AddFace(int a, int b, int c) { Add(new[] { a, b, c }); } }
}

namespace Grasshopper.Kernel
{
    public enum GH_ParamAccess { item, list }
    public enum GH_RuntimeMessageLevel { Error }

    public interface IGH_DataAccess
    {
        bool GetData<T>(int index, ref T destination);
        bool GetDataList<T>(int index, List<T> list);
        bool SetData(int index, object data);
    }

    public abstract class GH_Component : IGH_DataAccess
    {
        public class GH_InputParamManager
        {
            /// <summary>
            /// These bodies are empty, so no parameters are registered, unlike in Grasshopper.
            /// </summary>
            public void AddNumberParameter(params object[] args) { }
            public void AddBoxParameter(params object[] args) { }
            public void AddIntegerParameter(params object[] args) { }
        }

        public class GH_OutputParamManager { public void AddMeshParameter(params object[] args) { } }

        public List<string> RuntimeMessages = new List<string>();
        public Dictionary<int, object> Outputs = new Dictionary<int, object>();
        object[] inputs;

        protected GH_Component(string name, string nickname, string description, string category, string subCategory)
        {
            RegisterInputParams(new GH_InputParamManager());
            RegisterOutputParams(new GH_OutputParamManager());
        }

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);
        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
        protected abstract void SolveInstance(IGH_DataAccess DA);
        protected abstract System.Drawing.Bitmap Icon { get; }
        public abstract System.Guid ComponentGuid { get; }

        public void AddRuntimeMessage(GH_RuntimeMessageLevel level, string text) { RuntimeMessages.Add(text); }

        // Grasshopper's part; null is an unwired input
        public void Solve(params object[] inputs) { this.inputs = inputs; SolveInstance(this); }

        public bool GetData<T>(int index, ref T destination) { if (inputs[index] is T) destination = (T)inputs[index]; return inputs[index] is T; }

        public bool GetDataList<T>(int index, List<T> list) { list.AddRange((List<T>)inputs[index]); return true; }

        public bool SetData(int index, object data) { Outputs[index] = data; return true; }
    }
}
