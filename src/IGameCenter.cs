/*
 * The leaderboard service; SDKController has it switched off.
 */
public interface IGameCenter
{
}
