// Stand-in for Microsoft.Xna.Framework.Storage (the console's storage devices), which MonoGame
// does not have: one always-connected device whose containers are real folders under the
// user's local application data folder (~/.local/share/<container> on Linux).
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public class StorageDevice
    {
        public bool IsConnected = true;

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), titleName));
        }
    }

    public class StorageContainer : IDisposable
    {
        public readonly string Path;

        public StorageContainer(string path)
        {
            Path = path;
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Empty in this stub; XNA's Dispose commits the container's writes.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
