// Stand-in for the SimpleFileBrowser dialog, which no registry here serves: it prints its title and
// reads the chosen path as one console line.
using System;
using System.IO;

namespace SimpleFileBrowser
{
    public static class FileBrowser
    {
        public static void ShowLoadDialog(Action<string> onSuccess, Action onCancel, bool folderMode, string initialPath, string title, string loadButtonText)
        {
            Console.WriteLine(title);
            string path = Console.ReadLine();
            if (folderMode ? Directory.Exists(path) : File.Exists(path))
            {
                onSuccess(Path.GetFullPath(path));
            }
            else
            {
                onCancel();
            }
        }
    }
}
