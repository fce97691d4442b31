/*
 * Builds a triangle mesh of the surface where the samples in F equal isovalue, over a box split
 * into an nX by nY by nZ grid. Each cell is handled alone: walking its six faces links the
 * crossing edges into loops, and each loop becomes a fan of triangles with interpolated vertices
 * that no other loop shares.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace Axolotl
{
    public static class MarchingCube
    {
        public static Mesh MarchingCubesMesh(int nX, int nY, int nZ, List<double> F, double isovalue, double xMin, double yMin, double zMin, double xMax, double yMax, double zMax)
        {
            Mesh mesh = new Mesh();
            // An axis with one sample divides by zero here, but then every cell is skipped below,
            // so the mesh is empty.
            double[] min = { xMin, yMin, zMin }, step = { (xMax - xMin) / (nX - 1), (yMax - yMin) / (nY - 1), (zMax - zMin) / (nZ - 1) }, v = new double[8];
            for (int i = 0; i < nX * nY * nZ; i++)
            {
                // F runs x fastest, so i = x + nX * (y + nY * z).
                int[] cell = { i % nX, i / nX % nY, i / nX / nY };
                // Samples on the last layer of any axis start no cell.
                if (cell[0] == nX - 1 || cell[1] == nY - 1 || cell[2] == nZ - 1) continue;
                // Corner c is at (x + (c & 1), y + (c >> 1 & 1), z + (c >> 2)), inside below 0
                for (int c = 0; c < 8; c++) v[c] = F[i + (c & 1) + nX * ((c >> 1 & 1) + nY * (c >> 2))] - isovalue;

                // Each face walked counter-clockwise from outside: next joins the edge into a run inside to the edge out
                var next = new Dictionary<int, int>();
                for (int f = 0; f < 6; f++)
                {
                    // Face f lies across axis d on side s, with corner offset b, and u and w are
                    // the corner bits of the other two axes.
                    int d = f >> 1, s = f & 1, b = s << d, u = 1 << (d + 2 - s) % 3, w = 1 << (d + 1 + s) % 3;
                    // The four corners are listed twice, so a run inside can wrap past the fourth.
                    int[] p = { b, b | u, b | u | w, b | w, b, b | u, b | u | w, b | w };
                    for (int j = 0; j < 4; j++)
                    {
                        if (v[p[j]] < 0 || v[p[j + 1]] >= 0) continue;
                        int k = j + 1;
                        while (v[p[k + 1]] < 0) k++;
                        // Edges are keyed as inside corner * 8 + outside corner, so the two faces
                        // sharing an edge give it one key, and chains join across faces.
                        next[p[j + 1] * 8 + p[j]] = p[k] * 8 + p[k + 1];
                    }
                }

                // Each chain of edges is a polygon, fanned into triangles
                foreach (int start in new List<int>(next.Keys))
                {
                    int first = mesh.Vertices.Count;
                    // Used edges are removed, so a loop stops on returning to its start, and a key
                    // already taken adds no vertex.
                    for (int e = start, n; next.TryGetValue(e, out n); next.Remove(e), e = n)
                    {
                        int a = e >> 3, b = e & 7;
                        // Here v[a] < 0 <= v[b], so t lies in (0, 1]; for example, v[a] = -1 and
                        // v[b] = 3 give 0.25.
                        double t = v[a] / (v[a] - v[b]);
                        double At(int d) => min[d] + step[d] * (cell[d] + (a >> d & 1) + t * ((b >> d & 1) - (a >> d & 1)));
                        mesh.Vertices.Add(new Point3d(At(0), At(1), At(2)));
                    }
                    // A loop of n points gives n - 2 triangles.
                    for (int j = first + 2; j < mesh.Vertices.Count; j++) mesh.Faces.AddFace(first, j - 1, j);
                }
            }
            return mesh;
        }
    }
}
