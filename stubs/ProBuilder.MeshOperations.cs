// Plain stand-in for ProBuilder's Bevel: cuts nothing, keeps each edge and amount.
using System.Collections.Generic;

namespace UnityEngine.ProBuilder.MeshOperations;

public static class Bevel
{
    public static List<Face> BevelEdges(ProBuilderMesh mesh, IList<Edge> edges, float amount)
    {
        foreach (var edge in edges)
            mesh.bevelledEdges.Add((edge, amount));
        return new List<Face>();
    }
}
