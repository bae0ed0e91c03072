// Plain stand-in for ProBuilder: called members only. ToMesh and Refresh feed no renderer.
using System;
using System.Collections.Generic;
using Numerics = System.Numerics.Vector3;

namespace UnityEngine.ProBuilder;

public struct Edge { public int a, b; }

public class Vertex { public Vector3 position; }

public enum RefreshMask { All }

public class Face
{
    internal readonly int[] indexes;
    public Face(int[] triangles) { indexes = triangles; }

    // The perimeter: triangle sides that no other triangle of the face shares.
    public List<Edge> edges
    {
        get
        {
            var sides = new List<Edge>();
            for (var i = 0; i < indexes.Length; i++)
                sides.Add(new Edge { a = indexes[i], b = indexes[i % 3 == 2 ? i - 2 : i + 1] });
            return sides.FindAll(s => !sides.Exists(o => o.a == s.b && o.b == s.a));
        }
    }
}

public class ProBuilderMesh : Component
{
    internal Vector3[] positions;
    public IList<Face> faces;
    public List<(Edge edge, float amount)> bevelledEdges = new();

    public static ProBuilderMesh Create(IEnumerable<Vector3> positions, IEnumerable<Face> faces) =>
        new GameObject().AddComponent(new ProBuilderMesh { positions = [.. positions], faces = [.. faces] });

    public Vertex[] GetVertices() => Array.ConvertAll(positions, position => new Vertex { position = position });
    public void ToMesh() { }
    public void Refresh(RefreshMask mask) { }
    /// <summary>
    /// The copy shares positions and faces with the original but gets its own bevel list, whereas
    /// Unity's Instantiate gives a copy its own serialized data.
    /// </summary>
    internal override Component Clone() => new ProBuilderMesh { positions = positions, faces = faces, bevelledEdges = new(bevelledEdges) };
}

public static class Math
{
    // The face's normal, from its first triangle.
    public static Vector3 Normal(ProBuilderMesh mesh, Face face)
    {
        var p = Array.ConvertAll(face.indexes[..3], i => new Numerics(mesh.positions[i].x, mesh.positions[i].y, mesh.positions[i].z));
        var normal = Numerics.Normalize(Numerics.Cross(p[1] - p[0], p[2] - p[0]));
        return new Vector3(normal.X, normal.Y, normal.Z);
    }
}
