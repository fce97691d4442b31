/*
 * Builds a mesh from a flat list of sampled field values at a chosen isovalue. SolveInstance reads
 * the values, an optional box for the sampling extent, the point counts along X, Y and Z, and the
 * isovalue. It checks that each count is positive and passes everything to
 * MarchingCube.MarchingCubesMesh, whose mesh is the single output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino;

namespace Axolotl.Components.Meshing
{
    public class Isosurface : GH_Component
    {
        public Isosurface() : base("Isosurface Distancefield", "Isosurface Distancefield", "Isosurface Distancefield", "Axolotl", "7 Meshing")
        {

        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The list length is not compared with NX·NY·NZ here, so the grid routine receives
            // whatever count arrives.
            pManager.AddNumberParameter("Values", "V", "Distance Values (e.g. from DenseGrid component", GH_ParamAccess.list);
            pManager.AddBoxParameter("Bounding Box", "B", "Bounding Box", GH_ParamAccess.item);
            // These registered defaults of 50 apply to unconnected inputs and replace the local
            // 10s in SolveInstance.
            pManager.AddIntegerParameter("Number X", "NX", "Number of points in X", GH_ParamAccess.item, 50);
            pManager.AddIntegerParameter("Number Y", "NY", "Number of points in Y", GH_ParamAccess.item, 50);
            pManager.AddIntegerParameter("Number Z", "NZ", "Number of points in Z", GH_ParamAccess.item, 50);
            pManager.AddNumberParameter("Isovalue", "I", "Value for the Isosurface", GH_ParamAccess.item, 0.0);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddMeshParameter("Mesh", "M", "Isosurface as Mesh", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<double> F = new List<double>();
            int nX = 10;
            int nY = 10;
            int nZ = 10;
            Box B = new Box();
            double I = 0;

            DA.GetDataList(0, F);

            DA.GetData(1, ref B);

            //Default xMin, xMax, etc
            double size = 5;
            // The fallback extent is a cube from -5 to 5 on each axis, 10 units wide and centred
            // on the origin.
            double xMin = -size, yMin = -size, zMin = -size, xMax = size, yMax = size, zMax = size;
            // Only a box that is read successfully replaces the fallback, and its axis-aligned
            // bounding box supplies all six limits.
            if (DA.GetData(1, ref B))
            {
                BoundingBox bbox = B.BoundingBox;
                xMin = bbox.Min.X;
                yMin = bbox.Min.Y;
                zMin = bbox.Min.Z;
                xMax = bbox.Max.X;
                yMax = bbox.Max.Y;
                zMax = bbox.Max.Z;
            }

            // If any of these inputs cannot be read, the solve ends without setting an output.
            if (!DA.GetData(2, ref nX)) return;
            if (!DA.GetData(3, ref nY)) return;
            if (!DA.GetData(4, ref nZ)) return;
            if (!DA.GetData(5, ref I)) return;

            // The checks run in the order X, Y, Z, so only the first count that is not positive is
            // reported. For example, NX = 0 with NY = -1 shows only the nX error.
            if (!(nX > 0))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "nX must be bigger than zero");
                return;
            }
            else if (!(nY > 0))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "nY must be bigger than zero");
                return;
            }
            else if (!(nZ > 0))
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "nZ must be bigger than zero");
                return;
            }

            Mesh mesh = MarchingCube.MarchingCubesMesh(nX, nY, nZ, F, I, xMin, yMin, zMin, xMax, yMax, zMax);

            DA.SetData(0, mesh);

        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.Resources.isomc; }
        }

        public override Guid ComponentGuid
        {
            // Grasshopper recognises this component in saved definitions by this fixed identifier.
            get { return new Guid("06F32943-F614-47D1-8063-ACD31DCD8571"); }
        }
    }
}
