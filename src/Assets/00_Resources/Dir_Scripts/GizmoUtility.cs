using UnityEngine;

public class GizmoUtility
{

    /// <summary>
    /// Draw an arrow from A to B. Similar to Debug.DrawLine.
    /// </summary>
    /// <param name="fromPos">the start point of the ray</param>
    /// <param name="toPos">the end point of the ray</param>
    public static void DrawGizmoArrow(Vector3 fromPos, Vector3 toPos)
    {
        // The head defaults to a tenth of the arrow length, e.g. a 5-unit arrow gets a 0.5-unit
        // head.
        DrawGizmoArrow(fromPos, toPos, (fromPos - toPos).magnitude * 0.1f);
    }

    /// <summary>
    /// Draw an arrow from A to B. Similar to Debug.DrawLine.
    /// </summary>
    /// <param name="fromPos">the start point of the ray</param>
    /// <param name="toPos">the end point of the ray</param>
    /// <param name="arrowHeadSize">the size of the arrow head</param>
    public static void DrawGizmoArrow(Vector3 fromPos, Vector3 toPos, float arrowHeadSize)
    {
        // Points from the tip back to the start, so both head rays drawn at toPos fan back along
        // the shaft.
        Vector3 direction = (fromPos - toPos).normalized;
        Vector3 right;
        // The side axis is direction turned 90 degrees in the XZ plane. When x and z are equal,
        // including a vertical arrow where both are 0, Vector3.right is used instead.
        if (Mathf.Approximately(direction.x, direction.z)) right = Vector3.right;
        else
        {
            right = new Vector3(direction.z, 0, -direction.x);
            right = right.normalized;
        }
        Vector3 forward = Vector3.Cross(direction, right);
        Gizmos.DrawLine(fromPos, toPos);
        // The two head rays are direction turned +25 and -25 degrees around the axis normal to
        // direction and right.
        Gizmos.DrawRay(toPos, Quaternion.AngleAxis(25, forward) * direction * arrowHeadSize);
        Gizmos.DrawRay(toPos, Quaternion.AngleAxis(-25, forward) * direction * arrowHeadSize);
    }

    public static void DrawGizmoCircle(Vector3 center, float radius)
    {
        // 如果要　Circle 變成 圓柱: 可以使用這方法畫很多圓形
        Vector3 lastPoint = center + new Vector3(radius, 0, 0);
        // Draws in the XZ plane. 16 steps of 22.5 degrees each, and i reaches segments, so the
        // last point meets the start at 360 degrees.
        int segments = 16;
        for (int i = 1; i <= segments; i++)
        {
            float angle = ((float)i / segments) * Mathf.PI * 2f;
            Vector3 point = center + new Vector3(Mathf.Cos(angle) * radius, 0, Mathf.Sin(angle) * radius);
            Gizmos.DrawLine(lastPoint, point);
            lastPoint = point;
        }
    }
}
