// Stand-in for the console's music library (part of the host): MonoGame DesktopGL refuses a
// MediaLibrary built from a MediaSource. Its songs are the .ogg files in the user's Music
// folder (~/Music), in name order, played by MonoGame's own MediaPlayer. It takes the place of
// MonoGame's MediaLibrary for this program (warning CS0436 says so).
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Media
{
    public class MediaLibrary
    {
        public readonly SongCollection Songs;

        public MediaLibrary(MediaSource mediaSource)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Music");
            if (!Directory.Exists(folder))
                return;

            string[] files = Directory.GetFiles(folder, "*.ogg");
            Array.Sort(files, StringComparer.Ordinal);
            Songs = SongCollection.Empty.Clone();
            foreach (string file in files)
                Songs.Add(Song.FromUri(Path.GetFileNameWithoutExtension(file), new Uri(file)));
        }
    }
}
