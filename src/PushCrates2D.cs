/*----------------------------CLASE----------------------------*/
/*----------------------- PushCrate2D ---------------------------*/
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion
namespace PushCrates2D
{
    // Constructor y propiedades de la clase
    /// aqui se inicializa la mayoria de variables, objetos y demas, ademas de cargar todo lo estatico del juego
    public class PushCrates2D : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Full-screen rectangle taken from the device viewport in LoadContent. Every
        /// screen-relative position in Draw is derived from its width and height, so it must be set
        /// before the first Draw. If the 1280×720 request is granted, Width / 4 + 100 places the
        /// press-start and pause sprites at x = 420.
        /// </summary>
        public static Rectangle viewportRect;
        /// <summary>
        /// State key compared by string equality in both Update and Draw. The values used here are
        /// the initial splash value, "Press Start", "Save", "menu", "Choose", "Game", "Pause" and
        /// "trial". The comparisons are case-sensitive, so "menu" and "trial" must stay lower case
        /// while the others are capitalised. The field is public and static, so other classes can
        /// read or switch the current screen.
        /// </summary>
        public static string GAME= "QuanoTor";
        /// <summary>
        /// Highlighted main-menu entry, kept in 1..6 by selectNext and selectPrev. Entry 1 opens
        /// level selection and entry 6 is the exit entry that needs a second A to confirm. sprite()
        /// builds the optionMenu texture name from this number.
        /// </summary>
        public static int option = 1;

        /// <summary>
        /// Static alias of this game's ContentManager, assigned in the constructor. The pause
        /// menu's restart passes it to juego.cargarLevel instead of Content.
        /// </summary>
        public static ContentManager c;
        /// <summary>
        /// Level shown on the selection screen, kept between 1 and the number parsed from
        /// Save.best[0]. Draw also uses it directly as an index into Save.best for the best-time
        /// text.
        /// </summary>
        public static int chooseLevel = 1;
 
        /// <summary>
        /// Set once in the constructor from the current culture. It selects the S-prefixed Spanish
        /// sprite sets and the Spanish labels everywhere they are chosen.
        /// </summary>
        public bool Spanish = false;

        public PushCrates2D()
        {
            graphics = new GraphicsDeviceManager(this);
            // Content is aliased into the static c right after its root is set, so anything
            // reading PushCrates2D.c sees the same manager and root directory.
            Content.RootDirectory = "Content";
            c = Content;

            // The Guide and Gamer.SignedInGamers calls used for trial mode, marketplace and
            // sign-in prompts rely on this gamer services component being registered.
            Components.Add(new GamerServicesComponent(this));
            // Requests a 1280×720 back buffer. Many positions in Draw are absolute pixels, such as
            // the menu column at x = 150 and the preview grid at x = 550, so they do not move if
            // this size changes.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // Matches any culture whose English name starts with "Spanish", for example "Spanish
            // (Mexico)", so every Spanish variant gets the Spanish assets. All other cultures fall
            // back to English.
            if (System.Globalization.CultureInfo.CurrentCulture.EnglishName.StartsWith("Spanish")) Spanish = true;
            // The music object is created and initialised here, before LoadContent calls its
            // musicLoad. Update then calls musicUpdate on it every frame.
            sonido = new Musica();
            sonido.MusicInit();
            // Built here but only driven while GAME is "Save", where saveUpdate is called with the
            // controlling pad's index.
            save = new Save();
        }

        protected override void Initialize()
		{
            // juego holds the playable level, and the Choose, Game and Pause branches of Update
            // call into it, so it must exist before the first Update. It is created before
            // base.Initialize, which in XNA goes on to call LoadContent.
            juego = new Game();
            // Splash image drawn across the whole viewport while GAME still holds its initial
            // value.
            QuanoTor = Content.Load<Texture2D>(@"Sprites\QuanoTorGames");
            base.Initialize();
		}

        // carga de contenido estatico y de usar los load solo cuando se utiliza en el juego
		// evita el lag
		protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            
			// Uses the actual device viewport rather than the requested back-buffer size, so
			// layout follows whatever size the device ended up with.
			viewportRect = new Rectangle(0, 0,
                graphics.GraphicsDevice.Viewport.Width,
                graphics.GraphicsDevice.Viewport.Height);

