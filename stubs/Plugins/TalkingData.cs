// Stand-in for the TalkingData game analytics SDK: the game only declares a TDGAAccount field and never calls it.
public class TDGAAccount
{
}
