using Rhino.Geometry;
// A check that throws is not passed
int passed = 0;
Action<bool, string> check = (ok, name) => { if (ok) passed++; else Console.WriteLine("FAILED: " + name); };
var F = Enumerable.Range(0, 9261).Select(i => Math.Sqrt(Math.Pow(i % 21 - 10, 2) + Math.Pow(i / 21 % 21 - 10, 2) + Math.Pow(i / 441 - 10, 2)) / 2 - 3).ToList();
var c = new Axolotl.Components.Meshing.Isosurface();

c.Solve(F, null, 21, 0, 21, 0.0);
check(c.RuntimeMessages.SequenceEqual(new[] { "nY must be bigger than zero" }) && c.Outputs.Count == 0, "zero count");

// Distances to a sphere of radius 3 around the default box's centre, no box wired
c.Solve(F, null, 21, 21, 21, 0.0);
var m = (Mesh)c.Outputs[0];
check(m.Faces.Count > 0 && m.Vertices.All(p => Math.Abs(Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z) - 3) < 0.1), "sphere");

Console.WriteLine($"{passed} passed, {2 - passed} failed");
Environment.Exit(2 - passed);
