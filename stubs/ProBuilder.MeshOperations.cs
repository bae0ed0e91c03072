// Plain stand-in for ProBuilder's Bevel: it cuts nothing, but keeps each edge and amount in bevelledEdges.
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
