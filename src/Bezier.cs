using UnityEngine;

/// <summary>
/// Cubic Bezier curve from p0 to p3. The two handles are offsets: the first from p0, the second
/// from p3 (BoomShell builds its first handle as middle - start), so a zero handle puts that
/// control point on its end.
/// </summary>
public class Bezier
{
    private Vector3 p0;
    private Vector3 c1;
    private Vector3 c2;
    private Vector3 p3;

    public Bezier(Vector3 start, Vector3 startHandle, Vector3 endHandle, Vector3 end)
    {
        p0 = start;
        c1 = start + startHandle;
        c2 = end + endHandle;
        p3 = end;
    }

    /// <summary>
    /// t runs from 0 (start) to 1 (end).
    /// </summary>
    public Vector3 GetPointAtTime(float t)
    {
        float u = 1f - t;
        return p0 * (u * u * u) + c1 * (3f * u * u * t) + c2 * (3f * u * t * t) + p3 * (t * t * t);
    }
}
