/*
 * Describes a race by type, limit, start position and heading, checkpoints and score to beat, and
 * every constructed race adds itself to Races.RaceList.
 */
using GTA.Math;

public class Race
{
    public enum RaceType
    {
        Drag,
        Drift,
        Timetrial
    }

    public RaceType type;
    public int raceLimit;
    public Vector3 startPoint = Vector3.Zero;
    public float heading;
    public RaceCheckpoint[] checkPoints;
    public int scoreToBeat;

    public Race(RaceType RaceType, int RaceLimit, Vector3 StartPoint, float StartHeading, RaceCheckpoint[] CheckPoints, int ScoreToBeat = 0)
    {
        raceLimit = RaceLimit;
        type = RaceType;
        startPoint = StartPoint;
        checkPoints = CheckPoints;
        heading = StartHeading;
        scoreToBeat = ScoreToBeat;
        // Creating a Race adds it to the shared list as a side effect.
        Races.RaceList.Add(this);
    }
}
