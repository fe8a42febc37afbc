// Tests of the rules that the jobs rest on: moves and pushes, saving records, the level select,
// pause and exit confirmations, and the 50 level maps.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PushCrates2D.Tests
{
    /// <summary>
    /// Tests the game's rules, mostly on Game objects built directly and driven by calling Up,
    /// Down, Left, Right, control, saved and validacion with no frames in between. Tests of the
    /// level select, pause and exit confirmations drive the whole program through Play instead.
    /// Every test but the save-string one runs inside Play.Run on the game's thread, and all share
    /// the static Save.best and Guide.IsTrialMode, restoring the trial flag when they change it.
    /// </summary>
    public class RuleTests
    {
        static Game Load(int level)
        {
            // A bare Game with its level set and its map loaded by cargarLevel, outside the
            // screens.
            Game g = new Game();
            g.Level = level;
            g.cargarLevel(PushCrates2D.c);
            return g;
        }

        // the cell (row, column) of the map where the game draws it
        static Vector2 Cell(int row, int column)
        {
            // Cells are 32 pixels square from the origin (100, 100): row 2, column 3 is at (196,
            // 164).
            return new Vector2(100 + 32 * column, 100 + 32 * row);
        }

        static Vector2 Robot(Game g)
        {
            return Play.Get<Texturas>(g, "player").position;
        }

        static Vector2[] Crates(Game g)
        {
            // Only alive crates count; sorting by row then column lets the arrays be compared
            // whatever order the crate slots are in, and empty slots are skipped.
            return Play.Get<Texturas[]>(g, "crates").Where(c => c != null && c.alive).Select(c => c.position).OrderBy(p => p.Y).ThenBy(p => p.X).ToArray();
        }

        /// <summary>
        /// Same letters as Play.Moves, but on the Game's own methods, with no frame run.
        /// </summary>
        static void Move(Game g, char m)
        {
            if (m == 'U') g.Up();
            if (m == 'D') g.Down();
            if (m == 'L') g.Left();
            if (m == 'R') g.Right();
        }

        // level 1: W RC XW on row 2; level 6: crates side by side on row 2, walls around
        [Fact]
        public void PushesBlocksBumpsAndUndo()
        {
            Play.Run(() =>
            {
                Game g = Load(1);
                // Level 1's robot at column 2 pushes the crate from column 3 to 4.
                g.Right();
                Assert.Equal(Cell(2, 3), Robot(g));
                Assert.Equal(new[] { Cell(2, 4) }, Crates(g));
                // X down now and up before is a new press; it undoes the push, putting both back.
                g.control(new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.X), new GamePadState());
                Assert.Equal(Cell(2, 2), Robot(g));
                Assert.Equal(new[] { Cell(2, 3) }, Crates(g));
                // Two pushes put the crate on the X at column 5; the third Right is blocked by the
                // wall behind it, so robot and crate stay.
                g.Right();
                g.Right();
                g.Right();
                Assert.Equal(Cell(2, 4), Robot(g));
                Assert.Equal(new[] { Cell(2, 5) }, Crates(g));

                g = Load(6);
                // The robot stays at (2, 2): it cannot push two crates at once.
                g.Right();
                Assert.Equal(Cell(2, 2), Robot(g));
                Assert.Equal(new[] { Cell(2, 3), Cell(2, 4) }, Crates(g));
                // The first Up steps to row 1, the second bumps a wall; only that one real step is
                // counted.
                g.Up();
                g.Up();
                Assert.Equal(Cell(1, 2), Robot(g));
                Assert.Equal(1, Play.Get<int>(g, "moves"));
            });
        }

        // held, the D-pad moves again after 20 frames
        [Fact]
        public void HoldToRepeat()
        {
            Play.Run(() =>
            {
                Play.Level(1);
                // Right held for 20 frames moves once on the first frame and again once held long
                // enough: two moves take the robot from column 2 to 4.
                for (int i = 0; i < 20; i++) Play.Hold(Keys.Right);
                Play.Hold();
                Assert.Equal(2, Play.Get<int>(Play.Juego, "moves"));
                Assert.Equal(Cell(2, 4), Robot(Play.Juego));
            });
        }

        // the unlocked level goes up with a win, but not past 10 in the trial
        [Fact]
        public void SavedUnlocksTheNextLevelUpTo10InTheTrial()
        {
            Play.Run(() =>
            {
                Game g = new Game();
                g.Level = 3;
                Save.best[0] = "3";
                // Winning level 3 with 3 unlocked unlocks 4.
                g.saved();
                Assert.Equal("4", Save.best[0]);
                g.Level = 10;
                Save.best[0] = "10";
                // In the trial a win on level 10 unlocks nothing further.
                g.saved();
                Assert.Equal("10", Save.best[0]);
                Guide.IsTrialMode = false;
                try
                {
                    g.saved();
                    Assert.Equal("11", Save.best[0]);
                }
                finally
                {
                    // Restored in finally so a failed assertion cannot leave the rest of the tests
                    // out of the trial.
                    Guide.IsTrialMode = true;
                }
            });
        }

        // a best time is replaced only by a faster one: minutes first, then seconds
        [Fact]
        public void BestTimeOnlyFaster()
        {
            Play.Run(() =>
            {
                Game g = new Game();
                g.Level = 4;
                Save.best[4] = "1:30";
                string[] expected = { "1:05", "1:05", "0:59", "0:12" };
                int[,] times = { { 1, 5 }, { 2, 0 }, { 0, 59 }, { 0, 12 } };
                // From 1:30: 1:05 is faster and replaces it; 2:00 is slower and leaves 1:05; 0:59
                // and 0:12 each replace it, the minutes being compared before the seconds.
                for (int i = 0; i < expected.Length; i++)
                {
                    Play.Set(g, "tMinuto", times[i, 0]);
                    Play.Set(g, "tSegundo", times[i, 1]);
                    g.saved();
                    Assert.Equal(expected[i], Save.best[4]);
                }
            });
        }

        /// <summary>
        /// Only static strings are touched here, so no game thread is needed.
        /// </summary>
        [Fact]
        public void SaveStringRoundTrip()
        {
            new Save();
            Save.best[0] = "7";
            Save.best[7] = "2:15";
            // bestToDato writes the array into the dato string and datoToBest reads it back into a
            // fresh Save; level 50, never set, comes back as 99:59.
            Save.bestToDato();
            string dato = Save.dato;
            new Save();
            Save.dato = dato;
            Save.datoToBest();
            Assert.Equal("7", Save.best[0]);
            Assert.Equal("2:15", Save.best[7]);
            Assert.Equal("99:59", Save.best[50]);
        }

        // every row of the level select wraps at both ends, and so do the rows
        [Fact]
        public void LevelSelectWraps()
        {
            Play.Run(() =>
            {
                // With 4 unlocked, the level row wraps between 1 and 4; the others wrap at their
                // skin counts: 26 robots, 9 floors, 9 walls, 2 X marks.
                Save.best[0] = "4";
                PushCrates2D.GAME = "Choose";
                string[] rows = { "chooseLevel", "choosePlayer", "chooseFloor", "chooseWall", "chooseX" };
                int[] last = { 4, 26, 9, 9, 2 };
                for (int r = 0; r < rows.Length; r++)
                {
                    Play.Set(Play.Game, "chooseOption", r + 1);
                    Play.Set(Play.Game, rows[r], 1);
                    Play.Press(Keys.Left);
                    Assert.Equal(last[r], Play.Get<int>(Play.Game, rows[r]));
                    Play.Press(Keys.Right);
                    Assert.Equal(1, Play.Get<int>(Play.Game, rows[r]));
                }
                // The loop leaves the cursor on row 5, so Down wraps to 1 and Up back to 5.
                Play.Press(Keys.Down);
                Assert.Equal(1, Play.Get<int>(Play.Game, "chooseOption"));
                Play.Press(Keys.Up);
                Assert.Equal(5, Play.Get<int>(Play.Game, "chooseOption"));
            });
        }

        // in the pause, X and Y ask first; A confirms (menu, restart), B cancels
        [Fact]
        public void PauseConfirmsAndCancels()
        {
            Play.Run(() =>
            {
                Play.Level(1);
                // One move, so that the restart is seen resetting the counter to 0.
                Play.Moves("L");
                Play.Press(Keys.Enter);
                Play.Press(Keys.X);
                Assert.Equal("Sprites\\PauseX", Play.Tex(Play.Game, "pause"));
                Play.Press(Keys.B);
                Assert.Equal("Sprites\\Pause", Play.Tex(Play.Game, "pause"));
                // Y asks to restart and stays paused until A confirms it.
                Play.Press(Keys.Y);
                Assert.Equal("Sprites\\PauseY", Play.Tex(Play.Game, "pause"));
                Assert.Equal("Pause", PushCrates2D.GAME);
                Play.Press(Keys.A);
                Assert.Equal("Game", PushCrates2D.GAME);
                Assert.Equal(0, Play.Get<int>(Play.Juego, "moves"));
                Play.Press(Keys.Enter);
                Play.Press(Keys.X);
                Play.Press(Keys.A);
                Assert.Equal("menu", PushCrates2D.GAME);
            });
        }

        // the last option asks before quitting; B cancels, A again quits
        [Fact]
        public void MenuExitConfirmsAndCancels()
        {
            Play.Run(() =>
            {
                bool quit = false;
                // The handler records the exit and cancels it, so the program survives for later
                // tests.
                EventHandler<ExitingEventArgs> exiting = (s, e) => { quit = true; e.Cancel = true; };
                Play.Game.Exiting += exiting;
                try
                {
                    PushCrates2D.GAME = "menu";
                    // Down from 5 selects the last option, 6.
                    PushCrates2D.option = 5;
                    Play.Press(Keys.Down);
                    Play.Press(Keys.A);
                    Assert.Equal("Sprites\\62", Play.Tex(Play.Game, "optionMenu"));
                    Play.Press(Keys.B);
                    Assert.Equal("Sprites\\6", Play.Tex(Play.Game, "optionMenu"));
                    Assert.Equal("menu", PushCrates2D.GAME);
                    Assert.False(quit);
                    // A asks again and a second A quits.
                    Play.Press(Keys.A);
                    Play.Press(Keys.A);
                    Assert.True(quit);
                    Play.Press(Keys.B);
                }
                finally
                {
                    Play.Game.Exiting -= exiting;
                }
            });
        }

        // each map: 17x17 of W C X Z R and floor, one robot, 1 to 5 crates and as many X,
        // closed by walls; solved by the game's own moves, and won only by the last push
        [Fact]
        public void EveryLevelIsWellFormedAndSolvable()
        {
            Play.Run(() =>
            {
                int played = 0;
                for (int n = 1; n <= 50; n++)
                {
                    // Each entry of a row is one character, so index a in cells is row a / 17 and
                    // column a % 17: 37 is row 2, column 3.
                    string[][] map = Levels.level(n);
                    Assert.Equal(17, map.Length);
                    Assert.All(map, row => Assert.Equal(17, row.Length));
                    string cells = string.Concat(map.SelectMany(row => row));
                    Assert.Matches("^[WCXZR ]*$", cells);
                    Assert.Single(cells, c => c == 'R');
                    int crates = cells.Count(c => c == 'C' || c == 'Z');
                    Assert.InRange(crates, 1, 5);
                    // Z counts as both a crate and an X, so the crate count must equal the X
                    // count.
                    Assert.Equal(crates, cells.Count(c => c == 'X' || c == 'Z'));
                    int robot = cells.IndexOf('R');
                    // A flood fill from the robot through non-wall cells; every reached cell must
                    // be off the border, so the walls close the map, and the border check comes
                    // before the neighbours are indexed, keeping them in range.
                    HashSet<int> inside = new HashSet<int> { robot };
                    Stack<int> open = new Stack<int>(inside);
                    while (open.Count > 0)
                    {
                        int a = open.Pop();
                        Assert.True(a / 17 > 0 && a / 17 < 16 && a % 17 > 0 && a % 17 < 16, "level " + n + " is open");
                        foreach (int b in new[] { a - 17, a + 17, a - 1, a + 1 })
                            if (cells[b] != 'W' && inside.Add(b)) open.Push(b);
                    }
                    // Every crate and X must be reachable from the robot.
                    Assert.All(Enumerable.Range(0, cells.Length).Where(i => "CXZ".Contains(cells[i])), i => Assert.Contains(i, inside));

                    string moves = Solver.Solve(map);
                    Assert.True(moves != null, "level " + n + " has no solution");
                    Game g = Load(n);
                    foreach (char m in moves.Substring(0, moves.Length - 1)) Move(g, m);
                    // With all but the last move played the level is not won; the last push alone
                    // wins it.
                    g.validacion(PushCrates2D.c);
                    Assert.False(g.gano, "level " + n + " won before the last push");
                    Move(g, moves[moves.Length - 1]);
                    g.validacion(PushCrates2D.c);
                    Assert.True(g.gano, "level " + n + " not won by its solution");
                    // time for the push sounds to end and give back their voices
                    played += moves.Length;
                    // After more than 150 moves, 25 frames let the push cues end so the engine has
                    // voices for the next levels.
                    if (played > 150)
                    {
                        Play.Frames(25);
                        played = 0;
                    }
                }
            });
        }

        // level 50 can be chosen and finished in the full game: it has its best-time slot
        [Fact]
        public void Level50HasItsRecord()
        {
            Play.Run(() =>
            {
                // The full game is needed, since the trial stops at level 10.
                Guide.IsTrialMode = false;
                try
                {
                    Play.TakeControl();
                    Save.best[0] = "50";
                    Save.best[50] = "99:59";
                    PushCrates2D.GAME = "Choose";
                    PushCrates2D.chooseLevel = 49;
                    Play.Set(Play.Game, "chooseOption", 1);
                    // With 50 unlocked, Right from 49 reaches 50 on the level row.
                    Play.Press(Keys.Right);
                    Play.Level(50);
                    Play.Juego.gano = true;
                    // B after the win saves, unlocks 51 and replaces level 50's 99:59, so index 50
                    // of best exists.
                    Play.Press(Keys.B);
                    Assert.Equal("Choose", PushCrates2D.GAME);
                    Assert.Equal(50, PushCrates2D.chooseLevel);
                    Assert.Equal("51", Save.best[0]);
                    Assert.NotEqual("99:59", Save.best[50]);
                }
                finally
                {
                    Guide.IsTrialMode = true;
                }
            });
        }
    }
}
