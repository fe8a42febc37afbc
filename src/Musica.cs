/*
 * Drives the game's audio in two separate paths: background music played from the device's media
 * library through the XNA MediaPlayer, and short sound-effect cues from an XACT audio engine with
 * its wave and sound banks. MusicInit picks a library and leaves its songs queued but paused.
 * musicPlay, musicStop, musicNext and musicPrevious then act on that queue only while sound is
 * true, and they swallow any exception. musicLoad must run before musicUpdate or any cue method,
 * because those use the engine and banks it creates.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace PushCrates2D
{
      class Musica
    {
        // Inicializar la "MediaLibrary" y 
        // -- hacer repetir esta biblioteca
        // -- hacer un reshuffle Aleatorio(Random) de la biblioteca
        // -- configuración a 25% del volumen total
        // -- poner la musica
        // -- poner la musica en pausa
        // -- si no encuentra esta musica establecer que no hay musica
        public void MusicInit()
        {
            try
            {
                // Takes the first local-device source only. If none is found, mediaLibrary stays
                // null, the Songs access below throws, and the catch sets sound to false.
                foreach (MediaSource ms in MediaSource.GetAvailableMediaSources())
                {
                    if (ms.MediaSourceType == MediaSourceType.LocalDevice)
                    {
                        mediaLibrary = new MediaLibrary(ms);
                        break;
                    }
                }

                // Clearing sound here does not stop the setup below. If the Play call then throws,
                // the catch clears sound again.
                if (mediaLibrary.Songs == null)
                    sound = false;

                MediaPlayer.IsRepeating = true;
                MediaPlayer.IsShuffled = true;
                MediaPlayer.Volume = 0.25f;

                // Starting and then pausing at once leaves the queue in the Paused state, so the
                // first musicPlay call resumes it instead of restarting it.
                MediaPlayer.Play(mediaLibrary.Songs);
                MediaPlayer.Pause();
            }
            catch
            {
                sound = false;
            }
        }

        public void musicLoad()
        {
            // Activar la música y  audio bank
            audioEngine = new AudioEngine(@"Content\Audio\SoundsPushCrates.xgs");
            // Both banks are bound to audioEngine, so the engine has to be created first. The
            // paths are relative to the working directory.
            waveBank = new WaveBank(audioEngine, @"Content\Audio\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\Audio\Sound Bank.xsb");
        }

        public void musicUpdate()
        {
            // Cues started through soundBank are processed by the engine only when this is called.
            audioEngine.Update();
        }

        public static void SoundA()
        {
            soundBank.PlayCue("A");
        }

        public static void SoundB()
        {
            soundBank.PlayCue("B");
        }

        public static void SoundMove()
        {
            soundBank.PlayCue("Move");
        }

        /// <summary>
        /// Only 1, 2 and 3 play a cue; any other value plays nothing.
        /// </summary>
        public static void SoundBox(int box)
        {
            if (box == 3)
                soundBank.PlayCue("Box3");
            if (box == 2)
                soundBank.PlayCue("Box2");
            if (box == 1)
                soundBank.PlayCue("Box1");
        }

        public void musicPlay()
        {
            if (sound)
            {
                // iniciar "Musica" y "Efectos Sonoros" 
                try
                {
                    // Inside this branch the state is Playing, so the inner Paused test is never
                    // true and the branch always pauses. The method therefore toggles: Playing
                    // becomes paused, Paused is resumed, and Stopped or any other state plays the
                    // library from the start.
                    if (MediaPlayer.State == MediaState.Playing)
                    {
                        if (MediaPlayer.State == MediaState.Paused)
                        {
                            MediaPlayer.Resume();
                        }
                        else
                        {
                            MediaPlayer.Pause();
                        }
                    }
                    else
                    {
                        if (MediaPlayer.State == MediaState.Stopped)
                        {
                            MediaPlayer.Play(mediaLibrary.Songs);
                        }
                        else
                        {
                            if (MediaPlayer.State == MediaState.Paused)
                            {
                                // resume
                                MediaPlayer.Resume();
                            }
                            else
                            {
                                MediaPlayer.Play(mediaLibrary.Songs);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }
        public  void musicStop()
        {
            // When sound is false, this method and the ones below do nothing.
            if (sound)
            {
                try
                {
                    if (MediaPlayer.State != MediaState.Stopped)
                    {
                        MediaPlayer.Stop();
                    }
                }
                catch
                {
                }
            }
        }
        public void musicNext()
        {
            //Se a musica nao for null
            if (sound)
            {
                try
                {
                    MediaPlayer.MoveNext();

                }
                catch
                {
                }
            }
        }
        public void musicPrevious()
        {
            //Se a musica nao for null
            if (sound)
            {
                try
                {
                    MediaPlayer.MovePrevious();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Returns "Off" only while sound is on and music is playing. Every other case, including
        /// an exception, returns "On".
        /// </summary>
        private string musicState()
        {
            if (sound)
            {
                // mostra o estado actual da música
                try
                {
                    if (MediaPlayer.State == MediaState.Playing)
                        return ("Off");
                    else
                        return ("On");
                }
                catch
                {
                    return ("On");
                }
            }
            else
                return ("On");
        }

        /// <summary>
        /// Any exception yields an empty string, so the caller gets either three lines (name,
        /// artist, album) or nothing.
        /// </summary>
        public static string ShowSong()
        {
            try
            {
                // apresenta o nome da música, o nome do artista e o álbum
                return MediaPlayer.Queue.ActiveSong.Name + "\n" + MediaPlayer.Queue.ActiveSong.Artist + "\n" + MediaPlayer.Queue.ActiveSong.Album;
            }
            catch
            {
                // se existir excepção, e não houver música input aqui:   
                return "";
            }
        }

        /// <summary>
        /// Starts true and is set false only by MusicInit; nothing in this class sets it back.
        /// </summary>
        public bool sound = true;
        #region Audio
        AudioEngine audioEngine;
        /// <summary>
        /// Static so the static cue methods can reach it. They use whichever bank musicLoad
        /// assigned last.
        /// </summary>
        static SoundBank soundBank;
        WaveBank waveBank;
        MediaLibrary mediaLibrary;

        #endregion
    }
}
