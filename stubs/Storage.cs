// Stand-in for XNA 3.1's Microsoft.Xna.Framework.Storage, a console's storage device service that
// MonoGame lacks. The one device is this machine's disk: a container is a real folder,
// SavedGames/<name> under the user's home folder.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    /// <summary>
    /// The storage device that Guide.EndShowStorageDeviceSelector hands out.
    /// </summary>
    public class StorageDevice
    {
        /// <summary>
        /// The disk is always there.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Opens the container of that name, making its folder when it is missing.
        /// </summary>
        public StorageContainer OpenContainer(string titleName)
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile,
                                                    Environment.SpecialFolderOption.DoNotVerify);
            return new StorageContainer(System.IO.Path.Combine(home, "SavedGames", titleName));
        }
    }

    /// <summary>
    /// A folder that holds one title's files.
    /// </summary>
    public class StorageContainer : IDisposable
    {
        string path;

        internal StorageContainer(string path)
        {
            Directory.CreateDirectory(path);
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }

        public void Dispose()
        {
        }
    }
}
