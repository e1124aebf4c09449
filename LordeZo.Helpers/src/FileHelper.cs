/*
 * Saves, reads and checks text files by name in the app's Documents folder, each method joining
 * the name to that folder on every call; the assembly attribute registers the class with the
 * Xamarin.Forms dependency service.
 */
using LordeZo.Interfaces;
using System.IO;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(LordeZo.Helpers.FileHelper))]

namespace LordeZo.Helpers
{
    public class FileHelper : IFileHelper
    {
        public void SaveFile(string fileName, string content)
        {
            //Get the local Documents directory
            string localDocumentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string filePath = Path.Combine(localDocumentsPath, fileName);
            // Replaces any existing file of that name.
            File.WriteAllText(filePath, content);
        }

        public string ReadFile(string fileName)
        {
            // Throws when the file is absent, so FileExists can be checked first.
            return File.ReadAllText(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), fileName));
        }

        public bool FileExists(string fileName)
        {
            return File.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), fileName));
        }
    }
}
