// Stand-in for the AlbeLix library: moving up a path's folders.
using System.IO;

namespace AlbeLix.Helper
{
    public static class PathHelper
    {
        public static string NavigateFolderUp(string path)
        {
            return Path.GetDirectoryName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        public static string NavigateFolderUpByLevel(string path, int levels)
        {
            for (var i = 0; i < levels; i++)
                path = NavigateFolderUp(path);

            return path;
        }
    }
}
