/*
 * Checks three turn indicators wired to a GameController: a sprite that faces the current player,
 * a light driven by Animator bools, and a row of lamps with one per player. Game() registers a
 * WestWorld scene and the game, assigns the indicator and calls Begin, so each test adds its
 * indicator beforehand. Each test then steps BeginRound, NextTurn and EndRound and reads the
 * indicator's visible state and played sound.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class IndicatorTests : SceneTest
{
	/// <summary>
	/// Call only after the indicator is added, since Begin activates the whole root at once.
	/// </summary>
	private GameController Game(Indicator indicator)
	{
		Add<SceneController>("Scene").SceneName = "WestWorld";
		var game = Add<GameController>("Game");
		game.Indicator = indicator;
		Begin();
		return game;
	}

	[Fact]
	public void DeadParrotFacesThePlayerWhoseTurnItIsAndDiesAtTheEnd()
	{
		var parrot = Add<DeadParrot>("Parrot", null, typeof(SpriteRenderer));
		parrot.PointingLeft = Sprite.Create("Left", 8, 8);
		parrot.PointingRight = Sprite.Create("Right", 8, 8);
		parrot.Dead = Sprite.Create("Dead", 8, 8);
		GameController game = Game(parrot);
		SpriteRenderer renderer = parrot.GetComponent<SpriteRenderer>();

		// BeginRound(0) starts on player 0, shown by the left-facing sprite and the turn sound.
		game.BeginRound(0);
		Assert.Equal(("Left", "Turn", true), (renderer.sprite.name, Played(), game.IsDuringGame()));
		game.NextTurn();
		Assert.Equal(("Right", "Turn", 1), (renderer.sprite.name, Played(), game.GetCurrentPlayerIndex()));
		// With the two default players the turn wraps from 1 back to 0.
		game.NextTurn();
		Assert.Equal(("Left", 0, "Turn"), (renderer.sprite.name, game.GetCurrentPlayerIndex(), Played()));
		game.EndRound();
		// EndRound shows the dead sprite, plays nothing and ends the game.
		Assert.Equal(("Dead", null, false), (renderer.sprite.name, Played(), game.IsDuringGame()));
	}

	[Fact]
	public void LightMovesAwayFromTheSideItStandsOnAndIsHiddenBetweenRounds()
	{
		var light = Add<LightInidicator>("Light", null, typeof(Animator), typeof(AudioSource));
		GameController game = Game(light);
		Animator animator = light.GetComponent<Animator>();

		// BeginRound(1) sets StartRight and leaves StartLeft false.
		game.BeginRound(1);
		Assert.True(animator.GetBool("StartRight"));
		Assert.False(animator.GetBool("StartLeft"));
		game.NextTurn();
		Assert.True(animator.GetBool("MoveLeft"));
		game.NextTurn();
		// Each move sets its own bool and clears the opposite one.
		Assert.True(animator.GetBool("MoveRight"));
		Assert.False(animator.GetBool("MoveLeft"));
		game.EndRound();
		Assert.False(light.gameObject.activeSelf);
		// A new round reactivates the hidden light and swaps the start bools.
		game.BeginRound(0);
		Assert.True(light.gameObject.activeSelf);
		Assert.True(animator.GetBool("StartLeft"));
		Assert.False(animator.GetBool("StartRight"));
	}

	[Fact]
	public void TrainLampLightsTheCurrentPlayersLampWrappingOverThePlayers()
	{
		// Three players replace the harness's default two, one per lamp.
		Settings.GentelmenInGame = new List<string> { "Potter", "Wizard", "Marilyn" };
		var train = Add<TrainLampIndicator>("Train");
		train.Lamps = new SpriteRenderer[3];
		for (int i = 0; i < 3; i++)
		{
			train.Lamps[i] = Add<SpriteRenderer>("Lamp" + i, train.transform);
			train.Lamps[i].gameObject.SetActive(false);
		}
		GameController game = Game(train);
		// lit renders one digit per lamp, 1 for active, e.g. 010 when only the middle lamp is on.
		System.Func<string> lit = () => string.Concat(System.Array.ConvertAll(train.Lamps, l => l.gameObject.activeSelf ? "1" : "0"));

		game.BeginRound(1);
		Assert.Equal(("010", "Turn"), (lit(), Played()));
		game.NextTurn();
		Assert.Equal("001", lit());
		// After player 2 the turn wraps to 0, lighting the first lamp.
		game.NextTurn();
		Assert.Equal(("100", 0), (lit(), game.GetCurrentPlayerIndex()));
		game.EndRound();
		Assert.Equal("000", lit());
	}
}
