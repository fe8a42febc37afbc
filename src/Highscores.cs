/*
 * Keeps a table of 51 strings in memory and stores it through XNA storage as one space-separated
 * string in GameData.sav. saveUpdate is polled while GameLoadRequested is set. One call opens the
 * storage device selector, and a later call collects the chosen device, loads the file into best
 * and sets PushCrates2D.GAME to "menu". The device, best and dato are static and shared, so
 * SaveGameData works only after a device has been picked. Every storage error is swallowed.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;





namespace PushCrates2D
{
    class Save
    {
        /// <summary>
        /// Set by saveUpdate; SaveGameData opens its container, so it needs this to be non-null.
        /// </summary>
        static StorageDevice device;
        public static bool GameLoadRequested = true;
        public static bool saveOption = false;
        public static string dato = "";
        IAsyncResult result = null;
        public static string[] best;


        /// <summary>
        /// Fills defaults so best and dato are usable when no save file exists; dato ends with a
        /// space, the same format bestToDato writes.
        /// </summary>
        public Save()
        {
            best = new string[51];
            best[0] = "1";
            dato = "1 ";
            for(int i=1;i<best.Length;i++)
            {
                best[i] = "99:59";
                dato += "99:59 ";
            }
        }



        /// <summary>
        /// Checks whether an earlier selector has finished before starting a new one. A missing or
        /// disconnected device ends the request with saveOption false, and a connected one loads
        /// the file.
        /// </summary>
        public void saveUpdate(PlayerIndex p)
        {
            if (GameLoadRequested)
            {
                try
                {
                    if (result != null && result.IsCompleted)
                    {
                        device = Guide.EndShowStorageDeviceSelector(result);
                        result = null;
                        if (device == null || !device.IsConnected)
                        {
                            Save.saveOption = false;
                            GameLoadRequested = false;
                            PushCrates2D.GAME = "menu";
                        }
                    }

                    if (device != null && device.IsConnected)
                    {
                        Save.saveOption = true;
                        GetSavedData();
                        GameLoadRequested = false;
                        PushCrates2D.GAME = "menu";
                    }
                }
                catch
                {
                }
            }


            if (GameLoadRequested && !Guide.IsVisible)
            {
                try
                {
                    result = Guide.BeginShowStorageDeviceSelector(p, null, null);
                }
                catch
                {
                }
            }
        }

        private void GetSavedData()
        {
            try
            {
                using (StorageContainer container = device.OpenContainer("PushCrates2D"))
                {
                    string filePath = Path.Combine(container.Path, "GameData.sav");

                    // With no file, the constructor's defaults stay in place.
                    if (!File.Exists(filePath))
                        return;
                    
                    using (FileStream stream = new FileStream(filePath, FileMode.Open))
                    {
                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            dato = "";
                            dato = reader.ReadString();
                            datoToBest();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public static void SaveGameData()
        {
            try
            {
                using (StorageContainer container = device.OpenContainer("PushCrates2D"))
                {
                    string filePath = Path.Combine(container.Path, "GameData.sav");

                    using (FileStream stream = new FileStream(filePath, FileMode.Create))
                    {
                        using (BinaryWriter writer = new BinaryWriter(stream))
                        {
                            bestToDato();
                            writer.Write(dato);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only text followed by a space becomes an entry, so anything after the final space is
        /// dropped. For example, "1 02:30 " gives best[0]="1" and best[1]="02:30", and later
        /// entries keep their old values. More than 51 tokens throws on the array index.
        /// </summary>
        public static void datoToBest()
        {
            int b = 0;
            int k = 0;
            char[] c = dato.ToCharArray();
            for(int i=0;i<c.Length;i++)
            {
                if(c[i]==' ')
                {
                    best[b]=dato.Substring(k,i-k);
                    k = i + 1;
                    b++;
                }

            }
        }
        /// <summary>
        /// Puts a space after every entry, including the last, which datoToBest needs to read that
        /// entry back.
        /// </summary>
        public static void bestToDato()
        {
            dato = "";
            for(int i = 0; i < best.Length; i++)
            {
                dato += best[i] + " ";
            }
        }

        public readonly string HighScoresFilename = "highscores.lst";
    }
}
