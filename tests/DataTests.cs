/*
 * Checks the turn log that TeenPattiGame keeps: the current seat, the previous seat, and when one
 * seat's blind turns go past MaxBlind.
 */
using AssemblyCSharp;
using Xunit;

public class DataTests
{
	[Fact]
	public void TeenPattiGameCountsEachPlayersBlindTurns()
	{
		var game = new TeenPattiGame { MaxBlind = 2 };
		foreach (int seat in new[] { 0, 1, 0, 1 })
			game.SetPlayerTurnPosition(seat);

		Assert.Equal(1, game.GetPlayerTurnPosition());
		Assert.Equal(0, game.GetLastPlayerTurnPosition());
		Assert.False(game.MaxBlindLimitCrossed());
		// After two turns each, the limit is not crossed; a third turn for seat 0 takes it past a
		// MaxBlind of 2.
		game.SetPlayerTurnPosition(0);
		Assert.True(game.MaxBlindLimitCrossed());
	}
}
