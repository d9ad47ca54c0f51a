public enum TimerMode
{
    ThreePart,
    SpecialOfferMenu
}
