/*
 * Makes a copy of a ProBuilder terrain object and bevels its vertical edges, leaving the source
 * object as it was. Each disabler transform marks a rectangle on the XZ plane. The rectangle's
 * size comes from the disabler's world scale and it is turned by the disabler's yaw. Vertical
 * edges are split by whether their first end, in world space, falls inside any of these
 * rectangles. Edges outside every rectangle get bevelSize, and edges inside one get a 0.01 bevel.
 * The Unity mesh is then rebuilt from the edited ProBuilder data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.ProBuilder;
using UnityEngine.ProBuilder.MeshOperations;
using Object = UnityEngine.Object;

public static class ProBuilderTerrainHelper
{
    /// <summary>
    /// Turns the point about the rectangle's centre by rectAngle radians, then runs the inclusive
    /// test on the unrotated rectangle. For example, an offset of (1, 0) at 90 degrees (sin 1, cos
    /// 0) becomes (0, 1).
    /// </summary>
    static bool RectContainsRotatedPoint(Rect rect, float rectAngle, Vector2 point)
    {
        var sin = Mathf.Sin(rectAngle);
        var cos = Mathf.Cos(rectAngle);
        var unrotatedPoint = point - rect.center;
        unrotatedPoint = new Vector2(unrotatedPoint.x * cos - unrotatedPoint.y * sin, unrotatedPoint.x * sin + unrotatedPoint.y * cos);
        unrotatedPoint += rect.center;
        return RectContainsInclusive(rect, unrotatedPoint);
    }

    static bool RectContainsInclusive(Rect rect, Vector2 point)
    {
        return point.x >= rect.xMin && point.x <= rect.xMax && point.y >= rect.yMin && point.y <= rect.yMax;
    }

    public static GameObject PrepareForConvert(GameObject terrainObject, float bevelSize, List<Transform> bevelDisablers)
    {
        // The copy keeps the source's position, rotation and parent, and every later edit is made
        // on it.
        var terrainGameObject = Object.Instantiate(terrainObject, terrainObject.transform.position, terrainObject.transform.rotation, terrainObject.transform.parent);
        
        var bevelDisablerRects = new Rect[bevelDisablers.Count];
        
        for (var i = 0; i < bevelDisablers.Count; i++)
        {
            var rect = new Rect();
            var disabler = bevelDisablers[i];
            // Size has to be set before center, because setting size keeps the minimum corner
            // fixed. A scale of 4 by 2 at (10, 5) gives an x range of 8 to 12 and a y range of 4
            // to 6.
            rect.size = new Vector2(disabler.lossyScale.x, disabler.lossyScale.z);
            rect.center = new Vector2(disabler.position.x, disabler.position.z);
            bevelDisablerRects[i] = rect;
        }
               
        var mesh = terrainGameObject.GetComponent<ProBuilderMesh>();
        var edgesToBevel = new List<Edge>();
        var edgesToBevelAlternative = new List<Edge>();
        var vertices = mesh.GetVertices();
        var faces = mesh.faces;
        for (var i = 0; i < faces.Count; i++)
        {
            var face = faces[i];
            Math.Normal(mesh, face);
            foreach (var edge in face.edges)
            {
                var a = vertices[edge.a].position;
                var b = vertices[edge.b].position;
                // An edge whose ends share x and z in local space runs straight up or down.
                if (Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.z, b.z))
                {
                    var isAllowedBevel = true;
                    if (bevelDisablerRects.Length != 0)
                    {
                        // Only end a is tested against the zones, after it is moved into world
                        // space so it matches the world-space rectangles.
                        var transformedVertex = terrainGameObject.transform.TransformPoint(a);

                        var point = new Vector2(transformedVertex.x, transformedVertex.z);
                        for (var j = 0; j < bevelDisablerRects.Length; j++)
                        {
                            // Rect j was built from disabler j, so the two lists line up by index.
                            var angle = bevelDisablers[j].eulerAngles.y * Mathf.Deg2Rad;
                            // A zero yaw tests the rect directly, which skips the sin and cos
                            // work for unrotated zones.
                            if (angle != 0)
                            {
                                if (RectContainsRotatedPoint(bevelDisablerRects[j], angle, point))
                                {
                                    isAllowedBevel = false;
                                    break;
                                }
                            }
                            else
                            {
                                if (RectContainsInclusive(bevelDisablerRects[j], point))
                                {
                                    isAllowedBevel = false;
                                    break;
                                }
                            }


                        }
                    }

                    if (isAllowedBevel)

                        edgesToBevel.Add(edge);

                    else
                        edgesToBevelAlternative.Add(edge);
                }
            }
        }
        
        // A bevelSize of zero or less skips both bevels, but the mesh is still rebuilt.
        if (bevelSize > 0)
        {
            if (edgesToBevel.Count > 0)
            {
                Bevel.BevelEdges(mesh, edgesToBevel, bevelSize);

            }
            if (edgesToBevelAlternative.Count > 0)
            {
                // Edges inside a zone still get a 0.01 bevel rather than none, so every vertical
                // edge is bevelled in the same way. The first bevel renumbers vertices: refind by ends.
                var ends = edgesToBevelAlternative.ConvertAll(edge => (vertices[edge.a].position, vertices[edge.b].position));
                vertices = mesh.GetVertices();
                edgesToBevelAlternative.Clear();
                // Each stored pair of positions is matched, in a-then-b order, against the edges
                // of the mesh after the first bevel.
                foreach (var face in mesh.faces)
                    foreach (var edge in face.edges)
                        if (ends.Contains((vertices[edge.a].position, vertices[edge.b].position)))
                            edgesToBevelAlternative.Add(edge);
                Bevel.BevelEdges(mesh, edgesToBevelAlternative, 0.01f);
            }
        }

        // ToMesh writes the ProBuilder data into the Unity mesh, and Refresh then recomputes its
        // derived data.
        mesh.ToMesh();
        mesh.Refresh(RefreshMask.All);
        

        return terrainGameObject;
    }
}
