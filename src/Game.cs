/*
 * Runs one crate-pushing puzzle level on a 17 by 17 grid of 32-pixel tiles: it loads the map,
 * moves the player and crates, checks for a win, keeps a clock and a move count, and saves best
 * times. cargarLevel fills fixed-size arrays of floors, walls, target marks (xs) and crates from
 * Levels.level, and these arrays are the only state that the collision checks, the win check and
 * Draw read. control is called with the current and previous gamepad states; it turns presses and
 * held directions into Up, Down, Left and Right, handles the one-step undo and pause, and after a
 * win handles the next-level, retry, level-select and menu buttons. validacion must run each frame
 * to set gano, which switches control and Draw into their level-complete behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;

namespace PushCrates2D
{
    /// <summary>
    /// Holds all the state of the level being played; the movement, loading, win-check and drawing
    /// methods all share the same arrays and counters, so their order of calls within a frame
    /// matters.
    /// </summary>
    class Game
    {
        //Variables
        public int selectPlayer;
        /// <summary>
        /// Like selectPlayer above, these texture indices mean "pick at random" while they are 0;
        /// cargarLevel replaces a 0 with a random number, and that number then stays in use for
        /// later levels until it is set back to 0.
        /// </summary>
        public int selectWall;
        public int selectFloor;
        public int selectX;

        /// <summary>
        /// Static, so it is shared by every Game instance; the constructor sets it to 50.
        /// </summary>
        public static int TopLevel;
        /// <summary>
        /// The level number passed to Levels.level; it is also the index into Save.best for this
        /// level's best time.
        /// </summary>
        public int Level;
        /// <summary>
        /// Game clock built up by initTime from frame times; cargarLevel resets it through
        /// nullTime, and Draw shows it as minutes and zero-padded seconds.
        /// </summary>
        private int timeMinute = 0;
        private int timeSecond = 0;
        private int timeMili = 0;

        //posición inicial
        private int inicioX = 100;
        /// <summary>
        /// Screen pixel position of the map's top-left tile; tile (row i, column j) is drawn at
        /// (inicioX + 32j, inicioY + 32i), so row 2, column 3 lands at (196, 164).
        /// </summary>
        private int inicioY = 100;
        //declaración de texturas
        private Texturas player = new Texturas();
        /// <summary>
        /// Fixed capacities: a map may hold at most 100 walls, 50 crates and 50 targets, and the
        /// floor array needs 289 slots for the 17 by 17 grid; going beyond these throws an index
        /// exception in cargarLevel.
        /// </summary>
        private Texturas[] walls = new Texturas[100];
        private Texturas[] floors = new Texturas[300];
        private Texturas[] crates = new Texturas[50];
        private Texturas[] xs = new Texturas[50];
        //algunos datos para elundo movimiento
        private bool undoBool = false;
        /// <summary>
        /// Snapshot for a single-step undo: the player and crate positions before the last push,
        /// and the crate's array index. undoBool is true only while that snapshot is still valid.
        /// </summary>
        private float[] undoPlayer = new float[2];
        private float[] undoBox = new float[2];
        private int undoBoxInt = 0;

        /// <summary>
        /// Set by validacion when every live crate sits on a target; while true, control and Draw
        /// use their level-complete paths.
        /// </summary>
        public bool gano = false;
        /// <summary>
        /// Raised to Level + 1 by saved whenever it is not already above the current level.
        /// </summary>
        private int LastLevel = 1;
        private int moves = 0;
        Random r = new Random();
        /// <summary>
        /// Fill counts used as the next free array index while cargarLevel reads the map; they are
        /// reset to 0 at the start of every load.
        /// </summary>
        private int numWalls = 0;//numero de paredes crados
        private int numCrates = 0;//numero de cajas creadas
        private int numXs = 0;//Numero de xs creadas
        /// <summary>
        /// Per-call tallies for validacion; they must be 0 when it starts, so it clears them at the
        /// end of every run.
        /// </summary>
        private int contCrates = 0;//contador
        private int contX = 0;//contador
        //guarda el numero aleatorio de la textura a utilzar
        private int wallType = 1;
        /// <summary>
        /// Random texture numbers picked on each load; they take effect only when the matching
        /// select field is still 0.
        /// </summary>
        private int floorType = 1;
        private int xType = 1;
        private int playerType = 1;
        private int floorNum = 1;
        /// <summary>
        /// Direction methods act only while this is false.
        /// </summary>
        private bool Start = false;
        /// <summary>
        /// Chooses Spanish or English text for the on-screen info panel.
        /// </summary>
        private bool Spanish = false;

        //saved
        private int tMinuto = 0;
        /// <summary>
        /// Clock value frozen at the moment of the win; saved compares this copy, not the running
        /// clock, against the stored best time.
        /// </summary>
        private int tSegundo = 0;

        //contadores del gamepad
        private int derecha = 0;
        /// <summary>
        /// Number of consecutive control calls each direction has been held, used for auto-repeat;
        /// each resets to 0 as soon as that direction is released.
        /// </summary>
        private int izquierda = 0;
        private int arriba = 0;
        private int abajo = 0;
         

        //contructor, nivel inicial 1
        public Game() 
        {
            // Starts at level 1 with every select field at 0, so the first load picks random
            // textures.
            Level = 1;
            TopLevel = 50;
            LastLevel = 1;
            //Posibles texturas
            selectPlayer = 0;
            selectWall = 0;
            selectFloor = 0;
            selectX=0;

            //poner en ingles si no es espanol el CurretCulture
            if (System.Globalization.CultureInfo.CurrentCulture.EnglishName.StartsWith("Spanish")) Spanish = true; 
        }

        //tiempo para el guardado
        public void initTime(GameTime time)
        {
            // Adds this frame's elapsed milliseconds and rolls over into seconds and minutes; it
            // is meant to be called once per frame.
            try
            {
                timeMili += time.ElapsedGameTime.Milliseconds;
                // When the count passes 999 it restarts at 0 and the extra milliseconds are not
                // carried over; for example, 990 + 16 = 1006 becomes 0 with one more second.
                if (timeMili > 999)
                {
                    timeMili = 0;
                    timeSecond++;
                }
                // Sixty seconds turn into one minute, so seconds stay in the range 0–59.
                if (timeSecond > 59)
                {
                    timeSecond = 0;
                    timeMinute++;
                }
            }
            catch { }
        }
        public void nullTime()
        {
            // Puts the clock back to 0:00.000; cargarLevel calls this on every load or restart.
            timeMili = timeSecond = timeMinute = 0;
        }

        //mover Personaje
        public void Down()
        {
            // Steps the player one tile (32 px) down and pushes a crate if one is in the way. Up,
            // Left and Right repeat this logic with other offsets and rotations.
            if (Start == false)
            {
                // Any movement attempt clears the undo snapshot first, so undo can only revert a
                // push made by the very last movement call. A plain step after a push also makes
                // undo unavailable.
                undoBool = false;
                // Only sets which way the sprite faces; Draw rotates the player sprite about its
                // tile centre by this value.
                player.rotation = 0;
                // A wall one tile ahead blocks the move entirely: nothing changes and no move is
                // counted.
                if (!wallCollision(player.position.X, (player.position.Y + 32))) //Si no choca con la pared
                {
                    // The crate ahead can be pushed only if the tile two steps ahead (64 px) holds
                    // neither a wall nor another crate, so the player can never push two crates at
                    // once.
                    if (crateCollision(player.position.X, (player.position.Y + 32)))//Si choca con la caja
                    {
                        if (!crateCollision(player.position.X, (player.position.Y + 64)) && !wallCollision(player.position.X, (player.position.Y + 64))) //Si la caja no choca con ningun obstaculo
                        {
                            // Finds the live crate exactly one tile ahead, saves the undo
                            // snapshot, and moves that crate before the player steps into its old
                            // tile.
                            for (int i = 0; i < crates.Length; i++) 
                            {
                                if (crates[i] != null)
                                {
                                    if (crates[i].alive)
                                    {
                                        if (crates[i].position.X == player.position.X && crates[i].position.Y == player.position.Y + 32)//encontrar la caja
                                        {
                                            // The crate index, together with the pre-push
                                            // positions of crate and player, lets control put both
                                            // back when X is pressed.
                                            undoBoxInt = i;
                                            undoBox[0] = crates[i].position.X;//para guardar posiciones
                                            undoBox[1] = crates[i].position.Y;
                                            undoPlayer[0] = player.position.X;
                                            undoPlayer[1] = player.position.Y;
                                            undoBool = true;
                                            crates[i].position.Y = crates[i].position.Y + 32;//mover dicha caja
                                            Musica.SoundBox(3);
                                            break;
                                        }
                                    }
                                }
                            }
                            // The player takes the tile the crate just left; moves counts a push
                            // as one move.
                            player.position.Y = player.position.Y + 32;//mover jugador
                            moves++;
                        }
                        else
                            Musica.SoundBox(2);
                    }
                    // This check runs after the push branch as well. After a successful push, the
                    // crate now sits one tile ahead, so this is false and the player does not step
                    // twice. If the crate could not be pushed, it is still ahead, so the player
                    // stays put. Only when no crate was ahead does the player take a single plain
                    // step.
                    if (!crateCollision(player.position.X, (player.position.Y + 32)))//Si no choca con caja
                    {
                        player.position.Y = player.position.Y + 32;//Mover
                        moves++;
                    }
                }
            }
        }
        /// <summary>
        /// Same as Down but toward smaller Y: it checks 32 px and 64 px above the player.
        /// </summary>
        public void Up()
        {
            if (Start == false)
            {
                undoBool = false;
                player.rotation = 9.4f;
                if (!wallCollision(player.position.X, (player.position.Y - 32)))//Si no choca con la pared
                {
                    if (crateCollision(player.position.X, (player.position.Y - 32)))//Si choca con la caja
                    {
                        if (!crateCollision(player.position.X, (player.position.Y - 64)) && !wallCollision(player.position.X, (player.position.Y - 64)))//Si la caja no choca con ningun obstaculo
                        {
                            for (int i = 0; i < crates.Length; i++)
                            {
                                if (crates[i] != null)
                                {
                                    if (crates[i].alive)
                                    {
                                        if (crates[i].position.X == player.position.X && crates[i].position.Y == player.position.Y - 32)//encontrar la caja
                                        {
                                            undoBoxInt = i;
                                            undoBox[0] = crates[i].position.X;//para guardar posiciones
                                            undoBox[1] = crates[i].position.Y;
                                            undoPlayer[0] = player.position.X;
                                            undoPlayer[1] = player.position.Y;
                                            undoBool = true;
                                            crates[i].position.Y = crates[i].position.Y - 32;//mover dicha caja
                                            Musica.SoundBox(3);
                                            break;
                                        }
                                    }
                                }
                            }
                            player.position.Y = player.position.Y - 32;//mover jugador
                            moves++;
                        }
                        else
                            Musica.SoundBox(2);
                    }
                    if (!crateCollision(player.position.X, (player.position.Y - 32)))//Si no choca con caja
                    {
                        player.position.Y = player.position.Y - 32;//Mover
                        moves++;
                    }
                }
            }
        }
        /// <summary>
        /// Same as Down but along X: it checks 32 px and 64 px to the right of the player.
        /// </summary>
        public void Right()
        {
            if (Start == false)
            {
                undoBool = false;
                player.rotation = 4.699998f;
                if (!wallCollision((player.position.X + 32), player.position.Y))//Si no choca con la pared
                {
                    if (crateCollision((player.position.X + 32), player.position.Y))//Si choca con la caja
                    {
                        if (!crateCollision((player.position.X + 64), player.position.Y) && !wallCollision((player.position.X + 64), player.position.Y))//Si la caja no choca con ningun obstaculo
                        {
                            for (int i = 0; i < crates.Length; i++)
                            {
                                if (crates[i] != null)
                                {
                                    if (crates[i].alive)
                                    {
                                        if (crates[i].position.X == player.position.X + 32 && crates[i].position.Y == player.position.Y)//encontrar la caja
                                        {
                                            undoBoxInt = i;
                                            undoBox[0] = crates[i].position.X;////para guardar posiciones
                                            undoBox[1] = crates[i].position.Y;
                                            undoPlayer[0] = player.position.X;
                                            undoPlayer[1] = player.position.Y;
                                            undoBool = true;
                                            crates[i].position.X = crates[i].position.X + 32;//mover dicha caja
                                            Musica.SoundBox(3);
                                            break;
                                        }
                                    }
                                }
                            }
                            player.position.X = player.position.X + 32;//mover jugador
                            moves++;
                        }
                        else
                            Musica.SoundBox(2);
                    }
                    if (!crateCollision((player.position.X + 32), player.position.Y))//Si no choca con caja
                    {
                        player.position.X = player.position.X + 32;//Mover
                        moves++;
                    }
                }
            }
        }
        /// <summary>
        /// Same as Right but toward smaller X.
        /// </summary>
        public void Left()
        {
            if (Start == false)
            {
                undoBool = false;
                player.rotation = -4.699998f;
                if (!wallCollision((player.position.X - 32), player.position.Y))//Si no choca con la pared
                {
                    if (crateCollision((player.position.X - 32), player.position.Y))//Si choca con la caja
                    {
                        if (!crateCollision((player.position.X - 64), player.position.Y) && !wallCollision((player.position.X - 64), player.position.Y))//Si la caja no choca con ningun obstaculo
                        {
                            for (int i = 0; i < crates.Length; i++)
                            {
                                if (crates[i] != null)
                                {
                                    if (crates[i].alive)
                                    {
                                        if (crates[i].position.X == player.position.X - 32 && crates[i].position.Y == player.position.Y)//encontrar la caja
                                        {
                                            undoBoxInt = i;
                                            undoBox[0] = crates[i].position.X;//para guardar posiciones
                                            undoBox[1] = crates[i].position.Y;
                                            undoPlayer[0] = player.position.X;
                                            undoPlayer[1] = player.position.Y;
                                            undoBool = true;
                                            crates[i].position.X = crates[i].position.X - 32;//mover dicha caja
                                            Musica.SoundBox(3);
                                            break;
                                        }
                                    }
                                }
                            }
                            player.position.X = player.position.X - 32;//mover jugador
                            moves++;
                        }
                        else
                            Musica.SoundBox(2);
                    }
                    if (!crateCollision((player.position.X - 32), player.position.Y))//Si no choca con caja
                    {
                        player.position.X = player.position.X - 32;//Mover
                        moves++;
                    }
                }
            }
        }

        //cargar nivel
        public void cargarLevel(ContentManager Content)
        {
            // Loads the current Level. This also restarts it, since the retry and next-level
            // buttons both call it after setting Level.
            undoBool = false;
            gano = false;
            // Marks every old entry as not alive instead of removing it. The arrays are then
            // refilled from index 0, and any old entries beyond the new counts stay dead, so
            // collisions and Draw skip them.
            UnloadLevel(Content);//descarga el nivel que se estaba cargando
            //poner a 0 los contadores
            numCrates = 0;
            numWalls = 0;
            numXs = 0;
            floorNum = 0;
            moves = 0;
            nullTime();

            //selecionar numeros aleatorios para las texturas
            wallType = r.Next(1, 10);
            floorType = r.Next(1, 10);
            playerType = r.Next(1, 27);
            xType = r.Next(1, 3);

            //validar las texturas obtenidas con el random
            if (selectFloor == 0) selectFloor=floorType;
            if (selectPlayer == 0) selectPlayer=playerType;
            if (selectWall == 0) selectWall=wallType;
            if (selectX == 0) selectX=xType;



            //obtener el mapa del archivo levels
            string[][] map = Levels.level(Level);

            //leer el mapa y agregar las texturas a cargar
            for (int i = 0; i < 17; i++)
            {
                for (int j = 0; j < 17; j++)
                {
                    // Every cell gets a floor tile first, so the floor shows beneath walls,
                    // targets and crates.
                    floors[floorNum] = new Texturas();
                    floors[floorNum].model = Content.Load<Texture2D>("Texturas\\floor" + selectFloor);
                    // Same tile-to-pixel formula as every object below. Collision checks compare
                    // these exact float positions, so everything stays on the 32-pixel grid.
                    floors[floorNum].position = new Vector2(inicioX + (32 * j), inicioY + (32 * i));
                    floors[floorNum].alive = true;

                    floorNum++;

                    // Cell codes: W is a wall, C a crate, X a target, R the player start, and Z a
                    // crate that starts on a target.
                    if (map[i][j].Equals("W"))
                    {
                        walls[numWalls] = new Texturas();
                        walls[numWalls].model = Content.Load<Texture2D>("Texturas\\wall" + selectWall);
                        walls[numWalls].position = new Vector2(inicioX + (32 * j), inicioY + (32 * i));
                        walls[numWalls].alive = true;

                        numWalls++;

                    }

                    if (map[i][j].Equals("C"))
                    {
                        crates[numCrates] = new Texturas();
                        crates[numCrates].model = Content.Load<Texture2D>("Texturas\\crate");
                        crates[numCrates].position = new Vector2(inicioX + (32 * j), inicioY + (32 * i));
                        crates[numCrates].alive = true;

                        numCrates++;
                    }

                    if (map[i][j].Equals("X"))
                    {
                        xs[numXs] = new Texturas();
                        xs[numXs].model = Content.Load<Texture2D>("Texturas\\x" + selectX);
                        xs[numXs].position = new Vector2(inicioX + (32 * j), inicioY + (32 * i));
                        xs[numXs].alive = true;

                        numXs++;
                    }

                    // A new player object is made only when the map has an R cell; with no R the
                    // previous player object and its position are kept. With more than one R, the
                    // last one read wins.
                    if (map[i][j].Equals("R"))
                    {
                        player = new Texturas();
                        player.model = Content.Load<Texture2D>("Texturas\\player" + selectPlayer);
                        player.position = new Vector2(inicioX + (32 * j), inicioY + (32 * i));
                        player.scale = 0.4f;
                        player.alive = true;
                    }

                    // Adds both a target and a crate at the same tile, using one slot in each
                    // array.
                    if (map[i][j].Equals("Z"))
                    {
                        xs[numXs] = new Texturas();
                        xs[numXs].model = Content.Load<Texture2D>("Texturas\\x" + selectX);
                        xs[numXs].position = new Vector2(inicioX + (32 * j), inicioY + (32 * i));
                        xs[numXs].alive = true;

                        numXs++;

                        crates[numCrates] = new Texturas();
                        crates[numCrates].model = Content.Load<Texture2D>("Texturas\\crate");
                        crates[numCrates].position = new Vector2(inicioX + (32 * j), inicioY + (32 * i));
                        crates[numCrates].alive = true;

                        numCrates++;
                    }


                }
            }

        }
        /// <summary>
        /// Hides every entry in all four arrays by clearing its alive flag; the objects themselves
        /// stay in their slots and are overwritten by the next load.
        /// </summary>
        private void UnloadLevel(ContentManager Content)//descargar todas las texturas del nivel
        {
            for (int i = 0; i < floors.Length; i++)
            {
                if (floors[i] != null)
                {
                    if (floors[i].alive)
                        floors[i].alive = false;
                }
            }

            for (int i = 0; i < walls.Length; i++)
            {
                if (walls[i] != null)
                {
                    if (walls[i].alive)
                        walls[i].alive = false;
                }
            }
            for (int i = 0; i < xs.Length; i++)
            {
                if (xs[i] != null)
                {
                    if (xs[i].alive)
                        xs[i].alive = false;
                }
            }
            for (int i = 0; i < crates.Length; i++)
            {
                if (crates[i] != null)
                {
                    if (crates[i].alive)
                        crates[i].alive = false;
                }
            }
        }

        //gana o no
        public void validacion(ContentManager Content)
        {
            // Counts live crates and how many of them sit on a live target, and swaps the texture
            // of each covered crate. If the two counts match, the level is won.
            if (gano == false)
            {
                //contar cuantas cajas estan sobre una X
                for (int i = 0; i < crates.Length; i++)
                {

                    // Each crate is first reset to the plain texture, then given the covered
                    // texture if a target matches its position. A crate pushed off a target
                    // therefore switches back on the next call.
                    if (crates[i] != null)
                    {

                        if (crates[i].alive)
                        {
                            // Only live crates count, so crates hidden by an earlier load are
                            // ignored.
                            contCrates++;
                            crates[i].model = Content.Load<Texture2D>("Texturas\\crate");
                            for (int j = 0; j < xs.Length; j++)
                            {
                                if (xs[j] != null)
                                {

                                    if (xs[j].alive)
                                        if (xs[j].position.X == crates[i].position.X && xs[j].position.Y == crates[i].position.Y)
                                        {
                                            contX++;
                                            // A crate matching more than one live target would
                                            // raise contX more than once; a well-formed map places
                                            // at most one target on a tile.
                                            crates[i].model = Content.Load<Texture2D>("Texturas\\crate2");
                                        }
                                }
                            }

                        }

                    }
                }


                //si hay el mismo numedo de cajas que de xs, entonces gano
                if (contCrates == contX)
                {
                    // Records the win time so later frames, while the clock may still run, do not
                    // change the time that saved compares.
                    gano = true;
                    tMinuto = timeMinute;
                    tSegundo = timeSecond;
                }

                //poner los contadores a 0
                contCrates = 0;
                contX = 0;
            }
        }
        public void saved()//guardar datos
        {
            // Both stay 0 if the stored best time has no colon. In that case neither of the
            // comparisons below can pass, so no time is written.
            int mins = 0;
            int segs = 0;
            // Save.best is indexed by level number. Slot 0 holds a number that is raised to Level
            // + 1 below, so Level must be at least 1.
            char[] s = Save.best[Level].ToCharArray();
            // For example, after finishing level 4 with LastLevel at 3, LastLevel becomes 5.
            if (LastLevel <= Level) LastLevel = Level + 1;
            // Raises the stored number only when it is below Level + 1, so replaying an earlier
            // level never lowers it.
            if (int.Parse(Save.best[0]) < Level + 1) 
            {
                // This reduces to: not in trial mode, or in trial mode with Level below 10.
                if (( Guide.IsTrialMode && Guide.IsTrialMode==true && Level<10)||Guide.IsTrialMode==false)
                {
                    Save.best[0] = (Level + 1).ToString();
                    Save.SaveGameData();
                }

            }
            // Splits the stored "minutes:seconds" text at the colon; "2:05" gives mins 2 and segs
            // 5.
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == ':')
                {
                    mins = int.Parse(Save.best[Level].Substring(0, i));
                    segs = int.Parse(Save.best[Level].Substring(i + 1));
                }
            }

            // A new time is saved when it has fewer minutes than the stored one, or the same
            // minutes and fewer seconds. With "2:05" stored, a win at 1:30 or at 2:03 overwrites
            // it, but 2:05 or 2:10 does not. Seconds below 10 get a leading zero, so 1 minute 7
            // seconds is stored as "1:07".
            if (mins > tMinuto)
            {
                if (tSegundo < 10)
                    Save.best[Level] = tMinuto.ToString() + ":0" + tSegundo.ToString();
                else
                    Save.best[Level] = tMinuto.ToString() + ":" + tSegundo.ToString();
                Save.SaveGameData();

            }

            // Minutes are equal here, so only the seconds decide.
            if (mins == tMinuto && segs > tSegundo)
            {
                if (tSegundo < 10)
                    Save.best[Level] = tMinuto.ToString() + ":0" + tSegundo.ToString();
                else
                    Save.best[Level] = tMinuto.ToString() + ":" + tSegundo.ToString();
                Save.SaveGameData();
            }


        }

        //validacion de colicion
        private bool wallCollision(float X, float Y) //validar colision con pared
        {
            // Linear scan for a live wall at exactly (X, Y); positions are whole multiples of 32,
            // so float equality works here. Dead slots and null slots never collide.
            for (int i = 0; i < walls.Length; i++)
            {
                if (walls[i] != null)
                {
                    if (walls[i].alive)
                    {
                        if (walls[i].position.X == X && walls[i].position.Y == Y)
                            return true;
                    }
                }
            }
            return false;
        }
        private bool crateCollision(float X, float Y)//validar colision con cajas
        {
            // Same exact-position scan as wallCollision, but for live crates.
            for (int i = 0; i < crates.Length; i++)
            {
                if (crates[i] != null)
                {
                    if (crates[i].alive)
                    {
                        if (crates[i].position.X == X && crates[i].position.Y == Y)
                            return true;
                    }
                }
            }
            return false;
        }

        //control del gamepad
        public void control(GamePadState gamePadState, GamePadState previousGamePadState)
        {
            
            // Before a win, this section handles movement, undo and pause; after a win it handles
            // only the four level-complete buttons.
            if (gano == false)
            {
                // A move fires on the frame the D-pad is first pressed, or the frame the left
                // stick first crosses 0.8 of full travel. Holding the input does not fire again
                // through this test.
                if ((gamePadState.DPad.Up == ButtonState.Pressed && 
                    previousGamePadState.DPad.Up == ButtonState.Released) 
                    || (gamePadState.ThumbSticks.Left.Y >=0.8f && 
                    previousGamePadState.ThumbSticks.Left.Y <0.8f))
                {
                    Up();
                }
                if ((gamePadState.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released)
                    || (gamePadState.ThumbSticks.Left.Y <=- 0.8f &&
                    previousGamePadState.ThumbSticks.Left.Y >- 0.8f))
                {
                    Down();
                }
                if ((gamePadState.DPad.Right == ButtonState.Pressed &&
                    previousGamePadState.DPad.Right == ButtonState.Released)
                    || (gamePadState.ThumbSticks.Left.X >= 0.8f &&
                        previousGamePadState.ThumbSticks.Left.X < 0.8f))
                {
                    Right();
                }
                if ((gamePadState.DPad.Left == ButtonState.Pressed &&
                    previousGamePadState.DPad.Left == ButtonState.Released) 
                    || (gamePadState.ThumbSticks.Left.X <=-0.8f &&
                        previousGamePadState.ThumbSticks.Left.X > - 0.8f))
                {
                    Left();
                }


                //saltar mas cortos
                if (gamePadState.DPad.Down == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y ==- 1)
                {
                    // Hold counters for auto-repeat. They grow only while the D-pad is held or the
                    // stick is at exactly full deflection (±1), which is stricter than the 0.8
                    // threshold used for the first move.
                    abajo++;
                }
                if (gamePadState.DPad.Up == ButtonState.Pressed || gamePadState.ThumbSticks.Left.Y == 1)
                {
                    arriba++;
                }
                if (gamePadState.DPad.Right == ButtonState.Pressed || gamePadState.ThumbSticks.Left.X == 1)
                {
                    derecha++;
                }
                if (gamePadState.DPad.Left == ButtonState.Pressed || gamePadState.ThumbSticks.Left.X == - 1)
                {
                    izquierda++;
                }


                // The first move comes from the press test above, on the frame the counter reaches
                // 1. Repeats follow at counts 20, 30 and so on up to 180, then on every call once
                // the count passes 190. Holding for 25 calls therefore gives two moves: at count 1
                // and count 20.
                if (abajo == 20 || 
                    abajo == 30 ||
                    abajo == 40 ||
                    abajo == 50 || 
                    abajo == 60 ||
                    abajo == 70 ||
                    abajo == 80 || 
                    abajo == 90 || 
                    abajo == 100 ||
                    abajo == 110 || 
                    abajo == 120 ||
                    abajo == 130 || 
                    abajo == 140 || 
                    abajo == 150 ||
                    abajo == 160 ||
                    abajo == 170 ||
                    abajo == 180 || 
                    abajo > 190) Down();
                if (arriba == 20 ||
                    arriba == 30 ||
                    arriba == 40 ||
                    arriba == 50 || 
                    arriba == 60 ||
                    arriba == 70 ||
                    arriba == 80 ||
                    arriba == 90 ||
                    arriba == 100 ||
                    arriba == 110 ||
                    arriba == 120 ||
                    arriba == 130 ||
                    arriba == 140 ||
                    arriba == 150 ||
                    arriba == 160 ||
                    arriba == 170 ||
                    arriba == 180 ||
                    arriba > 190) Up();
                if (derecha == 20 ||
                    derecha == 30 ||
                    derecha == 40 ||
                    derecha == 50 ||
                    derecha == 60 ||
                    derecha == 70 ||
                    derecha == 80 ||
                    derecha == 90 ||
                    derecha == 100 ||
                    derecha == 110 ||
                    derecha == 120 ||
                    derecha == 130 ||
                    derecha == 140 ||
                    derecha == 150 ||
                    derecha == 160 ||
                    derecha == 170 ||
                    derecha == 180 ||
                    derecha > 190) Right();
                if (izquierda == 20 ||
                    izquierda == 30||
                    izquierda == 40 ||
                    izquierda == 50 || 
                    izquierda == 60 ||
                    izquierda == 70 ||
                    izquierda == 80 ||
                    izquierda == 90 ||
                    izquierda == 100 ||
                    izquierda == 110 ||
                    izquierda == 120 ||
                    izquierda == 130 ||
                    izquierda == 140 ||
                    izquierda == 150 ||
                    izquierda == 160 ||
                    izquierda == 170 ||
                    izquierda == 180 ||
                    izquierda > 190) Left();

                // A counter resets only when both its D-pad direction and the full-stick condition
                // have stopped, so the next hold starts the repeat delay over.
                if (gamePadState.DPad.Down != ButtonState.Pressed && gamePadState.ThumbSticks.Left.Y != - 1)
                {
                    abajo = 0;
                }
                if (gamePadState.DPad.Up != ButtonState.Pressed && gamePadState.ThumbSticks.Left.Y != 1)
                {
                    arriba = 0;
                }
                if (gamePadState.DPad.Right != ButtonState.Pressed && gamePadState.ThumbSticks.Left.X != 1)
                {
                    derecha = 0;
                }
                if (gamePadState.DPad.Left != ButtonState.Pressed && gamePadState.ThumbSticks.Left.X != - 1)
                {
                    izquierda = 0;
                }

                // Undo works only for the snapshot of the last push, and only once, because
                // undoBool is cleared here and on every movement call. It restores positions but
                // does not lower moves.
                if (gamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)//deshacer el movimiento
                {
                    if (undoBool)
                    {
                        // undoBoxInt refers to a slot in the current crates array, so the snapshot
                        // must come from this level. cargarLevel clears undoBool to keep that
                        // true.
                        crates[undoBoxInt].position.X = undoBox[0];
                        crates[undoBoxInt].position.Y = undoBox[1];
                        player.position.X = undoPlayer[0];
                        player.position.Y = undoPlayer[1];
                        undoBool = false;
                    }
                }

                //acceder a la pausa
                if (gamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                    PushCrates2D.GAME = "Pause";

            }
            else
            {
                //cuando el nivel esta completado

                if (gamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                {
                    // B: goes to level select on this level, then saves if saving is turned on.
                    PushCrates2D.chooseLevel = Level;
                    PushCrates2D.GAME = "Choose";
                    Musica.SoundB();
                    if (Save.saveOption == true) saved();
                }
                // A: saves first, then loads Level + 1. In trial mode at level 10 or higher it
                // switches to the trial screen instead of loading.
                if (gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                {
                    if (Save.saveOption == true) saved();
                    if ((Guide.IsTrialMode && Guide.IsTrialMode == true && Level < 10) || Guide.IsTrialMode == false)
                    {
                        Level++;//nuevo nivel
                        PushCrates2D.chooseLevel = Level;
                        // cargarLevel reloads using the shared ContentManager PushCrates2D.c and
                        // resets the clock, moves and gano.
                        cargarLevel(PushCrates2D.c);
                    }
                    else
                    {
                        PushCrates2D.GAME = "trial";
                    }
                    gano = false;
                    Musica.SoundA();
                }
                // Y: restarts the same level. The load resets the clock, but saved still uses
                // tMinuto and tSegundo captured at the win, so the finished time is what gets
                // saved.
                if (gamePadState.Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y == ButtonState.Released)
                {
                    cargarLevel(PushCrates2D.c);//reiniciar nivel
                    gano = false;
                    Musica.SoundA();
                    if (Save.saveOption == true) saved();
                }
                // X after a win goes to the menu; before a win, the same button is undo.
                if (gamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                {
                    PushCrates2D.GAME = "menu";//ir al menu
                    Musica.SoundB();
                    if (Save.saveOption == true) saved();
                }
            }


        }

        //dibujar dependiendo del estado de gano
        public void Draw(SpriteBatch spriteBatch, SpriteFont f1, SpriteFont f2,SpriteFont f3,Texture2D w,Texture2D x)
        {
            // One Begin/End pair wraps the whole frame. Drawing order is floors, walls, targets,
            // crates, then the player, so each layer covers the ones before it.
            spriteBatch.Begin();

            // Both branches draw the board the same way. A won level adds the texture w at (700,
            // 100) in place of the time, level, move and undo text.
            if (gano)
            {
                for (int i = 0; i < floors.Length; i++)
                {
                    if (floors[i] != null)
                    {
                        if (floors[i].alive)
                        {
                            spriteBatch.Draw(floors[i].model, floors[i].position, Color.White);
                        }
                    }
                }

                for (int i = 0; i < walls.Length; i++)
                {
                    if (walls[i] != null)
                    {
                        if (walls[i].alive)
                        {
                            spriteBatch.Draw(walls[i].model, walls[i].position, Color.White);
                        }
                    }
                }

                for (int i = 0; i < xs.Length; i++)
                {
                    if (xs[i] != null)
                    {
                        if (xs[i].alive)
                        {
                            spriteBatch.Draw(xs[i].model, xs[i].position, Color.White);
                        }
                    }
                }

                for (int i = 0; i < crates.Length; i++)
                {
                    if (crates[i] != null)
                    {
                        if (crates[i].alive)
                        {
                            spriteBatch.Draw(crates[i].model, crates[i].position, Color.White);
                        }
                    }
                }
                // The player is drawn at its tile position plus 16 with the origin at the texture
                // centre, so rotation pivots about the middle of the 32-pixel tile.
                spriteBatch.Draw(player.model, new Vector2(player.position.X + 16, player.position.Y + 16), null, Color.White, player.rotation, new Vector2(player.model.Width / 2, player.model.Height / 2), 1, SpriteEffects.None, 0);
                spriteBatch.Draw(w, new Vector2(700, 100), Color.White);
            }
            else
            {
                for (int i = 0; i < floors.Length; i++)
                {
                    if (floors[i] != null)
                    {
                        if (floors[i].alive)
                        {
                            spriteBatch.Draw(floors[i].model, floors[i].position, Color.White);
                        }
                    }
                }

                for (int i = 0; i < walls.Length; i++)
                {
                    if (walls[i] != null)
                    {
                        if (walls[i].alive)
                        {
                            spriteBatch.Draw(walls[i].model, walls[i].position, Color.White);
                        }
                    }
                }

                for (int i = 0; i < xs.Length; i++)
                {
                    if (xs[i] != null)
                    {
                        if (xs[i].alive)
                        {
                            spriteBatch.Draw(xs[i].model, xs[i].position, Color.White);
                        }
                    }
                }

                for (int i = 0; i < crates.Length; i++)
                {
                    if (crates[i] != null)
                    {
                        if (crates[i].alive)
                        {
                            spriteBatch.Draw(crates[i].model, crates[i].position, Color.White);
                        }
                    }
                }
                spriteBatch.Draw(player.model, new Vector2(player.position.X + 16, player.position.Y + 16), null, Color.White, player.rotation, new Vector2(player.model.Width / 2, player.model.Height / 2), 1, SpriteEffects.None, 0);


                // Info panel text follows the language chosen in the constructor; the time is
                // shown as minutes and zero-padded seconds, for example "1:07".
                if (Spanish)
                {
                    if (timeSecond < 10)
                        spriteBatch.DrawString(f1, "Tiempo: " + timeMinute.ToString() + ":0" + timeSecond.ToString(), new Vector2(700, 200), Color.DarkGray);
                    else
                        spriteBatch.DrawString(f1, "Tiempo: " + timeMinute.ToString() + ":" + timeSecond.ToString(), new Vector2(700, 200), Color.DarkGray);

                    spriteBatch.DrawString(f1, "Nivel: " + Level.ToString(), new Vector2(700, 150), Color.DarkGray);
                    spriteBatch.DrawString(f1, "Movimientos: " + moves.ToString(), new Vector2(700, 250), Color.DarkGray);

                    // The undo hint and button image appear only while an undo is available.
                    if (undoBool)
                        spriteBatch.DrawString(f1, " Para regresar un paso ", new Vector2(735, 350), Color.DarkRed);
                    if (undoBool)
                        spriteBatch.Draw(x, new Vector2(700, 350), Color.White);
                }
                else
                {
                    if (timeSecond < 10)
                        spriteBatch.DrawString(f1, "Time: " + timeMinute.ToString() + ":0" + timeSecond.ToString(), new Vector2(700, 200), Color.DarkGray);
                    else
                        spriteBatch.DrawString(f1, "Time: " + timeMinute.ToString() + ":" + timeSecond.ToString(), new Vector2(700, 200), Color.DarkGray);

                    spriteBatch.DrawString(f1, "Level: " + Level.ToString(), new Vector2(700, 150), Color.DarkGray);
                    spriteBatch.DrawString(f1, "Moves: " + moves.ToString(), new Vector2(700, 250), Color.DarkGray);

                    if (undoBool)
                        spriteBatch.DrawString(f1, " Undo Move", new Vector2(735, 350), Color.DarkRed);
                    if (undoBool)
                        spriteBatch.Draw(x, new Vector2(700, 350), Color.White);


                }

            }
            spriteBatch.End();
        }
    }
}