			// The camera sits at (0, 0, 21) looking at the origin with Y up, with a 45° field of
			// view and clip planes at 1 and 10000. At z = 0 the visible half-height is 21 × tan
			// 22.5° ≈ 8.7 units. Crates that MovedCrates spawns at Y = 10.5 therefore enter from
			// just above the top edge and leave the screen before they are retired below -10.5.
			cameraViewMatrix = Matrix.CreateLookAt(cameraPosition, cameraLookAt, Vector3.Up);
			cameraProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45f),graphics.GraphicsDevice.Viewport.AspectRatio, 1, 10000);

			// Ten background crates. ContentManager caches by asset name, so all of them reference
			// one Crate model. Scale 1 feeds the world matrix in DrawGameObject, and positions and
			// velocities are assigned by MovedCrates whenever a crate is not alive.
			for (int i = 0; i < 10; i++)
			{
                CratesMenu[i] = new GameObject();
                CratesMenu[i].model = Content.Load<Model>(@"Objects3D\Crate");
                CratesMenu[i].scale = 1f;
			}

            // te ahorras tiempo en cada carga de fuente inicializar una variable
            // para numero de fuentes se ahorra mucho tiempo
			font1 = Content.Load<SpriteFont>(@"Fonts\gamefont");
			font2 = Content.Load<SpriteFont>(@"Fonts\menufont");
			font3 = Content.Load<SpriteFont>(@"Fonts\arial");
			font4 = Content.Load<SpriteFont>(@"Fonts\UiFont");
			font5 = Content.Load<SpriteFont>(@"Fonts\HUDFont");
			// xButton and win are later handed to juego.Draw. MusicPanel is replaced every update
			// according to MediaPlayer.State.
			xButton = Content.Load<Texture2D>(@"Sprites\Xbutton");
			MusicPanel = Content.Load<Texture2D>(@"Sprites\MusicPanel");
			font6 = Content.Load<SpriteFont>(@"Fonts\Small");
			font7 = Content.Load<SpriteFont>(@"Fonts\SmallArial");
			font8 = Content.Load<SpriteFont>(@"Fonts\SpriteFont");
			font9 = Content.Load<SpriteFont>(@"Fonts\TahomaFont");
            borde = Content.Load<Texture2D>(@"Sprites\borde");
            // Initial frames only. Update swaps pushcrates and disconnect between numbered
            // variants to animate them.
            pushcrates = Content.Load<Texture2D>(@"Sprites\pushcrates1");
            disconnect = Content.Load<Texture2D>(@"Sprites\disconnect1");

            // carga de las imagenes y de las variables
            // cambios en la carga de sprites segun el idioma
			if (Spanish)
			{
                // pressStart gets the same asset in both languages here, but the press-start
                // branch of Update reloads it by language on its first frame.
                pressStart = Content.Load<Texture2D>(@"Sprites\PulseStart");
                play = Content.Load<Texture2D>(@"Sprites\SplayR");
                howToPlay = Content.Load<Texture2D>(@"Sprites\ShowToPlay");
                controls = Content.Load<Texture2D>(@"Sprites\Scontrols");
                music = Content.Load<Texture2D>(@"Sprites\Smusic");
                credits = Content.Load<Texture2D>(@"Sprites\Scredits");
                backToArcade = Content.Load<Texture2D>(@"Sprites\SbackToArcade");
                // optionMenu "S1" or "1" and the highlighted "R" play sprite match option's
                // initial value of 1. This is the same set sprite() would load for option 1.
                optionMenu = Content.Load<Texture2D>(@"Sprites\S1");
                pause = Content.Load<Texture2D>(@"Sprites\SPause");
                win = Content.Load<Texture2D>(@"Sprites\SWin");
                unlock = Content.Load<Texture2D>(@"Sprites\SUnlock");
                compra = Content.Load<Texture2D>(@"Sprites\Sbuy");

			}
			else
			{
                pressStart = Content.Load<Texture2D>(@"Sprites\PulseStart");
                play = Content.Load<Texture2D>(@"Sprites\playR");
                howToPlay = Content.Load<Texture2D>(@"Sprites\howToPlay");
                controls = Content.Load<Texture2D>(@"Sprites\controls");
                music = Content.Load<Texture2D>(@"Sprites\music");
                credits = Content.Load<Texture2D>(@"Sprites\credits");
                backToArcade = Content.Load<Texture2D>(@"Sprites\backToArcade");
                optionMenu = Content.Load<Texture2D>(@"Sprites\1");
                pause = Content.Load<Texture2D>(@"Sprites\Pause");
                win = Content.Load<Texture2D>(@"Sprites\Win");
                unlock = Content.Load<Texture2D>(@"Sprites\Unlock");
                compra = Content.Load<Texture2D>(@"Sprites\buy");
			}
            // sustitulloM llama a los achivos dependiendo de la opcion elejida
			cWall = Content.Load<Texture2D>(@"Texturas\wall" + chooseWall);
            // Preview textures are named by index. All choose values start at 1, so this loads
            // wall1, floor1, player1 and x1. The Choose screen reloads each one whenever its index
            // changes.
            cFloor = Content.Load<Texture2D>(@"Texturas\floor" + chooseFloor);
            cPlayer = Content.Load<Texture2D>(@"Texturas\player" + choosePlayer);
            cX = Content.Load<Texture2D>(@"Texturas\x" + chooseX);

            //se khace questa inicialization
            color1 = color2 = color3 = color4 = color5 = Color.DarkGray;
            // Menu-row colours start DarkGray. Each update outside the menu state they are reset
            // to black, with only the chosen row in DarkGray.
            sonido.musicLoad();
		}
        
        protected override void UnloadContent()
        {
        }

        // logica de actualizacion segun el estado del juego
        protected override void Update(GameTime gameTime)
        {
            // Reads only the controlling pad, which stays PlayerIndex.One until ControlSelect
            // picks the player who pressed Start. Every press test below compares this state
            // against previousGamePadState from the prior update, so a held button fires only
            // once.
            GamePadState padState = GamePad.GetState(controlPlayer);

            /*-----------------------------GAME PRESS START--------------------------------*/
            if(GAME == "QuanoTor" && gameTime.TotalGameTime.Seconds > 3)
            { 
                // TimeSpan.Seconds is the seconds component (0–59), not the total. The splash
                // gives way to "Press Start" on the first update once game time reaches 4 seconds.
                GAME = "Press Start";
            }

            // The disconnect overlay is animated only after a controlling pad has been picked. The
            // "Save" and "Press Start" screens are excluded.
            if (!padState.IsConnected && GAME != "Save" && GAME != "Press Start")
            {
                // Frame counter that runs only while the pad is disconnected. Values 2–11 load
                // frame 1, 12–21 frame 2, 22–31 frame 3 and 32–42 frame 4; at 42 it drops back to
                // 1, so each frame lasts about ten updates. It is not reset on reconnection, so
                // the animation resumes where it stopped.
                disconectInt++;
                if (disconectInt > 1) disconnect = Content.Load<Texture2D>(@"Sprites\disconnect1");
                if (disconectInt > 11) disconnect = Content.Load<Texture2D>(@"Sprites\disconnect2");
                if (disconectInt > 21) disconnect = Content.Load<Texture2D>(@"Sprites\disconnect3");
                if (disconectInt > 31) disconnect = Content.Load<Texture2D>(@"Sprites\disconnect4");
                if (disconectInt > 41) disconectInt = 1;
            }

            // While GAME is "Save", all music and menu input below is skipped. saveUpdate only
            // runs on updates where the seconds component of game time is above 3.
            if (GAME == "Save")
            {
                if(gameTime.TotalGameTime.Seconds > 3)
				{save.saveUpdate(controlPlayer);
                // When Save.saveOption is set, the level count is read from Save.best[0] into
                // Game.TopLevel. Int32.Parse throws if that entry is not an integer string.
                if (Save.saveOption)
                { 
                    Game.TopLevel = Int32.Parse(Save.best[0]);
                }
				}
                
            }
			else
			{
				// con el gatillo izquierdo apretado los botones controlan la musica
                if (padState.Triggers.Left == 1f) // si apreta el gatillo izquierdo
                {
                    // With the left trigger fully down, the face buttons become music controls: A
                    // plays, B stops, X goes to the previous song and Y to the next. Each one
                    // fires on the press edge only.
                    if (padState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    {
                        sonido.musicPlay();
                    }
                    if (padState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                    {
                        sonido.musicStop();
                    }
                    if (padState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                    {
                        sonido.musicPrevious();
                    }
                    if (padState.Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y == ButtonState.Released)
                    {
                        sonido.musicNext();
                    }
                    // The right trigger toggles the song-info text when it first reaches full
                    // travel, so holding it does not flicker the text on and off.
                    if (padState.Triggers.Right == 1f && previousGamePadState.Triggers.Right != 1f)
                    {
                        if (showSongInfo) showSongInfo = false;
                        else showSongInfo = true;
                        Musica.SoundA();
                    }
                    // Shoulders step the displayed Volume by 5 on a 0–100 scale, together with a
                    // 0.05 step on MediaPlayer.Volume. The guards at 0 and 100 keep the integer in
                    // range: starting from 25, five LeftShoulder presses reach 0 and later presses
                    // do nothing.
                    if (padState.Buttons.LeftShoulder == ButtonState.Pressed && previousGamePadState.Buttons.LeftShoulder == ButtonState.Released
                        && Volume != 0)
                    {
                        MediaPlayer.Volume -= 0.05f;
                        Volume -= 5;
                        Musica.SoundA();
                    }
                    if (padState.Buttons.RightShoulder == ButtonState.Pressed && previousGamePadState.Buttons.RightShoulder == ButtonState.Released
                        && Volume != 100)
                    {
                        MediaPlayer.Volume += 0.05f;
                        Volume += 5;
                        Musica.SoundA();
                    }
                    // Recomputed every update from the trigger, so the music panel in Draw is
                    // visible only while the left trigger is held fully down.
                    showPanel = true;
                }
                else showPanel = false; 


				// Chooses the panel image every update from MediaPlayer.State. Any state other
				// than Paused loads the MusicPanelPause image, and Paused loads MusicPanel.
				if (MediaPlayer.State != MediaState.Paused) MusicPanel = Content.Load<Texture2D>(@"Sprites\MusicPanelPause");
				else MusicPanel = Content.Load<Texture2D>(@"Sprites\MusicPanel");

                
                // The test < 1f is the exact complement of == 1f above. Screen input and the music
                // controls therefore never run in the same update.
                if (padState.Triggers.Left < 1f) // si no apreta el gatillo izquierdo
                {
                    /*-----------------------GAME PRESS START-------------------------------*/
                    if (GAME == "Press Start")
                    {
                        //aqui es donde sucede el press start realmente
                        ControlSelect();
                        // ControlSelect runs first and may already have switched GAME to "Save".
                        // The blinking below still runs for this one update.
                        if (Spanish)
                        {
                            if (pressStartint < 50) pressStart = Content.Load<Texture2D>(@"Sprites\PulseStartB");
                            else pressStart = Content.Load<Texture2D>(@"Sprites\PulseStart");
                        }
                        else
                        {
                            if (pressStartint < 50) pressStart = Content.Load<Texture2D>(@"Sprites\PressStartB");
                            else pressStart = Content.Load<Texture2D>(@"Sprites\PressStart");
                        }
                        
                        if (pressStartint < 50) pushcrates = Content.Load<Texture2D>(@"Sprites\pushcrates1");
                        else pushcrates = Content.Load<Texture2D>(@"Sprites\pushcrates2");
                        // The counter is tested at values 0–100 and then reset. Values 0–49 show
                        // the B frames and 50–100 the other frames, giving a 101-update blink
                        // cycle. The menu logo below shares the same counter.
                        pressStartint++;
                        if (pressStartint > 100) pressStartint = 0;
                    }


					/*-------------------------------------------------------------------------------*/
                    /*--------------------------------GAME MENU--------------------------------------*/
					/*-------------------------------------------------------------------------------*/
					/*----------------------Logica del game menu-------------------------------------*/
					// se verifica que game sea menu
					// explciacion de funcionalidad
					// -si se presiona a en exit en el menu y exit es falso se cambia a true
					// y cambia la selecccion en sprte
                    if (GAME == "menu")
                    {
                        // The logo keeps blinking on the menu using the same pressStartint cycle
                        // as the press-start screen.
                        if (pressStartint < 50) pushcrates = Content.Load<Texture2D>(@"Sprites\pushcrates1");
                        else pushcrates = Content.Load<Texture2D>(@"Sprites\pushcrates2");
                        pressStartint++;
                        if (pressStartint > 100) pressStartint = 0;

                        // Menu navigation fires on a D-pad press edge, or when the stick first
                        // reaches exactly full deflection (Y of 1 or -1). Partial tilts do not
                        // move the cursor here, unlike the 0.8 threshold used on the Choose
                        // screen.
                        if (((padState.DPad.Up == ButtonState.Pressed
                            && previousGamePadState.DPad.Up == ButtonState.Released)
                            || (padState.ThumbSticks.Left.Y == 1f && previousGamePadState.ThumbSticks.Left.Y < 1f))
                            )selectPrev(); // tocar flecha arriba
                        if (((padState.DPad.Down == ButtonState.Pressed
                            && previousGamePadState.DPad.Down == ButtonState.Released)
                            || (padState.ThumbSticks.Left.Y == -1f && previousGamePadState.ThumbSticks.Left.Y > -1f))
                            ) selectNext(); // tocar flecha abajo

                        if (padState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) // si apreta A
                        {
                            // exit is tested before option 6 sets it. The first A on the exit
                            // entry only arms the confirmation sprite, and a second A calls Exit.
                            if (exit)
                            {
                                Exit();
                            }
                            if (option == 6) // exit
                            {
                                if (Spanish) optionMenu = Content.Load<Texture2D>("Sprites\\S62");
                                else optionMenu = Content.Load<Texture2D>("Sprites\\62");
                                exit = true;
                                Musica.SoundA();
                            }
                            // Only entries 1 and 6 react to A. Entries 2–5 change only which
                            // sprite is highlighted.
                            if (option == 1) // choose
                            {
                                GAME = "Choose";
                                Musica.SoundA();
                            }	 // fin tocar opciones del menu
                        }
                        // B first cancels an armed exit confirmation and restores the normal exit
                        // sprite. Without an armed exit, B returns to the press-start screen.
                        if (padState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released) // se toca B
                        {
                            if (option == 6 && exit)
                            {
                                if (Spanish) optionMenu = Content.Load<Texture2D>("Sprites\\S6");
                                else optionMenu = Content.Load<Texture2D>("Sprites\\6");
                                exit = false;
                                Musica.SoundB();
                            }
                            else
                            {
                                GAME = "Press Start";
                            }

                        }
                        // tocar exit
                        if (option != 6)
                        {
                            // Runs at the end of every menu update, so the armed exit is dropped
                            // as soon as the cursor sits on another entry.
                            exit = false;
                        }
                        // In trial mode, X opens the marketplace for the signed-in controlling
                        // player, or shows a one-player online sign-in prompt if none is signed in
                        // and the Guide is not already visible. The empty catch discards any
                        // exception from these Guide calls.
                        if (Guide.IsTrialMode)
                        {
                            if (padState.Buttons.X == ButtonState.Pressed
                          && previousGamePadState.Buttons.X == ButtonState.Released)
                            {
                                try
                                {
                                    // check the game is licensed to the controlling player
                                    if (Gamer.SignedInGamers[controlPlayer] != null)
                                    {
                                        Guide.ShowMarketplace(controlPlayer);
                                    }
                                    else // no signed in gamer for this controller
                                    {
                                        // show sign-in prompt (if there isn't one already visible)
                                        if (!Guide.IsVisible)
                                            Guide.ShowSignIn(1, true); // one signed-in gamer, online only
                                    }
                                }
                                catch { }
                            }
                        }
                    }
					/*-------------------------------------------------------------------------------*/
                    /*--------------------------------GAME CHOOSE------------------------------------*/
					/*-------------------------------------------------------------------------------*/
					/*----------------------Logica del game choose-----------------------------------*/
					// de nuevo se configuran las variables de seleccion en sprite
					// fin configuracion de sprites
					// -se verifica que se haya oprimido alguna tecla y si es A se cargal el juego,
					// la opion segun sea elejida
					// -si se presiona b se cambia a GAMEMENU para indicar que el jugador quiere retornar
					// fin funcionalidad
					// -se verifica si se preciona UP 0 DOWN para indicar cambio de opcion al jugador en cuestion
					// -se resta a choose option(variable que indica cula opcion se escogera al iniciar el juego en cuestion)
					// si choose option llego a 0 entonses se coloca en 5 giro a 360 grados
                    else
                    {
                        // This test sits in the else of the menu check. The Choose handling runs
                        // only here, but the colour reset and miniMap after it run on every update
                        // whose state is not "menu".
                        if(GAME == "Choose")
                        {
                            // Configuración del Sprite Seleccion
                            if (padState.Buttons.B == ButtonState.Pressed
                             && previousGamePadState.Buttons.B == ButtonState.Released) // se toca B
                            {
                                GAME = "menu";
                                Musica.SoundB();
                            }

                            if (padState.Buttons.A == ButtonState.Pressed
                           && previousGamePadState.Buttons.A == ButtonState.Released) // se toca A
                            {
                                // All five selections are copied into juego before cargarLevel, so
                                // the level loads with them. chooseOption is reset so the screen
                                // reopens on the Level row.
                                juego.Level = chooseLevel;
                                juego.selectPlayer = choosePlayer;
                                juego.selectFloor = chooseFloor;
                                juego.selectWall = chooseWall;
                                juego.selectX = chooseX;
                                chooseOption = 1;

                                // Once GAME becomes "Game", the Game block further down runs in
                                // this same update.
                                juego.cargarLevel(Content);

                                GAME = "Game";
                                Musica.SoundA();
                            }

                            // Rows 1–5 are Level, Robot, Floor, Wall and X, and they wrap: up from
                            // 1 gives 5 and down from 5 gives 1. The stick counts only when it
                            // crosses 0.8 in either direction, not while it is held past it.
                            if ((padState.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                                || (padState.ThumbSticks.Left.Y >= .8 && previousGamePadState.ThumbSticks.Left.Y < .8))
                            {
                                chooseOption--;
                                if (chooseOption == 0) chooseOption = 5;
                                Musica.SoundMove();
                            }
                            if ((padState.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released)
                                || (padState.ThumbSticks.Left.Y <= -.8 && previousGamePadState.ThumbSticks.Left.Y > -.8))
                            {
                                chooseOption++;
                                if (chooseOption == 6)chooseOption=1;
                                Musica.SoundMove();
                            }

                            if ((padState.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released)
                                || (padState.ThumbSticks.Left.X >= .8 && previousGamePadState.ThumbSticks.Left.X < .8))
                            {
                                // Right on the Level row cycles through 1..N, where N =
                                // Int32.Parse(Save.best[0]). With N = 5, level 5 becomes 6, which
                                // equals N + 1, and wraps to 1.
                                if (chooseOption == 1)
                                {
                                    chooseLevel++;
                                    if (chooseLevel == Int32.Parse(Save.best[0]) + 1) chooseLevel = 1;
                                   
                                }

                                // Robot skins cycle 1–26, floors and walls 1–9 and X textures 1–2.
                                // Each step reloads the preview by name; for example choosePlayer
                                // 26 → 27 wraps to 1 and loads Texturas\player1.
                                if (chooseOption == 2)
                                {
                                    choosePlayer++;
                                    if (choosePlayer == 27) choosePlayer = 1;
                                    cPlayer = Content.Load<Texture2D>(@"Texturas\player" + choosePlayer);
                                }

                                if (chooseOption == 3)
                                {
                                    chooseFloor++;
                                    if (chooseFloor == 10) chooseFloor = 1;
                                    cFloor = Content.Load<Texture2D>(@"Texturas\floor" + chooseFloor);
                                }

                                if (chooseOption == 4)
                                {
                                    chooseWall++;
                                    if (chooseWall == 10) chooseWall = 1;
                                    cWall = Content.Load<Texture2D>(@"Texturas\wall" + chooseWall);
                                }

                                if (chooseOption == 5)
                                {
                                    chooseX++;
                                    if (chooseX == 3) chooseX = 1;
                                    cX = Content.Load<Texture2D>(@"Texturas\x" + chooseX);
                                }


                                // The move sound plays on every Right press, including on the
                                // Level row, which loads no texture.
                                Musica.SoundMove();
                            }


                            if ((padState.DPad.Left == ButtonState.Pressed
                        && previousGamePadState.DPad.Left == ButtonState.Released) 
                        || (padState.ThumbSticks.Left.X <= -.8 && previousGamePadState.ThumbSticks.Left.X > -.8))
                            {
                                // Left mirrors Right on the Level row: level 1 → 0 wraps to N, for
                                // example 5 when Save.best[0] is "5".
                                if (chooseOption == 1)
                                {
                                    chooseLevel--;
                                    if (chooseLevel == 0) chooseLevel = Int32.Parse(Save.best[0]);
                                    
                                }


                                if (chooseOption == 2)
                                {
                                    choosePlayer--;
                                    // The lower bounds wrap to the top values: player 1 → 26,
                                    // floor and wall 1 → 9, X 1 → 2.
                                    if (choosePlayer == 0) choosePlayer = 26;
                                    cPlayer = Content.Load<Texture2D>(@"Texturas\player" + choosePlayer);
                                }

                                if (chooseOption == 3)
                                {
                                    chooseFloor--;
                                    if (chooseFloor == 0) chooseFloor = 9;
                                    cFloor = Content.Load<Texture2D>(@"Texturas\floor" + chooseFloor);
                                }

                                if (chooseOption == 4)
                                {
                                    chooseWall--;
                                    if (chooseWall == 0) chooseWall = 9;
                                    cWall = Content.Load<Texture2D>(@"Texturas\wall" + chooseWall);
                                }

                                if (chooseOption == 5)
                                {
                                    chooseX--;
                                    if (chooseX == 0) chooseX = 2;
                                    cX = Content.Load<Texture2D>(@"Texturas\x" + chooseX);
                                }

                                Musica.SoundMove();
                            }
                        }

                        // se configuras las variables sprites segun quien sea elejido por el jugador
                        color1 = color2 = color3 = color4 = color5 = Color.Black;
                        // Exactly one row is drawn DarkGray and the rest black, matching
                        // chooseOption.
                        if (chooseOption == 1) color1 =Color.DarkGray;
                        if (chooseOption == 2) color2 = Color.DarkGray;
                        if (chooseOption == 3) color3 = Color.DarkGray;
                        if (chooseOption == 4) color4 = Color.DarkGray;
                        if (chooseOption == 5) color5 = Color.DarkGray;

                        // Rebuilds the preview tiles from the current indices every update, so a
                        // changed floor, wall, X or robot shows on the next frame.
                        miniMap();
                    }
					/*-------------------------------------------------------------------------------*/
                    /*--------------------------------GAME GAME--------------------------------------*/
					/*-------------------------------------------------------------------------------*/
					/*----------------------Logica del game GAME-------------------------------------*/
					// Verifica si se preciona start para pasar a pause
					// inicia cargando el tiempo, el control de movimiento en el juego
					// y la validacion de la caja, regla de negocio del juego.
					// fin de verificaciones
                    if (GAME == "Game")
                    {
                        // Start pauses. Pause handling is an else-if of this test, so the same
                        // update cannot also read Start as a resume.
                        if (padState.Buttons.Start == ButtonState.Pressed
                          && previousGamePadState.Buttons.Start == ButtonState.Released) // se tocó Start
                        {
                            GAME = "Pause";
                        }
                        
                        // The per-frame order is: juego receives the game time, then pad input
                        // with the previous state for edge detection, then validacion with the
                        // content manager.
                        juego.initTime(gameTime);
                        juego.control(padState, previousGamePadState);
                        juego.validacion(Content);
                    }
					/*-------------------------------------------------------------------------------*/
                    /*--------------------------------GAME PAUSE-------------------------------------*/
					/*-------------------------------------------------------------------------------*/
					/*----------------------Logica del game PAUSE------------------------------------*/
					// si la opcion A fue elejida y no se han elejido alguna otra entonces se carga el sprite y se deja el watiting
					// si se vuelve a presionar A se pasa a choose y se reinician los sprites
					// igual ocurre en las demas opciones
					// X va al menu
					// B por defecto es continuar de nuevo a Game
					// Y reinicia el nivel
					// start es lo mismo q B
                    else if (GAME == "Pause")
                    {
                        // startSure holds the pending pause choice: " " for none, "A" for back to
                        // level select, "X" for the main menu, "Y" for restart. X and Y arm their
                        // choice directly. A arms "A" when nothing is pending and otherwise
                        // confirms whatever is pending.
                        if (padState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                        {
                            // The tests run one after another. Once this branch sets "A", the
                            // later "X" and "Y" tests see "A" and do nothing, so arming and
                            // confirming never happen on the same press.
                            if (startSure == " ")
                            {
                                if (!Spanish) pause = Content.Load<Texture2D>(@"Sprites\PauseA");
                                else pause = Content.Load<Texture2D>(@"Sprites\SPauseA");
                                startSure = "A";
                            }
                            else
                            {
                                // A second A while "A" is pending goes to level selection and
                                // restores the plain pause sprite for the next pause.
                                if (startSure == "A")
                                {
                                    GAME = "Choose";
                                    startSure = " ";
                                    if (!Spanish) pause = Content.Load<Texture2D>(@"Sprites\Pause");
                              	    else pause = Content.Load<Texture2D>(@"Sprites\SPause");
                                }
                            }
                            // A pending "X" is confirmed by A here, because the branch above
                            // ignores any value other than " " and "A".
                            if (startSure == "X")
                            {
                                GAME = "menu";
                                startSure = " ";
                                if (!Spanish) pause = Content.Load<Texture2D>(@"Sprites\Pause");
                           	    else pause = Content.Load<Texture2D>(@"Sprites\SPause");
                            }
                            if (startSure == "Y")
                            {
                                // Restart reloads the level through the static c, which is this
                                // game's Content, and clears juego.gano before returning to play.
                                juego.cargarLevel(c);
                                juego.gano = false;
                                GAME = "Game";
                                startSure = " ";
                                if (!Spanish) pause = Content.Load<Texture2D>(@"Sprites\Pause");
                                else pause = Content.Load<Texture2D>(@"Sprites\SPause");
                            }
                            // SoundA plays on every A press, whether it arms or confirms a choice.
                            Musica.SoundA();
                        }
                        // X or Y replaces any pending choice. For example, X while "A" is pending
                        // switches the confirmation to the main menu.
                        if (padState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                        {
                            if (!Spanish) pause = Content.Load<Texture2D>(@"Sprites\PauseX");
                            else pause = Content.Load<Texture2D>(@"Sprites\SPauseX");
                            startSure = "X";
                            Musica.SoundA();
                        }
                        // B resumes only when nothing is pending. With a choice pending, the first
                        // B just cancels it, so two presses are needed to resume.
                        if (padState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                        {
                            if (startSure == " ") GAME = "Game";
                            else
                            {
                                startSure = " ";
                                if (!Spanish) pause = Content.Load<Texture2D>(@"Sprites\Pause");
                               	else pause = Content.Load<Texture2D>(@"Sprites\SPause");
                            }
                            Musica.SoundB();
                        }
                        if (padState.Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y == ButtonState.Released)
                        {
                            if (!Spanish) pause = Content.Load<Texture2D>(@"Sprites\PauseY");
                            else pause = Content.Load<Texture2D>(@"Sprites\SPauseY");
                            startSure = "Y";
                            Musica.SoundA();
                        }
                        // Start resumes immediately and discards any pending choice.
                        if (padState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                        {
                            startSure = " ";
                            if (!Spanish)pause = Content.Load<Texture2D>(@"Sprites\Pause");
                           	else pause = Content.Load<Texture2D>(@"Sprites\SPause");
                            GAME = "Game";

                        }
                    }

                    /*----------------------------------GAME TRIAL----------------------------------*/
                    /*-------------------------------------------------------------------------------*/
                    /// GAME Trail es una pantalla donde salen las propagandas de xbox live
                    /*-------------------------------------------------------------------------------*/
                    else if (GAME == "trial")
                    {
                        // B returns to the menu without prompting.
                        if (padState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released) GAME = "menu";
                        if (padState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                        {
                            try
                            {
                                if (Gamer.SignedInGamers[controlPlayer] != null)
                                {
                                    Guide.ShowMarketplace(controlPlayer);
                                }
                                else // no signed in gamer for this controller
                                {
                                    // show sign-in prompt (if there isn't one already visible)
                                    if (!Guide.IsVisible)
                                        Guide.ShowSignIn(1, true); // one signed-in gamer, online only
                                }
                            }
                            catch { }
                            // A always goes back to the menu after the Guide call, whether the
                            // marketplace or sign-in prompt was shown or threw.
                            GAME = "menu";
                        }
                    }
                }
            }

            // Stored after every handler, so each press test in this update compared against the
            // previous update's state. Moving it earlier would make every "pressed and previously
            // released" test false.
            previousGamePadState = padState;

            // Crate movement and the music update run in every state, including "Save" and "Game",
            // even though the crates are drawn only outside "Game".
            MovedCrates();
            sonido.musicUpdate();
            //actualizacion de las variables del programa
            base.Update(gameTime);
        }

        /*---------------------------------------------CONTROL SELEC-----------------------------------------------*/
		// da control por x jugadores al sistema del juego
		// se le paasa el user del juego y el juego verifca cuando se ha precionado start y da el control
        public void ControlSelect()
        {
            // Polls pads One to Four in order and stops at the first one with Start held. When two
            // players press together, the lower index wins. Start only needs to be down, not newly
            // pressed.
            for (PlayerIndex player = PlayerIndex.One; player <= PlayerIndex.Four; player++)
            {
                GamePadState state = GamePad.GetState(player);
                // si se presiona Start, ese jugador toma el control
                if (state.Buttons.Start == ButtonState.Pressed)
                {
                    controlPlayer=player;
                    // Hands control to the Save screen and raises Save's load-request flag. The
                    // method returns right away, so later pads are not polled.
                    Save.GameLoadRequested = true;
                    GAME = "Save";
                    return;
                }
            }
        }

        /*------------------------------------------------MINI MAP-------------------------------------------------*/
		// inicializacion de imagenes en donde se muestra losvalores y como se iran a pintar.
		// se manda a pintar luego
        public void miniMap()
        {
            // These offsets place the 6×6 preview at pixel (550, 250) with 32-pixel tiles. The
            // grid spans x 550–710 and y 250–410.
            int xDisplace = 550;
            int yDisplace = 250;

            // Fixed preview layout. W, C, X and R place wall, crate, X-texture and robot sprites
            // over the floor; a space leaves only floor.
            string[][] map =
            {
                new string[] { "W","W","W","W","W","W" },
                new string[] { "W","X","C"," ","X","W" },
                new string[] { "W"," ","R"," ","C","W" },
                new string[] { "W","C"," "," "," ","W" },
                new string[] { "W","X"," ","C","X","W" },
                new string[] { "W","W","W","W","W","W" },
            };

            for (int r = 0; r < 6; r++)
            {
                for (int c = 0; c < 6; c++)
                {
                    // The index 7 * r + c uses a stride of 7 on a 6-wide grid. The highest index
                    // is 7 × 5 + 5 = 40, inside the 42-slot arrays, and slots whose column would
                    // be 6 stay null. Slots are overwritten on each call but never cleared.
                    mFloors[(7 * r) + c] = new Texturas();
                    // Every cell gets a floor tile first, including wall and robot cells. Draw
                    // paints floors before everything else, so the other sprites cover them.
                    mFloors[(7 * r) + c].model = Content.Load<Texture2D>(@"Texturas\floor" + chooseFloor);
                    mFloors[(7 * r) + c].position = new Vector2(xDisplace + (32 * c), yDisplace + (32 * r));

                    if (map[r][c].Equals("W"))
                    {
                        mWalls[(7 * r) + c] = new Texturas();
                        mWalls[(7 * r) + c].model = Content.Load<Texture2D>(@"Texturas\wall" + chooseWall);
                        mWalls[(7 * r) + c].position = new Vector2(xDisplace + (32 * c), yDisplace + (32 * r));
                    }

                    if (map[r][c].Equals("C"))
                    {
                        mCrates[(7 * r) + c] = new Texturas();
                        mCrates[(7 * r) + c].model = Content.Load<Texture2D>(@"Texturas\crate");
                        mCrates[(7 * r) + c].position = new Vector2(xDisplace + (32 * c), yDisplace + (32 * r));
                    }

                    if (map[r][c].Equals("X"))
                    {
                        mXs[(7 * r) + c] = new Texturas();
                        mXs[(7 * r) + c].model = Content.Load<Texture2D>(@"Texturas\x" + chooseX);
                        mXs[(7 * r) + c].position = new Vector2(xDisplace + (32 * c), yDisplace + (32 * r));
                    }


                    if (map[r][c].Equals("R"))
                    {
                        // mPlayer is replaced on each call with the robot texture, its cell
                        // position and a scale of 0.4.
                        mPlayer = new Texturas();
                        mPlayer.model = Content.Load<Texture2D>(@"Texturas\player" + choosePlayer);
                        mPlayer.position = new Vector2(xDisplace + (32 * c), yDisplace + (32 * r));
                        mPlayer.scale = .4f;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the marketplace only when the controlling player is signed in. It does nothing
        /// otherwise, and the empty catch discards any exception.
        /// </summary>
        public void buy()
        {
            try
            {
                if (Gamer.SignedInGamers[controlPlayer] != null)
                {
                    Guide.ShowMarketplace(controlPlayer);
                }
            }
            catch { }
        }

        /*------------------------------------------------ CRATES ------------------------------------------------*/
		// movimiento de las cajas que caen en el fondo
        private void MovedCrates()
        {
            // Each call moves a living crate down by its velocity. Velocity Y is positive, so
            // subtracting it lowers the crate. Below -10.5 the crate is marked dead, and it
            // respawns on the next call.
            foreach (GameObject gameObject in CratesMenu)
            {
                if (gameObject.alive)
                {
                    gameObject.position -= gameObject.velocity;
                    if (gameObject.position.Y < -10.5f) gameObject.alive = false;
                }
                else
                {
                    gameObject.alive = true;
                    // Respawn puts X uniformly in [-13, 13], Y at 10.5 and Z in [-5, 5], with a
                    // fall speed of 0.01–0.05 units per update. At 0.03, a crate takes 21 / 0.03 =
                    // 700 updates to go from 10.5 to -10.5. Rotation is never changed here.
                    gameObject.position = new Vector3(
                        MathHelper.Lerp(-13, 13, (float)r.NextDouble()),
                        10.5f,
                        MathHelper.Lerp(-5, 5, (float)r.NextDouble())
                        );
                    gameObject.velocity = new Vector3(0, MathHelper.Lerp(0.01f, 0.05f, (float)r.NextDouble()), 0);
                }
            }
        }

        /*-----------------------Sprite-----------------------*/
		// selecciona el option a tomaren cuenta y la cambia y el sprite en el menu
        public void selectNext()
        {
            // Wraps 7 to 1. selectPrev wraps 0 to 6. Both then reload the menu sprites for the new
            // option.
            Musica.SoundMove();
            option++;
            if (option == 7) option = 1;
            sprite();
        }

        public void selectPrev()
        {
            Musica.SoundMove();
            option--;
            if (option == 0) option = 6;
            sprite();
        }

        /// <summary>
        /// Loads all six entries in their plain form, then swaps in the R version for the
        /// highlighted one, so exactly one entry is highlighted. optionMenu is named by the number,
        /// for example option 3 loads Sprites\3, or Sprites\S3 in Spanish.
        /// </summary>
        public void sprite()
        {
            if(Spanish)
            {
                optionMenu = Content.Load<Texture2D>("Sprites\\S" + option);
                play = Content.Load<Texture2D>(@"Sprites\Splay");
                howToPlay = Content.Load<Texture2D>(@"Sprites\ShowToPlay");
                controls = Content.Load<Texture2D>(@"Sprites\Scontrols");
                music = Content.Load<Texture2D>(@"Sprites\Smusic");
                credits = Content.Load<Texture2D>(@"Sprites\Scredits");
                backToArcade = Content.Load<Texture2D>(@"Sprites\SbackToArcade");

                if (option == 1) play = Content.Load<Texture2D>(@"Sprites\SplayR");
                if (option == 2) howToPlay = Content.Load<Texture2D>(@"Sprites\ShowToPlayR");
                if (option == 3) controls = Content.Load<Texture2D>(@"Sprites\ScontrolsR");
                if (option == 4) music = Content.Load<Texture2D>(@"Sprites\SmusicR");
                if (option == 5) credits = Content.Load<Texture2D>(@"Sprites\ScreditsR");
                if (option == 6) backToArcade = Content.Load<Texture2D>(@"Sprites\SbackToArcadeR");
            }
            else
            {
                optionMenu = Content.Load<Texture2D>("Sprites\\" + option);
                play = Content.Load<Texture2D>(@"Sprites\play");
                howToPlay = Content.Load<Texture2D>(@"Sprites\howToPlay");
                controls = Content.Load<Texture2D>(@"Sprites\controls");
                music = Content.Load<Texture2D>(@"Sprites\music");
                credits = Content.Load<Texture2D>(@"Sprites\credits");
                backToArcade = Content.Load<Texture2D>(@"Sprites\backToArcade");

                if (option == 1) play = Content.Load<Texture2D>(@"Sprites\playR");
                if (option == 2) howToPlay = Content.Load<Texture2D>(@"Sprites\howToPlayR");
                if (option == 3) controls = Content.Load<Texture2D>(@"Sprites\controlsR");
                if (option == 4) music = Content.Load<Texture2D>(@"Sprites\musicR");
                if (option == 5) credits = Content.Load<Texture2D>(@"Sprites\creditsR");
                if (option == 6) backToArcade = Content.Load<Texture2D>(@"Sprites\backToArcadeR");
            }
        }

        /*-------------------------- Draw --------------------------*/
		// la funcion nativa del juego, la declaracion protegida, como tal es aqui donde
		// se dibujan los sprites, a la definicion de la posicion y como deben de mostrarse
		// y el color
        protected override void Draw(GameTime gameTime)
        {
            // Clears to white every frame before any 3D or 2D drawing.
            GraphicsDevice.Clear(Color.White);

            // The 3D crates are drawn before the sprite batch begins, so the 2D menus layer over
            // them. They are skipped during play.
            if (GAME != "Game")
            {
                foreach (GameObject gameObject in CratesMenu)
                {
                    if (gameObject.alive)
                        DrawGameObject(gameObject);
                }
            }
            
            
            // Called before Begin below, so the level is drawn outside this method's sprite batch.
            // It receives three fonts plus the win and xButton textures.
            if (GAME == "Game")
                juego.Draw(spriteBatch, font3, font6, font5,win,xButton);
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            if (GAME == "QuanoTor")
            {
                spriteBatch.Draw(QuanoTor, viewportRect, Color.White);
            }

            if (GAME == "Press Start")
            {
                // On a 1280×720 viewport the prompt sits at (420, 360) and the logo at (320, 50).
                spriteBatch.Draw(pressStart, new Vector2(
                viewportRect.Width / 4+100,
                viewportRect.Height / 2), Color.White);

                spriteBatch.Draw(pushcrates, new Vector2(
                viewportRect.Width / 4,
                50), Color.White);

            }

            if (GAME == "menu")
            {
                spriteBatch.Draw(pushcrates, new Vector2(
                viewportRect.Width / 4,
                50), Color.White);

                spriteBatch.Draw(optionMenu, new Vector2(
                viewportRect.Width / 2+50,
                viewportRect.Height/6), Color.White);

                // esto es como el menu de sprites
                spriteBatch.Draw(play, new Vector2(150, 200), Color.White);
                spriteBatch.Draw(howToPlay, new Vector2(150, 250), Color.White);
                spriteBatch.Draw(controls, new Vector2(150, 300), Color.White);
                spriteBatch.Draw(music, new Vector2(150, 350), Color.White);
                spriteBatch.Draw(credits, new Vector2(150, 400), Color.White);
                spriteBatch.Draw(backToArcade, new Vector2(150, 450), Color.White);
                // The unlock entry appears only in trial mode. It sits at y = 500, continuing the
                // 50-pixel spacing of the six entries that start at y = 200.
                if(Guide.IsTrialMode) spriteBatch.Draw(unlock, new Vector2(150,500), Color.White);
            }

            if (GAME == "Choose")
            {
                if (Spanish)
                {
                    spriteBatch.DrawString(font1, "Nivel: ", new Vector2(200, 200.0f), color1);
                    spriteBatch.DrawString(font1, "Robot: ", new Vector2(200, 270.0f), color2);
                    spriteBatch.DrawString(font1, "Piso:  ", new Vector2(200, 340.0f), color3);
                    spriteBatch.DrawString(font1, "Muro:  ", new Vector2(200, 410.0f), color4);
                    spriteBatch.DrawString(font1, "X:     ", new Vector2(200, 480.0f), color5);

                    // The best time for chooseLevel is shown unless the stored text equals
                    // "99:59". chooseLevel indexes Save.best directly, while slot 0 holds the
                    // level count.
                    if (Save.best[chooseLevel] != "99:59") spriteBatch.DrawString(font1, "Mejor Tiempo: " + Save.best[chooseLevel], new Vector2(500, 200.0f), color1);
                }
                else
                {
                    spriteBatch.DrawString(font1, "Level: ", new Vector2(200, 200.0f), color1);
                    spriteBatch.DrawString(font1, "Robot: ", new Vector2(200, 270.0f), color2);
                    spriteBatch.DrawString(font1, "Floor: ", new Vector2(200, 340.0f), color3);
                    spriteBatch.DrawString(font1, "Wall:  ", new Vector2(200, 410.0f), color4);
                    spriteBatch.DrawString(font1, "X:     ", new Vector2(200, 480.0f), color5);

                    if (Save.best[chooseLevel] != "99:59") spriteBatch.DrawString(font1, "Best Time: " + Save.best[chooseLevel], new Vector2(500, 200.0f), color1);
                }

                // The arrows bracket the value column at x = 392, where the level number and the
                // four preview textures are drawn.
                spriteBatch.DrawString(font1, "<    >", new Vector2(350, 200.0f), color1);
                spriteBatch.DrawString(font1, "<    >", new Vector2(350, 270.0f), color2);
                spriteBatch.DrawString(font1, "<    >", new Vector2(350, 340.0f), color3);
                spriteBatch.DrawString(font1, "<    >", new Vector2(350, 410.0f), color4);
                spriteBatch.DrawString(font1, "<    >", new Vector2(350, 480.0f), color5);

                spriteBatch.DrawString(font1, chooseLevel.ToString(), new Vector2(392, 200.0f), color1);
                spriteBatch.Draw(cPlayer, new Vector2(392, 270.0f), Color.White);
                spriteBatch.Draw(cFloor, new Vector2(392, 340.0f), Color.White);
                spriteBatch.Draw(cWall, new Vector2(392, 410.0f), Color.White);
                spriteBatch.Draw(cX, new Vector2(392, 480.0f), Color.White);

                // Layers are drawn floors, walls, Xs, crates, and then the robot last, so it
                // appears on top. Null slots are skipped.
                for (int i = 0; i < mFloors.Length; i++)
                    if (mFloors[i] != null)
                        spriteBatch.Draw(mFloors[i].model, mFloors[i].position, Color.White);

                for (int i = 0; i < mWalls.Length; i++)
                    if (mWalls[i] != null)
                        spriteBatch.Draw(mWalls[i].model, mWalls[i].position, Color.White);

                for (int i = 0; i < mXs.Length; i++)
                    if (mXs[i] != null)
                        spriteBatch.Draw(mXs[i].model, mXs[i].position, Color.White);

                for (int i = 0; i < mCrates.Length; i++)
                    if (mCrates[i] != null)
                        spriteBatch.Draw(mCrates[i].model, mCrates[i].position, Color.White);

				spriteBatch.Draw(mPlayer.model, mPlayer.position, Color.White);

            }

            if (GAME == "Pause")
            {
                spriteBatch.Draw(pause, new Vector2(
                viewportRect.Width / 4+100,
                viewportRect.Height/4), Color.White);
            }

            if (GAME == "trial")
            {
                spriteBatch.Draw(compra, new Vector2(
                viewportRect.Width / 4+100,
                viewportRect.Height/4), Color.White);
            }

            // Any exception from ShowSong or DrawString is caught, which only skips the song text
            // for that frame.
            try
            {
                if (showSongInfo && sonido.sound)
                    spriteBatch.DrawString(font2, Musica.ShowSong(), new Vector2(150, viewportRect.Height - 150), Color.DarkCyan);
            }
            catch
            {
            }
            // The panel and volume text show only while the left trigger is held and the music
            // object's sound flag is set.
            if (showPanel && sonido.sound)
            {
                spriteBatch.Draw(MusicPanel, new Vector2(viewportRect.Width - 300, viewportRect.Height - 150), Color.White);
                spriteBatch.DrawString(font2, " Volume " + Volume, new Vector2(viewportRect.Width - 300, viewportRect.Height - 70), Color.Red);
            }
            // Update copied this frame's pad state into previousGamePadState, so the overlay
            // reflects the current connection of the controlling pad.
            if (!previousGamePadState.IsConnected && GAME != "Save" && GAME != "Press Start")
            {
                spriteBatch.Draw(disconnect, viewportRect, Color.White);
            }
            spriteBatch.End();

            base.Draw(gameTime);
        }

        //Para dibujar 3D
        private void DrawGameObject(GameObject gameObject)
        {
            //Dibujamos el Super Modelo!!!
            foreach (ModelMesh mesh in gameObject.model.Meshes)
            {
                // The foreach casts each mesh effect to BasicEffect. Lighting and all three
                // matrices are set again on every draw, because the ten crates share one model and
                // its effects.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.PreferPerPixelLighting = true;

                    // World is rotation × scale × translation. XNA uses row vectors, so each
                    // vertex is rotated, then scaled, then moved, which puts the model's origin at
                    // position. A crate at (5, 10.5, 0) is drawn with its origin there.
                    effect.World =
                     Matrix.CreateFromYawPitchRoll(
                         gameObject.rotation.X,
                         gameObject.rotation.Y,
                         gameObject.rotation.Z) *
                         Matrix.CreateScale(gameObject.scale) *
                         Matrix.CreateTranslation(gameObject.position);
                    effect.Projection = cameraProjectionMatrix;
                    effect.View = cameraViewMatrix;
                }

                mesh.Draw();
            }
        }
        
        /*------------Variables------------*/
		// las variables :)
        private Game juego;

        /// <summary>
        /// Created in the constructor and updated only while GAME is "Save".
        /// </summary>
        private Save save;
        
        /// <summary>
        /// Both camera matrices are built once in LoadContent and shared by every crate drawn in
        /// DrawGameObject.
        /// </summary>
        private Matrix cameraProjectionMatrix;
        private Matrix cameraViewMatrix;

        private Musica sonido;
		
        Texture2D cWall, cX, cFloor, cPlayer;
        public bool exit = false;
        /// <summary>
        /// " " means no pending pause choice. It is reset to " " after every confirm, every cancel
        /// and every Start resume.
        /// </summary>
        private string startSure = " ";
        private Color color1, color2, color3, color4, color5;

        /// <summary>
        /// Fixed pool of ten background crates, recycled by MovedCrates rather than recreated.
        /// </summary>
        GameObject[] CratesMenu = new GameObject[10];

        Vector3 cameraPosition = new Vector3(0, 0, 21);
        Vector3 cameraLookAt = new Vector3(0, 0, 0);
        // fin

        SpriteFont font1, font2, font3, font4, font5, font6, font7, font8, font9;

        bool showSongInfo = false, showPanel = false;
        /// <summary>
        /// Percentage shown in the music panel, kept in 0..100 in steps of 5 by the shoulder
        /// buttons.
        /// </summary>
        int Volume = 25;
        private static Texture2D MusicPanel,borde,unlock,compra,QuanoTor,disconnect, xButton;
        Texture2D pressStart, pushcrates, play, howToPlay, credits, controls, music, backToArcade, optionMenu, win,pause;
        /// <summary>
        /// Shared blink counter for the press-start and menu screens, cycling through 0–100.
        /// </summary>
        int pressStartint = 0;

        /// <summary>
        /// All indices start at 1, so the first preview loads the index-1 textures. chooseOption is
        /// the highlighted row on the Choose screen, from 1 to 5.
        /// </summary>
        int choosePlayer = 1, chooseWall = 1, chooseX = 1, chooseFloor = 1, chooseOption = 1;

		Texturas mPlayer = new Texturas();
        /// <summary>
        /// Forty-two slots hold the stride-7 indices built by miniMap, whose maximum is 40.
        /// </summary>
        Texturas[] mWalls = new Texturas[42];
        Texturas[] mFloors = new Texturas[42];
        Texturas[] mCrates = new Texturas[42];
        Texturas[] mXs = new Texturas[42];

        /// <summary>
        /// A single Random shared by every crate respawn in MovedCrates.
        /// </summary>
        System.Random r = new System.Random();//randon
        /*---------gamepad-----*/
        PlayerIndex controlPlayer = PlayerIndex.One;
        /// <summary>
        /// Initialised from pad One at construction, so the first Update's press tests compare
        /// against that state.
        /// </summary>
        GamePadState previousGamePadState = GamePad.GetState(PlayerIndex.One);
        GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);

        // la variable contador que indica cunado debemos de mostar el mensaje de reconecte cuando anda
        // tocando o usando otro puerto usb del 360
        int disconectInt = 0;
	}
}
