/// <summary>
/// Fielding positions, grouped in declaration order from the keeper through the slips, close-in,
/// ring and deep positions. No values are set explicitly, so each one follows declaration order and
/// inserting a member shifts the number of every later one.
/// </summary>
public enum PositionEnum
{
    WicketKeeper,

    Slip1, Slip2, Slip3, Slip4, Slip5, Slip6, Slip7, Slip8, Slip9,

    Sillypoint, SillyMidOff, CoverShort,

    MidOffShort, MidWicketShort, MidOnShort, SillyMidOn,

    ShortLeg, LegSlip,

    FlySlip, Gully, Point, PointBackward, PointForward, Cover,
    CoverPoint, ExtraCover, MidOff, MidOffDeep, MidOn, MidOnDeep,
    MidWicket, SquareLeg, SquareLegForward, SquareLegBackward, LegGully, ShortLegBackward, LongStop,

    ThirdMan, ThirdManShort, ThirdManFine, ThirdManDeep, ThirdManSquare, PointDeepBackward,
    PointDeep, PointDeepCover, CoverDeep, CoverDeepExtraCover, LongOff, LongOffWide, LongOffStraight,
    StraightHit, LongOn, LongOnStraight, LongOnWide, MidWicketDeep,
    MidWicketForward, SquareLegDeep, SquareLegDeepForward, SquareLegDeepBackWard,
    FineLeg, FineLegShort, FineLegDeep, FineLegStraight, FineLegLong, FineLegSquare,
}
