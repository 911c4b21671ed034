/*
 * Event kinds of the Mgc product, valued 0 to 14 in declaration order; an event's type code is the
 * low four bits of its first byte.
 */
namespace LogParser.Domain.Mgc
{
    public enum MgcEvents
    {
        Zeroing,
        Spanning,
        Aborting,
        SelfTesting,
        BumpTesting,
        TurnedOn,
        TurnedOffByUser,
        TurnedOffAutomatic,
        IrActivated,
        Error,
        FirmwareChanged,
        FirmwareChangedAlt,
        TravelModeStarted,
        TravelModeButtonEnd,
        TravelModeTimerEnd
    }
}
