/*
 * Holds one checkpoint's position and heading, and whether a marker is shown, which is off by
 * default.
 */
using GTA.Math;

public class RaceCheckpoint
{
    public bool showMarker;
    public float heading;
    public Vector3 position = Vector3.Zero;

    public RaceCheckpoint(Vector3 Position, bool ShowMarker = false, float Heading = 0f)
    {
        position = Position;
        showMarker = ShowMarker;
        heading = Heading;
    }
}
