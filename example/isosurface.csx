// Plays Grasshopper: solves the component on standard input, prints the mesh as OBJ
using Rhino.Geometry;
var w = Console.In.ReadToEnd().Split().Where(s => s != "").Select(double.Parse).ToList();
var box = new Box();
box.BoundingBox.Min = new Point3d(w[4], w[5], w[6]);
box.BoundingBox.Max = new Point3d(w[7], w[8], w[9]);
var c = new Axolotl.Components.Meshing.Isosurface();
c.Solve(w.Skip(10).ToList(), box, (int)w[0], (int)w[1], (int)w[2], w[3]);
c.RuntimeMessages.ForEach(Console.Error.WriteLine);
foreach (Mesh mesh in c.Outputs.Values)
{
    mesh.Vertices.ForEach(p => Console.WriteLine($"v {p.X} {p.Y} {p.Z}"));
    mesh.Faces.ForEach(f => Console.WriteLine($"f {f[0] + 1} {f[1] + 1} {f[2] + 1}"));
}
