// One test for each job of the game, through the real PushCrates2D.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace PushCrates2D.Tests
{
    /// <summary>
    /// Drives the whole program through the Play harness, one test per job a player can do. Each
    /// test body runs on the game's own thread inside Play.Run, jumps to a screen by setting the
    /// static PushCrates2D.GAME string, then taps or holds keys that the keyboard-driven pad reads
    /// as buttons, one frame per Hold. Results are read through reflection: state fields, and
    /// textures by the name they were loaded under. All tests share one program instance and its
    /// statics (GAME, option, chooseLevel, Save.best, Guide.IsTrialMode), so each sets the values
    /// it relies on first and restores any culture or trial flag it changes.
    /// </summary>
    public class JobTests
    {
        // Start: 1280x720 window, the splash for more than 3 s of game time, then Press Start blinking
        [Fact]
        public void StartShowsSplashThenBlinkingPressStart()
        {
            // Play.Run starts the program first if none exists; Start measured SplashSeconds with
            // a Stopwatch, from construction until GAME left its first value.
            Play.Run(() =>
            {
                Assert.True(Play.SplashSeconds > 3, "splash " + Play.SplashSeconds + " s");
                Assert.Equal(new Rectangle(0, 0, 1280, 720), PushCrates2D.viewportRect);
                PushCrates2D.GAME = "Press Start";
                HashSet<string> seen = new HashSet<string>();
                // Over 101 frames the blink must show exactly two pairs, each pressStart texture
                // always with the same logo texture; ordering the set makes the check independent
                // of which pair came first.
                for (int i = 0; i < 101; i++)
                {
                    Play.Frames(1);
                    seen.Add(Play.Tex(Play.Game, "pressStart") + " " + Play.Tex(Play.Game, "pushcrates"));
                }
                Assert.Equal(new[] { "Sprites\\PressStart Sprites\\pushcrates2", "Sprites\\PressStartB Sprites\\pushcrates1" }, seen.OrderBy(s => s));
                // The first menu crate must either be alive and rising (smaller Y after two
                // frames) or already rest at Y 10.5; && binds tighter than ||.
                GameObject crate = Play.Get<GameObject[]>(Play.Game, "CratesMenu")[0];
                float y = crate.position.Y;
                Play.Frames(2);
                Assert.True(crate.alive && crate.position.Y < y || crate.position.Y == 10.5f);
            });
        }

        // Take control: Start on the pad, the storage selector, then the main menu
        [Fact]
        public void StartTakesControlAndChoosesStorage()
        {
            Play.Run(() =>
            {
                PushCrates2D.GAME = "Press Start";
                // Cleared so that the storage step is seen to set it again.
                Save.saveOption = false;
                // One held frame of Enter is Start on player one's pad; the game moves to "Save"
                // in that same frame.
                Play.Hold(Keys.Enter);
                Assert.Equal("Save", PushCrates2D.GAME);
                Play.Hold();
                // The storage selector calls back at once with its one device, so the menu follows
                // within a few frames of the release.
                Play.Until(() => PushCrates2D.GAME == "menu");
                Assert.True(Save.saveOption);
                Assert.Equal(PlayerIndex.One, Play.Get<PlayerIndex>(Play.Game, "controlPlayer"));
                // The container folder exists because StorageContainer creates it under the
                // XDG_DATA_HOME that Play points into its own temp folder.
                Assert.True(Directory.Exists(Path.GetDirectoryName(Play.SaveFile)));
            });
        }

        // Main menu: Up/Down cycle six options, A on Play opens the level select, B goes back,
        // and in the trial X asks to sign in
        [Fact]
        public void MainMenu()
        {
            Play.Run(() =>
            {
                PushCrates2D.GAME = "menu";
                PushCrates2D.option = 1;
                // Options run 1 to 6 and wrap: from 2, five Downs go 3, 4, 5, 6, 1; Up from 1
                // gives 6; the last Down brings it back to 1 (Play).
                Play.Press(Keys.Down);
                Assert.Equal(2, PushCrates2D.option);
                Assert.Equal("Sprites\\2", Play.Tex(Play.Game, "optionMenu"));
                Assert.Equal("Sprites\\howToPlayR", Play.Tex(Play.Game, "howToPlay"));
                Assert.Equal("Sprites\\play", Play.Tex(Play.Game, "play"));
                for (int i = 0; i < 5; i++) Play.Press(Keys.Down);
                Assert.Equal(1, PushCrates2D.option);
                Play.Press(Keys.Up);
                Assert.Equal(6, PushCrates2D.option);
                Play.Press(Keys.Down);

                // In the trial X reaches Guide.ShowSignIn, which only writes a line containing
                // "sign-in"; Output captures the console during the press.
                Assert.Contains("sign-in", Play.Output(() => Play.Press(Keys.X)));

                Play.Press(Keys.A);
                Assert.Equal("Choose", PushCrates2D.GAME);
                // GAME is reset so that B is tested from the menu itself, where it goes back to
                // Press Start.
                PushCrates2D.GAME = "menu";
                Play.Press(Keys.B);
                Assert.Equal("Press Start", PushCrates2D.GAME);
            });
        }

        // Level select: pick the level and skins, the mini-map follows; A plays with them; B back
        [Fact]
        public void LevelSelect()
        {
            Play.Run(() =>
            {
                // best[0] is the unlocked level as text, so with "3" the level row can reach 2;
                // best[n] holds level n's best time.
                Save.best[0] = "3";
                Save.best[2] = "1:07";
                PushCrates2D.GAME = "Choose";
                PushCrates2D.chooseLevel = 1;
                // Row 1 of the level select is the level; Right moves chooseLevel from 1 to 2.
                Play.Set(Play.Game, "chooseOption", 1);
                Play.Press(Keys.Right);
                Assert.Equal(2, PushCrates2D.chooseLevel);
                Play.Press(Keys.Down);
                Assert.Equal(Color.DarkGray, Play.Get<Color>(Play.Game, "color2"));
                Assert.Equal(Color.Black, Play.Get<Color>(Play.Game, "color1"));
                // The next robot is choosePlayer % 26 + 1, so numbers run 1 to 26 and 26 wraps to
                // 1; floors below wrap the same way at 9.
                int robot = Play.Get<int>(Play.Game, "choosePlayer") % 26 + 1;
                Play.Press(Keys.Right);
                Assert.Equal("Texturas\\player" + robot, Play.Tex(Play.Game, "cPlayer"));
                Play.Press(Keys.Down);
                int floor = Play.Get<int>(Play.Game, "chooseFloor") % 9 + 1;
                Play.Press(Keys.Right);
                Assert.Equal("Texturas\\floor" + floor, Play.Get<Texturas[]>(Play.Game, "mFloors")[0].model.Name);

                // A starts the chosen level with the chosen robot and floor copied into the Game
                // object held in juego.
                Play.Press(Keys.A);
                Assert.Equal("Game", PushCrates2D.GAME);
                Assert.Equal(2, Play.Juego.Level);
                Assert.Equal("Texturas\\player" + robot, Play.Get<Texturas>(Play.Juego, "player").model.Name);
                Assert.Equal("Texturas\\floor" + floor, Play.Get<Texturas[]>(Play.Juego, "floors")[0].model.Name);
                // GAME goes back to Choose by hand, since A left it in the game.
                PushCrates2D.GAME = "Choose";
                Play.Press(Keys.B);
                Assert.Equal("menu", PushCrates2D.GAME);
            });
        }

        // Play a level: the robot walks and pushes by the arrows, the HUD counts, all crates on X wins
        [Fact]
        public void PlayALevelToTheWin()
        {
            Play.Run(() =>
            {
                // The solver returns a string of U D L R moves for level 1's map.
                string moves = Solver.Solve(Levels.level(1));
                Play.Level(1);
                // 70 frames give the timer exactly one second, not zero and not two.
                Play.Frames(70);
                Assert.Equal(1, Play.Get<int>(Play.Juego, "timeSecond"));
                // Every move but the last leaves the level unwon; the win shows only after one
                // more frame following the final push.
                Play.Moves(moves.Substring(0, moves.Length - 1));
                Assert.False(Play.Juego.gano);
                Play.Moves(moves.Substring(moves.Length - 1));
                Play.Frames(1);
                Assert.True(Play.Juego.gano);
                // The HUD counter equals the solution's length, so each tap counted exactly once.
                Assert.Equal(moves.Length, Play.Get<int>(Play.Juego, "moves"));
                // A crate standing on an X is drawn with the crate2 texture.
                Assert.Equal("Texturas\\crate2", Play.Get<Texturas[]>(Play.Juego, "crates")[0].model.Name);
            });
        }

        // After a win: A next level, B level select, Y replay, X menu, each saving the record
        [Fact]
        public void AfterAWin()
        {
            Play.Run(() =>
            {
                // Control is taken first so that a storage container exists and the save file can
                // be written.
                Play.TakeControl();
                Save.best[0] = "1";
                // 99:59 is the value of a level with no time yet, so any finished time replaces
                // it.
                Save.best[1] = "99:59";
                Play.Level(1);
                Play.Moves(Solver.Solve(Levels.level(1)));
                // A on the win screen saves, unlocks level 2 and starts it; solved this fast,
                // level 1's best time is 0:00.
                Play.Press(Keys.A);
                Assert.Equal(2, Play.Juego.Level);
                Assert.Equal(2, PushCrates2D.chooseLevel);
                Assert.Equal("2", Save.best[0]);
                Assert.Equal("0:00", Save.best[1]);
                // The save file holds one BinaryWriter string: the unlocked level, then best[1],
                // separated by spaces.
                using (BinaryReader saved = new BinaryReader(File.OpenRead(Play.SaveFile)))
                    Assert.StartsWith("2 0:00 ", saved.ReadString());

                // gano is set by hand to reach the win screen on level 2 without solving it; Y
                // replays level 2 and still saves, so the unlocked level becomes 3.
                Play.Juego.gano = true;
                Play.Press(Keys.Y);
                Assert.False(Play.Juego.gano);
                Assert.Equal(2, Play.Juego.Level);
                Assert.Equal("3", Save.best[0]);
                Play.Juego.gano = true;
                Play.Press(Keys.B);
                Assert.Equal("Choose", PushCrates2D.GAME);
                // B left GAME in the level select, so it is put back in the game before testing X.
                PushCrates2D.GAME = "Game";
                Play.Juego.gano = true;
                Play.Press(Keys.X);
                Assert.Equal("menu", PushCrates2D.GAME);
            });
        }

        // Pause: Start pauses, A asks and confirms, B cancels and resumes, Start resumes
        [Fact]
        public void Pause()
        {
            Play.Run(() =>
            {
                Play.Level(1);
                // Start pauses, and Start again resumes.
                Play.Press(Keys.Enter);
                Assert.Equal("Pause", PushCrates2D.GAME);
                Play.Press(Keys.Enter);
                Assert.Equal("Game", PushCrates2D.GAME);
                Play.Press(Keys.Enter);
                // In the pause A first asks: the pause texture becomes its A variant; B cancels
                // the question but stays paused, and a second B resumes.
                Play.Press(Keys.A);
                Assert.Equal("Sprites\\PauseA", Play.Tex(Play.Game, "pause"));
                Play.Press(Keys.B);
                Assert.Equal("Sprites\\Pause", Play.Tex(Play.Game, "pause"));
                Assert.Equal("Pause", PushCrates2D.GAME);
                Play.Press(Keys.B);
                Assert.Equal("Game", PushCrates2D.GAME);
                Play.Press(Keys.Enter);
                // Two A's ask and then confirm, ending in the level select with the plain pause
                // texture restored for the next pause.
                Play.Press(Keys.A);
                Play.Press(Keys.A);
                Assert.Equal("Choose", PushCrates2D.GAME);
                Assert.Equal("Sprites\\Pause", Play.Tex(Play.Game, "pause"));
            });
        }

        // Buy screen: the trial ends after level 10; A asks to sign in (nobody is), B the menu
        [Fact]
        public void BuyScreenAfterLevel10InTheTrial()
        {
            Play.Run(() =>
            {
                // The trial flag starts true; every test that clears it sets it back.
                Assert.True(Guide.IsTrialMode);
                Play.Level(10);
                Play.Juego.gano = true;
                // After a win on level 10, A opens the buy screen instead of level 11, and the
                // level stays 10.
                Play.Press(Keys.A);
                Assert.Equal("trial", PushCrates2D.GAME);
                Assert.Equal(10, Play.Juego.Level);
                // A on the buy screen calls the sign-in, which only prints, then returns to the
                // menu.
                Assert.Contains("sign-in", Play.Output(() => Play.Press(Keys.A)));
                Assert.Equal("menu", PushCrates2D.GAME);
                PushCrates2D.GAME = "trial";
                Play.Press(Keys.B);
                Assert.Equal("menu", PushCrates2D.GAME);
            });
        }

        // Music player: with the left trigger held, A play/pause, Y/X next/previous, C the song,
        // LB/RB the volume, B stop, then A plays again; the music panel shows while the trigger is held
        [Fact]
        public void MusicPlayer()
        {
            Play.Run(() =>
            {
                PushCrates2D.GAME = "menu";
                // Music starts paused, which is what the first A must turn into Playing.
                Assert.Equal(MediaState.Paused, MediaPlayer.State);
                // Z is the left trigger; holding it shows the music panel, whose texture is a
                // static field of PushCrates2D.
                Play.Hold(Keys.Z);
                Assert.True(Play.Get<bool>(Play.Game, "showPanel"));
                Assert.Equal("Sprites\\MusicPanel", Play.Tex(typeof(PushCrates2D), "MusicPanel"));
                Play.Hold(Keys.Z, Keys.A);
                // Each button frame is followed by a frame with Z alone, releasing the button
                // while the trigger stays held, so the next press of the same button is new.
                Play.Hold(Keys.Z);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                // While music plays the panel shows its pause texture.
                Assert.Equal("Sprites\\MusicPanelPause", Play.Tex(typeof(PushCrates2D), "MusicPanel"));
                Play.Hold(Keys.Z, Keys.A);
                Play.Hold(Keys.Z);
                Assert.Equal(MediaState.Paused, MediaPlayer.State);
                // Y skips to the next song and leaves it playing.
                Play.Hold(Keys.Z, Keys.Y);
                Play.Hold(Keys.Z);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Play.Hold(Keys.Z, Keys.C);
                Play.Hold(Keys.Z);
                Assert.True(Play.Get<bool>(Play.Game, "showSongInfo"));
                // The song text comes from the .ogg files Play copied into its own Music folder.
                Assert.StartsWith("Song ", Musica.ShowSong());
                Play.Hold(Keys.Z, Keys.E);
                Play.Hold(Keys.Z);
                // E raises the volume by 5 and Q lowers it by 5: 30 after E, 25 after Q;
                // MediaPlayer.Volume is Volume / 100, so 30 gives 0.30.
                Assert.Equal(30, Play.Get<int>(Play.Game, "Volume"));
                Assert.Equal(0.30f, MediaPlayer.Volume, 3);
                Play.Hold(Keys.Z, Keys.Q);
                Play.Hold(Keys.Z, Keys.B);
                Assert.Equal(25, Play.Get<int>(Play.Game, "Volume"));
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                // A after the stop plays the music again
                Play.Hold(Keys.Z, Keys.A);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                // Releasing the trigger hides the panel and leaves the screen where it was.
                Play.Hold();
                Assert.False(Play.Get<bool>(Play.Game, "showPanel"));
                Assert.Equal("menu", PushCrates2D.GAME);
            });
        }

        // Sound effects: the cues A, B, Move, Box1/2/3 play from the sound bank as the code plays them
        [Fact]
        public void SoundEffects()
        {
            Play.Run(() =>
            {
                PushCrates2D.GAME = "menu";
                PushCrates2D.option = 1;
                // option is reset before A so that A acts on option 1, as after Down it would not.
                Assert.Contains("Move", Cues(Keys.Down));
                PushCrates2D.option = 1;
                Assert.Contains("A", Cues(Keys.A));
                Assert.Contains("B", Cues(Keys.B));
                // Level 6 has two crates side by side, so its moves reach the Box2 and Box3 cues.
                Play.Level(6);
                Assert.Contains("Box2", Cues(Keys.Right));
                Play.Moves("DR");
                Assert.Contains("Box3", Cues(Keys.Up));
                // SoundBox(1) plays Box1 directly; Cues() with no keys runs no frame and reads the
                // engine as it is.
                Musica.SoundBox(1);
                Assert.Contains("Box1", Cues());
                // the audio engine is updated each frame: finished cues leave it
                Play.Frames(40);
                Assert.Empty(Cues());
            });
        }

        // the cues the audio engine is playing, after a frame with the keys down (then up)
        static IEnumerable<string> Cues(params Keys[] down)
        {
            // Holds the keys for one frame, reads MonoGame's internal active-cue list through
            // Musica's static sound bank and its engine, and only then releases the keys with a
            // second frame, so the list is the one from the keys-down frame.
            if (down.Length > 0) Play.Hold(down);
            SoundBank bank = Play.Get<SoundBank>(typeof(Musica), "soundBank");
            AudioEngine engine = Play.Get<AudioEngine>(bank, "_audioengine");
            List<string> cues = Play.Get<List<Cue>>(engine, "ActiveCues").Select(c => c.Name).ToList();
            if (down.Length > 0) Play.Hold();
            return cues;
        }

        // Save and load: best times and unlocked level in GameData.sav, read back at the next start
        [Fact]
        public void SaveThenLoadAtTheNextStart()
        {
            Play.Run(() =>
            {
                // Control is taken so the save file has a container; SaveGameData writes best[0]
                // and best[5] to it.
                Play.TakeControl();
                Save.best[0] = "6";
                Save.best[5] = "1:23";
                Save.SaveGameData();
                // Play.Start disposes the running program and builds a new one, as a fresh start
                // would.
                Play.Start("en-US");
                // Before control is taken the new program still has the default 99:59; the saved
                // data is loaded only when the storage is chosen.
                Assert.Equal("99:59", Save.best[5]);
                Play.TakeControl();
                Assert.Equal("6", Save.best[0]);
                Assert.Equal("1:23", Save.best[5]);
            });
        }

        // Unplugged pad: the reconnect overlay animates, but not on Press Start
        [Fact]
        public void UnpluggedPadShowsReconnect()
        {
            Play.Run(() =>
            {
                PushCrates2D.GAME = "menu";
                List<string> frames = new List<string>();
                // With Backspace held the pad reports a default, disconnected state; over 45
                // frames the reconnect overlay cycles through textures ending in 1 to 4, and only
                // these.
                for (int i = 0; i < 45; i++)
                {
                    Play.Hold(Keys.Back);
                    frames.Add(Play.Tex(typeof(PushCrates2D), "disconnect"));
                }
                Assert.Equal(new[] { "1", "2", "3", "4" }, frames.Distinct().Select(n => n.Substring(n.Length - 1)).OrderBy(n => n));
                Assert.False(Play.Get<GamePadState>(Play.Game, "previousGamePadState").IsConnected);
                PushCrates2D.GAME = "Press Start";
                // On Press Start the overlay's frame counter must not advance while the pad is
                // unplugged.
                int count = Play.Get<int>(Play.Game, "disconectInt");
                Play.Hold(Keys.Back);
                Assert.Equal(count, Play.Get<int>(Play.Game, "disconectInt"));
                // Releasing Backspace reconnects the pad for later tests.
                Play.Hold();
            });
        }

        // Spanish: with a Spanish culture, the S* sprites and the Spanish HUD
        [Fact]
        public void Spanish()
        {
            Play.Run(() =>
            {
                try
                {
                    // A Spanish culture on the game's thread, read at construction, selects the
                    // S-prefixed sprites.
                    Play.Start("es-ES");
                    Assert.StartsWith("Sprites\\PulseStart", Play.Tex(Play.Game, "pressStart"));
                    Play.TakeControl();
                    Assert.Equal("Sprites\\SplayR", Play.Tex(Play.Game, "play"));
                    PushCrates2D.option = 1;
                    Play.Press(Keys.Down);
                    Assert.Equal("Sprites\\S2", Play.Tex(Play.Game, "optionMenu"));
                    Assert.Equal("Sprites\\ShowToPlayR", Play.Tex(Play.Game, "howToPlay"));
                    Play.Level(1);
                    Assert.True(Play.Get<bool>(Play.Juego, "Spanish"));
                    Play.Press(Keys.Enter);
                    Play.Press(Keys.X);
                    Assert.Equal("Sprites\\SPauseX", Play.Tex(Play.Game, "pause"));
                }
                finally
                {
                    // The program is restarted in en-US so that later tests see the English
                    // textures.
                    Play.Start("en-US");
                }
            });
        }
    }
}
